/*
 * Describes a symbol by index and size. GetComplexIndex packs the three values into one decimal
 * number. SymbolComparer sorts larger-area symbols first and breaks ties by width.
 */
namespace ReelsEngine
{
    using System;
    using System.Collections.Generic;

    public class Symbol
    {
        public Symbol(int index, int height, int width)
        {
            // Only the index is checked. The packing gives Height and Width one decimal digit
            // each.
            if (index > 99)
                throw new NotSupportedException("If you see this, please correct GetComplexIndex method");
            this.Index = index;
            this.Height = height;
            this.Width = width;
        }

        public int GetComplexIndex()
        {
            // Example: Index 7, Height 2, Width 3 gives 700 + 20 + 3 = 723.
            return this.Index * 100 + this.Height * 10 + this.Width;
        }

        public int Index { get; private set; }

        public int Height { get; private set; }

        public int Width { get; private set; }
    }

    class SymbolComparer : IComparer<Symbol>
    {
        /// <summary>
        /// Example: 2x3 (area 6) comes before 3x1 (area 3). For equal areas, 3x2 (width 2) comes
        /// after 2x3 (width 3).
        /// </summary>
        public int Compare(Symbol s1, Symbol s2)
        {
            int size1 = this.Size(s1);
            int size2 = this.Size(s2);

            if (size1 > size2)
                return -1;
            if (size1 < size2)
                return 1;

            if (s1.Width > s2.Width)
                return -1;
            if (s1.Width < s2.Width)
                return 1;
            return 0;
        }

        private int Size(Symbol symbol)
        {
            return symbol.Height * symbol.Width;
        }
    }
}

/*
 * Turns three polyline sheets into arrays of drawable ColoringLine objects at construction: pay
 * lines, symbol bounds and reel bounds. Every line starts white with the same width. Bound
 * outlines are closed, and pay lines are open. The getters take an index into either the drawable
 * arrays or the raw sheet data, and the counts come from the drawable arrays, so the two stay the
 * same length as each sheet was at construction.
 */
using Evtero;
using Evtero.Graphics;

namespace ReelsEngine.Lines
{
    public class ColoringLine
    {
        public ColoringLine(Color color, Polyline line)
        {
            Color = color;
            Line = line;
        }

        /// <summary>
        /// Setting Color on the copy does not change the original object's Color.
        /// </summary>
        public ColoringLine(ColoringLine other) : this(other.Color, other.Line)
        {
            
        }
        
        public Color Color { get; set; }

        public Polyline Line { get; set; }
    }

    public class DefaultLineModel : ILineModel
    {
        protected ColoringLine[] _drawableLines;
        
        protected ColoringLine[] _drawableSymbolsBound;

        protected ColoringLine[] _drawableReelsBound;

        protected PolylineSheet _linesData;

        protected PolylineSheet _symbolsBoundData;

        protected PolylineSheet _reelsBoundData;

        public DefaultLineModel(
            PolylineSheet linesData,
            PolylineSheet symbolsBoundData,
            PolylineSheet reelsBoundData,
            float lineWidth)
        {
            _linesData = linesData;
            _drawableLines = MakeColoringLine(linesData, lineWidth, false);

            _symbolsBoundData = symbolsBoundData;
            _drawableSymbolsBound = MakeColoringLine(_symbolsBoundData, lineWidth, true);

            _reelsBoundData = reelsBoundData;
            _drawableReelsBound = MakeColoringLine(_reelsBoundData, lineWidth, true);
        }

        private ColoringLine[] MakeColoringLine(PolylineSheet linesData, float lineWidth, bool isClosedLine)
        {
            // An empty sheet gives an empty array, so the matching count is 0.
            var result = new ColoringLine[linesData.Count];

            for (int i = 0; i < linesData.Count; i++) {
                // Getters return these stored objects themselves, so a Color a caller sets stays
                // for later callers.
                result[i] = new ColoringLine(Color.White, new Polyline(linesData[i], lineWidth, isClosedLine));
            }

            return result;
        }

        public ColoringLine GetLine(int index)
        {
            return _drawableLines[index];
        }

        public PolylineData GetLineData(int index)
        {
            return _linesData[index];
        }

        public ColoringLine GetSymbolBoundLine(int index)
        {
            return _drawableSymbolsBound[index];
        }

        public PolylineData GetSymbolBoundLineData(int index)
        {
            return _symbolsBoundData[index];
        }

        /// <summary>
        /// icon is not used here. The method is virtual, so subclasses can choose a line per icon.
        /// </summary>
        public virtual ColoringLine GetReelBoundLine(int index, int icon)
        {
            return _drawableReelsBound[index];
        }

        /// <summary>
        /// icon is not used here either; the reel index alone picks the data.
        /// </summary>
        public virtual PolylineData GetReelBoundLineData(int reelIndex, int icon)
        {
            return _reelsBoundData[reelIndex];
        }

        public int LineCount
        {
            get { return _drawableLines.Length; }
        }

        public int SymbolBoundLineCount
        {
            get { return _drawableSymbolsBound.Length; }
        }

        public int ReelBoundLineCount
        {
            get { return _drawableReelsBound.Length; }
        }
    }
}

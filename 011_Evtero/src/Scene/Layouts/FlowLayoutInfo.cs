namespace Evtero.Scene.Layouts
{
    /// <summary>
    /// How a flow layout lays its items out: into Rows by Columns cells, filled in FillOrder.
    /// </summary>
    public class FlowLayoutInfo
    {
        public enum FlowFillOrder
        {
            /// <summary>Row after row.</summary>
            RowMajor,
            /// <summary>Column after column.</summary>
            ColumnMajor
        }

        public Length Rows { get; set; }

        public Length Columns { get; set; }

        public FlowFillOrder FillOrder { get; set; }
    }
}

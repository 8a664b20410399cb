/*
 * Lays out a table whose data model may define groups of cells, keeping grouped cells on screen.
 * After each geometry update it caches visual rectangles for each group's corner cells and member
 * cells. VisibleIndexes then takes the base table's visible cells and, for each group overlapping
 * the visible range, clamps its members into the viewport and the group's span. Members outside
 * the range are added as new entries. All group handling is skipped when the model is not a
 * GroupTableModel.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using Evtero.MVC;

#endregion

namespace Evtero.SceneV2.Widgets
{
    	public class GroupTableView : TableView
	{
        /// <summary>
        /// Null unless the assigned data model is a GroupTableModel; it is set whenever DataModel
        /// is set.
        /// </summary>
        private GroupTableModel groupModel;

		public GroupTableView(Game game, IDataViewBinding binding)
            : base(game, binding)
		{
		}

		#region AbstractView overrides

		public override AbstractModel DataModel
		{
			get { return base.DataModel; }
			set
			{
				base.DataModel = value;
                groupModel = value as GroupTableModel;
			}
		}

		#endregion // AbstractView overrides

		#region TableModelView overrides

        protected override void UpdateGeometry()
		{
			base.UpdateGeometry();

            // Update the visual rects for the groups to reflect any changes
            // for that geometry change

            if(groupModel != null)
            {
                // The member rects are stored in the same order as each group's Indices, which
                // VisibleIndexes relies on when reading IndicesVisualRect[indexIndex]. Clearing
                // first keeps the two lists the same length.
                IReadOnlyList<DataGroup> groups = groupModel.Groups;
                for(int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
                {
                    groups[groupIndex].LeftTopVisualRect = VisualRect(groups[groupIndex].LeftTop);
                    groups[groupIndex].RightBottomVisualRect = VisualRect(groups[groupIndex].RightBottom);
                    groups[groupIndex].IndicesVisualRect.Clear();
                    for(int indexIndex = 0; indexIndex < groups[groupIndex].Indices.Count; indexIndex++)
                    {
                        groups[groupIndex].IndicesVisualRect.Add(VisualRect(groups[groupIndex].Indices[indexIndex]));
                    }
                }
            }
        }

        #region Visible Items

        public override List<VisualIndex> VisibleIndexes()
        {
            List<VisualIndex>   visIndices = base.VisibleIndexes();

            // Adjust the VisibleIndices so that any visual rects for widgets
            // in groups are moved within the group

            if (this.groupModel != null)
            {
                IReadOnlyList<DataGroup> groups = this.groupModel.Groups;

                if (visIndices.Count > 0)
                {
                    // The first and last visible entries are taken as the top-left and
                    // bottom-right corners of the visible cell range. These corners are read
                    // before any entries are appended, so appended entries do not widen the range.
                    Index visIndicesTopLeft = visIndices[0].Index;
                    Index visIndicesBotRight = visIndices[visIndices.Count - 1].Index;
                    float xOffset = ContentOffset.X;
                    float yOffset = ContentOffset.Y;
                    int visWidth = Model.size.Width;
                    int visHeight = Model.size.Height;

                    for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
                    {
                        DataGroup group = groups[groupIndex];
                        // Intersects the group's cell span with the visible range. For example,
                        // visible rows 5–10 and group rows 8–12 give groupTop 8 and groupBottom
                        // 10, so the group overlaps. A group lying entirely outside gets bottom
                        // below top and is skipped.
                        int groupTop = Math.Max(visIndicesTopLeft.Row, group.LeftTop.Row);
                        int groupBottom = Math.Min(visIndicesBotRight.Row, group.RightBottom.Row);
                        int groupLeft = Math.Max(visIndicesTopLeft.Column, group.LeftTop.Column);
                        int groupRight = Math.Min(visIndicesBotRight.Column, group.RightBottom.Column);
                        if (groupBottom >= groupTop && groupRight >= groupLeft)
                        {
                            for (int indexIndex = 0; indexIndex < group.Indices.Count; indexIndex++)
                            {
                                Index groupIndex2 = group.Indices[indexIndex];
                                // A member inside the visible range already has an entry in the
                                // list. It is found by Index equality and replaced with its
                                // aligned copy.
                                if (groupIndex2.Row >= visIndicesTopLeft.Row &&
                                    groupIndex2.Column >= visIndicesTopLeft.Column &&
                                    groupIndex2.Row <= visIndicesBotRight.Row &&
                                    groupIndex2.Column <= visIndicesBotRight.Column)
                                {
                                    for (int visIndex = 0; visIndex < visIndices.Count; visIndex++)
                                    {
                                        if (visIndices[visIndex].Index == groupIndex2)
                                        {
                                            visIndices[visIndex] = AlignIndex(visIndices[visIndex], group,
                                                                              xOffset, yOffset, visWidth, visHeight);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A member outside the visible range has no entry, so one is
                                    // appended using the rect cached by UpdateGeometry. It is then
                                    // clamped so the cell still shows within the viewport and its
                                    // group.
                                    Index normalisedIndex = this.DataModel.Index(groupIndex2.Row, groupIndex2.Column);

                                    visIndices.Add(AlignIndex(new VisualIndex(normalisedIndex, group.IndicesVisualRect[indexIndex]),
                                                              group, xOffset, yOffset, visWidth, visHeight));
                                }
                            }
                        }
                    }
                }
			}

			return visIndices;
        }

        /// <summary>
        /// Clamps a cell's rect on each axis, first into the viewport (content offset plus view
        /// size) and then into the span from the group's left-top rect to its right-bottom rect.
        /// Because the group clamp runs second, it wins when the two disagree. For example on X, a
        /// rect at X -10 with width 50, xOffset 0 and visWidth 200 moves to X 0; with the group's
        /// left-top X at 20 it moves again to 20. Only position changes, never size.
        /// </summary>
        protected static VisualIndex AlignIndex(VisualIndex visualIndex, DataGroup group, float xOffset, float yOffset, int visWidth, int visHeight)
        {
            RectangleF  leftTopAlignmentRect = group.LeftTopVisualRect;
            RectangleF  rightBotAlignmentRect = group.RightBottomVisualRect;

            if (visualIndex.VisualRect.X < xOffset)
                visualIndex.VisualRect.X = xOffset;

            if (visualIndex.VisualRect.X + visualIndex.VisualRect.Width > xOffset + visWidth)
                visualIndex.VisualRect.X = xOffset + visWidth - visualIndex.VisualRect.Width;

            if (visualIndex.VisualRect.X < leftTopAlignmentRect.X)
                visualIndex.VisualRect.X = leftTopAlignmentRect.X;

            // Right-edge example: a group right-bottom rect at X 100 with width 40 ends at 140. A
            // rect at X 120 with width 50 ends at 170, so it moves to X 90.
            if (visualIndex.VisualRect.X + visualIndex.VisualRect.Width > rightBotAlignmentRect.X + rightBotAlignmentRect.Width)
                visualIndex.VisualRect.X = rightBotAlignmentRect.X + rightBotAlignmentRect.Width - visualIndex.VisualRect.Width;

            if (visualIndex.VisualRect.Y < yOffset)
                visualIndex.VisualRect.Y = yOffset;

            if (visualIndex.VisualRect.Y + visualIndex.VisualRect.Height > yOffset + visHeight)
                visualIndex.VisualRect.Y = yOffset + visHeight - visualIndex.VisualRect.Height;

            if (visualIndex.VisualRect.Y < leftTopAlignmentRect.Y)
                visualIndex.VisualRect.Y = leftTopAlignmentRect.Y;

            if (visualIndex.VisualRect.Y + visualIndex.VisualRect.Height > rightBotAlignmentRect.Y + rightBotAlignmentRect.Height)
                visualIndex.VisualRect.Y = rightBotAlignmentRect.Y + rightBotAlignmentRect.Height - visualIndex.VisualRect.Height;

            // The caller writes the returned value back into the visible list or appends it.
            return visualIndex;
        }

        #endregion // Visible Items

        #endregion // TableModelView overrides
    }
}

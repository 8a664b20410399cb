/*
 * Splits one polyline where it crosses another and makes alternate stretches transparent. Exclude
 * clones the first line and uses BoundingRect and InBounding to decide whether the line starts or
 * ends hidden. It then walks each segment, collects its crossings with every segment of the second
 * line via Intersection, and sorts them. At each crossing it inserts transparent or colored items,
 * so drawn and hidden stretches alternate. An item's color stands for the segment that starts at
 * it.
 */
using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Graphics;

namespace ReelsEngine.Lines
{
	public class PolylineExcluder
	{
		/// <summary>
		/// Orders points by X, then by Y. Differences are truncated to int, so points less than one
		/// unit apart on an axis compare equal on that axis.
		/// </summary>
		class PointerComparer : IComparer<Vector2D>
		{
			#region IComparer[Vector2D] Members

			public int Compare(Vector2D one, Vector2D another)
			{
				if (one.X != another.X)
				{
					return (int)(one.X - another.X);
				}
				return (int)(one.Y - another.Y);
			}
			#endregion
		}
		/// <summary>
		/// Matches points by Vector2D.Equals and hashes them by XOR of the coordinate hashes, so
		/// the set and dictionary in Exclude key crossings by value.
		/// </summary>
		class PointerQualityComparer : IEqualityComparer<Vector2D>
		{
			#region IEqualityComparer[Vector2D] Members

			public bool Equals(Vector2D one, Vector2D another)
			{
				return one.Equals(another);
			}

			public int GetHashCode(Vector2D point)
			{
				return point.X.GetHashCode() ^ point.Y.GetHashCode();
			}
			#endregion
		}

		#region fields

		private PointerComparer comparer = new PointerComparer();
		#endregion fields

		#region public methods
		public PolylineData Exclude(PolylineData origFirstLineData, PolylineData secondLineData)
		{
			// Edits a clone, not the passed instance; the first item's color is reused for
			// stretches drawn again after a crossing.
			PolylineData firstLineData = origFirstLineData.Clone();
			Color color = firstLineData[0].Color;

			// c counts crossings; starting at 1 when the first point is inside the box makes the
			// first crossing even, so it ends a hidden stretch.
			int c = 0;
			RectangleF boundingRect = BoundingRect(secondLineData);
			// InBounding is strict, so a start point on the box edge counts as outside; both lines
			// must be non-empty.
			if (InBounding(firstLineData[0].Point,boundingRect))
			{
				firstLineData[0].Color = Color.Transparent;
				c = 1;
			}

			// An end inside the box hides the last segment, whose color sits on the second-to-last
			// item, so the line needs at least two items here.
			if (InBounding(firstLineData[firstLineData.Count - 1].Point, boundingRect))
			{
				firstLineData[firstLineData.Count - 2].Color = Color.Transparent;
			}

			// set and dict span all segments, so a crossing found once, for example at a shared
			// vertex, is skipped on later segments; dict records whether the crossed segment of
			// the second line is vertical (equal X).
			HashSet<Vector2D> set = new HashSet<Vector2D>(new PointerQualityComparer());
			Dictionary<Vector2D, bool> dict = new Dictionary<Vector2D, bool>(new PointerQualityComparer());
			// Inserted items sit between a segment's start and its original end, and i is advanced
			// past them, so the next ++i lands on the original end; Count is re-read each pass.
			for (int i = 0; i < firstLineData.Count - 1; ++i)
			{
				Vector2D intersec;
				List<Vector2D> list = new List<Vector2D>();
				for (int j = 0; j < secondLineData.Count - 1; ++j)
				{
					// Segments that are already transparent are not tested for crossings.
					if (!firstLineData[i].Color.Equals(Color.Transparent) && Intersection(firstLineData[i].Point, firstLineData[i + 1].Point, secondLineData[j].Point, secondLineData[j + 1].Point, out intersec))
					{
						if (set.Add(intersec))
						{
							list.Add(intersec);
							dict.Add(intersec, secondLineData[j].Point.X == secondLineData[j + 1].Point.X);
						}
					}
				}
				list.Sort(comparer);
				for (int j = 0; j < list.Count; ++j)
				{
					++c;
					// Even count: the segment at item i becomes transparent, a mirrored point is
					// inserted, then the crossing itself with the original color, so drawing
					// resumes from it. Because ++i runs before the argument is built,
					// firstLineData[i] is the item after the insertion slot. It is mirrored
					// through the crossing on X when the crossed segment is vertical, otherwise on
					// Y: a crossing at X 5 and a point at X 3 give X 7.
					if (c % 2 == 0)
					{
						firstLineData[i].Color = Color.Transparent;
						bool isVertical;
						if (dict.TryGetValue(list[j], out isVertical))
						{
							if (isVertical)
								firstLineData.Insert(++i, new PolylineDataItem(new Vector2D((2 * list[j].X) - firstLineData[i].Point.X, firstLineData[i].Point.Y), Color.Transparent));
							else
								firstLineData.Insert(++i, new PolylineDataItem(new Vector2D(firstLineData[i].Point.X, (2 * list[j].Y) - firstLineData[i].Point.Y), Color.Transparent));
						}
						firstLineData.Insert(++i, new PolylineDataItem(list[j], color));

					}
					else
					{
						// Odd count: the crossing goes in as transparent, hiding the rest of this
						// segment. After the next ++i, i - 2 is the segment's start, which is
						// mirrored through the crossing in the same way.
						firstLineData.Insert(++i, new PolylineDataItem(list[j], Color.Transparent));
						bool isVertical;
						if (dict.TryGetValue(list[j], out isVertical))
						{
							if (isVertical)
								firstLineData.Insert(++i, new PolylineDataItem(new Vector2D((2 * list[j].X) - firstLineData[i - 2].Point.X, firstLineData[i - 2].Point.Y), Color.Transparent));
							else
								firstLineData.Insert(++i, new PolylineDataItem(new Vector2D(firstLineData[i-2].Point.X, (2 * list[j].Y) - firstLineData[i - 2].Point.Y), Color.Transparent));								
						}
					}
				}
			}

			return firstLineData;

		}

		/// <summary>
		/// Solves both segments in parametric form: xi is the position along A, xj along B, and
		/// both must lie in [0,1]. Parallel segments give a zero denominator, so float division
		/// yields infinity or NaN and every range test fails. Example: A (0,0)-(2,0) and B
		/// (1,-1)-(1,1) give denominator -4, r -2, s -2, so xi = xj = 0.5 and the crossing is
		/// (1,0).
		/// </summary>
		public bool Intersection(Vector2D startA, Vector2D endA, Vector2D startB, Vector2D endB, out Vector2D intersec)
		{
			float denominator = (startA.X - endA.X) * (endB.Y - startB.Y) - (startA.Y - endA.Y) * (endB.X - startB.X);
			float r = (startA.X - startB.X) * (endB.Y - startB.Y) - (startA.Y - startB.Y) * (endB.X - startB.X);
			float s = (startA.X - endA.X) * (startA.Y - startB.Y) - (startA.Y - endA.Y) * (startA.X - startB.X);

			float xi = r / denominator;
			float xj = s / denominator;
			//intersection
			intersec = new Vector2D();
			if ((xi >= 0) && (xi <= 1.0f) && (xj >= 0) && (xj <= 1.0f))
			{
				intersec.X = startA.X + xi * (endA.X - startA.X);
				intersec.Y = startA.Y + xi * (endA.Y - startA.Y);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Index 0 seeds the extremes, so lineData must be non-empty.
		/// </summary>
		public static RectangleF BoundingRect(PolylineData lineData)
		{
			float maxX, maxY, minX, minY;

			minY = maxY = lineData[0].Point.Y;
			minX = maxX = lineData[0].Point.X;

			for (int i = 0, l = lineData.Count; i < l; i++)
			{
				if (lineData[i].Point.X > maxX)
					maxX = lineData[i].Point.X;
				if (lineData[i].Point.X < minX)
					minX = lineData[i].Point.X;

				if (lineData[i].Point.Y > maxY)
					maxY = lineData[i].Point.Y;
				if (lineData[i].Point.Y < minY)
					minY = lineData[i].Point.Y;
			}

			return new RectangleF(minX, minY, maxX - minX, maxY - minY);
		}

		/// <summary>
		/// Comparisons are strict, so a point on an edge is outside.
		/// </summary>
		public static bool InBounding(Vector2D point, RectangleF bounding)
		{
			return point.X > bounding.X && point.X < bounding.X + bounding.Width
				&& point.Y > bounding.Y && point.Y < bounding.Y + bounding.Height;
		}
		#endregion public methods
	}
}

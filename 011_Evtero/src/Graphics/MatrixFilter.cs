namespace Evtero.Graphics
{
	/// <summary>
	/// A 3x3 convolution: each channel becomes the sum of its neighbours times Matrix, divided by
	/// Divisor, plus Offset. A new filter leaves the image as it is.
	/// </summary>
	public class MatrixFilter
	{
		public MatrixFilter()
		{
			Matrix = new float[3, 3];
			Matrix[1, 1] = 1f;
			Divisor = 1f;
		}

		public float[,] Matrix { get; set; }

		public float Divisor { get; set; }

		public float Offset { get; set; }
	}
}

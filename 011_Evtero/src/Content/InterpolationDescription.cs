/*
 * JSON description of a keyframed value of type T. Frames are required, transformation starts at
 * Absolute, and iterations hold 1 unless the reader sets them.
 */
using Evtero.Scene.Resource;

namespace Evtero.Content
{
	public class InterpolationDescription<T>
	{
		[JSON.JSONValue(Name="transformation")]
		public TransformationType TransformationType = TransformationType.Absolute;

		[JSON.JSONValue(Name="interpolation")]
		public InterpolationType InterpolationType;

		[JSON.JSONValue(Name="frames", IsRequired=true)]
		public TransformationDescription<T>[] Frames;

		[JSON.JSONValue(Name="iterations")]
		public uint Iterations = 1;

		[JSON.JSONValue(Name="loopTime")]
		public float LoopTime;
	}
}

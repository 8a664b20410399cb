/*
 * Scene object description of stencil settings read from JSON. The constructor starts it disabled,
 * with reference 0, both masks at all 32 bits set, Keep for fail, zFail and zPass, and the Always
 * compare function.
 */
using Evtero.Graphics;

namespace Evtero.Content
{
	public class StencilEffectDescription : SceneObjectDescription
	{
		[JSON.JSONValue(Name="enabled")]
		public bool Enable;

		[JSON.JSONValue(Name="referenceValue")]
		public int ReferenceValue;

		[JSON.JSONValue(Name="mask")]
		public uint Mask;

		[JSON.JSONValue(Name="writeMask")]
		public uint WriteMask;

		[JSON.JSONValue(Name="fail")]
		public StencilOperation Fail;
		
		[JSON.JSONValue(Name="zFail")]
		public StencilOperation ZFail;

		[JSON.JSONValue(Name="zPass")]
		public StencilOperation ZPass;

		[JSON.JSONValue(Name="function")]
		public CompareFunction Function;

		public StencilEffectDescription()
		{
			Enable = false;
			ReferenceValue = 0;
			// 0xffffffff equals uint.MaxValue, so no bit is masked out.
			Mask = 0xffffffff;
			WriteMask = 0xffffffff;
			Fail = StencilOperation.Keep;
			ZFail = StencilOperation.Keep;
			ZPass = StencilOperation.Keep;
			Function = CompareFunction.Always;
		}
	}
}

/*
 * JSON sheet holding an array of polylines under lines.
 */
using System;

namespace Evtero.Content
{
	public class PolylineSheetDescription
	{
		[JSON.JSONValue(Name="lines", Type=JSON.JSONType.Array)]
		public PolylineDataDescription[] Lines;
	}
}

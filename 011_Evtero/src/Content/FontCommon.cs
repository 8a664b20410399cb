using System.Xml.Serialization;

namespace Evtero.Content
{
	/// <summary>
	/// The common block of a BMFont XML file: the distance between lines and from the top of a
	/// line to the base of its characters.
	/// </summary>
	public class FontCommon
	{
		[XmlAttribute("lineHeight")]
		public int LineHeight
		{
			get;
			set;
		}

		[XmlAttribute("base")]
		public int Base
		{
			get;
			set;
		}
	}
}

/*
 * XmlSerializer mapping for a font file whose root element is font. Info and common become single
 * objects. Pages, chars and kernings are wrapper elements whose page, char and kerning children
 * fill lists. Every value on a page, char or kerning is read from an XML attribute.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Evtero.Content
{
	[XmlRoot("font")]
	public class FontFile
	{
		[XmlElement("info")]
		public FontInfo Info
		{
			get;
			set;
		}

		[XmlElement("common")]
		public FontCommon Common
		{
			get;
			set;
		}

		/// <summary>
		/// XmlSerializer leaves these lists null when their wrapper element is absent, since
		/// nothing here creates them.
		/// </summary>
		[XmlArray("pages")]
		[XmlArrayItem("page")]
		public List<FontPage> Pages
		{
			get;
			set;
		}

		[XmlArray("chars")]
		[XmlArrayItem("char")]
		public List<FontChar> Chars
		{
			get;
			set;
		}

		[XmlArray("kernings")]
		[XmlArrayItem("kerning")]
		public List<FontKerning> Kernings
		{
			get;
			set;
		}
	}

	public class FontPage
	{
		[XmlAttribute("id")]
		public int ID
		{
			get;
			set;
		}

		[XmlAttribute("file")]
		public string File
		{
			get;
			set;
		}
	}

	public class FontChar
	{
		[XmlAttribute("id")]
		public int ID
		{
			get;
			set;
		}

		[XmlAttribute("x")]
		public int X
		{
			get;
			set;
		}

		[XmlAttribute("y")]
		public int Y
		{
			get;
			set;
		}

		[XmlAttribute("width")]
		public int Width
		{
			get;
			set;
		}

		[XmlAttribute("height")]
		public int Height
		{
			get;
			set;
		}

		[XmlAttribute("xoffset")]
		public int XOffset
		{
			get;
			set;
		}

		[XmlAttribute("yoffset")]
		public int YOffset
		{
			get;
			set;
		}

		[XmlAttribute("xadvance")]
		public int XAdvance
		{
			get;
			set;
		}

		[XmlAttribute("page")]
		public int Page
		{
			get;
			set;
		}

		/// <summary>
		/// Read from the attribute spelled chnl.
		/// </summary>
		[XmlAttribute("chnl")]
		public int Channel
		{
			get;
			set;
		}
	}

	public class FontKerning
	{
		[XmlAttribute("first")]
		public int First
		{
			get;
			set;
		}

		[XmlAttribute("second")]
		public int Second
		{
			get;
			set;
		}

		[XmlAttribute("amount")]
		public int Amount
		{
			get;
			set;
		}
	}
}

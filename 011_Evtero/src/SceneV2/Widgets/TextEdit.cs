using Evtero.Content;
using Evtero.Scene;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents text fields of a glyph-map font: text set on it is cut to MaxLength characters
	/// when that is above 0.
	/// </summary>
	public class TextEdit : TextSceneObject
	{
		public TextEdit()
		{
		}

		public TextEdit(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
			IsTouchable = true;
		}

		public int MaxLength { get; set; }

		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value != null && MaxLength > 0 && value.Length > MaxLength ? value.Substring(0, MaxLength) : value; }
		}
	}
}

/*
 * Plain data shapes for deserialized configuration: named groups, each holding items with text,
 * image and screen strings.
 */
namespace BrivaRix.Android.Amazon.HeroWidgets.Entities {
	internal class Group {
		public string GroupName { get; set; }
		public Item[] Items { get; set; }
	}

	internal class Item {
		public string Text { get; set;}
		public string Image { get; set;}
		public string Screen { get; set; }
	}
}

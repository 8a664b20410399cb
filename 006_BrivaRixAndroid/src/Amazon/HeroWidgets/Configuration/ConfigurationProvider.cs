/*
 * Fetches JSON from the URI synchronously and deserializes it into Group objects. Any network or
 * parse failure yields an empty array instead of an exception.
 */
using System.Net;
using BrivaRix.Android.Amazon.HeroWidgets.Entities;
using ServiceStack.Text;

namespace BrivaRix.Android.Amazon.HeroWidgets.Configuration {
	internal static class ConfigurationProvider {
		public static Group[] GetConfiguration(string uri) {
			try {
				using (WebClient wc = new WebClient()) {
					string cl = wc.DownloadString(uri);
					return JsonSerializer.DeserializeFromString<Group[]>(cl);
				}
			} catch {
				return new Group[] {	};
			}	
		}
	}
}

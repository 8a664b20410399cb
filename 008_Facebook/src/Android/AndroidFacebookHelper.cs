/*
 * Turns Facebook SDK graph objects into the program's FacebookGraphObject and FacebookUser. The
 * SDK's Java JSONObject is written out as text and reparsed with JSONReader into a dictionary. The
 * user conversion then copies the typed SDK properties and reads email, gender and age range from
 * that dictionary.
 */
using System.Collections.Generic;
using Evtero.JSON;
using System.IO;
using Xamarin.Facebook.Model;
using Org.Json;

namespace Facebook.Android
{
	public static class AndroidFacebookHelper
	{
		/// <summary>
		/// Returns null for a null input, and also when the parsed JSON is not an object, because
		/// the as cast then yields null.
		/// </summary>
		public static Dictionary<string, object> ToJSONDictionary (JSONObject innerJSONObject)
		{
			var result = (Dictionary<string, object>)null;
			if (innerJSONObject != null) {
				var innerString = innerJSONObject.ToString();
				var reader = new JSONReader();
				var readed = (object)null;
				using (var stringReader = new StringReader(innerString)) {
					readed = reader.Read(stringReader);
				}
				
				result = readed as Dictionary<string, object>;
			}
			
			return result;
		}
		
		public static FacebookGraphObject CreateFacebookGraphObject (IGraphObject graphObject)
		{
			var result = new FacebookGraphObject();
			
			if (graphObject != null) {
				result.InnerJSONObject = ToJSONDictionary(graphObject.InnerJSONObject);
			}
			
			return result;
		}
		
		/// <summary>
		/// A null graphUser yields an empty FacebookUser rather than null.
		/// </summary>
		public static FacebookUser CreateFacebookUser (IGraphUser graphUser)
		{
			var result = new FacebookUser();
			
			if (graphUser != null) {
				result.InnerJSONObject = ToJSONDictionary(graphUser.InnerJSONObject);
				result.Birthday = graphUser.Birthday;
				result.FirstName = graphUser.FirstName;
				result.Id = graphUser.Id;
				result.LastName = graphUser.LastName;
				result.Link = graphUser.Link;
				result.MiddleName = graphUser.MiddleName;
				result.Name = graphUser.Name;
				result.Username = graphUser.Username;
				
				object temp;
				// Values are looked up in the reparsed dictionary, and null entries are skipped.
				if (result.InnerJSONObject.TryGetValue("email", out temp) && temp != null) {
					result.Email = temp.ToString();
				}
				if (result.InnerJSONObject.TryGetValue("gender", out temp) && temp != null) {
					result.Gender = temp.ToString();
				}
				if (result.InnerJSONObject.TryGetValue("age_range", out temp) && temp != null) {
					var ageRangeDictionary = temp as Dictionary<string, object>;
					if (ageRangeDictionary != null) {
						if (ageRangeDictionary.ContainsKey("min")) {
							// Direct unboxing casts, so they succeed only if JSONReader stores
							// these numbers as boxed int.
							result.AgeMin = (int)ageRangeDictionary["min"];
						}
						if (ageRangeDictionary.ContainsKey("max")) {
							result.AgeMax = (int)ageRangeDictionary["max"];
						}
					}
				}
			}
			
			return result;
		}
	}
}

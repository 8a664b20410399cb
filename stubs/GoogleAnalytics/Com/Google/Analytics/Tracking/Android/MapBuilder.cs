// Stand-in for the Google Analytics SDK, which this build cannot have: the builder of a hit, a map of its measurement fields.
using System.Collections.Generic;

namespace Com.Google.Analytics.Tracking.Android
{
    public class MapBuilder
    {
        readonly Dictionary<string, string> map = new Dictionary<string, string>();

        public MapBuilder Set(string key, string value)
        {
            map[key] = value;
            return this;
        }

        public IDictionary<string, string> Build()
        {
            return new Dictionary<string, string>(map);
        }

        static MapBuilder Hit(string type)
        {
            return new MapBuilder().Set(Fields.HitType, type);
        }

        public static MapBuilder CreateAppView()
        {
            return Hit(HitTypes.AppView);
        }

        public static MapBuilder CreateEvent(string category, string action, string label, Java.Lang.Long value)
        {
            return Hit(HitTypes.Event).Set(Fields.EventCategory, category).Set(Fields.EventAction, action)
                .Set(Fields.EventLabel, label).Set(Fields.EventValue, value == null ? null : value.LongValue().ToString());
        }

        public static MapBuilder CreateException(string description, Java.Lang.Boolean fatal)
        {
            return Hit(HitTypes.Exception).Set(Fields.ExDescription, description)
                .Set(Fields.ExFatal, fatal != null && fatal.BooleanValue() ? "1" : "0");
        }

        public static MapBuilder CreateSocial(string network, string action, string target)
        {
            return Hit(HitTypes.Social).Set(Fields.SocialNetwork, network).Set(Fields.SocialAction, action).Set(Fields.SocialTarget, target);
        }

        public static MapBuilder CreateTiming(string category, Java.Lang.Long interval, string name, string label)
        {
            return Hit(HitTypes.Timing).Set(Fields.TimingCategory, category)
                .Set(Fields.TimingValue, interval == null ? null : interval.LongValue().ToString())
                .Set(Fields.TimingVar, name).Set(Fields.TimingLabel, label);
        }
    }
}

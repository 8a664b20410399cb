using System;
using System.Collections.Generic;
using System.Globalization;
using Slots.Common.DeviceInfo;
using YamlDotNet.Serialization;

namespace Slots.Common.Config
{
    /// <summary>
    /// The client settings the config server answers in YAML, or the built-in map: a tree of
    /// sections read with `section:key` paths. A path is looked up first under
    /// `stage_specific:{stage}`, then under `common`, then from the root.
    /// </summary>
    public class DynamicConfig
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private const char Separator = ':';
        private const string StageSpecificSection = "stage_specific";
        private const string CommonSection = "common";

        private readonly Dictionary<object, object> _map;

        public DynamicConfig(Dictionary<object, object> map)
        {
            _map = map;
        }

        public PlatformType Platform { get; private set; }

        public string Stage { get; private set; }

        /// <summary>
        /// The map the YAML text holds, or null when the text is empty, is no YAML or is not a
        /// mapping at its top (as an error page is not).
        /// </summary>
        public static Dictionary<object, object> Parse(string yaml)
        {
            if (string.IsNullOrWhiteSpace(yaml))
                return null;
            try
            {
                return new DeserializerBuilder().Build().Deserialize<object>(yaml) as Dictionary<object, object>;
            }
            catch (Exception e)
            {
                Log.ErrorException("Dynamic config is not valid YAML", e);
                return null;
            }
        }

        public void SetPlatform(PlatformType platform)
        {
            Platform = platform;
        }

        public void SetStage(string stage)
        {
            Stage = stage;
        }

        /// <summary>
        /// Throws KeyNotFoundException when the path leads nowhere.
        /// </summary>
        public T Get<T>(string key)
        {
            object value;
            if ((Stage == null || !TryFind(StageSpecificSection + Separator + Stage + Separator + key, out value))
                && !TryFind(CommonSection + Separator + key, out value)
                && !TryFind(key, out value))
            {
                throw new KeyNotFoundException("No value in dynamic config for " + key);
            }
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        private bool TryFind(string path, out object value)
        {
            value = _map;
            foreach (var name in path.Split(Separator))
            {
                var section = value as Dictionary<object, object>;
                if (section == null || !section.TryGetValue(name, out value))
                {
                    value = null;
                    return false;
                }
            }
            return value != null;
        }
    }
}

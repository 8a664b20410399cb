using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Evtero.JSON.Legacy;

namespace Evtero.JSON
{
    /// <summary>
    /// Fills objects from what <see cref="JSONReader"/> reads: every field or property marked
    /// [JSONValue] takes the value under its Name (a "a:b" name looks under "b" inside the object
    /// under "a"), converted to the member's type; a member marked [JSONKey] takes the key the
    /// object stands under when a JSON object fills an array, a list or a dictionary. Keys nothing
    /// is marked for are left alone, and members whose key is missing keep their value unless
    /// the key is required.
    /// </summary>
    public static class JSONDeserializer
    {
        private static readonly Dictionary<Type, JSONTypeHelper> helpers = new Dictionary<Type, JSONTypeHelper>();

        public static T Deserialize<T>(object json)
        {
            return (T)Deserialize(typeof(T), json);
        }

        public static object Deserialize(Type type, object json)
        {
            return Convert(type, json, null);
        }

        /// <summary>
        /// Fills the marked members of an object made by the caller.
        /// </summary>
        public static void Populate(object target, Dictionary<string, object> json)
        {
            Populate(target, json, null);
        }

        private static void Populate(object target, Dictionary<string, object> json, string key)
        {
            foreach (var prop in Helper(target.GetType()).Props)
            {
                foreach (var attribute in prop.Value)
                {
                    if (attribute is JSONKeyAttribute)
                    {
                        if (key != null)
                            SetMember(target, prop.Key, key);
                    }
                    else if (attribute is JSONValueAttribute)
                    {
                        var value = (JSONValueAttribute)attribute;
                        string name = value.Name ?? prop.Key.Name;
                        object item;
                        if (TryGetPath(json, name, out item))
                        {
                            CheckType(value.Type, item, name);
                            SetMember(target, prop.Key, Convert(MemberType(prop.Key), item, null));
                        }
                        else if (value.IsRequired)
                        {
                            throw new FormatException("JSON: " + target.GetType().Name + " needs the key \"" + name + "\"");
                        }
                    }
                }
            }
        }

        private static JSONTypeHelper Helper(Type type)
        {
            lock (helpers)
            {
                JSONTypeHelper helper;
                if (!helpers.TryGetValue(type, out helper))
                {
                    helper = new JSONTypeHelper(type);
                    helpers.Add(type, helper);
                }
                return helper;
            }
        }

        private static bool TryGetPath(Dictionary<string, object> json, string name, out object value)
        {
            value = json;
            foreach (string part in name.Split(':'))
            {
                var dictionary = value as Dictionary<string, object>;
                if (dictionary == null || !dictionary.TryGetValue(part, out value))
                    return false;
            }
            return true;
        }

        private static void CheckType(JSONType type, object json, string name)
        {
            bool ok;
            switch (type)
            {
                case JSONType.Array: ok = json is List<object>; break;
                case JSONType.Object: ok = json is Dictionary<string, object>; break;
                case JSONType.Primitive: ok = !(json is List<object>) && !(json is Dictionary<string, object>); break;
                case JSONType.Enum: ok = json is string; break;
                default: ok = true; break;
            }
            if (!ok)
                throw new FormatException("JSON: the value of \"" + name + "\" is not of the kind " + type);
        }

        private static Type MemberType(MemberInfo member)
        {
            var field = member as FieldInfo;
            return field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static void SetMember(object target, MemberInfo member, object value)
        {
            var field = member as FieldInfo;
            if (field != null)
            {
                if (!field.IsStatic)
                    field.SetValue(target, value);
            }
            else
            {
                var property = (PropertyInfo)member;
                if (property.CanWrite)
                    property.SetValue(target, value);
            }
        }

        private static object Convert(Type type, object json, string key)
        {
            if (json == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(json))
                return json;
            if (type == typeof(FastString))
                return FastString.Make(json.ToString());
            if (type.IsEnum)
            {
                var name = json as string;
                return name != null ? Enum.Parse(type, name, true) : Enum.ToObject(type, json);
            }
            if (type.IsPrimitive || type == typeof(decimal) || type == typeof(string))
                return System.Convert.ChangeType(json, type, CultureInfo.InvariantCulture);
            if (type.IsArray)
            {
                IList items = ConvertItems(type.GetElementType(), json);
                Array array = Array.CreateInstance(type.GetElementType(), items.Count);
                items.CopyTo(array, 0);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return ConvertItems(type.GetGenericArguments()[0], json);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                return ConvertDictionary(type, json);

            var dictionary = json as Dictionary<string, object>;
            if (dictionary == null)
                throw new FormatException("JSON: " + type.Name + " can't be read from " + json.GetType().Name);
            object target = Activator.CreateInstance(type);
            Populate(target, dictionary, key);
            return target;
        }

        private static IList ConvertItems(Type itemType, object json)
        {
            var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            var list = json as List<object>;
            var dictionary = json as Dictionary<string, object>;
            if (list != null)
            {
                foreach (var item in list)
                    items.Add(Convert(itemType, item, null));
            }
            else if (dictionary != null)
            {
                foreach (var pair in dictionary)
                    items.Add(Convert(itemType, pair.Value, pair.Key));
            }
            else
            {
                throw new FormatException("JSON: a list can't be read from " + json.GetType().Name);
            }
            return items;
        }

        private static IDictionary ConvertDictionary(Type type, object json)
        {
            var dictionary = json as Dictionary<string, object>;
            if (dictionary == null)
                throw new FormatException("JSON: a dictionary can't be read from " + json.GetType().Name);
            Type[] arguments = type.GetGenericArguments();
            var result = (IDictionary)Activator.CreateInstance(type);
            foreach (var pair in dictionary)
                result.Add(Convert(arguments[0], pair.Key, null), Convert(arguments[1], pair.Value, pair.Key));
            return result;
        }
    }
}

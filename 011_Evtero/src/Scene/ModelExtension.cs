/*
 * Finds the property or field of T named memberName, checking properties first, and returns the
 * Type of each InterfaceTypeAttribute on it. An unknown name gives an empty array.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Evtero.Scene
{
    public static class ModelExtension
    {
        public static Type[] GetInterfaceTypes<T>(string memberName) where T : class
        {
            var type = typeof(T);
            var member = type.GetRuntimeProperties().Cast<MemberInfo>().
                Concat(type.GetRuntimeFields()).FirstOrDefault(m => m.Name == memberName);
            if (member != null)
            {
                return member.GetCustomAttributes<InterfaceTypeAttribute>(true).Select(a => a.Type).ToArray();
            }
            return new Type[0];
        }
    }
}

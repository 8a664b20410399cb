using System;

namespace Evtero
{
    /// <summary>
    /// An object whose properties and methods can be set and called by name, as content resources
    /// and state machines do. A class keeps one map of each, shared by its instances and made with
    /// CreatePropertyMap/CreateMethodMap; a map fills itself on first use by letting an instance of
    /// the class register into it, so a class registers its own members and then calls the base.
    /// </summary>
    public abstract class ReflectComponent
    {
        public PropertyMap PropertyMap
        {
            get { return GetPropertyMap(); }
        }

        public MethodMap MethodMap
        {
            get { return GetMethodMap(); }
        }

        protected abstract PropertyMap GetPropertyMap();

        protected abstract MethodMap GetMethodMap();

        protected virtual void RegisterProperties(PropertyMap map)
        {
        }

        protected virtual void RegisterMethods(MethodMap map)
        {
        }

        /// <summary>
        /// T needs a parameterless constructor, public or not: the instance it makes only registers.
        /// </summary>
        public static PropertyMap CreatePropertyMap<T>() where T : ReflectComponent
        {
            return new PropertyMap(map => Prototype(typeof(T)).RegisterProperties(map));
        }

        public static MethodMap CreateMethodMap<T>() where T : ReflectComponent
        {
            return new MethodMap(map => Prototype(typeof(T)).RegisterMethods(map));
        }

        static ReflectComponent Prototype(Type type)
        {
            return (ReflectComponent)Activator.CreateInstance(type, true);
        }
    }
}

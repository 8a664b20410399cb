/*
 * Attribute that tags a popup class with its scene resource path and the constructor kind to use,
 * which is SharedCM unless another is given.
 */
using System;

namespace BrivaRix.Common.Screens.Popups
{
    public class SceneResourceAttribute : Attribute
    {
        public String ResourcePath { get; private set; }
        public ScreenConstructor Ctor { get; private set; }

        public SceneResourceAttribute(String resourcePath, ScreenConstructor ctor = ScreenConstructor.SharedCM)
        {
            this.ResourcePath = resourcePath;
            this.Ctor = ctor;
        }
    }
}

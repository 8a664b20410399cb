/*
 * Marks this as a flags enum: Both is 3, which equals SelfCreatedCM | SharedCM (1 | 2).
 */
using System;

namespace BrivaRix.Common.Screens.Popups
{
    [Flags]
    public enum ScreenConstructor
    {
        SelfCreatedCM = 1,
        SharedCM = 2,
        Both = 3
    }
}

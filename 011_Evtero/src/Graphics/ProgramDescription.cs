/*
 * Describes a shader program to create by its define bits and a type.
 */
using System;


namespace Evtero.Graphics
{
    public struct ProgramDescription : IGraphicsResourceDescription
    {
		public ulong Defines;
		public Type Type;
    }
}

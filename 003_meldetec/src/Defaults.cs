/*
 * Holds two internal Int32 limits, both 600; as const fields their value is compiled into each
 * use.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class Defaults
    {

        internal const Int32 MaxResponseTimeout = 600;
        internal const Int32 MaxKeepAliveInterval = 600;
    }
}

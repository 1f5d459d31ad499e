/*
 * Holds the product ID as an internal compile-time constant, here 1.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class Product
    {
        internal const Int32 ID = 1;
    }
}

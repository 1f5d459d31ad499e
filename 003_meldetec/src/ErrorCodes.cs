/*
 * Names Int32 result codes: 0 means no error and each failure kind has its own negative value, -1
 * through -5.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class ErrorCodes
    {

        internal const Int32 NoError = 0;
        internal const Int32 ErrTimeOut = -1;
        internal const Int32 ErrNotReady = -2;
        internal const Int32 ErrNack = -3;
        internal const Int32 ErrNetwork = -4;
        internal const Int32 ErrParam = -5;
    }
}

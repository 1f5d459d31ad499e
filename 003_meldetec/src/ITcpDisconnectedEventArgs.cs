/*
 * Exposes to COM one read-only Int32 Reason for a TCP disconnect.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec
{
    [ComVisible(true),Guid("b1534008-05c4-4eba-9460-4f2100eff72d")]
    public interface ITcpDisconnectedEventArgs
    {
        int Reason { get; }
    }
}

/*
 * Exposes to COM the result of smppSubmitMessageAsync, keyed by a SequenceNumber of the same
 * UInt32 type that call hands out.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("AA0D75E7-0EF2-49ce-8FF7-0DB5AC228E44")]
    public interface ISmppSubmitResponseAsyncReceivedEventArgs
    {
        UInt32 SequenceNumber { get; }
        Int32 Status { get; }
        String MessageID { get; }
    }
}

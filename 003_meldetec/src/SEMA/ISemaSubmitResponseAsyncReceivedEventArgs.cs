/*
 * Exposes to COM the result of a SEMA async submit, with an OperationReference of the name and
 * type semaSubmitMessageAsync hands out.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
    [ComVisible(true), Guid("18725A61-EB8F-4a0b-B021-54ECA5E4441D")]
    public interface ISemaSubmitResponseAsyncReceivedEventArgs
    {
        UInt32 OperationReference { get; }
        Int32 Status { get; }
        String MessageID { get; }
        DateTime TimeStamp { get; }
    }
}

/*
 * Exposes to COM the read-only fields of a received SEMA message, destination and originator each
 * with their TON and NPI, in the order of the internal TMessageReceivedEvent parameters.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
    [ComVisible(true), Guid("970CA762-6550-419b-9C5F-9A99283DC979")]
    public interface ISemaMessageReceivedEventArgs
    {
        String Destination { get; }	
        Int32  DTON { get; }
        Int32  DNPI { get; }
        String Originator { get; }
        Int32  OTON { get; }
        Int32  ONPI { get; }

	    String Content { get; }
        EncodingEnum Encoding { get; }
	    String UserDataHeader { get; }
	    DateTime TimeStamp { get; }
    }
}

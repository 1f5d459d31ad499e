/*
 * Exposes to COM the eleven read-only fields of an incoming SMPP message, in the order of the
 * internal TMessageReceivedEvent parameters; that delegate's ref CommandStatus has no property
 * here.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("F2BDB0E1-4F00-4742-9818-F90224C654D0")]
    public interface ISmppMessageReceivedEventArgs
    {
        String Destination { get; }
        Int32 DTON { get; }
        Int32 DNPI { get; }
        String Originator {get;}
        Int32 OTON {get;}
        Int32 ONPI {get;}
        String Content {get; }
        EncodingEnum Encoding { get; }
        String UserDataHeader { get; }
		String ServiceType { get; }
        String ExtendedParameters { get; }
    }

}

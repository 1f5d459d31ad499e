/*
 * Holds the four 32-bit fields of an SMPP PDU header.
 */
namespace meldetec.SMPP
{
	internal struct TMsgHeaderSMPP
	{
		internal uint command_length;
		internal uint command_id;
		internal uint command_status;
		internal uint sequence_number;
	}
}

using System.Runtime.InteropServices;

namespace smsce
{
	/// <summary>
	/// Marks a decoded message that needs no reassembly: its parts are passed on as they came.
	/// </summary>
	[ComVisible(true)]
	public interface INotInterestingMessage
	{
	}
}

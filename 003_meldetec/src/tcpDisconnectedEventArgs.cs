/*
 * Read-only EventArgs that carries the int Reason given when a TCP disconnection is re-raised; COM
 * reaches it through ITcpDisconnectedEventArgs.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec
{
  #region tcpDisconnectedEventArgs

  /// <exclude/>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("0C7262C2-71D8-46eb-8615-AC899404283F")]
  public class tcpDisconnectedEventArgs : EventArgs, ITcpDisconnectedEventArgs
  {
    private int FReason;

    public tcpDisconnectedEventArgs(int aReason)
    {
      FReason = aReason;
    }

    /// <exclude/>
    public int Reason { get { return FReason; } }
  }

  #endregion
}

/*
 * Declares the public, COM-visible disconnect delegate taking a sender and
 * tcpDisconnectedEventArgs; every client interface's OnTcpDisconnected event uses it.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec
{
    [ComVisible(true)]
    public delegate void tcpDisconnectedEvent(Object sender, tcpDisconnectedEventArgs e);
}

/*
 * Declares the internal disconnect delegate, which passes the reason as a bare int rather than in
 * an args object.
 */
using System;

namespace meldetec
{
    delegate void TTcpDisconnectedEvent(Object Sender, int Reason);


}

/*
 * Writes log messages to standard output. Debug output stays off until setDebugEnabled(true) is
 * called, while info and both error overloads always print.
 */
using System;

namespace IdentityGuardCommonFailoverAPI
{
    /// <summary>
    /// Simple implementation to write the logs to the console.
    /// </summary>
    public class ConsoleLoggerImpl : IGClientLogger
    {
        #region IGClientLogger Members
        /// <summary>
        /// Starts false, so debug drops messages until setDebugEnabled(true) is called. That method
        /// is reachable only through the concrete type, not the interface.
        /// </summary>
        private bool m_isDebugEnabled = false;

        public void debug(string log, object[] parms)
        {
           if (!m_isDebugEnabled)
                return;
           // Null parms skips String.Format, so braces print as written; "user {0}" with parms
           // {"x"} prints "user x".
           if (parms != null)
               log = String.Format(log, parms);
           System.Console.Out.WriteLine(log);
        }

        public bool isDebugEnabled()
        {
            return m_isDebugEnabled;
        }

        public void setDebugEnabled(bool isEnabled)
        {
            m_isDebugEnabled = isEnabled;
        }

        public void info(string log, object[] parms)
        {
            if (parms != null)
                log = String.Format(log, parms);
            System.Console.Out.WriteLine(log);
        }

        public void error(string log, object[] parms)
        {
            if (parms != null)
                log = String.Format(log, parms);
            System.Console.Out.WriteLine(log);
        }

        public void error(string log, object[] parms, System.Exception exception)
        {
            if (parms != null)
                log = String.Format(log, parms);
            // The exception's ToString text, which includes its stack trace, is appended after one
            // space on the same line.
            if (exception != null)
                log += " " + exception.ToString();

            System.Console.Out.WriteLine(log);
        }

        #endregion
    }
}

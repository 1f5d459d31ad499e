using System;

namespace IdentityGuardCommonFailoverAPI
{
    /// <summary>
    /// This interface is to define a pluggable logging framework.
    /// The logger implementation will be initialized when initializing the failover engine
    /// </summary>
    public interface IGClientLogger
    {
        /// <summary>
        /// Method to write a debug messages to the log.
        /// </summary>
        /// <param name="log">A message to log</param>
        /// <param name="parms"></param>
        void debug(String log, Object[] parms);

        /// <summary>
        /// Determine if is debug is enabled for the associated logging class/category.
        /// </summary>
        /// <returns>True if debug is enabled, false otherwise.</returns>
        bool isDebugEnabled();

        /// <summary>
        ///  Method to write a info level messages to the log.
        /// </summary>
        /// <param name="log">A message to log</param>
        /// <param name="parms"></param>
        void info(String log, Object[] parms);
        /// <summary>
        /// Method to log a error level messages to log.
        /// </summary>
        /// <param name="log">A message to log</param>
        /// <param name="parms"></param>
        void error(String log, Object[] parms);
        /// <summary>
        /// Method to log a error level messages to log.
        /// </summary>
        /// <param name="log">A message to log</param>
        /// <param name="parms"></param>
        /// <param name="exception">Exception that is to logged</param>
        void error(String log, Object[] parms, System.Exception exception);
    }
}

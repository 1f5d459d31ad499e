/*
 * Discards every log message, since each method body is empty. isDebugEnabled reports false, so
 * callers that check it first skip building debug text entirely.
 */
namespace IdentityGuardCommonFailoverAPI
{
    public class NoOpLoggerImpl : IGClientLogger
    {
        #region IGClientLogger Members

        public void debug(string log, object[] parms)
        {
        }

        public bool isDebugEnabled()
        {
            return false;
        }

        public void info(string log, object[] parms)
        {
        }

        public void error(string log, object[] parms)
        {
        }

        public void error(string log, object[] parms, System.Exception exception)
        {
        }

        #endregion
    }
}

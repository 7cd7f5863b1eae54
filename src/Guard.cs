/*
 * Static precondition checks that turn a failed test into an IllegalStateException carrying the
 * given text.
 */
namespace com.obnovan.simian
{
    internal sealed class Guard
    {
        public static void RequireNotNull(object value, string name)
        {
            if (value == null)
            {
                Guard.Fail(name + "can't be null");
            }
        }

        public static void RequireTrue(bool condition, string message)
        {
            if (!condition)
            {
                Guard.Fail(message);
            }
        }

        public static void Fail(string message)
        {
            throw new java.lang.IllegalStateException(message);
        }

        private Guard()
        {
            // Constructing the class always throws, so it is only used through its static methods.
            Guard.Fail("Constructor should not be called");
        }

        /// <summary>
        /// Throws with no message and keeps the given exception reachable as the cause.
        /// </summary>
        public static void FailWithCause(System.Exception cause)
        {
            java.lang.IllegalStateException exception = new java.lang.IllegalStateException();
            exception.initCause(cause);
            throw exception;
        }

        /// <summary>
        /// The inverse of RequireNotNull: any non-null value fails.
        /// </summary>
        public static void RequireNull(object value, string name)
        {
            if (value != null)
            {
                Guard.Fail(name + "must be null");
            }
        }
    }
}

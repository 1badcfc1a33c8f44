using System;

namespace Velvator.Shared
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// The message of the innermost exception, which tells the cause (e.g. the database's
        /// error under the wrappers of Entity Framework).
        /// </summary>
        public static string GetInnerExceptionMessage(this Exception exception)
        {
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            return exception.Message;
        }
    }
}

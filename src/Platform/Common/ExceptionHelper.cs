using System;

namespace IS.DaldeNia.Platform.Common
{
    /// <summary>
    /// Messages of exceptions
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// The message of the exception followed by those of its inner exceptions
        /// </summary>
        public static string GetFullMessage(this Exception ex)
        {
            var message = ex.Message;
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                message += " " + inner.Message;
            return message;
        }
    }
}

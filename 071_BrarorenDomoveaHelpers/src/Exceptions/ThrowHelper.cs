using System;

namespace Braroren.Domovea.Helpers.Exceptions
{
    /// <summary>
    /// Guard and throw helpers shared by the client assemblies
    /// </summary>
    public static class ThrowHelper
    {
        #region Public Methods and Operators

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> when the value is null.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void TryIfNullThrowArgumentNullException<T>(this T value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> when the string is null or empty.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void TryIfNullOrEmptyThrowArgumentNullException(this string value, string paramName)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Throws an <see cref="ArgumentException"/>.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="message">The message.</param>
        public static void ThrowArgumentException(string paramName, string message)
        {
            throw new ArgumentException(message, paramName);
        }

        /// <summary>
        /// Throws an <see cref="InvalidOperationException"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void ThrowInvalidOperationException(string message)
        {
            throw new InvalidOperationException(message);
        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void ThrowNotSupportedException(string message)
        {
            throw new NotSupportedException(message);
        }

        #endregion
    }
}

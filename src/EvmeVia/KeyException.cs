using System;
using System.Runtime.Serialization;

namespace EvmeVia
{
    /// <summary>
    /// Base class for all exceptions thrown because of key-related errors (creation, storage or validation).
    /// </summary>
    [Serializable]
    public class KeyException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyException"/> class.
        /// </summary>
        public KeyException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public KeyException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception, or a null reference 
        /// (Nothing in Visual Basic) if no inner exception is specified.
        /// </param>
        public KeyException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the 
        /// exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the 
        /// source or destination.
        /// </param>
        protected KeyException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}

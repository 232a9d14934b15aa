using System;
using System.Runtime.Serialization;

namespace EvmeVia
{
    /// <summary>
    /// The exception that is thrown when the input or output of a key failed.
    /// </summary>
    [Serializable]
    public class KeyIOException : KeyException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyIOException"/> class.
        /// </summary>
        public KeyIOException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyIOException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public KeyIOException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyIOException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception, or a null reference 
        /// (Nothing in Visual Basic) if no inner exception is specified.
        /// </param>
        public KeyIOException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyIOException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the 
        /// exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the 
        /// source or destination.
        /// </param>
        protected KeyIOException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}

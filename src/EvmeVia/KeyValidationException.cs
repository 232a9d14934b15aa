using System;
using System.Runtime.Serialization;

namespace EvmeVia
{
    /// <summary>
    /// The exception that is thrown when a key validation fails.
    /// </summary>
    [Serializable]
    public class KeyValidationException : KeyException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValidationException"/> class.
        /// </summary>
        public KeyValidationException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValidationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public KeyValidationException(string message) : base(message)
        { }
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValidationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception, or a null reference 
        /// (Nothing in Visual Basic) if no inner exception is specified.
        /// </param>
        public KeyValidationException(string message, Exception innerException) : 
            base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValidationException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the 
        /// exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the 
        /// source or destination.
        /// </param>
        protected KeyValidationException(SerializationInfo info, StreamingContext context) : 
            base(info, context) 
        { }
    }
}

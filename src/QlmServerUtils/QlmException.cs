/*
 * Pairs a server error code with an exception message, and most constructors also write the
 * failure into a supplied IsResult before the exception is thrown. Callers get both a typed
 * exception and a recorded error result. Constructors that take only a message leave the code at
 * UnknownError.
 */
using System;
using Qlmsvc;
using QlmLicenseLib;

namespace QlmServerUtils
{
    public class QlmException : Exception
    {
        private EServerErrorCode errorCode = EServerErrorCode.UnknownError;

        public QlmException(string message) : base(message)
        {
        }

        public QlmException(string message, Exception inner) : base(message, inner)
        {
        }

        public QlmException(EServerErrorCode code, IsResult isResult)
        {
            this.errorCode = code;
            if (isResult != null)
            {
                // No message reaches the base constructor here, so base.Message is the runtime's
                // default exception text, and that text is what gets written with the numeric
                // code.
                isResult.WriteError(base.Message, (int)code);
            }
        }

        public QlmException(EServerErrorCode code, IsResult isResult, string message) : base(message)
        {
            this.errorCode = code;
            if (isResult != null && !string.IsNullOrEmpty(message))
            {
                isResult.WriteError(message, (int)code);
            }
        }

        public QlmException(EServerErrorCode code, IsResult isResult, string message, Exception inner) : base(message, inner)
        {
            this.errorCode = code;
            if (isResult != null)
            {
                // The inner message is appended directly to the message with no separator.
                isResult.WriteError(message + inner.Message, (int)code);
            }
        }

        public EServerErrorCode ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }
    }
}

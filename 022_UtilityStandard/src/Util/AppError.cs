using System;

namespace Utility.Standard.Util
{
    /// <summary>
    /// One message for the user: an error, a warning (IsError false), an information (IsInfo) or an
    /// error the user may override (IsOverridable). AppErrors collects them; the pages show Message.
    /// A message that comes from the message files carries its code in ErrorCode; a field message
    /// carries the field's name in FieldName and its resource key in MessageKey.
    /// </summary>
    [Serializable]
    public class AppError
    {
        private string errorCode;
        private string fieldName;
        private string message;
        private string message2;
        private string messageKey;
        private bool _isError = true;
        private bool _isInfo;
        private bool _isKeySet;
        private bool _isOverridable;
        private bool _isInternal;

        public AppError()
        {
        }

        public AppError(string message)
        {
            this.message = message;
            // A message file's text carries its type: "[I] ..." and "[W] ..." are no error (as getMessageType reads the type).
            if (message != null && (message.StartsWith("[I]") || message.StartsWith("[W]")))
            {
                this._isError = false;
            }
        }

        public AppError(string message, bool isError)
        {
            this.message = message;
            this._isError = isError;
        }

        public AppError(string message, bool isError, bool isOverridable)
        {
            this.message = message;
            this._isError = isError;
            this._isOverridable = isOverridable;
        }

        public AppError(string message, bool isError, bool isOverridable, bool isInternal)
            : this(string.Empty, message, isOverridable, isError, isInternal)
        {
        }

        /// <summary>Message whose text is filled from args ({0}, {1}, ...) when args are given.</summary>
        public AppError(string message, bool isError, string[] args)
            : this(format(message, args), isError)
        {
        }

        /// <summary>Field message: the field's name, the message and the message code.</summary>
        public AppError(string fieldName, string message, string errorCode)
        {
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            // As the message-only form: a message file's "[I] ..." or "[W] ..." text is no error.
            if (message != null && (message.StartsWith("[I]") || message.StartsWith("[W]")))
            {
                this._isError = false;
            }
        }

        public AppError(string fieldName, string message, string errorCode, bool isError)
            : this(fieldName, message, errorCode)
        {
            this._isError = isError;
        }

        public AppError(string fieldName, string message, string errorCode, bool isError, string[] args)
            : this(fieldName, format(message, args), errorCode, isError)
        {
        }

        /// <summary>Message from the message files: its code, its text, whether it stops the work and whether it may be overridden.</summary>
        public AppError(string errorCode, string message, bool isError, bool isOverridable)
        {
            this.errorCode = errorCode;
            this.message = message;
            this._isError = isError;
            this._isOverridable = isOverridable;
        }

        /// <summary>Field message with its resource key.</summary>
        public AppError(string fieldName, string messageKey, string message, string errorCode)
            : this(fieldName, messageKey, message, errorCode, true)
        {
        }

        public AppError(string fieldName, string messageKey, string message, string errorCode, bool isError)
        {
            this.fieldName = fieldName;
            this.MessageKey = messageKey;
            this.message = message;
            this.errorCode = errorCode;
            this._isError = isError;
        }

        /// <summary>
        /// Message raised for a user, with its code: whether it may be overridden and whether it
        /// stops the work. Only an internal user may override a message; for an external user it
        /// stays as it is raised.
        /// </summary>
        public AppError(string errorCode, string message, bool isOverridable, bool isError, bool isInternal)
        {
            this.errorCode = errorCode;
            this.message = message;
            this._isError = isError;
            this._isOverridable = isOverridable && isInternal;
            this._isInternal = isInternal;
        }

        /// <summary>Message from the message files (UtilSettings.ApplicationMessages) for a user, with the information flag.</summary>
        public AppError(string errorCode, string message, bool isError, bool isOverridable, bool isInfo, bool isInternal)
            : this(errorCode, message, isOverridable, isError, isInternal)
        {
            this._isInfo = isInfo;
        }

        /// <summary>Field message whose text is filled from args ({0}, {1}, ...) when args are given.</summary>
        public AppError(string fieldName, string messageKey, string message, string errorCode, bool isError, string[] args)
            : this(fieldName, messageKey, format(message, args), errorCode, isError)
        {
        }

        private static string format(string message, string[] args)
        {
            return (args != null && args.Length > 0 && message != null) ? string.Format(message, args) : message;
        }

        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public string Message2
        {
            get { return message2; }
            set { message2 = value; }
        }

        /// <summary>Setting a key marks the error as keyed (IsKeySet).</summary>
        public string MessageKey
        {
            get { return messageKey; }
            set
            {
                messageKey = value;
                _isKeySet = !string.IsNullOrEmpty(value);
            }
        }

        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        public bool IsInfo
        {
            get { return _isInfo; }
            set { _isInfo = value; }
        }

        public bool IsKeySet
        {
            get { return _isKeySet; }
            set { _isKeySet = value; }
        }

        public bool IsOverridable
        {
            get { return _isOverridable; }
            set { _isOverridable = value; }
        }

        public bool IsInternal
        {
            get { return _isInternal; }
            set { _isInternal = value; }
        }

        public string AccountNo { get; set; }

        public string Description { get; set; }

        public string Value { get; set; }

        public string getMessage()
        {
            return message;
        }

        public void setMessage(string message)
        {
            this.message = message;
        }

        public string getFieldName()
        {
            return fieldName;
        }

        public string getErrorCode()
        {
            return errorCode;
        }

        public string getMessageKey()
        {
            return messageKey;
        }

        public bool isError()
        {
            return _isError;
        }

        public bool isInfo()
        {
            return _isInfo;
        }

        public bool isOverridable()
        {
            return _isOverridable;
        }

        public override string ToString()
        {
            return message;
        }
    }
}

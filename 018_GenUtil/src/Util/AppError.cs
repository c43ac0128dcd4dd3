/*
 * Holds one page message as a WCF data contract in which every private field is a required member
 * and is serialized under its field name. The constructors chain into one another. The one-string
 * form leaves the entry an error. The (message, isError) form also sets the info flag to the
 * opposite of isError. The field-name and overridable forms build on these, and the six-argument
 * form adds a message key and a second text. The properties and the get/set/is methods read and
 * write the same fields, so callers may use either style.
 */
using System;
using System.Runtime.Serialization;

namespace GenUtil.Util
{
    /// <summary>
    /// One message for the page: an error (the default), a warning that the user may override,
    /// or an information message. AppErrors collects them. The data members keep the names the
    /// WCF clients know (GenUtil.Util.AppError contract).
    /// </summary>
    [Serializable]
    [DataContract]
    public class AppError
    {
        /// <summary>
        /// Starts true, so the parameterless and one-string constructors produce an error rather
        /// than an information message.
        /// </summary>
        [DataMember(IsRequired = true)]
        private bool _isError = true;
        /// <summary>
        /// Reflects whether messageKey is non-empty. It is kept in step only by the MessageKey
        /// setter and the six-argument constructor.
        /// </summary>
        [DataMember(IsRequired = true)]
        private bool _isKeySet;
        [DataMember(IsRequired = true)]
        private bool _isOverridable;
        [DataMember(IsRequired = true)]
        private string errorCode;
        [DataMember(IsRequired = true)]
        private string fieldName;
        [DataMember(IsRequired = true)]
        private bool isInfo;
        [DataMember(IsRequired = true)]
        private string message;
        [DataMember(IsRequired = true)]
        private string message2;
        [DataMember(IsRequired = true)]
        private string messageKey;

        public AppError()
        {
        }

        public AppError(string message)
        {
            this.message = message;
        }

        /// <summary>isError false makes it an information message.</summary>
        public AppError(string message, bool isError)
        {
            this.message = message;
            this._isError = isError;
            // This is the only place the two flags are tied together. The IsError and IsInfo
            // setters change one without the other, so both can end up true or both false.
            this.isInfo = !isError;
        }

        public AppError(string message, bool isError, bool isOverridable)
            : this(message, isError)
        {
            this._isOverridable = isOverridable;
        }

        public AppError(string fieldName, string message)
            : this(message)
        {
            this.fieldName = fieldName;
        }

        /// <summary>fieldName carries the override code of an overridable message.</summary>
        public AppError(string fieldName, string message, bool isError, bool isOverridable)
            : this(message, isError, isOverridable)
        {
            this.fieldName = fieldName;
        }

        public AppError(string fieldName, string messageKey, string message, string message2, bool isError, object args)
            : this(fieldName, message, isError, false)
        {
            this.messageKey = messageKey;
            this.message2 = message2;
            // A null or empty key gives false. For example, messageKey "" leaves isKeySet() false
            // even though MessageKey returns "".
            this._isKeySet = !string.IsNullOrEmpty(messageKey);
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

        public string MessageKey
        {
            get { return messageKey; }
            // Assigning null or "" clears the key flag as well as the key.
            set { messageKey = value; _isKeySet = !string.IsNullOrEmpty(value); }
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

        public bool IsInfo
        {
            get { return isInfo; }
            set { isInfo = value; }
        }

        /// <summary>
        /// Changing IsError leaves IsInfo as it was.
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        public bool IsOverridable
        {
            get { return _isOverridable; }
            set { _isOverridable = value; }
        }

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

        public void setFieldName(string fieldName)
        {
            this.fieldName = fieldName;
        }

        public string getErrorCode()
        {
            return errorCode;
        }

        public bool isError()
        {
            return _isError;
        }

        public bool getisOverridable()
        {
            return _isOverridable;
        }

        public bool isKeySet()
        {
            return _isKeySet;
        }

        /// <summary>
        /// Returns only the message text, so the field name, code and key are not shown, and the
        /// result is null when no message was set.
        /// </summary>
        public override string ToString()
        {
            return message;
        }
    }
}

using Microsoft.Extensions.Logging;
using System.Linq;
using System.Xml.Serialization;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace PermitProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppError", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Util")]
    public class AppError : object
    {
        private bool _isErrorField;
        private bool _isKeySetField;
        private bool _isOverridableField;
        private string errorCodeField;
        private string fieldNameField;
        private bool isInfoField;
        private string messageField;
        private string message2Field;
        private string messageKeyField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _isError
        {
            get
            {
                return this._isErrorField;
            }
            set
            {
                this._isErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _isKeySet
        {
            get
            {
                return this._isKeySetField;
            }
            set
            {
                this._isKeySetField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _isOverridable
        {
            get
            {
                return this._isOverridableField;
            }
            set
            {
                this._isOverridableField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string errorCode
        {
            get
            {
                return this.errorCodeField;
            }
            set
            {
                this.errorCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fieldName
        {
            get
            {
                return this.fieldNameField;
            }
            set
            {
                this.fieldNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isInfo
        {
            get
            {
                return this.isInfoField;
            }
            set
            {
                this.isInfoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message2
        {
            get
            {
                return this.message2Field;
            }
            set
            {
                this.message2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageKey
        {
            get
            {
                return this.messageKeyField;
            }
            set
            {
                this.messageKeyField = value;
            }
        }

        /// <summary>
        /// To convert from the core object to the WCF object
        /// </summary>
        /// <returns></returns>
        public AppError convertToAspx(Utility.Standard.Util.AppError appError)
        {
            AppError errAspx = new AppError();

            if (appError != null)
            {
                errAspx.errorCode = appError.ErrorCode;
                errAspx.fieldName = appError.FieldName;
                errAspx.isInfo = appError.IsInfo;
                errAspx.message = appError.Message;
                errAspx.message2 = appError.Message2;
                errAspx.messageKey = appError.MessageKey;
                errAspx._isError = appError.IsError;
                errAspx._isKeySet = appError.IsKeySet;
                errAspx._isOverridable = appError.IsOverridable;
            }

            return errAspx;
        }

        /// <summary>
        /// To convert from the WCF object into the core object
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Util.AppError convertToCore(AppError appError)
        {
            Utility.Standard.Util.AppError errAspx = new Utility.Standard.Util.AppError();

            if (appError != null)
            {
                errAspx.ErrorCode = appError.errorCode;
                errAspx.FieldName = appError.fieldName;
                errAspx.IsInfo = appError.isInfo;
                errAspx.Message = appError.message;
                errAspx.Message2 = appError.message2;
                errAspx.MessageKey = appError.messageKey;
                errAspx.IsError = appError._isError;
                errAspx.IsKeySet = appError._isKeySet;
                errAspx.IsOverridable = appError._isOverridable;
            }


            return errAspx;
        }
    }
}

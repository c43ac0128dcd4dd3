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
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelPaymentResponseDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.vo")]
    public class CancelPaymentResponseDto : object
    {
        private AppErrors ErrorField;
        private int ErrorCodeField;
        private string ErrorMsgField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppErrors Error
        {
            get
            {
                return this.ErrorField;
            }
            set
            {
                this.ErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                this.ErrorCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMsg
        {
            get
            {
                return this.ErrorMsgField;
            }
            set
            {
                this.ErrorMsgField = value;
            }
        }

        /// <summary>
        /// To convert from the core object to the proxy object
        /// </summary>
        /// <returns></returns>
        public CancelPaymentResponseDto convertToAspx(Utility.Standard.Vo.Enterprise.CancelPaymentResponseDto payResDto)
        {
            CancelPaymentResponseDto asxPayResDto = new CancelPaymentResponseDto();

            if (payResDto != null)
            {
                asxPayResDto.ErrorCode = payResDto.ErrorCode;
                asxPayResDto.ErrorMsg = payResDto.ErrorMsg;

                asxPayResDto.Error = payResDto.Error != null ? new AppErrors().convertToAspx(payResDto.Error) : null;
            }

            return asxPayResDto;
        }

        /// <summary>
        /// To convert from proxy object to the core object 
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Vo.Enterprise.CancelPaymentResponseDto convertToCore(CancelPaymentResponseDto payResDto)
        {
            Utility.Standard.Vo.Enterprise.CancelPaymentResponseDto payReq = new Utility.Standard.Vo.Enterprise.CancelPaymentResponseDto();
            AppErrors appError = new AppErrors();

            if (payResDto != null)
            {
                payReq.ErrorCode = payResDto.ErrorCode;
                payReq.ErrorMsg = payResDto.ErrorMsg;

                payReq.Error = appError.convertToCore(payResDto.Error);
            }

            return payReq;
        }
    }

}

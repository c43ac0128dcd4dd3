/*
 * Turns stored card-payment details into the VRSX80 card-logging request XML and reads the
 * service's reply. The request method picks the transaction code from the backout flag, the
 * backout type and the VOIDPayment setting, and it cuts a masked card number down to its last four
 * characters. When the injected settings report IsVELLENOAvailable as "N", it strips NUL
 * characters from several fields. The reply method returns a response carrying the service
 * timestamp on success, or null after adding an error to appErrors. Flags are read both from the
 * static UtilSettings and from the injected IUtilSettings instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX80LOGCARDPAYMENTREQUEST.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX80LOGCARDPAYMENTREQUEST.response;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserLogCardPaymentImpl : VELLENOParserLogCardPayment
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserLogCardPaymentImpl));
        /// <summary>
        /// Only IsVELLENOAvailable is read from this instance. VOIDPayment, the deployment
        /// environment and the error texts come from the static UtilSettings.
        /// </summary>
        private readonly IUtilSettings _utilSettings;

        public VELLENOParserLogCardPaymentImpl(IUtilSettings utilSettings)
        {
            _utilSettings = utilSettings;
        }

        /// <summary>
        /// backOut selects a reversal instead of a purchase. BackoutType is consulted for the code
        /// only when backOut is true, but it also decides on its own whether TRACENUMBER is set.
        /// </summary>
        public string ConvertToXmlVRSX80LOGCARDPAYMENTREQUEST(LcsCreditCardDto creditCardInfo, SessionContext context, bool backOut, string BackoutType)
        {
            logger.debug("Entering VELLENOParserLogCardPaymentImpl.convertToXmlVRSX80LOGCARDPAYMENTREQUEST()");
            string requestString = string.Empty;
            try
            {
                VRSX80LOGCARDPAYMENT VRSR80request = new VRSX80LOGCARDPAYMENT();
                VRSR80request.HEADER = new HEADER()
                {
                    TRAN = HEADERTRAN.VRSX80,
                    FUNC = HEADERFUNC.CREDITCARDLOGGING,
                    USERID = context.MainFrameUserId
                };
                VRSR80request.CREDITCARD = new CREDITCARD();
                string temp = creditCardInfo.CardNumber;
                // A card number containing "*" is treated as masked, and only its last four
                // characters are sent, so "********1234" becomes "1234". Null, empty or unmasked
                // values are sent unchanged.
                if (!string.IsNullOrEmpty(temp) && temp.Contains("*"))
                {
                    VRSR80request.CREDITCARD.CARDNUMBER = temp.Substring(temp.Length - 4);
                }
                else
                {
                    VRSR80request.CREDITCARD.CARDNUMBER = temp;
                }
                // CardType values other than "C" or "D" leave CARDTYPE at its default.
                if (creditCardInfo.CardType == "C")
                    VRSR80request.CREDITCARD.CARDTYPE = CREDITCARDCARDTYPE.CREDIT;
                if (creditCardInfo.CardType == "D")
                    VRSR80request.CREDITCARD.CARDTYPE = CREDITCARDCARDTYPE.DEBIT;
                // A non-backout sends PURCHASE. A backout sends VOID only when VOIDPayment is "Y"
                // and BackoutType is exactly "VOID". Every other backout sends RETURN.
                if (backOut)
                {                    
                    if (UtilSettings.VOIDPayment == "Y")
                    {
                        if (BackoutType == "VOID")
                        {
                            VRSR80request.CREDITCARD.TRANCODE = CREDITCARDTRANCODE.VOID;
                        }
                        else
                        {
                            VRSR80request.CREDITCARD.TRANCODE = CREDITCARDTRANCODE.RETURN;
                        }
                    }
                    else
                    {
                        VRSR80request.CREDITCARD.TRANCODE = CREDITCARDTRANCODE.RETURN;
                    }
                }
                else
                    VRSR80request.CREDITCARD.TRANCODE = CREDITCARDTRANCODE.PURCHASE;

                VRSR80request.CREDITCARD.APPROVALCODE = creditCardInfo.ApprovalCode;
                VRSR80request.CREDITCARD.AMOUNT = creditCardInfo.Amount;
                VRSR80request.CREDITCARD.IVITERMINALID = creditCardInfo.TerminalId; //MD_Integrity_CR START
                VRSR80request.CREDITCARD.ORDERNUMBER = creditCardInfo.OrderNumber;
                // TranDate and TranTime are parsed with StringUtil.ConvertToDateTime. The time
                // keeps only 24-hour hours, minutes and seconds, so 2:05:09 PM becomes "140509".
                VRSR80request.CREDITCARD.TRANDATE = GratisUtil.DateToYYYYMMDDElement(StringUtil.ConvertToDateTime(creditCardInfo.TranDate));
                VRSR80request.CREDITCARD.TRANTIME = StringUtil.ConvertToDateTime(creditCardInfo.TranTime).ToString("HHmmss");
                VRSR80request.CREDITCARD.REFERENCENUMBER = creditCardInfo.ReferenceNumber;
                VRSR80request.CREDITCARD.PROGRAMCODE = creditCardInfo.ProgramCode;
                // TRACENUMBER is set here only when a backout type is given and VOIDPayment is
                // "Y". The block below can overwrite it.
                if (BackoutType != null)
                {
                    if (UtilSettings.VOIDPayment == "Y")
                    {
                        VRSR80request.CREDITCARD.TRACENUMBER = creditCardInfo.TraceNumber; //MD_Tracenumber_CR
                    }
                }

                VRSR80request.CREDITCARD.TRNCARDTYPE = creditCardInfo.MPGCardType;
                VRSR80request.CREDITCARD.CURRENCY = creditCardInfo.Currency;
                // When IsVELLENOAvailable is "N", the terminal ID, reference number, trace number
                // and card type are resent with every NUL character removed, replacing the values
                // set above. Here TRACENUMBER is always assigned. It takes TraceNumber unless
                // StringUtil.equalsIgnoreCaseOr matches the deployment environment against
                // BO_ENVIRONMENT_VARIABLE, in which case the reference number is used instead.
                if (_utilSettings.IsVELLENOAvailable == "N")
                {
                    VRSR80request.CREDITCARD.IVITERMINALID = creditCardInfo.TerminalId.Replace("\0", string.Empty);
                    VRSR80request.CREDITCARD.REFERENCENUMBER = creditCardInfo.ReferenceNumber.Replace("\0", string.Empty);
                    if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                        VRSR80request.CREDITCARD.TRACENUMBER = creditCardInfo.TraceNumber.Replace("\0", string.Empty);
                    else
                        VRSR80request.CREDITCARD.TRACENUMBER = creditCardInfo.ReferenceNumber.Replace("\0", string.Empty);
                    VRSR80request.CREDITCARD.TRNCARDTYPE = creditCardInfo.MPGCardType.Replace("\0", string.Empty);
                }
                requestString = GratisUtil.getSerializedXml(typeof(VRSX80LOGCARDPAYMENT), VRSR80request);
            }
            catch (Exception e)
            {
                // Any failure while building or serializing is logged and rethrown with the
                // original as the inner exception.
                logger.fatal("Entering VELLENOParserLogCardPaymentImpl.convertToXmlVRSX80LOGCARDPAYMENTREQUEST():" + e.Message, e);
                throw new Exception("Entering VELLENOParserLogCardPaymentImpl.convertToXmlVRSX80LOGCARDPAYMENTREQUEST():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserLogCardPaymentImpl.convertToXmlVRSX80LOGCARDPAYMENTREQUEST()");
            return requestString;
        }

        /// <summary>
        /// This method has no catch, so deserialization errors reach the caller unwrapped. On a
        /// non-OK status it adds an error built from the lookups, the code "E26" and the service's
        /// MSGNUM text, and it returns null. Otherwise it returns a new response that carries only
        /// the header timestamp.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX80LOGCARDPAYMENTREQUEST(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserLogCardPaymentImpl.convertXmlToVRSX80LOGCARDPAYMENTREQUEST()");
            LcsResponse VRSR80response = null;
            XmlSerializer ser = new XmlSerializer(typeof(Response.VRSX80LOGCARDPAYMENT));
            Response.VRSX80LOGCARDPAYMENT arc = (Response.VRSX80LOGCARDPAYMENT)ser.Deserialize(new StringReader(xml));
            string error = string.Empty;
            if (!StringUtil.isMessageStatusOK(arc.MSGS.STATUS))
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E26 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(arc.MSGS.MSGNUM, true), false));
            else
            {
                VRSR80response = new LcsResponse();
                VRSR80response.ServiceProviderTimestamp = arc.HEADER.TIMESTAMP; //MD_Integrity_CR
            }
            logger.debug("Exiting VELLENOParserLogCardPaymentImpl.convertXmlToVRSX80LOGCARDPAYMENTREQUEST()");
            return VRSR80response;
        }
    }
}

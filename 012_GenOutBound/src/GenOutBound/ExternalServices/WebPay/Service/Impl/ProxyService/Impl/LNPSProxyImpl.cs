/*
 * Handles four web-pay operations for the WEBPAY_LNPS interface, and each one logs its exchange in
 * a UIC master row. Each method builds its own row from the caller's UICMasterDto, sets
 * InterfaceType and Operation, and inserts it before entering its try. Three of the methods then
 * serialize a request, store it as RequestXml and update the row. In every finally, the method
 * writes ResponseXml and updates the row again. A caught exception is not rethrown: it sets the
 * row's FailureReason to the exception text and its ReturnStatus to "-1", and the caller gets the
 * response DTO in whatever state it had reached.
 */
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using System;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.Constants;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.WebPay;

namespace GenOutBound.ExternalServices.WebPay.Service.Impl.ProxyService.Impl
{
    class LNPSProxyImpl : GenOutbound.Standard.ExternalServices.WebPay.Service.Impl.ProxyService.WebPayClientService
    {
        private AppLogger logger = new AppLogger(typeof(LNPSProxyImpl));
        private readonly UICMasterDao _UICMasterDao;
        public LNPSProxyImpl(UICMasterDao uICMasterDao)
        {
            _UICMasterDao = uICMasterDao;
        }
        /// <summary>
        /// The response XML is the same MvWebPayDto serialized a second time, and the token is that
        /// DTO's WebPayUid converted to text.
        /// </summary>
        public GetTokenResponseDto GetWebPaymentToken(UICMasterDto uicMasterDto, GetTokenRequestDto tokenRequestDto, SessionContext context)
        {
            logger.debug("Entering LNPSProxyImpl.GetWebPaymentToken()");

            UICMasterDto uicMaster = new UICMasterDto(uicMasterDto);

            uicMaster.InterfaceType = "WEBPAY_LNPS";
            uicMaster.Operation = "GetWebPayToken";
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // The insert runs before the try, so an insert failure propagates to the caller
            // instead of being recorded as a failure on the row.
            _UICMasterDao.InsertUICMaster(uicMaster);
            GetTokenResponseDto getTokenResponseDto = new GetTokenResponseDto();
            try
            {
                MvWebPayDto WebPay = tokenRequestDto.WebPayDto;

                requestXml = StringUtil.getSerializedXml(typeof(MvWebPayDto), WebPay);

                logger.info("LNPSProxyImpl.GetWebPaymentToken Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                responseXml = StringUtil.getSerializedXml(typeof(MvWebPayDto), WebPay);

                logger.info("LNPSProxyImpl.GetWebPaymentToken Response XML: " + responseXml);

                //Set up response
                getTokenResponseDto.Status = "0";
                // The token is the web-pay record's WebPayUid converted to text. Status is set
                // just before this line.
                getTokenResponseDto.Token = WebPay.WebPayUid.ToString();
            }
            catch (Exception e)
            {
                // FailureReason gets e.ToString(), so the exception type, message and stack trace
                // are stored, not just the message.
                logger.fatal("Exception in LNPSProxyImpl.GetWebPaymentToken(). Exception: " + e , e);
                uicMaster.FailureReason = e.ToString();
                uicMaster.ReturnStatus = "-1";
            }
            finally
            {
                // ResponseXml is still the empty string here if the failure happened before the
                // response was serialized.
                uicMaster.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                logger.debug("Exiting LNPSProxyImpl.GetWebPaymentToken()");
            }
            return getTokenResponseDto;

        }

        public GetPaymentInfoResponseDto GetPaymentInfo(UICMasterDto uicMasterDto, GetPaymentInfoRequestDto paymentInfoRequestDto, SessionContext context)
        {
            logger.debug("Entering LNPSProxyImpl.GetPaymentInfo()");

            UICMasterDto uicMaster = new UICMasterDto(uicMasterDto);

            uicMaster.InterfaceType = "WEBPAY_LNPS";
            uicMaster.Operation = "GetPaymentInfo";
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(uicMaster);
            GetPaymentInfoResponseDto getPaymentInfoResponseDto = new GetPaymentInfoResponseDto();
            try
            {
                throw new Exception("Not implemented");
            }
            catch (Exception e)
            {
                // The failure is recorded on the row and swallowed, and the caller receives the
                // GetPaymentInfoResponseDto created above.
                logger.fatal("Exception in LNPSProxyImpl.GetPaymentInfo(). Exception: " + e, e);
                uicMaster.FailureReason = e.ToString();
                uicMaster.ReturnStatus = "-1";
            }
            finally
            {
                uicMaster.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                logger.debug("Exiting LNPSProxyImpl.GetPaymentInfo()");
            }
            return getPaymentInfoResponseDto;
        }
        /// <summary>
        /// Serializes the whole request DTO. It then works out the carrier name and the business
        /// unit code and stores them on the session context, together with two configured settings.
        /// </summary>
        public GetRedirectionUrlResponseDto GetRedirectionUrl(UICMasterDto uicMasterDto, GetRedirectionUrlRequestDto redirectionUrlRequestDto, SessionContext context)
        {

            logger.debug("Entering LNPSProxyImpl.GetRedirectionUrl()");

            UICMasterDto uicMaster = new UICMasterDto(uicMasterDto);

            uicMaster.InterfaceType = "WEBPAY_LNPS";
            uicMaster.Operation = "GetRedirectionUrl";
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(uicMaster);
            GetRedirectionUrlResponseDto getRedirectionUrlResponseDto = new GetRedirectionUrlResponseDto();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(GetRedirectionUrlRequestDto), redirectionUrlRequestDto);

                logger.info("LNPSProxyImpl.GetRedirectionUrl Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                BusinessClientDto carrier = redirectionUrlRequestDto.ClientDto;
                int invoiceNbr = redirectionUrlRequestDto.WebPayDto.PayRefId;
                CdLocationDto location = redirectionUrlRequestDto.LocationDto;

                string carrierName = "";
                // A missing client leaves carrierName empty; otherwise the client's business name
                // is trimmed.
                if (carrier != null)
                {
                    carrierName = carrier.BussName.Trim();
                }

                // The business unit code defaults to the LNPSBUCode setting. It is replaced by the
                // location's BuNbr when that is positive and BaseJuris is not "ID" under
                // StringUtil.equalsIgnoreCase. For example, BuNbr 42 with BaseJuris "TX" gives
                // "42", while BuNbr 0 or BaseJuris "ID" keeps the setting.
                string businessUnitCode = Constants.UtilSettings.LNPSBUCode;

                if (location.BuNbr > 0 && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    businessUnitCode = location.BuNbr.ToString();
                }

                // These values are written onto the caller's session object, so they stay there
                // after this method returns, even though a failure is only recorded on the row.
                context.LNPSBUCode = businessUnitCode;
                context.LNPSCarrierName = carrierName;
                context.LNPSPostBack = Constants.UtilSettings.LNPSPostBack;
                context.LNPSProductName = Constants.UtilSettings.LNPSProductName;

                if (context == null)
                {
                    logger.info("Context is Null.");
                }
                else
                {
                    logger.info("context.LNPSBUCode " + context.LNPSBUCode);
                    logger.info("context.WebPayIds " + context.WebPayIds.ToString() );
                    logger.info("context.LNPSPayRefId " + context.LNPSPayRefId);
                    logger.info("context.LNPSProductName " + context.LNPSProductName);
                    logger.info("context.LNPSCarrierName " + context.LNPSCarrierName);
                    logger.info("context.LNPSTotalAmount " + context.LNPSTotalAmount);
                    logger.info("context.LNPSPostBack " + context.LNPSPostBack);
                }

                throw new Exception("Not implemented");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LNPSProxyImpl.GetRedirectionUrl(). Exception: " + e, e);
                uicMaster.FailureReason = e.ToString();
                uicMaster.ReturnStatus = "-1";
            }
            finally
            {
                uicMaster.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                logger.debug("Exiting LNPSProxyImpl.GetRedirectionUrl()");
            }
            return getRedirectionUrlResponseDto;
        }

        /// <summary>
        /// Builds an activity-detail string and a confirmation message from the MvWebPayDto. The
        /// response XML is that same DTO serialized a second time.
        /// </summary>
        public VoidPaymentResponseDto VoidPayment(UICMasterDto uicMasterDto, VoidPaymentRequestDto voidPaymentRequestDto, SessionContext context)
        {
            logger.debug("Entering LNPSProxyImpl.VoidPayment()");

            UICMasterDto uicMaster = new UICMasterDto(uicMasterDto);

            uicMaster.InterfaceType = "WEBPAY_LNPS";
            uicMaster.Operation = "VoidPayment";
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(uicMaster);
            VoidPaymentResponseDto voidPaymentResponseDto = new VoidPaymentResponseDto();
            try
            {
                MvWebPayDto WebPay = voidPaymentRequestDto.WebPayDto;

                requestXml = StringUtil.getSerializedXml(typeof(MvWebPayDto), WebPay);

                logger.info("LNPSProxyImpl.VoidPayment Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                // The fields are joined as Key#value pairs separated by semicolons. MaskNo keeps
                // the last four characters of CcMaskNbr, the whole value when it has four or
                // fewer, and nothing when it is blank after trimming. For example, "XXXXXXXX1234"
                // gives "1234" and "567" gives "567".
                string activityDetailString = "WebPayId#" + WebPay.WebPayUid.ToString() + ";" +
                            "FinTransId#" + WebPay.FinTransId.ToString() + ";" +
                            "MaskNo#" + (WebPay.CcMaskNbr.Trim() != "" ? (WebPay.CcMaskNbr.Length > 4 ? WebPay.CcMaskNbr.Substring(WebPay.CcMaskNbr.Length - 4) : WebPay.CcMaskNbr) : "") + ";" +
                            "AuthCd#" + WebPay.Auth + ";" +
                            "Amount#" + WebPay.PayAmt.ToString() + ";" +
                            "TotalAmount#" + WebPay.TotPayAmt.ToString() + ";" +
                            "DateTime#" + WebPay.ReceiveTs.ToString();

                responseXml = StringUtil.getSerializedXml(typeof(MvWebPayDto), WebPay);

                logger.info("LNPSProxyImpl.VoidPayment Response XML: " + responseXml);

                //Set up response
                voidPaymentResponseDto.Status = "0";
                voidPaymentResponseDto.ActivityDetailString = activityDetailString;
                // The ENTPAY153 message, holding the interface type, confirmation number, date and
                // time, and formatted amount, is added to AppErrors. AppErrors carries it back to
                // the caller alongside Status "0".
                voidPaymentResponseDto.AppErrors.addAppError(ApplicationMessages("ENTPAY153", new string[] { "Interface Type: " + 
                    WebPay.InterfaceType + "; " + "Payment confirmation No.:" + WebPay.Auth + "; " + "Payment Date/Time:" + 
                    StringUtil.DateTimeToString(WebPay.ReceiveTs) +
                    "; Amount Paid:" + StringUtil.amtToString(WebPay.PayAmt, true) }));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LNPSProxyImpl.VoidPayment(). Exception: " + e, e);
                uicMaster.FailureReason = e.ToString();
                uicMaster.ReturnStatus = "-1";
            }
            finally
            {
                // The row receives the serialized response on success, or the empty string if the
                // failure came first.
                uicMaster.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                logger.debug("Exiting LNPSProxyImpl.VoidPayment()");
            }
            return voidPaymentResponseDto;
        }
    }
}

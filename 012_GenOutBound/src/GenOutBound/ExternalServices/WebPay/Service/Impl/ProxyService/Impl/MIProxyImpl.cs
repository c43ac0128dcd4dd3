/*
 * Runs the MI web payment operations for WebPay and records each call in the UIC master log table
 * through the DAO. Every public method builds a new UICMasterDto from the caller's, stamps it
 * "WEBPAY_MI" with its operation name, and inserts it before doing any work. It then updates the
 * row with the request XML and, in finally, with the response XML. GetWebPaymentToken and
 * GetPaymentInfo call the remote SOAP client over TLS 1.2, using getPaymentInfov2 to build the
 * token request. GetRedirectionUrl and VoidPayment build their results locally. Exceptions inside
 * each try are logged, stored on the record as FailureReason with ReturnStatus "-1", and not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.WebPay.Service.Impl.ProxyService;

namespace GenOutBound.ExternalServices.WebPay.Service.Impl.ProxyService.Impl
{
    internal class MIProxyImpl : WebPayClientService
    {
        private readonly UICMasterDao _UICMasterDao;

        private static readonly AppLogger logger = new AppLogger(typeof(MIProxyImpl));

        public MIProxyImpl(UICMasterDao uICMasterDao)
        {
            _UICMasterDao = uICMasterDao;
        }

        /// <summary>
        /// Asks the remote service for a payment token. On return, Status "0" carries Token and
        /// Status "1" carries ErrorMessage.
        /// </summary>
        public GetTokenResponseDto GetWebPaymentToken(UICMasterDto uicMasterDto, GetTokenRequestDto tokenRequestDto,
            SessionContext context)
        {
            logger.debug("Entering MIProxyImpl.GetWebPaymentToken()");

            // The stamps below go on this new object, not on the caller's uicMasterDto.
            var uicMaster = new UICMasterDto(uicMasterDto);
            uicMaster.InterfaceType = "WEBPAY_MI";
            uicMaster.Operation = "GetWebPayToken";

            var requestXML = string.Empty;
            var returnXML = string.Empty;

            // Save request xml to tgenUICMaster
            _UICMasterDao.InsertUICMaster(uicMaster);

            var returnDto = new GetTokenResponseDto();
            MIWebPaymentProxy.ServiceWebClient webclient = null;

            try
            {
                var paymentInfo = getPaymentInfov2(tokenRequestDto);

                requestXML = maskSecret(StringUtil.getSerializedXml(typeof(MIWebPaymentProxy.PaymentInfov2), paymentInfo), paymentInfo.MERCHANTKEY);
                // The merchant key is inside the serialized request, so it is masked before
                // logging and before it goes to the log table.
                logger.info("MIProxyImpl.GetWebPaymentToken Request XML: " + requestXML);

                // Save request xml to tgenUICMaster
                uicMaster.RequestXml = requestXML;
                // Stores the masked XML, not the raw one, so the merchant key is never written to
                // the row.
                _UICMasterDao.UpdateUICMaster(uicMaster);

                // ServicePointManager.SecurityProtocol is process-wide, so this assignment
                // restricts every later connection in the process to TLS 1.2 only.
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                webclient = new MIWebPaymentProxy.ServiceWebClient();
                webclient.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_MIWebPayment);
                // Blocking on .Result waits for the async call and wraps any failure in an
                // AggregateException, which the catch below then records.
                var result = webclient.PreparePaymentv2Async(paymentInfo).Result;

                // returnXML stays empty if the call fails, so the finally writes an empty
                // ResponseXml in that case.
                returnXML = StringUtil.getSerializedXml(typeof(MIWebPaymentProxy.PreparePaymentv2Result), result);

                logger.info("MIProxyImpl.GetWebPaymentToken Response XML: " + returnXML);

                if (result != null)
                {
                    // Only a positive ERRORCODE counts as failure; for example, 0 gives Status "0"
                    // with the returned TOKEN.
                    if (result.ERRORCODE > 0)
                    {
                        returnDto.Status = "1";
                        returnDto.ErrorMessage = result.ERRORMESSAGE;
                    }
                    else
                    {
                        returnDto.Status = "0";
                        returnDto.Token = result.TOKEN;
                    }
                }
                else
                {
                    // A null result is treated as failure and reported with the generic
                    // application message MAINGEN00.
                    returnDto.Status = "1";
                    returnDto.ErrorMessage = UtilSettings.ApplicationMessages("MAINGEN00").getMessage();
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MIProxyImpl.GetWebPaymentToken(). Exception: " + ex, ex);

                uicMaster.FailureReason = ex.ToString();
                uicMaster.ReturnStatus = "-1";

                // The caller gets the full exception text, stack trace included, as the error
                // message.
                returnDto.ErrorMessage = ex.ToString();
            }
            finally
            {
                // Runs on both paths. webclient is still null if the failure happened before it
                // was created.
                AppUtil.closeWebServiceClient(webclient);

                // Save response xml to tgenUICMaster
                uicMaster.ResponseXml = returnXML;
                // This last update saves the response XML, plus FailureReason and ReturnStatus
                // when the catch has set them.
                _UICMasterDao.UpdateUICMaster(uicMaster);

                logger.debug("Exiting MIProxyImpl.GetWebPaymentToken()");
            }

            return returnDto;
        }

        /// <summary>
        /// Replaces every occurrence of secret with "****", so a value like
        /// "&lt;K&gt;abc&lt;/K&gt;" with secret "abc" becomes "&lt;K&gt;****&lt;/K&gt;". Null or
        /// empty text or secret returns the text unchanged.
        /// </summary>
        private static string maskSecret(string text, string secret)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(secret))
                return text;

            return text.Replace(secret, "****");
        }

        /// <summary>
        /// Maps the request's session, client, address, email and invoices onto the remote
        /// PaymentInfov2 structure, taking merchant and service settings from configuration.
        /// </summary>
        private MIWebPaymentProxy.PaymentInfov2 getPaymentInfov2(GetTokenRequestDto tokenRequestDto)
        {
            var paymentInfo = new MIWebPaymentProxy.PaymentInfov2();

            SessionContext context = tokenRequestDto.Context;
            List<EntInvoiceDto> invoiceList = tokenRequestDto.EntInvoiceDtos;
            MvWebPayDto webPaymentDto = tokenRequestDto.WebPayDto;
            EntClientDto clientDto = tokenRequestDto.ClientDto;
            List<EntClientAddressDto> clientaddrDtoList = tokenRequestDto.ClientAddressDtos;
            // Takes the last address whose addrType is "P". If there is none, clientaddrObj is
            // null and the address lines below throw, which GetWebPaymentToken's catch records.
            EntClientAddressDto clientaddrObj =
                    clientaddrDtoList.Where(x => x.addrType == "P").Select(x => x).ToList().LastOrDefault();

            paymentInfo.STATECD = "MT";

            paymentInfo.MERCHANTID = UtilSettings.CCIMERCHANTID;
            paymentInfo.MERCHANTKEY = UtilSettings.CCIMERCHANTKEY;
            paymentInfo.SERVICECODE = UtilSettings.CCISERVICECODE;
            // Amount, local reference and transaction id come from the session context as strings.
            paymentInfo.AMOUNT = context.LNPSTotalAmount.ToString();
            paymentInfo.LOCALREFID = context.LNPSPayRefId.ToString();
            paymentInfo.UNIQUETRANSID = context.WebPayIds.ToString();
            paymentInfo.DESCRIPTION = UtilSettings.LNPSProductName;
            paymentInfo.PAYTYPE = string.Empty;
            paymentInfo.CID = null;
            paymentInfo.NAME = string.Empty;
            // Names over 50 characters are cut to their first 50; for example, a 62-character name
            // keeps characters 0 to 49.
            paymentInfo.COMPANYNAME = clientDto.bussClient.BussName.Length > 50
                        ? clientDto.bussClient.BussName.Substring(0, 50)
                        : clientDto.bussClient.BussName;
            paymentInfo.PHONE = clientDto.bussClient.busPhone;
            paymentInfo.FAX = clientDto.bussClient.busFax ?? string.Empty;
            // Both address lines are cut to at most 35 characters in the same way.
            paymentInfo.ADDRESS1 = clientaddrObj.getAddrlineOne().Length > 35 ? clientaddrObj.getAddrlineOne().Substring(0, 35) : clientaddrObj.getAddrlineOne();
            paymentInfo.ADDRESS2 = clientaddrObj.getAddrlineTwo().Length > 35 ? clientaddrObj.getAddrlineTwo().Substring(0, 35) : clientaddrObj.getAddrlineTwo();
            paymentInfo.CITY = clientaddrObj.city;

            //Canadian Changes
            paymentInfo.STATE = Constants.IsDemo && Constants.IsCanadianJurisdiction ? "MT" : clientaddrObj.juris;
            paymentInfo.ZIP = Constants.IsDemo && Constants.IsCanadianJurisdiction ? "22502" : clientaddrObj.zip;
            paymentInfo.COUNTRY = Constants.IsDemo && Constants.IsCanadianJurisdiction ? "US" : clientaddrObj.country;

            string emailId = clientDto.bussClient.emailId;
            // EMAIL is left unset for null or whitespace addresses. Outside "PROD", it is set only
            // when the part after the first '@' matches an entry in the comma-separated domain
            // list, ignoring case; for example, "Foo.org" matches the entry "foo.org". An address
            // with no '@' makes the [1] index throw.
            if (emailId != null && emailId.Trim() != "")
            {
                if (IrpSettings.DeploymentEnvironmentVariable != "PROD")
                {
                    string[] validDomain = IrpSettings.EmailDomainForDeploymentEnv.Split(new char[] { ',' });
                    if (validDomain.Contains(emailId.Split(new char[] { '@' })[1],
                        StringComparer.CurrentCultureIgnoreCase))
                        paymentInfo.EMAIL = emailId;
                }
                else
                    paymentInfo.EMAIL = emailId;
            }

            // The four return URLs all share the application URL and differ only in the final path
            // segment.
            paymentInfo.HREFSUCCESS = UtilSettings.ApplicationUrl + "/ElectronicPayment/ProcessRequest/PAYSuccess";
            paymentInfo.HREFFAILURE = UtilSettings.ApplicationUrl + "/ElectronicPayment/ProcessRequest/PAYFailure";
            paymentInfo.HREFCANCEL = UtilSettings.ApplicationUrl + "/ElectronicPayment/ProcessRequest/PAYCanceled";
            paymentInfo.HREFDUPLICATE = UtilSettings.ApplicationUrl + "/ElectronicPayment/ProcessRequest/PAYDuplicate";

            var fields = new List<MIWebPaymentProxy.FIELD>();

            // Each invoice becomes a numbered attribute starting at 1; three invoices give
            // "invoice 1" to "invoice 3". An empty list gives an empty array.
            for (var index = 0; index < invoiceList.Count; index++)
            {
                var fld = new MIWebPaymentProxy.FIELD();
                fld.FIELDNAME = "invoice " + (index + 1);
                fld.FIELDVALUE = invoiceList[index].getProgramTxn();
                fields.Add(fld);
            }

            paymentInfo.ORDERATTRIBUTES = fields.ToArray();

            return paymentInfo;
        }

        /// <summary>
        /// Fetches the result of a payment by token. Status "0" carries the auth code, order id,
        /// amount, receipt time and a mapped pay type; Status "1" carries an error message.
        /// </summary>
        public GetPaymentInfoResponseDto GetPaymentInfo(UICMasterDto uicMasterDto,
            GetPaymentInfoRequestDto paymentInfoRequestDto, SessionContext context)
        {
            logger.debug("Entering MIProxyImpl.GetPaymentInfo()");

            var uicMaster = new UICMasterDto(uicMasterDto);
            uicMaster.InterfaceType = "WEBPAY_MI";
            uicMaster.Operation = "GetPaymentInfo";

            var requestXML = string.Empty;
            var returnXML = string.Empty;

            // Save request xml to tgenUICMaster
            _UICMasterDao.InsertUICMaster(uicMaster);

            var returnDto = new GetPaymentInfoResponseDto();
            MIWebPaymentProxy.ServiceWebClient webclient = null;

            try
            {
                var tokenId = paymentInfoRequestDto.WebPayDto.Token;

                // Builds a hand-made wrapper around the token for the log only; the service itself
                // receives the bare token.
                requestXML = "<GetPaymentInfoRequest>" + tokenId + "</GetPaymentInfoRequest>";
                logger.info("MIProxyImpl.GetWebPaymentToken Request XML: " + requestXML);

                // Save request xml to tgenUICMaster
                uicMaster.RequestXml = requestXML;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                webclient = new MIWebPaymentProxy.ServiceWebClient();
                webclient.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_MIWebPayment);
                var result = webclient.GetPaymentInfoAsync(tokenId).Result;

                returnXML = StringUtil.getSerializedXml(typeof(MIWebPaymentProxy.GetPaymentInfoResponse), result);

                logger.info("MIProxyImpl.GetWebPaymentToken Response XML: " + returnXML);
                if (result != null)
                {
                    // FAILCODE is upper-cased and matched against "Y" or "ERROR"; a null FAILCODE
                    // throws and ends in the catch.
                    if (StringUtil.equalsIgnoreCaseOr(result.FAILCODE.ToUpper(), "Y", "ERROR"))
                    {
                        returnDto.Status = "1";
                        returnDto.ErrorMessage = result.FAILMESSAGE;
                    }
                    else
                    {
                        // A result that does not fail but has a blank AUTHCODE is still treated as
                        // failure, using message MAINGEN02.
                        if (StringUtil.isBlank(result.AUTHCODE))
                        {
                            returnDto.Status = "1";
                            returnDto.ErrorMessage = UtilSettings.ApplicationMessages("MAINGEN02").getMessage();
                        }
                        else
                        {
                            returnDto.Status = "0";
                            returnDto.AuthCode = result.AUTHCODE;
                            returnDto.TransactionId = result.ORDERID.ToString();
                            returnDto.TotalAmount = Convert.ToDecimal(result.TOTALAMOUNT);

                            var receiveTimeString = string.Empty;

                            // Strips every run of letters from RECEIPTTIME and appends "PM" if the
                            // original contained "PM", otherwise "AM". For example, "03:15:20 PM"
                            // becomes "03:15:20 " and then "03:15:20 PM".
                            if (result.RECEIPTTIME.Contains("PM"))
                            {
                                receiveTimeString = Regex.Replace(result.RECEIPTTIME, "[a-zA-Z]+", "") + "PM";
                            }
                            else
                            {
                                receiveTimeString = Regex.Replace(result.RECEIPTTIME, "[a-zA-Z]+", "") + "AM";
                            }

                            var tsStr = result.RECEIPTDATE + " " + receiveTimeString;
                            // Joins the receipt date and the rebuilt time, then parses them with a
                            // format info built from the "MM/dd/yyyy hh:mm:ss tt" pattern.
                            returnDto.ReceiveTs = Convert.ToDateTime(tsStr, StringUtil.CreateDateTimeFormatInfo("MM/dd/yyyy hh:mm:ss tt", "/"));
                            // A remote PAYTYPE of "CC" maps to a card code and anything else to an
                            // echeck code. The original PayType starting with "CI" selects the CI
                            // form over the UI form; for example, "CC" with "CI…" gives "CICRD",
                            // and "ACH" with "UI…" gives "UIECH".
                            returnDto.PayType = result.PAYTYPE == "CC"
                                ? paymentInfoRequestDto.WebPayDto.PayType.StartsWith("CI") ? "CICRD" : "UICRD"
                                : paymentInfoRequestDto.WebPayDto.PayType.StartsWith("CI") ? "CIECH" : "UIECH";
                        }
                    }
                }
                else
                {
                    returnDto.Status = "1";
                    returnDto.ErrorMessage = UtilSettings.ApplicationMessages("MAINGEN00").getMessage();
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MIProxyImpl.GetPaymentInfo(). Exception: " + ex, ex);

                uicMaster.FailureReason = ex.ToString();
                uicMaster.ReturnStatus = "-1";

                returnDto.ErrorMessage = ex.ToString();
            }
            finally
            {
                AppUtil.closeWebServiceClient(webclient);

                // Save response xml to tgenUICMaster
                uicMaster.ResponseXml = returnXML;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                logger.debug("Exiting MIProxyImpl.GetPaymentInfo()");
            }

            return returnDto;
        }

        /// <summary>
        /// Makes no remote call: it logs the request and builds the redirect URL from the
        /// configured base URL plus the token as a query parameter.
        /// </summary>
        public GetRedirectionUrlResponseDto GetRedirectionUrl(UICMasterDto uicMasterDto,
            GetRedirectionUrlRequestDto redirectionUrlRequestDto, SessionContext context)
        {
            logger.debug("Entering MIProxyImpl.GetRedirectionUrl()");

            var uicMaster = new UICMasterDto(uicMasterDto);
            uicMaster.InterfaceType = "WEBPAY_MI";
            uicMaster.Operation = "GetRedirectionUrl";

            var requestXML = string.Empty;
            var returnXML = string.Empty;

            // Save request xml to tgenUICMaster
            _UICMasterDao.InsertUICMaster(uicMaster);

            var returnDto = new GetRedirectionUrlResponseDto();

            try
            {
                requestXML = StringUtil.getSerializedXml(typeof(GetRedirectionUrlRequestDto),
                    redirectionUrlRequestDto);
                logger.info("MIProxyImpl.GetRedirectionUrl Request XML: " + requestXML);

                // Save request xml to tgenUICMaster
                uicMaster.RequestXml = requestXML;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                returnDto.IsRemotePost = false;
                // The token is appended as-is, with no URL encoding.
                returnDto.RedirectUrl = UtilSettings.CCIURL + "?token=" + redirectionUrlRequestDto.Token;
                returnDto.Status = "0";


                // The response XML logged here is the serialized DTO built just above.
                returnXML = StringUtil.getSerializedXml(typeof(GetRedirectionUrlResponseDto), returnDto);
                logger.info("MIProxyImpl.GetRedirectionUrl Response XML: " + returnXML);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MIProxyImpl.GetRedirectionUrl(). Exception: " + ex, ex);

                uicMaster.FailureReason = ex.ToString();
                // Unlike the other operations, returnDto gets no error text here, so only the log
                // row records the exception.
                uicMaster.ReturnStatus = "-1";
            }
            finally
            {
                // Save response xml to tgenUICMaster
                uicMaster.ResponseXml = returnXML;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                logger.debug("Exiting MIProxyImpl.GetRedirectionUrl()");
            }

            return returnDto;
        }

        /// <summary>
        /// Makes no remote call: it serializes the web pay DTO as both request and response XML and
        /// returns Status "0" with an activity detail string.
        /// </summary>
        public VoidPaymentResponseDto VoidPayment(UICMasterDto uicMasterDto,
            VoidPaymentRequestDto voidPaymentRequestDto, SessionContext context)
        {
            logger.debug("Entering MIProxyImpl.VoidPayment()");

            var uicMaster = new UICMasterDto(uicMasterDto);
            uicMaster.InterfaceType = "WEBPAY_MI";
            uicMaster.Operation = "VoidPayment";

            var requestXML = string.Empty;
            var returnXML = string.Empty;

            // Save request xml to tgenUICMaster
            _UICMasterDao.InsertUICMaster(uicMaster);

            var responseDto = new VoidPaymentResponseDto();

            try
            {
                var webPayDto = voidPaymentRequestDto.WebPayDto;
                requestXML = StringUtil.getSerializedXml(typeof(MvWebPayDto), webPayDto);
                logger.info("MIProxyImpl.VoidPayment Request XML: " + requestXML);

                // Save request xml to tgenUICMaster
                uicMaster.RequestXml = requestXML;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                // Builds "Key#value" pairs joined by ';'. MaskNo keeps only the last four
                // characters, so "XXXX1234" gives "1234"; a value of four characters or fewer is
                // kept whole, and a blank one becomes empty. A null CcMaskNbr throws.
                var activityDetailString = "WebPayId#" + webPayDto.WebPayUid.ToString() + ";"
                + "FinTransId#" + webPayDto.FinTransId.ToString() + ";"
                + "MaskNo#" + (webPayDto.CcMaskNbr.Trim() != "" ? (webPayDto.CcMaskNbr.Length > 4 ? (webPayDto.CcMaskNbr.Substring(webPayDto.CcMaskNbr.Length - 4)) : webPayDto.CcMaskNbr) : "") + ";"
                + "AuthCd#" + webPayDto.Auth + ";"
                + "Amount#" + webPayDto.PayAmt.ToString() + ";"
                + "TotalAmount#" + webPayDto.TotPayAmt.ToString() + ";"
                + "DateTime#" + webPayDto.ReceiveTs.ToString();

                returnXML = StringUtil.getSerializedXml(typeof(MvWebPayDto), webPayDto);
                logger.info("MIProxyImpl.VoidPayment Response XML: " + returnXML);

                responseDto.Status = "0";
                responseDto.ActivityDetailString = activityDetailString;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MIProxyImpl.VoidPayment(). Exception: " + ex, ex);

                uicMaster.FailureReason = ex.ToString();
                uicMaster.ReturnStatus = "-1";

                // On failure, the exception text goes into the response's AppErrors and Status is
                // not set to "0".
                responseDto.AppErrors.addAppError(new AppError(ex.ToString()));
            }
            finally
            {
                // Save response xml to tgenUICMaster
                uicMaster.ResponseXml = returnXML;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                logger.debug("Exiting MIProxyImpl.VoidPayment()");
            }

            return responseDto;
        }
    }
}

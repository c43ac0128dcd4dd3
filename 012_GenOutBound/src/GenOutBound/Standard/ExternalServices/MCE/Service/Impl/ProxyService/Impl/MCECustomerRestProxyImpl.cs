/*
 * Calls a remote customer REST service for customer lookups, program and insurance queries,
 * e-payment posting, verification and credit processing, status updates and NSF updates, and
 * records each call in an audit row through UICMasterDao. Every public method follows one pattern.
 * It copies the caller's UICMasterDto, stamps an interface type and operation, inserts the row,
 * builds a URL with pepareApiUrl and issues a GET or POST through the RestManager from
 * GetMCERestManager. It then serializes the response, strips its namespace declarations and, in
 * finally, stores that text and updates the row. Exceptions from the call are caught and recorded
 * rather than rethrown, so callers get whatever result was read before the failure, usually null.
 */
using System;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.MCE;
using static Utility.Standard.Util.StringUtil;
using Utility.Standard.Interface;
using Utility.Standard.Dto.UIC;
using GenDataLayer.Standard.Dao;
using System.Text.RegularExpressions;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService.Impl
{
    /// <summary>
    /// Implements the customer client service over the base invocation type; apart from the logger
    /// and the dao it keeps no fields, so each call works only on its own local UICMasterDto copy
    /// and RestManager.
    /// </summary>
    class MCECustomerRestProxyImpl : MCEBaseServiceInvocation, MCECustomerClientService
    {
        private AppLogger logger = new AppLogger(typeof(MCECustomerRestProxyImpl));
        /// <summary>
        /// Audit dao supplied by the constructor; each public method calls InsertUICMaster once
        /// before its try block and UpdateUICMaster once in its finally block, so the two calls
        /// always pair up unless the insert itself throws.
        /// </summary>
        private UICMasterDao _UICMasterDao;
        /// <summary>
        /// The first three dependencies are handed straight to the base constructor; only the dao
        /// is stored here.
        /// </summary>
        public MCECustomerRestProxyImpl(ICacheManager cacheManager, MCEAuthInterface mCEAuthInterface, IAppUtil appUtil, UICMasterDao uICMasterDao) : base(cacheManager, mCEAuthInterface, appUtil)
        {         
            this._UICMasterDao = uICMasterDao;
        }
        /// <summary>
        /// Base address shared by every endpoint in this class: the configured customer service
        /// endpoint followed by /credentialing, with the string rebuilt on each access.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}", AppSettings.EndPointAEndpointAddress_MCECustomerService, "/credentialing");
            }
        }

        /// <summary>
        /// Appends apiMethod to the base address with no separator, so apiMethod must begin with a
        /// slash; for example /epay/process-credit gives
        /// {endpoint}/credentialing/epay/process-credit.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }
        /// <summary>
        /// Removes every default and prefixed xmlns attribute, together with the whitespace before
        /// it, from serialized XML; prefixes on element and attribute names such as p:B are left as
        /// they are. For &lt;A xmlns:p="u"&gt; the result is &lt;A&gt;.
        /// </summary>
        private string cleanReqResponse(string xml)
        {
            // The optional group allows a colon and a prefix of one or more word characters between
            // "xmlns" and "=", with whitespace allowed around each part. The quoted value is
            // captured as "url" but is never read.
            string regex = "\\s+xmlns\\s*(:\\w+)?\\s*=\\s*\\\"(?<url>[^\\\"]*)\\\"";
            // Matches are collected from the original text before any replacement, so later
            // replacements cannot shift or break the matches found.
            MatchCollection matchCollection = Regex.Matches(xml, regex);
            foreach (Match match in matchCollection)
            {
                // Replace removes every occurrence of the matched text at once, so a declaration
                // repeated on several elements disappears at its first match and the later
                // identical matches change nothing.
                xml = xml.Replace(match.ToString(), "");
            }
            return xml;
        }
        /// <summary>
        /// GET lookup by search type and value, recorded with operation CustomerInfo; returns the
        /// deserialized response, or null when the service returns nothing or the call fails before
        /// a response is read.
        /// </summary>
        public CustomerInfoResponseVo CustomerInformationResponse(CustomerInfoRequestVo request, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.CustomerInformationResponse()");
            // Works on a new copy so the interface type, operation and results set below land on
            // the copy, not on the caller's dto; the copy is what gets inserted and later updated.
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "CustomerInfo";
            string strResp = string.Empty;
            // The row is inserted before the try block, so an insert failure reaches the caller
            // directly and no update follows; RequestXml is filled only afterwards and reaches the
            // table through the update in finally.
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            CustomerInfoResponseVo customerInfoResponseVo = null;
            try
            {
                // For this GET the stored request text is plain key:value text rather than XML,
                // since no request body is sent.
                _UICMsgMasterDto.RequestXml = string.Format("SearchType:{0}, SearchValue:{1}", request.SearchType.ToString(), request.SearchValue);
                logger.info("MCECustomerInterfaceImpl.CustomerInformationResponse Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                // The search type text is lower-cased and the search value is placed as given as
                // the last path segment; a type whose text is Name with value ABC gives
                // /customer/name/ABC.
                rest.setUrl(pepareApiUrl(string.Format("/customer/{0}/{1}", request.SearchType.ToString().ToLower(), request.SearchValue)));
                customerInfoResponseVo = rest.getForObject<CustomerInfoResponseVo>("");
                // A null result leaves strResp empty, so the row's ResponseXml ends up as an empty
                // string and no response is logged.
                if (customerInfoResponseVo != null)
                {
                    strResp = getSerializedXml(typeof(CustomerInfoResponseVo), customerInfoResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.CustomerInformationResponse Response XML: " + strResp);
                }

            }
            catch (Exception expHz)
            {
                // Any failure in the try block, from formatting the request, the REST call or
                // serializing the response, is logged and recorded on the copy as FailureReason
                // with ReturnStatus -1 instead of being rethrown. If it happens after the response
                // was read, that response is still returned.
                logger.fatal("Exception in MCECustomerInterfaceImpl.CustomerInformationResponse(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                // Runs after success and failure alike, so every inserted row gets its response
                // text and status written back; if UpdateUICMaster throws here, that exception
                // reaches the caller.
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.CustomerInformationResponse()");
            }
            // Null when the call failed before a response was read or the service returned no
            // object.
            return customerInfoResponseVo;
        }
        /// <summary>
        /// Same GET flow as CustomerInformationResponse, against /customer/program/{custID} with
        /// operation ProgramInfo.
        /// </summary>
        public QueryProgramInfoVo QueryProgramInfoResponse(string custID, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.QueryProgramInfoResponse()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "ProgramInfo";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            QueryProgramInfoVo QueryProgramInfoVo = null;
            try
            {
                _UICMsgMasterDto.RequestXml = string.Format("custID:{0}", custID);
                logger.info("MCECustomerInterfaceImpl.QueryProgramInfoResponse Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                // custID is appended as given with no separator check, so an id of 42 gives
                // {endpoint}/credentialing/customer/program/42.
                rest.setUrl(pepareApiUrl("/customer/program/" + custID));
                QueryProgramInfoVo = rest.getForObject<QueryProgramInfoVo>("");
                if (QueryProgramInfoVo != null)
                {
                    // The program response is serialized only for the audit row and the log; the
                    // object returned is the one read from the service.
                    strResp = getSerializedXml(typeof(QueryProgramInfoVo), QueryProgramInfoVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.QueryProgramInfoResponse Response XML: " + strResp);
                }

            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.QueryProgramInfoResponse(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.QueryProgramInfoResponse()");
            }
            return QueryProgramInfoVo;
        }
        /// <summary>
        /// POST flow: the request object is serialized for the audit row and also sent as the body,
        /// with operation PostEPaymentTransaction.
        /// </summary>
        public PostEPaymentResponseVo doPostEPaymentProcess(PostEPaymentRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.doPostEPaymentProcess()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "PostEPaymentTransaction";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            PostEPaymentResponseVo PostEPaymentResponseVo = null;
            try
            {
                // Serializing before the call means a serialization failure is caught and
                // recorded, and the service is never contacted.
                _UICMsgMasterDto.RequestXml = getSerializedXml(typeof(PostEPaymentRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.doPostEPaymentProcess Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                rest.setUrl(pepareApiUrl("/epay/post-epayment-transaction"));
                PostEPaymentResponseVo = rest.postForObject<PostEPaymentResponseVo>(requestVo);
                if (PostEPaymentResponseVo != null)
                {
                    // Request and response are serialized separately, so RequestXml and
                    // ResponseXml each hold their own XML, but only the response text has its
                    // namespace declarations removed.
                    strResp = getSerializedXml(typeof(PostEPaymentResponseVo), PostEPaymentResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.doPostEPaymentProcess Response XML: " + strResp);
                }
               
            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.doPostEPaymentProcess(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.doPostEPaymentProcess()");
            }
            return PostEPaymentResponseVo;
        }
        /// <summary>
        /// Same POST flow as doPostEPaymentProcess, against /epay/process-credit with operation
        /// ProcessCreditTransaction.
        /// </summary>
        public CreditResponseVo doProcessCreditTransaction(CreditRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.doProcessCreditTransaction()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "ProcessCreditTransaction";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            CreditResponseVo CreditResponseVo = null;
            try
            {
                // A credit request that fails to serialize is recorded as a failure here and no
                // POST is made.
                _UICMsgMasterDto.RequestXml = getSerializedXml(typeof(CreditRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.doProcessCreditTransaction Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                rest.setUrl(pepareApiUrl("/epay/process-credit"));
                CreditResponseVo = rest.postForObject<CreditResponseVo>(requestVo);
                if (CreditResponseVo != null)
                {
                    // If serializing this response throws, the catch marks the row as failed while
                    // the method still returns the non-null response read above.
                    strResp = getSerializedXml(typeof(CreditResponseVo), CreditResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.doProcessCreditTransaction Response XML: " + strResp);
                }

            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.doProcessCreditTransaction(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.doProcessCreditTransaction()");
            }
            return CreditResponseVo;
        }
        /// <summary>
        /// GET flow keyed by an integer transaction id, recorded with operation
        /// VerifyEPaymentTransaction.
        /// </summary>
        public VerifyEPaymentResponseVo VerifyEPaymentResponse(int transactionId, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.VerifyEPaymentResponse()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "VerifyEPaymentTransaction";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            VerifyEPaymentResponseVo VerifyEPaymentResponseVo = null;
            try
            {
                // The id is stored as transactionId:{0} text, matching the key:value form of the
                // other GET methods.
                _UICMsgMasterDto.RequestXml = string.Format("transactionId:{0}", transactionId);
                logger.info("MCECustomerInterfaceImpl.VerifyEPaymentResponse Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                // The id is turned into its decimal text, so 1001 gives
                // {endpoint}/credentialing/epay/verify-epayment/1001.
                rest.setUrl(pepareApiUrl("/epay/verify-epayment/" + transactionId.ToString()));
                VerifyEPaymentResponseVo = rest.getForObject<VerifyEPaymentResponseVo>("");
                if (VerifyEPaymentResponseVo != null)
                {
                    strResp = getSerializedXml(typeof(VerifyEPaymentResponseVo), VerifyEPaymentResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.VerifyEPaymentResponse Response XML: " + strResp);
                }

            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.VerifyEPaymentResponse(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.VerifyEPaymentResponse()");
            }
            return VerifyEPaymentResponseVo;
        }
        /// <summary>
        /// POST flow sending an IFTA status request to /customer/status/ifta with operation
        /// IFTAStatusUpdatetoMCE; the IRP and OPA methods below differ only in request type, path
        /// and operation, and all three return StatusResponseVo.
        /// </summary>
        public StatusResponseVo IFTAStatusUpdatebacktoMCE(IFTAStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "IFTAStatusUpdatetoMCE";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            StatusResponseVo StatusResponseVo = null;
            try
            {
                // The full request object is serialized into RequestXml before sending, so the row
                // keeps the request even when the POST fails.
                _UICMsgMasterDto.RequestXml = getSerializedXml(typeof(IFTAStatusRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                rest.setUrl(pepareApiUrl("/customer/status/ifta"));
                StatusResponseVo = rest.postForObject<StatusResponseVo>(requestVo);
                if (StatusResponseVo != null)
                {
                    strResp = getSerializedXml(typeof(StatusResponseVo), StatusResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE Response XML: " + strResp);
                }
                
            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE()");
            }
            return StatusResponseVo;
        }
        /// <summary>
        /// Same flow as IFTAStatusUpdatebacktoMCE with an IRPStatusRequestVo, path
        /// /customer/status/irp and operation IRPStatusUpdatetoMCE.
        /// </summary>
        public StatusResponseVo IRPStatusUpdatebacktoMCE(IRPStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "IRPStatusUpdatetoMCE";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            StatusResponseVo StatusResponseVo = null;
            try
            {
                _UICMsgMasterDto.RequestXml = getSerializedXml(typeof(IRPStatusRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                rest.setUrl(pepareApiUrl("/customer/status/irp"));
                // The service reply is read as the same StatusResponseVo type that the IFTA and
                // OPA calls use.
                StatusResponseVo = rest.postForObject<StatusResponseVo>(requestVo);
                if (StatusResponseVo != null)
                {
                    strResp = getSerializedXml(typeof(StatusResponseVo), StatusResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE Response XML: " + strResp);
                }
                
            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE()");
            }
            return StatusResponseVo;
        }
        /// <summary>
        /// Same flow as IFTAStatusUpdatebacktoMCE with an OPAStatusRequestVo, path
        /// /customer/status/opa and operation OPAStatusUpdatetoMCE.
        /// </summary>
        public StatusResponseVo OPAStatusUpdatebacktoMCE(OPAStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "OPAStatusUpdatetoMCE";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            StatusResponseVo StatusResponseVo = null;
            try
            {
                _UICMsgMasterDto.RequestXml = getSerializedXml(typeof(OPAStatusRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                rest.setUrl(pepareApiUrl("/customer/status/opa"));
                StatusResponseVo = rest.postForObject<StatusResponseVo>(requestVo);
                if (StatusResponseVo != null)
                {
                    strResp = getSerializedXml(typeof(StatusResponseVo), StatusResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE Response XML: " + strResp);
                }

            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                // Marks the row as failed; on success ReturnStatus is never set here, so it keeps
                // whatever value the copy carried from the caller's dto.
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE()");
            }
            return StatusResponseVo;
        }
        /// <summary>
        /// GET flow like QueryProgramInfoResponse, against /customer/insurance/{custID} with
        /// operation InsuranceInfo.
        /// </summary>
        public InsuranceReponseVo InsuranceInformationResponse(string custID, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.InsuranceInformationResponse()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            _UICMsgMasterDto.Operation = "InsuranceInfo";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            InsuranceReponseVo InsuranceReponseVo = null;
            try
            {
                // Uses the same custID:{0} request text as the program query, so rows from the two
                // methods differ only in Operation.
                _UICMsgMasterDto.RequestXml = string.Format("custID:{0}", custID);
                logger.info("MCECustomerInterfaceImpl.InsuranceInformationResponse Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                rest.setUrl(pepareApiUrl("/customer/insurance/" + custID));
                InsuranceReponseVo = rest.getForObject<InsuranceReponseVo>("");
                if (InsuranceReponseVo != null)
                {
                    strResp = getSerializedXml(typeof(InsuranceReponseVo), InsuranceReponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.InsuranceInformationResponse Response XML: " + strResp);
                }
               
            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.InsuranceInformationResponse(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.InsuranceInformationResponse()");
            }
            return InsuranceReponseVo;
        }
        /// <summary>
        /// POST flow sending an NSF request to the customer service and returning its
        /// NSFResponseVo.
        /// </summary>
        public NSFResponseVo doPostNSFUpdatetoMCE(NSFRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE()");
            UICMasterDto _UICMsgMasterDto = new UICMasterDto(uicMasterDto);
            _UICMsgMasterDto.InterfaceType = "CustService_MCECust";
            // The operation is PostEPaymentTransaction, the same value doPostEPaymentProcess
            // records, so rows from both methods share InterfaceType and Operation and differ only
            // in their request and response text.
            _UICMsgMasterDto.Operation = "PostEPaymentTransaction";
            string strResp = string.Empty;
            this._UICMasterDao.InsertUICMaster(_UICMsgMasterDto);
            NSFResponseVo nsfResponseVo = null;
            try
            {
                _UICMsgMasterDto.RequestXml = getSerializedXml(typeof(NSFRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE Request parameters: " + _UICMsgMasterDto.RequestXml);
                RestManager rest = GetMCERestManager(context);
                // The path keeps its trailing slash, giving {endpoint}/credentialing/customer/nsf/
                // with nothing after it; the NSF data travels only in the POST body.
                rest.setUrl(pepareApiUrl("/customer/nsf/"));
                nsfResponseVo = rest.postForObject<NSFResponseVo>(requestVo);
                if (nsfResponseVo != null)
                {
                    strResp = getSerializedXml(typeof(NSFResponseVo), nsfResponseVo);
                    strResp = cleanReqResponse(strResp);
                    logger.info("MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE Response XML: " + strResp);
                }
                
            }
            catch (Exception expHz)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE(). Exception: " + expHz, expHz);
                _UICMsgMasterDto.FailureReason = expHz.ToString();
                _UICMsgMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMsgMasterDto.ResponseXml = strResp;
                this._UICMasterDao.UpdateUICMaster(_UICMsgMasterDto);
                logger.debug("Exiting MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE()");
            }
            // Null unless the service returned an object before any failure.
            return nsfResponseVo;
        }
    }
}

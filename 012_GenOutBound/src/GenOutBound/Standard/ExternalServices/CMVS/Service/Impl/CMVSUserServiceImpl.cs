/*
 * Fetches menu information for an application, role and language from the CMVS REST service and
 * records the call in the UIC master audit table. realExecute inserts an audit row and, for the
 * PopulateMenuInfo operation, hands the row to populateMenuInfo. That method saves the serialized
 * request on the row and sends three fields of the request as query parameters. It then wraps the
 * reply in a UICOutput with Status "0" and writes response fields back to the row. Exceptions are
 * logged and rethrown with the method name added to the message.
 */
using GenDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace GenOutbound.Standard.ExternalServices.CMVS.Service.Impl
{
    public class CMVSUserServiceImpl : BaseInvocation, ICMVSUserService, ExternalServiceInterface
    {
        private readonly UICMasterDao _UICMasterDao;
        private readonly IAppUtil _AppUtil;
        AppLogger logger = new AppLogger(typeof(CMVSUserServiceImpl));
        private String errorMessagePrefix = "CMVS User Service: [CMVS01] : [E] ";

        public CMVSUserServiceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            this._UICMasterDao = uICMasterDao;
            this._AppUtil = appUtil;
        }

        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}", UtilSettings.CMVSEntServiceUrl);
            }
        }

        /// <summary>
        /// Concatenates base URL and path with nothing in between. For example, a base B and
        /// /api/applications/populate-menu-info give B/api/applications/populate-menu-info.
        /// </summary>
        override protected string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        #region External Service Interface methods

        public UICOutput realExecute(UICInput _UICInput, SessionContext context)
        {
            logger.debug("Entering CMVSUserServiceImpl.realExecute()");
            UICOutput _UICOutput = null;
            AppErrors _AppErrors = new AppErrors();
            try
            {
                UICMasterDto _UICMasterDto = new UICMasterDto()
                {
                    InterfaceType = _UICInput.InterfaceName,
                    Operation = _UICInput.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = _UICInput.UNAME,
                    WorkStation = context.WorkstationId,
                    OfficeId = context.OfficeId
                };
                // Inserted before dispatch, so the call is recorded even if the cast or
                // populateMenuInfo later throws; populateMenuInfo updates this same row.
                _UICMasterDao.InsertUICMaster(_UICMasterDto);
                // Only PopulateMenuInfo is handled; any other operation name runs nothing and
                // leaves _UICOutput null.
                switch (_UICInput.OperationName)
                {
                    case "PopulateMenuInfo":
                        // ParameterDto must be a MenuInformationRequest; another type throws
                        // InvalidCastException, which is wrapped and rethrown below.
                        _UICOutput = populateMenuInfo((MenuInformationRequest)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering CMVSUserServiceImpl.realExecute():" + e.Message, e);
                // populateMenuInfo already wraps its own exceptions, so the caller's message
                // carries both method prefixes ahead of the original text.
                throw new Exception("Entering CMVSUserServiceImpl.realExecute():" + e.Message, e);
            }
            finally
            {
                if (_AppUtil.extractErrors(_AppErrors) != null || _AppUtil.extractMessages(_AppErrors) != null)
                {
                    _UICOutput.AppErrors = _AppErrors;
                }
            }
            logger.debug("Exiting CMVSUserServiceImpl.realExecute()");
            return _UICOutput;
        }

        private UICOutput populateMenuInfo(MenuInformationRequest _MenuInformationRequest, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSUserServiceImpl.populateMenuInfo()");
            String requestXml = string.Empty;
            String responseXml = string.Empty;
            UICOutput _UICOutput = null;
            AppErrors _AppErrors = new AppErrors();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(MenuInformationRequest), _MenuInformationRequest);
                logger.info("CMVSUserServiceImpl.populateMenuInfo Request XML: " + requestXml);
                // Stored before the REST call, so the audit row keeps the request even when the
                // call fails.
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/api/applications/populate-menu-info"));
                // Request fields map to differently named parameters: UserRole becomes roleName
                // and UserLanguagePref becomes localeLanguage. The serialized XML logged above is
                // what is stored on the audit row, not what is sent.
                restManager.addParameter("applicationType", _MenuInformationRequest.ApplicationType);
                restManager.addParameter("roleName", _MenuInformationRequest.UserRole);
                restManager.addParameter("localeLanguage", _MenuInformationRequest.UserLanguagePref);
                MenuInformationResponse _MenuInformationResponse = restManager
                    .getForObject<MenuInformationResponse>("");
                responseXml = StringUtil.getSerializedXml(typeof(MenuInformationResponse), _MenuInformationResponse);
                _UICOutput = new UICOutput()
                {
                    ResponseDto = _MenuInformationResponse,
                    Status = "0",
                    AppErrors = _AppErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Entering CMVSUserServiceImpl.populateMenuInfo():" + e.Message, e);
                throw new Exception("Entering CMVSUserServiceImpl.populateMenuInfo():" + e.Message, e);
            }
            finally
            {
                logger.info("CMVSUserServiceImpl.populateMenuInfo Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                // After an exception _UICOutput is null, so only a produced reply updates the row.
                // FailureCode and FailureReason copy output fields that this method leaves unset.
                if (_UICOutput != null && _UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.FailureCode = _UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = _UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = _UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSUserServiceImpl.populateMenuInfo()");
            return _UICOutput;
        }

        #endregion
    }
}

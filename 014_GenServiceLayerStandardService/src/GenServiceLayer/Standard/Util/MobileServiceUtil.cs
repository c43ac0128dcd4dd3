/*
 * Supports the mobile services: it records request log rows, checks session tokens, turns
 * AppErrors into the mobile error list and stores exception details. The DAOs and appUtil arrive
 * through the constructor and are the only instance state, and a single static logger serves all
 * instances. A record returned by AlterUICMasterNew can be passed back with IsInsert false to
 * update it. Both the insert and the update write only when UICMaster logging is switched on.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using Unity;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;


using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;


namespace GenServiceLayer.Standard.Util
{
    #region "MobileServiceUtil"
    public class MobileServiceUtil
    {
        private static AppLogger logger = new AppLogger(typeof(MobileServiceUtil));
        private readonly UICMasterDao _UICMasterDao;
        private readonly MobileDao _MobileDao;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IAppUtil appUtil;

        public MobileServiceUtil(UICMasterDao uICMasterDao, MobileDao mobileDao, IMvUserQueryService mvUserQueryService, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            _MobileDao = mobileDao;
            _MvUserQueryService = mvUserQueryService;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// A null record is built from the arguments with the current time and the mobile office
        /// id. An existing record keeps its fields and only gets a fresh timestamp, so
        /// interfaceType, operation and lastUpdateUserId are then ignored. The record is returned
        /// whether or not it was written.
        /// </summary>
        public UICMasterDto AlterUICMasterNew(SessionContext context, UICMasterDto uicMaster, string interfaceType, string operation, Dictionary<string, object> request, string response, string lastUpdateUserId, bool IsInsert)

        {
            logger.info("Entering into _mobileServiceUtil.AlterUICMasterNew()");
            if (uicMaster == null)
            {
                uicMaster = new UICMasterDto
                {
                    InterfaceType = interfaceType,
                    Operation = operation,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = lastUpdateUserId,
                    WorkStation = context.WorkstationId,
                    OfficeId = Utility.Standard.Util.Constants.UtilSettings.Mobile_Office_ID,
                };

            }
            else
            {
                uicMaster.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            }

            // With logging off nothing is written. The request dictionary is serialized only on
            // insert, so an update keeps whatever RequestXml the passed record already holds.
            if (Utility.Standard.Util.Constants.UtilSettings.IsUICMasterLogging)
            {
                if (IsInsert)
                {
                    uicMaster.RequestXml = appUtil.GiveStringOfParas(request);
                    _UICMasterDao.InsertUICMaster(uicMaster);
                }
                else
                {
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.info("Exiting from _mobileServiceUtil.AlterUICMasterNew()");
            return uicMaster;
        }
        /// <summary>
        /// Returns an empty problem DTO for a valid token, and one with Count 1 and PassFailFlag 4
        /// otherwise. A token is valid when its record exists, has an id, a user and both
        /// timestamps set, spans exactly the configured number of minutes, and ends after now.
        /// </summary>
        public MProblemDtos ValidateToken(ref string tokenID)
        {
            logger.info("Entering into MobileServicesImpl.ValidateToken()");
            bool ValidToken = false;
            MProblemDtos prblDto = new MProblemDtos();

            MTokenDto mTokenDto = _MobileDao.FetchTokenDetails(tokenID);

            if (mTokenDto != null)
            {
                //Validate Token Data
                if (StringUtil.isBlank(mTokenDto.TOKEN_ID) || StringUtil.isBlank(mTokenDto.USER_ID)
                    || mTokenDto.START_TS == DateTime.MinValue || mTokenDto.END_TS == DateTime.MinValue)
                {
                    ValidToken = false;

                }
                else
                {
                    // For example, with a duration of 30, a token stored as 10:00 to 10:30 passes
                    // at 10:29 and fails from 10:30 on. One stored as 10:00 to 10:45 fails at
                    // once, even though it has not expired.
                    if (mTokenDto.END_TS.Subtract(mTokenDto.START_TS).TotalMinutes != Utility.Standard.Util.Constants.UtilSettings.ValidTokenTimeDuration)
                    {
                        ValidToken = false;
                    }
                    else if (mTokenDto.END_TS.CompareTo(DateTime.Now) <= 0)
                    {
                        ValidToken = false;
                    }
                    else
                    {
                        ValidToken = true;
                    }
                }
            }
            else
            {
                ValidToken = false;
            }

            if (ValidToken == false)
            {
                prblDto.Count = 1;
                prblDto.PassFailFlag = 4;
            }

            logger.info("Exiting from MobileServicesImpl.ValidateToken()");
            return prblDto;
        }
        /// <summary>
        /// Adds one entry per AppError when appUtil finds either errors or messages in the
        /// collection. Any exception is logged, and the list built so far is returned.
        /// </summary>
        public MErrorDto ExtractErrorDetails(AppErrors errors)
        {
            logger.debug("Entering into _mobileServiceUtil.ExtractErrorDetails()");
            MErrorDto mErrorDto = new MErrorDto();
            mErrorDto.ErrorList = new List<Errors>();
            try
            {
                if (appUtil.extractErrors(errors) != null || appUtil.extractMessages(errors) != null)
                {

                    AppError[] irpErrors = errors.getIrpError();
                    for (int i = 0; i < irpErrors.Length; i++)
                    {
                        // An [E] marker wins over [W]. A message with neither marker is treated as
                        // information and split on [I].
                        string vAlertType = irpErrors[i].Message.Contains("[E]") ? "E" : irpErrors[i].Message.Contains("[W]") ? "W" : "I";
                        string[] details = new string[0];
                        if (vAlertType == "E")
                        {
                            // "[E]ERR01[E]Bad input" splits into code "ERR01" and text "Bad
                            // input". A message of one part (the messages file's "[E] Bad input", or
                            // a text without a marker) is the text, its code the error's own.
                            details = irpErrors[i].Message.Split(new string[] { "[E]" }, StringSplitOptions.RemoveEmptyEntries);

                        }
                        else if (vAlertType == "I")
                        {
                            details = irpErrors[i].Message.Split(new string[] { "[I]" }, StringSplitOptions.RemoveEmptyEntries);

                        }
                        else if (vAlertType == "W")
                        {
                            // Warnings split the same way; for example, "[W]W10[W]Check date"
                            // gives code "W10" and text "Check date".
                            details = irpErrors[i].Message.Split(new string[] { "[W]" }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        mErrorDto.ErrorList.Add(new Errors
                        {
                            ErroCode = StringUtil.trimToEmpty(details.Length > 1 ? details[0] : irpErrors[i].ErrorCode),
                            ErrorMessage = StringUtil.trimToEmpty(details[details.Length - 1]),

                        }
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in _mobileServiceUtil.ExtractErrorDetails(): " + ex.Message, ex);
            }
            logger.debug("Exiting from _mobileServiceUtil.ExtractErrorDetails()");
            return mErrorDto;
        }
        /// <summary>
        /// Writes one row to the mobile error log and swallows any failure after logging it. This
        /// includes the NullReferenceException a null ErrorMessage causes.
        /// </summary>
        public void InsertExceptionDetails(string ErrorMessage, string UserId, Dictionary<string, object> stringofpara, string ServiceMethodName)
        {
            logger.debug("Exiting from _mobileServiceUtil.InsertExceptionDetails()");
            MobileErrorLogDto mobileErrorDto = new MobileErrorLogDto();
            try
            {
                mobileErrorDto.USER_ID = UserId;
                mobileErrorDto.SERVICE_NAME = ServiceMethodName;
                mobileErrorDto.REQUEST_DATA = appUtil.GiveStringOfParas(stringofpara);
                // Messages over 250 characters are cut to their first 249, so 300 characters store
                // 249, while exactly 250 are kept whole.
                mobileErrorDto.ERROR_MSG = ErrorMessage.Length > 250 ? ErrorMessage.Substring(0, 249) : ErrorMessage;
                mobileErrorDto.WORKSTATION_ID = string.Empty;
                // The creation time keeps the clock time, but the last-update time is today's date
                // at midnight.
                mobileErrorDto.CREATE_TS = System.DateTime.Now;
                mobileErrorDto.CREATE_USERID = UserId;
                mobileErrorDto.LAST_UPD_TS = DateTime.Now.Date;
                mobileErrorDto.LAST_UPD_USERID = UserId;
                mobileErrorDto.OFFICE_ID = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;

                _MobileDao.InsertIntoMobileErrorLog(mobileErrorDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in _mobileServiceUtil.InsertExceptionDetails(): " + ex.Message, ex);
            }
            logger.debug("Exiting from _mobileServiceUtil.InsertExceptionDetails()");

        }
    }
    #endregion


}

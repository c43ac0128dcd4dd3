/*
 * Backs the ad hoc query screens. It reads saved queries by user and nickname through the injected
 * DAO, runs a user-typed SQL string, and validates the form's buttons. validateQuery is the shared
 * gate: the export and proceed checks use it, and fetchUserQuery runs it again, so a query that
 * fails it is never sent to the DAO. The button validators return AppErrors collections rather
 * than throwing, while the fetch methods log fatal and rethrow wrapped exceptions.
 */
using Utility.Standard.Dto.OO;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class AdHocQueryService : IAdHocQueryService
    {
        public AdHocQueryService(AdHocDao adHocDao)
        {
            _adHocDao = adHocDao;
        }

        private readonly AdHocDao _adHocDao;

        private AppLogger logger = new AppLogger(typeof(AdHocQueryService));

        /// <summary>
        /// Retrieves AdHoc by UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="isSupperUser"></param>
        public List<AdHocDto> fetchAdHocDtos(string userId, bool isSupperUser)
        {
            List<AdHocDto> adHocDtoColl = null;
            logger.debug("Entering AdHocServiceImpl.fetchAdHocDtos()");
            try
            {
                // The isSupperUser flag is passed to the DAO unchanged; this class does not decide
                // its effect.
                adHocDtoColl = _adHocDao.fetchAdHocDtos(userId, isSupperUser);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AdHocServiceImpl.fetchAdHocDtos():" + ex.Message, ex);
                throw new Exception("Exception in AdHocServiceImpl.fetchAdHocDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting AdHocServiceImpl.fetchAdHocDtos()");
            return adHocDtoColl;

        }

        /// <summary>
        /// Retrieves AdHoc by UserId and Nickname 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="nickName"></param>
        /// <param name="isSupperUser"></param>
        public AdHocDto fetchAdHocDtoByNickName(string nickName, string userId, bool isSupperUser)
        {
            AdHocDto adHocDto = null;
            logger.debug("Entering AdHocServiceImpl.fetchAdHocDtoByNickName()");
            try
            {
                adHocDto = _adHocDao.fetchAdHocDtoByNickName(nickName, userId, isSupperUser);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AdHocServiceImpl.fetchAdHocDtoByNickName():" + ex.Message, ex);
                throw new Exception("Exception in AdHocServiceImpl.fetchAdHocDtoByNickName():" + ex.Message, ex);
            }
            logger.debug("Exiting AdHocServiceImpl.fetchAdHocDtoByNickName()");
            return adHocDto;

        }

        /// <summary>
        /// Retrieves AdHoc by executing Query user entered
        /// </summary>
        /// <param name="query"></param>
        /// <param name="count"></param>
        public DataSet fetchUserQuery(string query, int count)
        {
            logger.debug("Entering AdHocServiceImpl.fetchUserQuery()");
            DataSet dsadHoc = null;
            try
            {
                // The query run is held to the same read-only check as the one the buttons validate.
                if (AppUtil.extractErrors(validateQuery(new AdHocVo() { QueryTxt = query })) != null)
                {
                    // This throw lands in the catch below, so the caller receives it logged as
                    // fatal and wrapped once more with the method prefix.
                    throw new Exception(UtilSettings.ErrorMessages(ErrorMessages.GEN1114));
                }
                // count is passed to the DAO as given; the row-count range check lives in
                // validateNoofRowstxt, which this method does not call.
                dsadHoc = _adHocDao.fetchUserQuery(query, count);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AdHocServiceImpl.fetchUserQuery():" + ex.Message, ex);
                throw new Exception("Exception in AdHocServiceImpl.fetchUserQuery():" + ex.Message, ex);
            }
            logger.debug("Exiting AdHocServiceImpl.fetchUserQuery()");
            return dsadHoc;

        }
       
        /// <summary>
        /// Check ValidateSaveBtn
        /// </summary>
        /// <param name="model"></param>
        /// <param name="irpSessionContext"></param>
        public AppErrors validateSaveBtn(AdHocVo model, SessionContext irpSessionContext)
        {
            AppErrors appErrors = new AppErrors();

            #region Validation
            // A null or all-space nickname counts as blank and stops here with ADHOC06, skipping
            // the lookup.
            if (StringUtil.trimToEmpty(model.NickName) == "")
            {
                appErrors.addAppError(UtilSettings.ErrorMessages("ADHOC06"));
            }
            else
            {
                // The lookup always passes false for the super-user flag and trims both the
                // nickname and the session user id, so the check runs as a non-super user for the
                // session's own id.
                AdHocDto adHocDto = fetchAdHocDtoByNickName(model.NickName.Trim(), irpSessionContext.getUserId().Trim(), false);

                // Outcomes: updating a name that does not exist gives ADHOC07, and creating a name
                // that already exists gives ADHOC08; a new name on create or an existing name on
                // update gives no error.
                if (adHocDto == null)
                {
                    if (!model.IsNewRecord)
                    {
                        appErrors.addAppError(UtilSettings.ErrorMessages("ADHOC07"));
                    }
                }
                else if (adHocDto != null)
                {
                    if (model.IsNewRecord)
                    {
                        appErrors.addAppError(UtilSettings.ErrorMessages("ADHOC08"));
                    }
                }                    
            }
            #endregion
            return appErrors;
        }

        /// <summary>
        /// Check ValidateExportToExcelBtn
        /// </summary>
        /// <param name="model"></param>
        public AppErrors validateExportToExcelBtn(AdHocVo model)
        {
            AppErrors appErrors = new AppErrors();
            // Export checks only the query text, not the row count.
            appErrors.addAppErrors(validateQuery(model));
            return appErrors;
        }

        /// <summary>
        /// Check ValidateProceedBtn
        /// </summary>
        /// <param name="model"></param>
        public AppErrors validateProceedBtn(AdHocVo model)
        {
            AppErrors appErrors = new AppErrors();

            // Both validators run, so one call can report query errors and row-count errors
            // together.
            appErrors.addAppErrors(validateQuery(model));
            appErrors.addAppErrors(validateNoofRowstxt(model));

            return appErrors;
        }

        /// <summary>
        /// ValidateQuery
        /// </summary>
        /// <param name="model"></param>
        public AppErrors validateQuery(AdHocVo model)
        {
            AppErrors appErrors = new AppErrors();
            // Blank text returns at once with only ADHOC04, so the keyword scan never sees a null
            // string.
            if (StringUtil.trimToEmpty(model.QueryTxt) == "")
            {
                appErrors.addAppError(UtilSettings.ErrorMessages("ADHOC04"));
                return appErrors;
            }

            string accountNbr = AppResources.lblAcountno;

            string queryString = model.QueryTxt.TrimStart();
            // The length test guards Substring(0, 6) against shorter input: "  sel" trims to
            // "sel", fails the length test and gets GEN1114 without throwing. Because leading
            // whitespace is trimmed first, "  select 1" passes.
            if (queryString.Length < 6 || queryString.Substring(0, 6).ToUpper() != "SELECT")
            {
                appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1114));
            }
            // Splitting only on spaces keeps tabs and newlines inside a token, but the \b anchors
            // still find a keyword within it, e.g. "x;\nGRANT" matches GRANT.
            string[] tokens = model.QueryTxt.Split(' ');
            foreach (string str in tokens)
            {
                // Matching ignores case and is bounded by word boundaries, so "Exec" or "t.into"
                // match while "executive" does not. Each matching token adds its own GEN1114, so
                // "SELECT 1 EXEC x; GRANT y" gains two entries. The list also rejects SELECT ...
                // INTO.
                if (Regex.IsMatch(str, @"\b(" +
                    #region builder elements
                    AdHocQueryType.DELETE + "|" +
                    AdHocQueryType.INSERT + "|" +
                    AdHocQueryType.UPDATE + "|" +
                    AdHocQueryType.CREATE + "|" +
                    AdHocQueryType.DROP + "|" +
                    AdHocQueryType.TRUNCATE + "|" +
                    AdHocQueryType.ALTER + "|" +
                    AdHocQueryType.COMMIT + "|" +
                    AdHocQueryType.ROLLBACK + "|" +
                    AdHocQueryType.BEGIN + "|" +
                    // Statements that change data, rights or the server without the words above.
                    "MERGE|INTO|EXEC|EXECUTE|GRANT|REVOKE|DENY|SHUTDOWN|KILL|DBCC|BACKUP|RESTORE" +
                    #endregion
                    @")\b", RegexOptions.IgnoreCase))
                {
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1114));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Check validateAccountDetailPage
        /// </summary>
        /// <param name="accNbr"></param>
        /// <param name="accStatus"></param>
        /// <param name="MCSIPLevel"></param>
        public AppErrors validateAccountDetailPage(string accNbr, string accStatus, string MCSIPLevel)
        {
            AppErrors appErrors = new AppErrors();
            string accountNbr = AppResources.lblIFTAAccountNo;

            // Both conditions must hold: status "S" in any case and an MCSIPLevel that is empty
            // after trimming. The message comes from ApplicationMessages, not ErrorMessages, and
            // any other status returns an empty collection.
            if (StringUtil.equalsIgnoreCase(accStatus, "S") && StringUtil.isEmptyTrim(MCSIPLevel))
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC54));

            return appErrors;
        }

        /// <summary>
        /// validate Noof Rows txt
        /// </summary>
        private AppErrors validateNoofRowstxt(AdHocVo model)
        {
            AppErrors appErrors = new AppErrors();
            // The checks run in order and stop at the first failure, so each call adds at most one
            // error.
            if (StringUtil.trimToEmpty(model.NoOfRows) == "")
            {
                appErrors.addAppError(UtilSettings.ErrorMessages("ADHOC01"));
            }
            else if (!StringUtil.isNumeric(model.NoOfRows.Trim()))
            {
                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ADHOC02"), AppResources.lblNoOfRowsPerPage));
            }
            else if (!long.TryParse(model.NoOfRows.Trim(), out long noOfRows) || noOfRows < 1 || noOfRows > Convert.ToInt32(IrpSettings.AdHocMaxRows))
            {
                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ADHOC03"), AppResources.lblNoOfRowsPerPage, "1", IrpSettings.AdHocMaxRows));
            }
            return appErrors;
        }
        /// <summary>
        /// validate Noof Rows txt
        /// </summary>
        public bool validateNoofRowstxt(string NoOfRows)
        {
            // Unlike the private overload, this one only tests for blank text and does not check
            // digits or range.
            if (StringUtil.trimToEmpty(NoOfRows) == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}

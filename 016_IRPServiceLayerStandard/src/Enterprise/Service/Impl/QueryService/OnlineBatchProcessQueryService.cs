/*
 * Builds batch-process query results and fixed-width report text for an online batch processing
 * service. Every query method passes its arguments to the injected OnlineBatchProcessDao, logs
 * entry and exit, and rewraps any failure as a fatal-logged Exception with the method name in its
 * message. The report methods append to the Info builder of a caller-supplied BatchResponse:
 * generateAAVTTextFileWithDetails writes a banner and then calls
 * generateTableForException40000InTextFile for the error table. The remaining helpers format tax
 * ids, dates and decimals as plain strings and map single-letter codes to form ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    public class OnlineBatchProcessQueryService : IOnlineBatchProcessQueryService
    {
        private static AppLogger applogger = new AppLogger(typeof(OnlineBatchProcessQueryService));
        /// <summary>
        /// Built once, when the type is initialized, from the ping base URL and the IRP path plus a
        /// trailing slash, so later setting changes are not seen.
        /// </summary>
        private static string urlForActivateIIS = string.Concat(UtilSettings.InternalUrlForPing, UtilSettings._IRPPath, "/");
        /// <summary>
        /// Parsed once from the configured ping time string into milliseconds.
        /// </summary>
        private static double TimeInMilisecond = StringUtil.ConvertToDouble(UtilSettings.AppPingTimeInMilliSeconds);
        private readonly CdHolidayDao _cdHolidayDao;
        private readonly OnlineBatchProcessDao _onlineBatchProcessDao = null;

        /// <summary>
        /// Both DAOs are supplied by the caller and kept for the lifetime of the service.
        /// </summary>
        public OnlineBatchProcessQueryService(OnlineBatchProcessDao onlineBatchProcessDao, CdHolidayDao cdHolidayDao)
        {
            _cdHolidayDao = cdHolidayDao;
            _onlineBatchProcessDao = onlineBatchProcessDao;
        }
        /// <summary>
        /// Returns true when the DAO finds at least one row matching the given DTO and false only
        /// when it returns an empty list; a database failure, or a null list, surfaces as a wrapped
        /// exception rather than a false result.
        /// </summary>
        public bool checkProcessIsRunning(OnlineBatchProcessDto batchProcessDto)
        {
            applogger.debug("Entering OnlineBatchProcessServiceImpl.checkProcessIsRunning()");
            bool isRecordPresent = true;
            try
            {
                List<OnlineBatchProcessDto> batchProcessDtos = _onlineBatchProcessDao.getBatchProcessDtos(batchProcessDto);

                if (batchProcessDtos.Count > 0)
                {
                    isRecordPresent = true;
                }
                else
                {
                    isRecordPresent = false;
                }
            }
            catch (Exception ex)
            {
                isRecordPresent = true;
                applogger.fatal("Exception while Fetching OnlineBatchProcessServiceImpl.checkProcessIsRunning() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching OnlineBatchProcessServiceImpl.checkProcessIsRunning() from database." + ex.Message, ex);
            }
            applogger.debug("Exiting OnlineBatchProcessServiceImpl.checkProcessIsRunning()");
            return isRecordPresent;
        }

        public string generateBatchMisMatchCarrierInfoReport(DateTime date, BatchResponse batchResponse)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty string when no batch with this code is in the given state, otherwise
        /// the configured IRPBATCH26 message, so callers treat a non-empty result as the reason to
        /// stop.
        /// </summary>
        public string getAllProcessingBatchProcessDtos(string batchCd, string processStat)
        {
            applogger.debug("entering OnlineBatchProcessSevice.getAllProcessingBatchProcessDtos()");
            string response = string.Empty;
            List<OnlineBatchProcessDto> pendingBatchProcessDtos = new List<OnlineBatchProcessDto>();
            try
            {
                pendingBatchProcessDtos = _onlineBatchProcessDao.getAllProcessingBatchProcessDtos(batchCd, processStat);
                if (pendingBatchProcessDtos.Count > 0)
                {
                    response = UtilSettings.ErrorMessages(ErrorMessages.IRPBATCH26);
                }
            }
            catch (Exception ex)
            {
                applogger.fatal("exiting OnlineBatchProcessSevice.getAllProcessingBatchProcessDtos() - Exception @ " + ex.ToString(), ex);
                throw new Exception("Exception in  OnlineBatchProcessSevice.getAllProcessingBatchProcessDtos() " + ex.Message, ex);
            }
            applogger.debug("Ending in OnlineBatchProcessSevice.getAllProcessingBatchProcessDtos()");
            return response;
        }

        /// <summary>
        /// Paging and sorting arguments go to the DAO unchanged, and the DAO sets totalcount
        /// through the ref parameter; the result is whatever DataSet the DAO returns.
        /// </summary>
        public DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, string appType, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount)
        {
            applogger.debug("Entering in OnlineBatchProcessSevice.getBatchProcessDtosForInquiry()");
            DataSet batchProcessDataSet = null;
            try
            {
                batchProcessDataSet = _onlineBatchProcessDao.getBatchProcessDtosForInquiry(batchProcessDto, appType, currentIndex, SortExpression, SortDirection, count, ref totalcount);
            }
            catch (Exception ex)
            {
                applogger.fatal("Exception in fetching OnlineBatchProcessSevice().getBatchProcessDtosForInquiry() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching OnlineBatchProcessSevice.getBatchProcessDtosForInquiry() from database." + ex.Message, ex);
            }
            applogger.debug("Ending OnlineBatchProcessSevice.getBatchProcessDtosForInquiry()");
            return batchProcessDataSet;
        }

        /// <summary>
        /// The result is the list the DAO returns; on failure the exception propagates, so the
        /// initial empty list is replaced on every normal return.
        /// </summary>
        public List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto)
        {
            applogger.debug("Entering in OnlineBatchProcessSevice.getBatchProcessDtos()");
            List<OnlineBatchProcessDto> batchProcessDtos = new List<OnlineBatchProcessDto>();
            try
            {
                batchProcessDtos = _onlineBatchProcessDao.getBatchProcessDtos(batchProcessDto);
            }
            catch (Exception ex)
            {
                applogger.fatal("Exception in fetching OnlineBatchProcessSevice().getBatchProcessDtos() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching OnlineBatchProcessSevice.getBatchProcessDtos() from database." + ex.Message, ex);
            }
            applogger.debug("Ending OnlineBatchProcessSevice.getBatchProcessDtos()");
            return batchProcessDtos;
        }

        /// <summary>
        /// Loads the detail rows for one batch id straight from the DAO.
        /// </summary>
        public List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId)
        {
            applogger.debug("Entering in OnlineBatchProcessSevice.getBatchProcessDetailDtos()");
            List<OnlineBatchProcessDetailDto> batchProcessDetailDtos = new List<OnlineBatchProcessDetailDto>();
            try
            {
                batchProcessDetailDtos = _onlineBatchProcessDao.getBatchProcessDetailDtos(batchId);
            }
            catch (Exception ex)
            {
                applogger.fatal("Exception in fetching OnlineBatchProcessSevice().getBatchProcessDetailDtos() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching OnlineBatchProcessSevice.getBatchProcessDetailDtos() from database." + ex.Message, ex);
            }
            applogger.debug("Ending OnlineBatchProcessSevice.getBatchProcessDetailDtos()");
            return batchProcessDetailDtos;

        }

        /// <summary>
        /// Loads the batch record the DAO treats as the successful run for this batch code.
        /// </summary>
        public OnlineBatchProcessDto getSuccessbatchDetail(string batchCode)
        {
            applogger.debug("Entering in OnlineBatchProcessSevice.getSuccessbatchDetail()");
            OnlineBatchProcessDto batchProcessDetailDtos = new OnlineBatchProcessDto();
            try
            {
                batchProcessDetailDtos = _onlineBatchProcessDao.getSuccessbatchDetail(batchCode);
            }
            catch (Exception ex)
            {
                applogger.fatal("Exception in fetching OnlineBatchProcessSevice().getSuccessbatchDetail() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching OnlineBatchProcessSevice.getSuccessbatchDetail() from database." + ex.Message, ex);
            }

            applogger.debug("Ending OnlineBatchProcessSevice.getSuccessbatchDetail()");
            return batchProcessDetailDtos;

        }

        /// <summary>
        /// The rule and the banner both use a width of 202 characters; the first is held in lrecl
        /// and the second is a literal, so changing one means changing the other.
        /// </summary>
        public void generateAAVTTextFileWithDetails(List<Exception_40000_Dto> exception40000Dtos, BatchResponse batchResponse)
        {
            StringBuilder report = new StringBuilder();
            int lrecl = 202;
            // The builder is used only to produce a line of 202 dashes, which is written above and
            // below the banner.
            string tableRow4 = report.Append('-', lrecl).ToString();
            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine(tableRow4);
            batchResponse.Info.AppendLine(StringUtil.center("Errornous Record", 202));
            batchResponse.Info.AppendLine(tableRow4);
            generateTableForException40000InTextFile(batchResponse, exception40000Dtos);
        }

        /// <summary>
        /// Writes a header row, an underline row, one row per DTO and a total count to
        /// batchResponse.Info; the column widths in the header add up to 188, as do the pad widths
        /// in each data row.
        /// </summary>
        public void generateTableForException40000InTextFile(BatchResponse batchResponse, List<Exception_40000_Dto> exception40000Dtos)
        {
            batchResponse.Info.AppendLine();

            int totalRecords = 0;
            batchResponse.Info.AppendLine(StringUtil.center("ERROR CODE", 16) +
                                              StringUtil.center("MESSAGE", 30) +
                                              StringUtil.center("RECORD TYPE", 17) +
                                              StringUtil.center("ACCOUNT NO.", 17) +
                                              StringUtil.center("FLEET NO.", 15) +
                                              StringUtil.center("FL EXP YEAR", 17) +
                                              StringUtil.center("FL EXP MONTH", 18) +
                                              StringUtil.center("SUPPLEMENT NO.", 20) +
                                              StringUtil.center("VIN", 24) +
                                              StringUtil.center("LINE NO.", 14)
                                              );
            batchResponse.Info.AppendLine(StringUtil.center("_____________", 16) +
                                              StringUtil.center("___________________________", 30) +
                                              StringUtil.center("______________", 17) +
                                              StringUtil.center("______________", 17) +
                                              StringUtil.center("_________", 15) +
                                              StringUtil.center("_____________", 17) +
                                              StringUtil.center("______________", 18) +
                                              StringUtil.center("________________", 20) +
                                              StringUtil.center("____________________", 24) +
                                              StringUtil.center("___________", 14)
                                              );
            foreach (Exception_40000_Dto exc40000Dto in exception40000Dtos)
            {

                string info = string.Empty;
                // Each field is padded to a fixed width with blank spacers between fields so it
                // falls under its header; the fleet number is formatted with at least three
                // digits, so 7 prints as 007.
                info = StringUtil.leftPad(exc40000Dto.DT_ERROR, 9)
                     + StringUtil.leftPad(string.Empty, 9)
                     + StringUtil.leftPad(ErrorMessageFromCode.Where(x => x.Key == exc40000Dto.DT_ERROR).Select(x => x.Value).LastOrDefault().ToString(), 24)
                     + StringUtil.leftPad(string.Empty, 5)
                     + StringUtil.leftPad(exc40000Dto.RECORD_TYPE.ToString(), 9)
                     + StringUtil.leftPad(string.Empty, 9)
                     + StringUtil.leftPad(exc40000Dto.DT_ACCT_NUM.ToString(), 10)
                     + StringUtil.leftPad(string.Empty, 8)
                     + StringUtil.leftPad(exc40000Dto.DT_FLEET_NUM.ToString("000"), 7)
                     + StringUtil.leftPad(string.Empty, 8)
                     + StringUtil.leftPad(exc40000Dto.DT_EXP_CCYY.ToString(), 8)
                     + StringUtil.leftPad(string.Empty, 9)
                     + StringUtil.leftPad(exc40000Dto.DT_EXP_MM.ToString(), 8)
                     + StringUtil.leftPad(string.Empty, 11)
                     + StringUtil.leftPad(exc40000Dto.DT_ACCT_SUP_NUM.ToString(), 7)
                     + StringUtil.leftPad(string.Empty, 13)
                     + StringUtil.leftPad(exc40000Dto.DT_VEHICLE_VIN.ToString(), 18)
                     + StringUtil.leftPad(string.Empty, 4)
                     + StringUtil.leftPad((exc40000Dto.LIN_NO + 1).ToString(), 8)
                     + StringUtil.leftPad(string.Empty, 4);
                batchResponse.Info.AppendLine(info);
                totalRecords++;
            }
            batchResponse.Info.AppendLine();
            // totalRecords counts the rows written, which equals the number of DTOs in the list.
            batchResponse.Info.AppendLine("Total Records :" + totalRecords.ToString());
            batchResponse.Info.AppendLine();
        }

        /// <summary>
        /// Builds an id from the form id and the FEIN as prefix, FEIN and suffix: for example
        /// formId "CT4" with fein "123456789" gives "006123456789F01".
        /// </summary>
        public string getTaxID(string formId, string fein)
        {
            var rVal = "";
            switch (formId)
            {
                // For ST80 the prefix is always 004; eleven listed FEINs take suffix F02, one
                // takes F03 and any other takes F01.
                case "ST80":
                    switch (fein)
                    {
                        case "486037781":
                        case "486015542":
                        case "486017251":
                        case "486013624":
                        case "486007796":
                        case "486009875":
                        case "486011148":
                        case "486030374":
                        case "486034906":
                        case "486007123":
                        case "486040264":
                            rVal = string.Format("004{0}F02", fein);
                            break;
                        case "486034760":
                            rVal = string.Format("004{0}F03", fein);
                            break;
                        default:
                            rVal = string.Format("004{0}F01", fein);
                            break;
                    }
                    break;
                // CT4L and CT4 share one rule: the single listed FEIN switches to prefix 004 with
                // suffix F02, and every other FEIN gets 006 and F01.
                case "CT4L":
                case "CT4":
                    switch (fein)
                    {
                        case "486040264":
                            rVal = string.Format("004{0}F02", fein);
                            break;
                        default:
                            rVal = string.Format("006{0}F01", fein);
                            break;
                    }
                    break;
                // Any other form id, including null, gets the same 006 and F01 form as the CT4
                // default.
                default:
                    rVal = string.Format("006{0}F01", fein);
                    break;
            }
            return rVal;
        }
        /// <summary>
        /// DateTime.MinValue is treated as no date and yields an empty string; otherwise the result
        /// is month, day and two-digit year when onlylastyy is set, or four-digit year, month and
        /// day when it is not, with no separators in either case.
        /// </summary>
        public string SalesTaxDistDateFormat(DateTime date, bool onlylastyy)
        {
            if (date == DateTime.MinValue)
            {
                return "";
            }
            else
            {
                if (onlylastyy)
                {
                    return date.ToString("MM") + date.ToString("dd") + date.ToString("yy");
                }
                else
                {
                    return date.ToString("yyyy") + date.ToString("MM") + date.ToString("dd");
                }
            }
        }
        /// <summary>
        /// Formats to two decimals and drops the point, so 12.5 becomes "1250"; the # leaves out a
        /// leading zero, so 0.5 becomes "50" and 0 becomes "00".
        /// </summary>
        public string ToStringTwoZeroes(decimal m)
        {
            return m.ToString("#.00").Replace(".", "");
        }
        /// <summary>
        /// Same as the two-decimal version with three places: 2.5 becomes "2500".
        /// </summary>
        public string ToStringThreeZeroes(decimal m)
        {
            return m.ToString("#.000").Replace(".", "");
        }
        /// <summary>
        /// A new dictionary is built on every read, so a caller that changes the returned map does
        /// not affect other callers; its values are form ids that getTaxID distinguishes.
        /// </summary>
        public Dictionary<string, string> getFormId
        {
            get
            {
                Dictionary<string, string> dictFormId = new Dictionary<string, string>();
                dictFormId.Add("D", "CT4L");
                dictFormId.Add("I", "ST80");
                dictFormId.Add("O", "CT4");
                return dictFormId;
            }
        }

    }

}

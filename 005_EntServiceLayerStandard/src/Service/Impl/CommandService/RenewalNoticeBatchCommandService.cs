/*
 * Runs the permit renewal notice batch for one year. It fetches active permits from PermitDao,
 * groups them by account number, and asks EntGenerateReport for a HAP and/or HMP notice per
 * account. Progress, per-account counts and caught exceptions are written into the BatchResponse
 * rather than thrown, so one failing report does not stop the remaining accounts. The success flag
 * is settled at the end by comparing accounts processed with accounts whose every report
 * succeeded.
 */
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class RenewalNoticeBatchCommandService : IRenewalNoticeBatchCommandService
    {
        private readonly PermitDao _PermitDao;

        private readonly EntGenerateReport _EntGenerateReport;

        public RenewalNoticeBatchCommandService(PermitDao permitDao,
                                                EntGenerateReport entGenerateReport)
        {
            _PermitDao = permitDao;

            _EntGenerateReport = entGenerateReport;

        }

        public BatchResponse fetchRenewalNoticeBatch(SessionContext context, int RenewalYear)
        {

            AppErrors errors = new AppErrors();
            AppLogger logger = new AppLogger(typeof(RenewalNoticeBatchCommandService));
            logger.info("Running Renewal Notice Batch Process for generating Renewal Notice.");

            int cnt = -1;
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.AddPara("RenewalYear", RenewalYear);
            batchResponse.Info.AppendLine("Running Permit Renewal Notice Batch Process for generating Permit Renewal Notice.");
            batchResponse.Info.AppendLine("Entering RenewalNoticeBatchCommandService.fetchRenewalNoticeBatch():");
            string dtStamp = DateTime.Now.ToString("MM-dd-yyyy");
            try
            {
                string path = "";

                path = Constants.ReportFolderPath.Enterprise.PermitRenewalNoticePath + dtStamp + "\\";

                // cnt is passed as -1 unchanged; how it is used is decided inside the DAO.
                PermitDto[] acctHAPHMPList = _PermitDao.getActivePermitForRenewalNotice(RenewalYear, cnt);

                // A null or empty result is reported with the GEN1000 message, and SuccessFlag is
                // set true here. The finally block then recomputes SuccessFlag from the record
                // counts.
                if (acctHAPHMPList == null || acctHAPHMPList.Length == 0)
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.Info.AppendLine(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000));
                }
                else
                {
                    // Grouping by Can makes each account one record, so TotalRecords counts
                    // accounts, not permits. For example, five permits spread over two Can values
                    // give TotalRecords = 2.
                    Dictionary<int, List<PermitDto>> acctHAPHMPDict = acctHAPHMPList.GroupBy(tuple => tuple.Can)
                      .ToDictionary(grouping => grouping.Key, grouping => new List<PermitDto>(grouping));
                    batchResponse.TotalRecords = acctHAPHMPDict.Count;
                    bool isBatch = true;
                    batchResponse.Info.AppendLine("Renewal Notice Files Generated for Following:");
                    int totalReportCount = 0;
                    foreach (KeyValuePair<int, List<PermitDto>> item in acctHAPHMPDict)
                    {

                        int renewalReportHAPCount = 0;
                        int renewalReportHMPCount = 0;
                        int successCount = 0;


                        // Type matching ignores case. A permit whose type is neither HAP nor HMP
                        // lands in neither list and gets no notice.
                        List<PermitDto> hapPermits = item.Value.Where(a => a.PermitType.equalsIgnoreCase("HAP")).ToList();
                        List<PermitDto> hmpPermits = item.Value.Where(a => a.PermitType.equalsIgnoreCase("HMP")).ToList();

                        // successCount is the number of report types this account needs (0, 1 or
                        // 2). It is later compared with how many reports were actually generated.
                        if (hapPermits.Count > 0)
                        {
                            successCount++;
                        }
                        if (hmpPermits.Count > 0)
                        {
                            successCount++;
                        }

                        if (hapPermits.Count > 0)
                        {
                            try
                            {
                                // The counter is incremented before the call and decremented in
                                // the catch, so it ends at 1 on success and 0 on failure.
                                renewalReportHAPCount++;

                                // The same errors collection is passed to every report call for
                                // every account, so anything the generator adds accumulates over
                                // the whole run.
                                _EntGenerateReport.generateRenewalNoticeBatchProcessHAPReport(context, RenewalYear, item.Key, hapPermits, isBatch, errors);
                            }
                            catch (Exception hapException)
                            {
                                renewalReportHAPCount--;
                                batchResponse.Info.AppendLine("Exception occured for Account No.: " + item.Key + ", Permit Type: HAP is " + hapException.Message);
                                batchResponse.InsertException(hapException);
                            }
                        }

                        if (hmpPermits.Count > 0)
                        {
                            try
                            {
                                renewalReportHMPCount++;
                                _EntGenerateReport.generateRenewalNoticeBatchProcessHMPReport(context, RenewalYear, item.Key, hmpPermits, isBatch, errors);
                            }
                            catch (Exception hmpException)
                            {
                                renewalReportHMPCount--;
                                batchResponse.Info.AppendLine("Error occuared for Account No.: " + item.Key + ", Permit Type: HMP is " + hmpException.Message);
                                batchResponse.InsertException(hmpException);
                            }
                        }

                        if (renewalReportHAPCount > 0)
                        {
                            totalReportCount++;
                        }
                        if (renewalReportHMPCount > 0)
                        {
                            totalReportCount++;
                        }

                        // An account counts as a success only when every needed report was
                        // generated. Example: with both HAP and HMP present, successCount is 2; if
                        // HMP throws, 1 + 0 = 1 differs and the account is not counted. An account
                        // with neither type gives 0 == 0 and is counted.
                        if (successCount == renewalReportHAPCount + renewalReportHMPCount)
                        {
                            batchResponse.SuccessRecords++;
                        }

                        batchResponse.Info.AppendLine("For Account No.: " + item.Key + ", HAP: " + renewalReportHAPCount + " & HMP: " + renewalReportHMPCount);
                    }
                    batchResponse.Info.AppendLine("Total No. of Renewal Notice Files Generated: " + totalReportCount);
                }

            }
            catch (Exception exp)
            {
                // Failures outside the per-report catches, such as in the permit lookup, are
                // recorded here. The partially filled response is still returned.
                batchResponse.Info.AppendLine("Exception occured at RenewalNoticeBatchCommandService.fetchRenewalNoticeBatch() : " + exp.Message);
                batchResponse.InsertException(exp);
            }
            finally
            {
                // SuccessFlag is true only when the successful-account count equals the
                // grouped-account count. This overwrites any value assigned earlier in the method.
                if (batchResponse.TotalRecords.Equals(batchResponse.SuccessRecords))
                {
                    batchResponse.SuccessFlag = true;
                }
                else
                {
                    batchResponse.SuccessFlag = false;
                }
                batchResponse.Info.AppendLine("Exiting RenewalNoticeBatchCommandService.fetchRenewalNoticeBatch():");
            }
            return batchResponse;
        }


    }
}

/*
 * Runs the installment plan payment notice batch for payment plans due a configured number of days
 * after the run date. Plans are taken one at a time from the front of a list: a voucher is built
 * for each, then e-mailed when the account and fleet allow it, or otherwise queued for merging
 * into multi-plan PDF files. The status code for each plan moves from "E" to "N" once its voucher
 * and fleet record are obtained, and to "M" once the e-mail is sent, and the success counts follow
 * these codes. Every plan taken from the list, failed or not, appends one detail tuple to the
 * caller's list. Paper vouchers are merged in groups sized by a configured threshold, with each
 * file name spanning the first and last plan of its group, and a final file takes any remainder.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
public partial class FleetCommandService : IFleetCommandService
    {
        /// <summary>
        /// processAccDetails is only appended to, never cleared. The returned BatchResponse carries
        /// the run date, the totals and a text log. If an exception escapes the per-plan handling,
        /// the method throws instead of returning, and any entries already added to
        /// processAccDetails remain.
        /// </summary>
        public BatchResponse fetchInstallmentPlanPaymentNotice(SessionContext context, DateTime rundate, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> processAccDetails)
        {
            BatchResponse batchResp = new BatchResponse();

            AppLogger _log = new AppLogger(typeof(FleetCommandService));

            batchResp.AddPara("RunDate", rundate);
            batchResp.Info.Append("Running Installment Plan Payment Notice.");
            _log.info("Running Installment Plan Payment Notice.");

            batchResp.Info.Append("Entering McsPaymentPlanServiceImpl.fetchInstallmentPlanPaymentNotice():");

            string jsonPara = "";
            string plateProCode = "";

            // The output folder is named after today's date, not the run date, so two runs on the
            // same day use the same folder name.
            var constDate = DateTime.Now.ToString("MM-dd-yyyy");
            try
            {
                AppErrors appErr = new AppErrors();

                string folderPath = "";

                folderPath = Constants.ReportFolderPath.IRP.InstallmentPlanPaymentNoticeBatchFilePath + constDate + "\\";

                // For example, a day range of 10 and a run on the 1st make the DAO look up plans
                // for the 11th.
                DateTime processDate = rundate.AddDays(Constants.InstallPlanPaymentNoticeDayRange);

                List<McsPaymentPlanDto> mcsPaymentPlanDtoList = _mcsPaymentPlanDao.getPaymentPlanDtosForInstallmentPaymentNotice(processDate);

                // A null or empty result counts as a successful run with the GEN1000 message, and
                // no folder is archived or merged.
                if (mcsPaymentPlanDtoList == null || mcsPaymentPlanDtoList.Count == 0)
                {
                    batchResp.SuccessFlag = true;
                    batchResp.Info.AppendLine(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000));
                }
                else
                {
                    batchResp.TotalRecords = mcsPaymentPlanDtoList.Count;
                    List<string> vouchers = new List<string>();
                    DirectoryInfo di = new DirectoryInfo(folderPath);

                    // An existing folder for today is moved under Archive with a millisecond
                    // timestamp name, so repeated runs don't collide, and is then recreated empty.
                    // When the folder doesn't exist, nothing is created at this point.
                    if (di.Exists)
                    {
                        var di1 = new DirectoryInfo(Constants.ReportFolderPath.IRP.InstallmentPlanPaymentNoticeBatchFilePath + "\\Archive");
                        if (!di1.Exists)
                        {
                            di1.Create();
                        }
                        di.MoveTo(di1.FullName + "\\" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));

                        di = new DirectoryInfo(folderPath);
                        di.Create();
                    }
                    DataSet ds = new DataSet();
                    ds.ReadXmlSchema(Utility.Standard.Util.Constants.AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                    // i is the log index. totCnt counts paper vouchers in the current merge group.
                    // succesCountv counts e-mailed plans and succesCountn counts paper plans. The
                    // two "FromMaster" strings hold the group's start and end keys as
                    // account##fleet##business name cut to 20 characters.
                    int i = 0;
                    string accountNoFromMaster = string.Empty;
                    string customerNameFromMaster = string.Empty;
                    int totCnt = 0;
                    int succesCountv = 0;
                    int succesCountn = 0;

                    int renewalNoticeMergeFilePageThreshold = Constants.UtilSettings.RenewalNoticeMergeFilePageThreshold;

                    // The loop always works on element 0, and the finally block removes it, so the
                    // loop advances even when a plan throws.
                    while (mcsPaymentPlanDtoList.Count > 0)
                    {
                        string renwalNoticeToMail = "";


                        try
                        {
                            // jsonPara keeps the serialized current plan so the outer catch can
                            // report it. The context is set to this plan's account and fleet
                            // before it is passed to report generation and e-mail.
                            jsonPara = SerializationUtil.InvokeMethods(mcsPaymentPlanDtoList[0]);
                            context.setAccountNumber(mcsPaymentPlanDtoList[0].getAccountNbr());
                            context.setFleetNumber(mcsPaymentPlanDtoList[0].getFlNbr());
                            context.setFleetExpCcYy(mcsPaymentPlanDtoList[0].getFlExpCcyy());
                            context.setFleetExpMm(mcsPaymentPlanDtoList[0].getFlExpMm());

                            // "E" holds until the voucher is built and the fleet record is
                            // fetched.
                            plateProCode = "E";
                            _log.info("Started from " + i + "=======================================================================");

                            // A fresh GenerateReport is resolved from the Unity container for each
                            // plan, and its VouchersForNotice are handed to the e-mail call below.
                            var gn = _iUnityContainer.Resolve<GenerateReport>();

                            var voucherFilePath = gn.generateVoucherReportInstallmentPlanPaymentNotice(context, constDate, rundate, mcsPaymentPlanDtoList[0]);
                            var fleet = this._fleetDao.fetchFleet(mcsPaymentPlanDtoList[0].AccountNbr, mcsPaymentPlanDtoList[0].FlNbr, mcsPaymentPlanDtoList[0].FlExpCcyy, mcsPaymentPlanDtoList[0].FlExpMm);
                            // Reaching "N" means the voucher exists, so the plan is now bound for
                            // e-mail or paper.
                            plateProCode = "N";
                            // A plan counts as a success once its voucher is built, before the
                            // e-mail or merge step runs. An e-mail or merge exception below takes
                            // the count back.
                            batchResp.SuccessRecords++;
                            AccountDto accountFromMaster = _accountDao.getCANAccount(mcsPaymentPlanDtoList[0].AccountNbr);
                            var client = this._iEntCustomerQueryService.getEntClientDtoByCan(accountFromMaster.AccountNbr);
                            var clientAddress = client.address.FirstOrDefault(a => a.addrType == "M");
                            if (clientAddress == null || StringUtil.isBlank(clientAddress.addrlineOne))
                            {
                                clientAddress = client.address.FirstOrDefault(a => a.addrType == "P");
                            }

                            var emailFlag = false;
                            // E-mail is chosen only when the account's EmailInd equals "Y"
                            // ignoring case and the fleet has a non-blank address. The address
                            // then also becomes the plan's message.
                            if (StringUtil.isNotBlank(accountFromMaster.EmailInd) && StringUtil.equalsIgnoreCase(accountFromMaster.EmailInd, "Y"))
                            {
                                if (StringUtil.isNotBlank(fleet.EMailID))
                                {
                                    emailFlag = true;
                                    renwalNoticeToMail = fleet.EMailID;
                                }

                            }
                            try
                            {
                                AppErrors emailErr = new AppErrors();
                                if (emailFlag)
                                {
                                    var email = new EmailVo();


                                    var emailDate = DateTime.Today.ToString("MMMM dd, yyyy");
                                    email.rundate = emailDate;
                                    email.Subject = AppResources.lblInstallmentPaymentNotice;
                                    email.FleetExpyr = fleet.FltExpYear;
                                    email.CompanyName = fleet.RegistrantName;
                                    email.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                    var templateName = Constants.EmailTemplateTxt.INSTALLMENT_PLAN_PAYMENT_NOTICE;

                                    emailErr = _iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP", gn.VouchersForNotice, email, fleet.EMailID, templateName, "Email", null);

                                    // A null result from extractErrors means the send reported no
                                    // errors. The plan becomes "M", and emailFlag stays true, so
                                    // the merge step is skipped.
                                    if (Constants.AppUtil.extractErrors(emailErr) == null)
                                    {
                                        plateProCode = "M";
                                    }
                                    else
                                    {
                                        // When sending fails, the error text replaces the address
                                        // in the detail tuple. plateProCode stays "N" and the
                                        // voucher goes to the PDF merge as a paper notice.
                                        renwalNoticeToMail = Constants.AppUtil.extractString(emailErr);
                                        emailFlag = false;
                                    }
                                }
                                // Paper handling covers both plans that were never e-mailed and
                                // plans whose e-mail failed.
                                if (!emailFlag)
                                {
                                    if (vouchers.Count == 0) //Done so as to have a constant range of accounts/fleets pdf within the file name
                                    {
                                        // Both keys are set from the first plan of a new group, so
                                        // a group of one still has a complete start and end for
                                        // its file name.
                                        accountNoFromMaster = mcsPaymentPlanDtoList[0].AccountNbr + "##" + mcsPaymentPlanDtoList[0].FlNbr
                                            + "##" + StringUtil.trimToEmpty(StringUtil.substring(client.bussClient.getBusName(), 0, 20));
                                        customerNameFromMaster = mcsPaymentPlanDtoList[0].AccountNbr + "##" + mcsPaymentPlanDtoList[0].FlNbr
                                        + "##" + StringUtil.trimToEmpty(StringUtil.substring(client.bussClient.getBusName(), 0, 20));
                                    }
                                    totCnt = totCnt + 1;
                                    // Worked example with a threshold of 3 and paper plans A, B,
                                    // C. A sets the start key, totCnt becomes 1 and A is queued. B
                                    // makes totCnt 2 and is queued. C makes totCnt 3 and takes the
                                    // branch below. The file runs from A to C and holds all three
                                    // vouchers.
                                    if (totCnt >= renewalNoticeMergeFilePageThreshold)
                                    {

                                        string fileName = string.Empty;
                                        string[] accFrom = accountNoFromMaster.Split(new string[] { "##" }, StringSplitOptions.None);
                                        string[] actfTo = customerNameFromMaster.Split(new String[] { "##" }, StringSplitOptions.None);
                                        // At exactly the threshold, the current plan closes the
                                        // group, and its end key comes from the fetched fleet
                                        // record.
                                        if (totCnt == renewalNoticeMergeFilePageThreshold)
                                        {
                                            fileName = "Account_From_" + accFrom[0] + "_" + accFrom[1] + "_" + accFrom[2] + "_Account_To_" + fleet.AccountNbr
                                            + "_" + fleet.FleetNbr + "_" + StringUtil.trimToEmpty(StringUtil.substring(client.bussClient.getBusName(), 0, 20)); fileName = fileName.Replace(" ", "_") + ".pdf";
                                        }
                                        else
                                        {
                                            // totCnt goes above the threshold only when the last
                                            // group wasn't reset, such as a threshold below 1 or
                                            // an exception thrown before the reset. The file then
                                            // ends at the last queued plan, and the current plan
                                            // starts the next group.
                                            fileName = "Account_From_" + accFrom[0] + "_" + accFrom[1] + "_" + accFrom[2] + "_Account_To_" + actfTo[0]
                                            + "_" + actfTo[1] + "_" + actfTo[2]; fileName = fileName.Replace(" ", "_") + ".pdf";
                                        }
                                        // Spaces are already replaced with underscores here, and
                                        // removeSpecialCharacter then cleans the rest of the name.
                                        fileName = StringUtil.removeSpecialCharacter(fileName);

                                        // The closing voucher is queued and totCnt is reset before
                                        // the merge. A merge failure therefore leaves totCnt at 0,
                                        // which the catch below relies on.
                                        if (totCnt == renewalNoticeMergeFilePageThreshold)
                                        {
                                            vouchers.Add(voucherFilePath);
                                            totCnt = 0;

                                        }
                                        // The whole queue is merged into one PDF in today's
                                        // folder, and the queue is then cleared for the next
                                        // group.
                                        Constants.AppUtil.mergePdfFiles(vouchers, folderPath, fileName, false);
                                        vouchers.Clear();
                                        // In the over-threshold case, the current voucher is not
                                        // part of the merged file and becomes the first member of
                                        // a new group.
                                        if (totCnt > renewalNoticeMergeFilePageThreshold)
                                        {
                                            totCnt = 1;
                                            vouchers.Add(voucherFilePath);
                                            accountNoFromMaster = mcsPaymentPlanDtoList[0].AccountNbr + "##" + mcsPaymentPlanDtoList[0].FlNbr
                                           + "##" + StringUtil.trimToEmpty(StringUtil.substring(client.bussClient.getBusName(), 0, 20));
                                        }
                                    }
                                    else
                                    {
                                        vouchers.Add(voucherFilePath);

                                    }

                                    // The end key moves to each paper plan after it is handled, so
                                    // it always names the latest plan in the queue.
                                    customerNameFromMaster = mcsPaymentPlanDtoList[0].AccountNbr + "##" + mcsPaymentPlanDtoList[0].FlNbr
                                        + "##" + StringUtil.trimToEmpty(StringUtil.substring(client.bussClient.getBusName(), 0, 20));
                                }
                            }
                            catch (System.Exception e)
                            {
                                // An e-mail or merge error is stored as the plan's message and the
                                // plan is counted as failed. A queue left by a failed merge is dropped.
                                renwalNoticeToMail = e.Message;
                                // Only plans that reached "N" had their success count increased
                                // above, so only they are reversed and marked "E".
                                if (plateProCode == "N")
                                {
                                    plateProCode = "E";
                                    batchResp.SuccessRecords--;
                                }
                                // totCnt is 0 with a non-empty queue only when a full group just
                                // failed to merge. Those vouchers are dropped rather than carried
                                // into the next group's file.
                                if (totCnt == 0)
                                {
                                    vouchers.Clear();
                                }
                            }

                            _log.info("Finished from " + i + "=======================================================================");
                        }
                        catch (System.Exception ex)
                        {
                            // This catch handles failures outside the e-mail and merge block. The
                            // key plan fields and the message go to the log, and plateProCode
                            // keeps whatever value it had reached.
                            batchResp.Info.AppendLine("Data while error: Account No. : " + mcsPaymentPlanDtoList[0].AccountNbr
                                + " Fleet No. : " + mcsPaymentPlanDtoList[0].FlNbr + " Fleet Expiration Year : " + mcsPaymentPlanDtoList[0].FlExpCcyy
                                + " Fleet Expiration Month : " + mcsPaymentPlanDtoList[0].FlExpMm + " Quarter : "
                                + mcsPaymentPlanDtoList[0].PlanNo);
                            batchResp.Info.AppendLine("Exception occured at FleetQueryService.fetchInstallmentPlanPaymentNotice() : " + ex.Message);
                            renwalNoticeToMail = ex.Message;
                        }
                        finally
                        {
                            // The padding makes fixed-width fields, for example account 1234
                            // becomes "000001234", fleet 7 becomes "007" and month 3 becomes "03".
                            // The nested eighth item holds the message: the e-mail address, the
                            // e-mail error text, an exception message, or an empty string.
                            Tuple<string, string, string, string, string, string, string, Tuple<string>> processAccDetail =
                                            new Tuple<string, string, string, string, string, string, string, Tuple<string>>(
                                                                StringUtil.leftPad(mcsPaymentPlanDtoList[0].AccountNbr.ToString(), 9, '0'),
                                                                                            StringUtil.leftPad(mcsPaymentPlanDtoList[0].FlNbr.ToString(), 3, '0'),
                                                                                            StringUtil.leftPad(mcsPaymentPlanDtoList[0].FlExpMm.ToString(), 2, '0'),
                                                                                            mcsPaymentPlanDtoList[0].FlExpCcyy.ToString(),
                                                                                            mcsPaymentPlanDtoList[0].PlanNo.ToString(),
                                                                                            mcsPaymentPlanDtoList[0].PayDueDate.ToString(Constants.DateFormat),
                                                                                            plateProCode, new Tuple<string>(renwalNoticeToMail));
                            // Only "M" and "N" plans are counted here, and "E" plans appear only
                            // in the detail list.
                            if (plateProCode == "M")
                            {
                                succesCountv += 1;
                            }
                            else if (plateProCode == "N")
                            {
                                succesCountn += 1;
                            }
                            processAccDetails.Add(processAccDetail);
                            i = i + 1;
                            // Removing the front element is what moves the loop to the next plan,
                            // and i only numbers the log lines.
                            mcsPaymentPlanDtoList.RemoveAt(0);
                        }
                        GC.Collect();
                    }
                    if (ds != null) ds.Dispose();
                    // Any vouchers left queued after the last plan form a final, smaller file,
                    // running from the group's start key to the last queued plan.
                    if (vouchers.Count > 0)
                    {
                        string fileName = string.Empty;
                        string[] accFrom = accountNoFromMaster.Split(new string[] { "##" }, StringSplitOptions.None);
                        string[] actfTo = customerNameFromMaster.Split(new String[] { "##" }, StringSplitOptions.None);

                        fileName = "Account_From_" + accFrom[0] + "_" + accFrom[1] + "_" + accFrom[2] + "_Account_To_" + actfTo[0]
                        + "_" + actfTo[1] + "_" + actfTo[2]; fileName = fileName.Replace(" ", "_") + ".pdf";

                        fileName = StringUtil.removeSpecialCharacter(fileName);

                        Constants.AppUtil.mergePdfFiles(vouchers, folderPath, fileName, false); ;
                    }
                    // The batch is flagged successful even when individual plans failed, and those
                    // failures show only in the counts and the detail list.
                    batchResp.SuccessFlag = true;

                    batchResp.Info.AppendLine();
                    batchResp.Info.AppendLine("Total Success Installment Payment Notice Generated:" + succesCountn);
                    batchResp.Info.AppendLine("Total Success Installment Payment Notification Generated:" + succesCountv);
                    batchResp.Info.AppendLine("Total Success Records:" + batchResp.SuccessRecords);
                    // Failures are derived rather than counted, for example 10 plans with 7
                    // successes report 3 failed.
                    batchResp.Info.AppendLine("Total Failed Records:" + (batchResp.TotalRecords - batchResp.SuccessRecords));
                    string path = Constants.ReportFolderPath.IRP.InstallmentPlanPaymentNoticeBatchFilePath;
                    // The report path is written only when at least one plan succeeded.
                    if (batchResp.SuccessRecords > 0)
                    {
                        batchResp.Info.AppendLine("Path of Report is " + path);
                    }
                    if (Constants.AppUtil.extractErrors(appErr) != null)
                    {
                        batchResp.Info.AppendLine(Constants.AppUtil.extractString(appErr));
                        batchResp.SuccessFlag = false;
                    }
                    else if (Constants.AppUtil.extractMessages(appErr) != null)
                    {
                        batchResp.Info.AppendLine(Constants.AppUtil.extractString(appErr).Replace("<li>", "").Replace("</li>", ""));
                    }
                }
            }
            catch (Exception ex)
            {
                // jsonPara holds the last plan started, or stays empty if the failure happened
                // before the loop.
                batchResp.Info.AppendLine("Data while error:" + jsonPara);
                batchResp.Info.AppendLine("Exception occured at FleetQueryService.fetchInstallmentPlanPaymentNotice() : " + ex.Message);
                batchResp.InsertException(ex);
                // The original exception is kept as the inner exception. The response built so far
                // is not returned, although the finally block below still appends the exit line to
                // it.
                throw new Exception("Expeption in FleetQueryService.fetchInstallmentPlanPaymentNotice():" + ex.Message, ex);
            }
            finally
            {
                batchResp.Info.Append("Exiting FleetQueryService.fetchInstallmentPlanPaymentNotice():");
            }
            return batchResp;
        }
	}
}

/*
 * Runs one batch process chosen on the batch-process screen and returns the IRPBatchProcess view
 * with the outcome shown as model errors. The model-state check and ValidateBatchProcess run
 * first. Then getAllProcessingBatchProcessDtos is asked about the chosen code, and any non-blank
 * text it returns stops the request. The BatchProcess code selects one branch of an else-if chain,
 * followed by separate VIN and ESR checks. Each branch reads its inputs from the model or the
 * posted form, then either queues a service method on the thread pool with an ArrayList of
 * arguments or calls the service inline and reads the BatchResponse. Every message lands in a
 * single AppErrors list, which is copied into ModelState before the view is returned.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections;
using System.Threading;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Buttons = Utility.Core.Util.Buttons;

namespace IRPMvc.Core.Controllers
{
    public partial class BatchProcessesController : BasePublicController
    {
        #region proceed


        /// <summary>
        /// NonAction stops MVC from routing a request straight to this method, so it runs only when
        /// other controller code calls it and passes in the bound model and the raw posted form.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Proceed(Utility.Core.Models.IRPBatchProcesses.IRPBatchProcessVM model, IFormCollection incommingFormCollection)
        {
            // If binding or attribute validation failed, the view is returned with the model as
            // posted. Dropdowns are not bound, no required-field setup runs and no service is
            // called.
            if (ModelState.IsValid)
            {
                // Clearing ModelState removes the posted values and the old validation entries.
                // HTML helpers then render from the model, so values changed here, such as the
                // defaulted OperationCode, appear in the view, and only the messages added below
                // are shown.
                ModelState.Clear();
                // Dropdowns and required-field markers are prepared before any later return, so
                // every view returned after this point has its lists filled, whether it shows
                // validation errors, a blocked run or a finished run.
                bindAllDropDowns(model);
                this.setRequiredfields(model);
                // Several branches below replace this with UtilitiesAndInterface or ProcessBatch.
                // When a branch does not touch it, the view gets Utilities.
                model.PrevButton = Buttons.Utilities.ToString(); // set default buttontype

                bool isRenewalReminderLetter = model.OperationCode == RenewalBatchOperations.REMINDER_LETTER;

                AppErrors appErrors = new AppErrors();
                // The AppErrors returned by ValidateBatchProcess is the list that every later step
                // appends to. Result messages are added to it as well, not only real errors.
                appErrors = this.ValidateBatchProcess(model);

                // A non-null result from extractErrors means validation produced errors. They are
                // copied into ModelState and the view returns before any query or command service
                // is called.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View("IRPBatchProcess", model);

                }

                bool isclosed = false;
                // This single session context goes to every inline service call and to the RMS,
                // renewal and BMA queued runs. The other queued runs call
                // webContext.ToSessionContext() again when they build their argument list.
                SessionContext sessionContext = this.webContext.ToSessionContext();
                IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService = this._iOnlineBatchProcessQueryService;
                IOnlineBatchProcessCommandService iOnlineBatchProcessCommandService = this._iOnlineBatchProcessCommandService;

                // The query service gets the chosen code and the literal "P". Any non-blank string
                // it returns is added as an error and the request stops here, so none of the
                // branches below runs and nothing is queued.
                string result = iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(model.BatchProcess, "P");
                if (StringUtil.isNotBlank(result))
                {
                    appErrors.addAppError(result);
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View("IRPBatchProcess", model);
                }
                else
                {
                    // Codes are compared without regard to case, and only the first matching
                    // branch of this chain runs. A code that matches no branch skips straight to
                    // the separate VIN and ESR checks and then to the shared view return.
                    if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE))
                    {
                        // EstimatedYear and NoOfYears are converted to short here because the
                        // inline call and the queued argument list both take them in that form.
                        short estimatedYear = StringUtil.ConvertToShort(model.EstimatedYear);
                        short noOfYears = StringUtil.ConvertToShort(model.NoOfYears);
                        string operationCode = "";

                        // A null or empty OperationCode defaults to "R". The default is written
                        // back to the model as well as the local, so the redisplayed form shows
                        // the value that was actually used.
                        if (model.OperationCode == null | model.OperationCode == "")
                        {
                            operationCode = model.OperationCode = "R";
                        }
                        else
                        {
                            operationCode = model.OperationCode;
                        }
                        BatchResponse response = new BatchResponse();

                        // RunAsyncronously is looked up by the same code the branch matched. True
                        // queues the run on the thread pool. False calls the service inline and
                        // waits for its BatchResponse before the view is returned.
                        if (RunAsyncronously[Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE])
                        {
                            // The order of the Add calls fixes the position of each value in the
                            // list the queued method receives: context, year, operation code, then
                            // number of years. Reordering these lines changes which value sits at
                            // each position.
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(estimatedYear);
                            parameters.Add(operationCode);
                            parameters.Add(noOfYears);
                            // The ArrayList is wrapped in a one-element object array that becomes
                            // the work item's state. The request goes on without waiting, so this
                            // response cannot report whether the queued run succeeded.
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeEstimatedDistanceAsync, new object[] { parameters });

                            // After queuing, the only message is IRPBATCH20, taken from
                            // ApplicationMessages and added as it is rather than wrapped in a new
                            // AppError.
                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            // The inline call returns a BatchResponse. Its SuccessFlag alone
                            // chooses between IRPBATCH18 and IRPBATCH19 for this code.
                            response = iOnlineBatchProcessCommandService.insertEstimatedMileage(sessionContext, estimatedYear, operationCode, noOfYears);

                            if (response.SuccessFlag)
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                            }

                            isclosed = true;
                        }

                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS))
                    {
                        BatchResponse batchResponse = new BatchResponse();
                        BatchLogger logger = new BatchLogger("StaleDatedSupplements");
                        DateTime endDate = DateTime.Now;
                        // The start date is now minus UtilSettings.StaleDate months. For example,
                        // a StaleDate of 6 makes the run cover from six months before the current
                        // moment. Only startDate is passed on, and endDate serves just to derive
                        // it.
                        var startDate = endDate.AddMonths(-(StringUtil.ConvertToInt(UtilSettings.StaleDate)));

                        if (RunAsyncronously[Constants.IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(startDate);
                            // The queued list carries the context and the start date, in that
                            // order. The inline call below takes the same date first and the
                            // context second.
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.insertStaledatedSuppAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            batchResponse = iOnlineBatchProcessCommandService.insertStaledatedSupp(startDate, sessionContext);

                            if (batchResponse.SuccessFlag)
                            {
                                // A successful run that reports zero TotalRecords adds IRPBATCH29
                                // instead of IRPBATCH18, so an empty run is shown differently from
                                // one that processed records. A failure adds IRPBATCH19 whatever
                                // the count.
                                if (batchResponse.TotalRecords == 0)
                                {
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH29)));
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                            }
                        }

                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.Sales_Tax))
                    {

                        BatchResponse batchResponse = new BatchResponse();
                        BatchLogger logger = new BatchLogger("SalesTaxBatchProcess");

                        // The From and To dates are converted once and used by both paths: the
                        // queued list holds context, start, end, and the inline call takes start,
                        // end, context.
                        DateTime startDate = StringUtil.ConvertToDateTime(model.FrmDate);
                        DateTime endDate = StringUtil.ConvertToDateTime(model.ToDate);

                        // Sales tax follows the same pattern as stale-dated supplements: queue and
                        // report IRPBATCH20, or run inline and choose among IRPBATCH29, IRPBATCH18
                        // and IRPBATCH19.
                        if (RunAsyncronously[Constants.IRPBatchProcessCode.Sales_Tax])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(startDate);
                            parameters.Add(endDate);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.GeneratetaxfileforSalestaxAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            batchResponse = iOnlineBatchProcessCommandService.GeneratetaxfileforSalestax(startDate, endDate, sessionContext);

                            if (batchResponse.SuccessFlag)
                            {
                                // As in the branch above, zero TotalRecords on success adds
                                // IRPBATCH29, a non-zero count adds IRPBATCH18, and a failed
                                // response adds IRPBATCH19.
                                if (batchResponse.TotalRecords == 0)
                                {
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH29)));
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                            }
                        }

                    }


                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.MAINFRAME_UPDATE))
                    {
                        BatchResponse batchResponse = new BatchResponse();
                        BatchLogger logger = new BatchLogger("MainframeUpdate");
                        // This branch has no RunAsyncronously check, so the mainframe update
                        // always runs inline and holds the request until it returns. RunDate is
                        // turned to a string, trimmed and then converted to a DateTime.
                        batchResponse = iOnlineBatchProcessCommandService.executeMainframeBatchProcess(StringUtil.ConvertToDateTime(model.RunDate.ToString().Trim()), webContext.ToSessionContext());

                        if (batchResponse.SuccessFlag)
                        {
                            // Success with zero records adds IRPBATCH19, success with records adds
                            // IRPBATCH18, and a failed response adds ENTBATCH2. All three come
                            // from ApplicationMessages rather than ErrorMessages.
                            if (batchResponse.TotalRecords == 0)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            }
                            else
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                                isclosed = true;
                            }
                        }
                        else
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTBATCH2"));
                        }

                        // The run date is converted again after the run. If it is later than
                        // today, IRPBATCH31 is added after the result message, whether or not the
                        // run succeeded.
                        DateTime nowDate = StringUtil.ConvertToDateTime(model.RunDate.ToString().Trim());
                        if (nowDate > DateTime.Now.Date)
                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH31));

                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.TRANSMITTAL))
                    {
                        DateTime frmDt = StringUtil.ConvertToDateTime(model.FrmDate);
                        DateTime toDt = StringUtil.ConvertToDateTime(model.ToDate);
                        // OperationCode is read here as an integer mailing type. Convert.ToInt32
                        // turns a null string into 0 and throws FormatException for text that is
                        // not a number, before either path starts.
                        int mailingTypeCode = Convert.ToInt32(model.OperationCode);
                        // Both transmittal paths below receive this empty file name. Nothing in
                        // this branch sets it.
                        string transWorkSheetFileName = string.Empty;
                        var runCommand = model.runCommandLine;
                        // When runCommandLine is false, the transmittal runs through the command
                        // service, queued or inline. When it is true, only callTransmittalBatFile
                        // is queued.
                        if (!runCommand)
                        {
                            BatchResponse appResponse;
                            if (RunAsyncronously[Constants.IRPBatchProcessCode.TRANSMITTAL])
                            {
                                ArrayList parameters = new ArrayList();
                                parameters.Add(webContext.ToSessionContext());
                                parameters.Add(frmDt);
                                parameters.Add(toDt);
                                parameters.Add(mailingTypeCode);
                                parameters.Add(transWorkSheetFileName);
                                ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeTransmittalBatchProcessAsync, new object[] { parameters });
                                // This future-date check exists only on the queued path.
                                // IRPBATCH31 is added before the IRPBATCH20 notice, so it comes
                                // first in the list.
                                if (frmDt > DateTime.Now.Date)   //UAT-1517
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH31)));
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                            }
                            else
                            {
                                appResponse = iOnlineBatchProcessCommandService.executeTransmittalBatchProcess(sessionContext, frmDt, toDt, mailingTypeCode, transWorkSheetFileName);
                                if (appResponse.SuccessFlag)
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                                else
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                                isclosed = true;
                            }
                        }
                        else
                        {
                            // callTransmittalBatFile is queued with no state object. The message
                            // formats IRPBATCH34 with the previous month's name and that month's
                            // year. For example, a run in January passes December and the previous
                            // year, because AddMonths(-1) crosses the year boundary.
                            ThreadPool.QueueUserWorkItem(callTransmittalBatFile);
                            appErrors.addAppError(new AppError(String.Format(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH34), DateTime.Now.Date.AddMonths(-1).ToString("MMMM"), DateTime.Now.Date.AddMonths(-1).Year.ToString())));
                        }

                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.RMS_BATCH_PROCESS))
                    {
                        // ProcessDate is converted once and feeds both paths. Here the queued list
                        // puts the date first and the shared sessionContext second, the reverse of
                        // most other branches.
                        DateTime processDate = StringUtil.ConvertToDateTime(model.ProcessDate);

                        if (RunAsyncronously[Constants.IRPBatchProcessCode.RMS_BATCH_PROCESS])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(processDate);
                            parameters.Add(sessionContext);
                            // Queued without the request's context, as on ASP.NET where the worker sees no current
                            // request: the run outlives the request, and its messages read the session only when a
                            // request is current (UtilSettings.ApplicationMessages), which here threw once it ended.
                            ThreadPool.UnsafeQueueUserWorkItem(iOnlineBatchProcessCommandService.executeRMSAsync, new object[] { parameters });

                            // Unlike several other queued branches, the IRPBATCH20 text here is
                            // read through ErrorMessages and wrapped in an AppError.
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH20)));
                        }
                        else
                        {
                            var appResponse = iOnlineBatchProcessCommandService.executeRMSBatchProcess(processDate, sessionContext);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));

                            isclosed = true;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH }))
                    {
                        // Convert.ToInt16 turns a null RenewalYear or FltExpMonth into 0 and
                        // throws on non-numeric text. Both conversions happen before either path
                        // runs.
                        short year = Convert.ToInt16(model.RenewalYear);
                        short frmMonth = Convert.ToInt16(model.FltExpMonth);
                        int frmAccountNo = 0;
                        int toAccountNo = 0;
                        // OperationCode goes through Convert.ToInt16 and is stored in an int, so
                        // values outside the short range throw here even though the target is an
                        // int.
                        int operationCode = Convert.ToInt16(model.OperationCode);
                        int accountType = model.Account == "A" ? 1 : 2;
                        bool chkoverride = false;
                        var incudeAccWithEmailNot = model.IncludeAccWithEmailNot;
                        if (model.chkoverride)
                            chkoverride = true;
                        else
                            chkoverride = false;

                        // The account range is read only when Account is "S". Otherwise
                        // frmAccountNo and toAccountNo stay 0, and that is what both the queued
                        // run and the inline call receive.
                        if (model.Account == "S")
                        {
                            frmAccountNo = Convert.ToInt32(model.RenewalFrmAccountNo);
                            toAccountNo = Convert.ToInt32(model.RenewalToAccountNo);
                        }

                        // All three renewal codes that lead into this branch look up the
                        // RENEWAL_NOTICE_BATCH entry, so the async setting for the IRP and
                        // intrastate codes comes from that single entry.
                        if (RunAsyncronously[Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH])
                        {
                            ArrayList parameters = new ArrayList();
                            // Eight values are queued in a fixed order: context, from account, to
                            // account, year, month, operation code, override flag and the
                            // email-notice flag. This matches the argument order of the inline
                            // call below.
                            parameters.Add(sessionContext);
                            parameters.Add(frmAccountNo);
                            parameters.Add(toAccountNo);
                            parameters.Add(year);
                            parameters.Add(frmMonth);
                            parameters.Add(operationCode);
                            parameters.Add(chkoverride);
                            parameters.Add(incudeAccWithEmailNot);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeRenewalNoticeAsync, new object[] { parameters });

                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH20)));
                        }
                        else
                        {
                            // Inline renewal sets no PrevButton. The view keeps Utilities, and
                            // only SuccessFlag decides between IRPBATCH18 and IRPBATCH19.
                            var appResponse = iOnlineBatchProcessCommandService.executeRenewalNotice(sessionContext, frmAccountNo, toAccountNo, year, frmMonth, operationCode, chkoverride, incudeAccWithEmailNot);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "IPN"))
                    {
                        // The run date is cut to its date part, so any time of day in RunDate is
                        // dropped before it is queued or passed inline.
                        var tdate = StringUtil.ConvertToDateTime(model.RunDate);
                        DateTime dateobj = tdate.Date;
                        if (RunAsyncronously["IPN"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(dateobj);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeInstallmentPlanNoticeAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            var appResponse = iOnlineBatchProcessCommandService.executeInstallmentPlanPaymentNotice(sessionContext, dateobj);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));

                            isclosed = true;

                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "PSR"))
                    {
                        // This branch has no RunAsyncronously check and always runs inline. A new
                        // BatchResponse is handed to executePrismSuspension, and the response it
                        // returns replaces the local before SuccessFlag is read.
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.RunDate);
                        BatchResponse batchResponse = new BatchResponse();

                        batchResponse = iOnlineBatchProcessCommandService.executePrismSuspension(sessionContext, batchResponse, fromDate, model.ElecDevType);

                        if (batchResponse.SuccessFlag)
                        {
                            if (batchResponse.TotalRecords == 0)
                                isclosed = false;
                            else
                                isclosed = true;
                            // On success, IRPBATCH18 is added with a second argument of false. A
                            // From date later than today also adds IRPBATCH31, and PrevButton
                            // switches to UtilitiesAndInterface. A failure leaves PrevButton
                            // unchanged.
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18), false));

                            DateTime nowDate = fromDate;
                            if (nowDate > DateTime.Now.Date)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH31)));

                            model.PrevButton = Buttons.UtilitiesAndInterface.ToString();
                        }
                        else
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                        }
                        isclosed = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.SUSPENSION))
                    {
                        // SuspensionBatchProcess, ElecDevType and ProcessMmode are taken from the
                        // model as posted and go to both the queued and the inline path after the
                        // run date.
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.RunDate);
                        if (RunAsyncronously[Constants.IRPBatchProcessCode.SUSPENSION])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(fromDate);
                            parameters.Add(model.SuspensionBatchProcess);
                            // A null ElecDevType becomes an empty string in the queued list. The
                            // inline call below receives model.ElecDevType unchanged, so the two
                            // paths can see different values for the same form.
                            parameters.Add(model.ElecDevType == null ? String.Empty : model.ElecDevType);
                            parameters.Add(model.ProcessMmode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeTearSuspAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));

                            // For suspension, the future-date message IRPBATCH31 is added only on
                            // the queued path, after the IRPBATCH20 notice.
                            DateTime nowDate = fromDate;
                            if (nowDate > DateTime.Now.Date)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH31)));

                        }
                        else
                        {
                            var appResponse = iOnlineBatchProcessCommandService.executeTearSuspension(sessionContext, fromDate, model.SuspensionBatchProcess, model.ElecDevType, model.ProcessMmode);

                            // After the inline call, SessionNbr and TransectionId are copied from
                            // the session context back onto webContext. Whatever values the
                            // context holds after the suspension run are then kept for the rest of
                            // the web session.
                            webContext.SessionNbr = sessionContext.SessionNbr;
                            webContext.TransectionId = sessionContext.TransectionId;

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                            isclosed = true;
                        }

                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "IFD") && Constants.IsIFTAAppPresent)
                    {

                        // This branch is reached only when Constants.IsIFTAAppPresent is true.
                        // Otherwise an IFD request matches no branch of the chain, nothing runs,
                        // and no result message is added for it.
                        if (RunAsyncronously["IFD"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            // ReportingYear is converted with Convert.ToInt16 on each path, so a
                            // null value becomes 0 and non-numeric text throws before anything is
                            // queued or run.
                            parameters.Add(Convert.ToInt16(model.ReportingYear));
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeInitializeIFTAMleageAsync, new object[] { parameters });

                            appErrors.addAppError((UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20)));

                        }
                        else
                        {
                            var response = iOnlineBatchProcessCommandService.executeIFTAMileageBatch(sessionContext, Convert.ToInt16(model.ReportingYear));

                            if (response.SuccessFlag)
                                appErrors.addAppError((UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18)));
                            else
                                appErrors.addAppError((UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19)));
                            isclosed = true;
                        }

                        // PrevButton is set after both paths, so IFD redisplays with
                        // UtilitiesAndInterface whether it was queued or run inline.
                        model.PrevButton = Buttons.UtilitiesAndInterface.ToString();
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "GBU"))
                    {
                        // RunDateofGBU and OperationCode are read once and passed in that order
                        // after the context, by both the queued list and the inline call.
                        var runDateofGBU = StringUtil.ConvertToDateTime(model.RunDateofGBU);
                        var opCode = model.OperationCode;

                        if (RunAsyncronously["GBU"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(runDateofGBU);
                            parameters.Add(opCode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeGratisBatchUpdateAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }

                        else
                        {
                            BatchResponse response = iOnlineBatchProcessCommandService.executeGratisBatchUpdate(sessionContext, runDateofGBU, opCode);

                            // Success adds IRPBATCH18 whatever the count, but PrevButton changes
                            // to UtilitiesAndInterface only when TotalRecords is non-zero. A
                            // failed response adds IRPBATCH19 and leaves PrevButton as it was.
                            if (response.SuccessFlag)
                            {
                                if (response.TotalRecords == 0)
                                {
                                    isclosed = false;
                                }
                                else
                                {
                                    isclosed = true;
                                    model.PrevButton = Buttons.UtilitiesAndInterface.ToString();
                                }
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            }
                            else
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            }
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CDL"))
                    {
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.FrmDate);
                        // One day is added to the To date, so an end date of day D reaches the
                        // service as midnight starting day D+1. The queued and inline paths both
                        // get this shifted value.
                        DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate).AddDays(1);
                        string operationCode = model.OperationCode;
                        if (RunAsyncronously["CDL"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(fromDate);
                            parameters.Add(toDate);
                            parameters.Add(operationCode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeCviewDailyAsync, new object[] { parameters });

                            // The From date is checked against today only on the queued path. A
                            // future From date adds IRPBATCH31 ahead of the IRPBATCH20 notice.
                            DateTime nowDate = fromDate;
                            if (nowDate > DateTime.Now.Date)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH31)));
                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }

                        else
                        {
                            // The inline call passes a fifth argument of false, which the queued
                            // list does not carry. Its result messages are built with AppError's
                            // second argument set to false.
                            var appResponse = iOnlineBatchProcessCommandService.executeCviewDaily(sessionContext, fromDate, toDate, operationCode, false);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18), false));

                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19), false));
                            isclosed = true;
                            // PrevButton switches to UtilitiesAndInterface only after an inline
                            // run. A queued CDL run leaves it as Utilities.
                            model.PrevButton = Buttons.UtilitiesAndInterface.ToString();
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CBL"))
                    {
                        // This branch passes only the operation code besides the context. It takes
                        // no dates from the model.
                        string operationCode = model.OperationCode;
                        if (RunAsyncronously["CBL"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(operationCode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeCviewBaselineyAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }

                        else
                        {
                            var appResponse = iOnlineBatchProcessCommandService.executeCviewBaseline(sessionContext, operationCode);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18), false));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19), false));
                            isclosed = true;
                            model.PrevButton = Buttons.UtilitiesAndInterface.ToString();
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "VSV"))
                    {
                        var frmDt = StringUtil.ConvertToDateTime(model.FrmDate);
                        var toDt = StringUtil.ConvertToDateTime(model.ToDate);
                        // The email flag EmailToPrismTechSupportF is passed after the two dates on
                        // both paths, as the last value.
                        var emailPrismTechSupport = model.EmailToPrismTechSupportF;

                        if (RunAsyncronously["VSV"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(frmDt);
                            parameters.Add(toDt);
                            parameters.Add(emailPrismTechSupport);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeVehicleSafetyBatchForVOLPEAsync, new object[] { parameters });

                            // The queued notice here is an AppError with a second argument of
                            // false. The future-date check that follows adds IRPBATCH31 after it.
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH20), false));

                            DateTime nowDate = frmDt;
                            if (nowDate > DateTime.Now.Date)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH31));
                        }

                        else
                        {
                            var appResponse = iOnlineBatchProcessCommandService.executeVehicleSafetyBatchForVOLPE(sessionContext, frmDt, toDt, emailPrismTechSupport);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18), false));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19), false));
                            isclosed = true;
                            model.PrevButton = Buttons.UtilitiesAndInterface.ToString();
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.VEHICLE_SAFETY_CHECK))
                    {
                        // The folder is the configured VehicleSafetyCheckTextFile path followed by
                        // today's date as MM-dd-yyyy and a slash. For example, the fourth day of
                        // the seventh month gives a segment that starts 07-04-, then the
                        // four-digit year and "/".
                        var textFilePath = Constants.ReportFolderPath.IRP.VehicleSafetyCheckTextFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                        var operationCode = model.OperationCode;

                        if (RunAsyncronously[Constants.IRPBatchProcessCode.VEHICLE_SAFETY_CHECK])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(textFilePath);
                            parameters.Add(operationCode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeVehicleSafetyCheckAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }

                        else
                        {
                            // The inline run receives the same folder path and operation code as
                            // the queued list, and only SuccessFlag picks between IRPBATCH18 and
                            // IRPBATCH19.
                            var appResponse = iOnlineBatchProcessCommandService.executeVehicleSafetyCheck(sessionContext, textFilePath, operationCode);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CLR"))
                    {
                        var transWorkSheetFileName = string.Empty;
                        // Each posted key that contains both BatchFileList and isSelect marks a
                        // file row. The matching FullName key is found by replacing isSelect in
                        // that key, so each checkbox is paired with the file name posted at the
                        // same list index.
                        foreach (string key in incommingFormCollection.Keys)
                        {
                            if (key.Contains("BatchFileList") && key.Contains("isSelect"))
                            {
                                // Convert.ToBoolean accepts true or false in any letter case. A
                                // row whose value is false is skipped and its file name is never
                                // read.
                                bool isClearinghouse = Convert.ToBoolean((string)incommingFormCollection[key]);
                                if (isClearinghouse)
                                {
                                    // When several rows are selected, each successful decryption
                                    // overwrites transWorkSheetFileName, so only the last selected
                                    // row in key order reaches the run.
                                    string fileKey = key.Replace("isSelect", "FullName");
                                    var fileName = Convert.ToString((string)incommingFormCollection[fileKey]);

                                    //"BatchFileList[0].FullName" "BatchFileList[0].isSelect"
                                    try
                                    {
                                        // The posted name is URL-decoded twice before decryption,
                                        // and the service receives the decrypted result. Changing
                                        // how many times the name is decoded changes the input to
                                        // getCelticDecryptionForUrl.
                                        transWorkSheetFileName = _serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(fileName)));

                                    }
                                    catch (Exception e)
                                    {
                                        // A failed decode is logged, ENTBATCH4 is added and the
                                        // loop moves on. The name keeps any value from an earlier
                                        // row, or stays empty if none was decoded.
                                        logger.info("Exception occurred in BatchProcess_Delete(), Message: " + e.Message + ", \n Stack Trace: " + e.StackTrace);

                                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTBATCH4"));
                                    }
                                }
                            }
                        }
                        // The run goes ahead when a file name was decoded or when ProcessMmode is
                        // "2". For example, mode "2" with no selected file still runs with an
                        // empty name, while any other mode without a file adds GEN1333.
                        if (transWorkSheetFileName.Trim().Length > 0 || StringUtil.equalsIgnoreCase(model.ProcessMmode, "2"))
                        {

                            if (RunAsyncronously["CLR"])
                            {
                                ArrayList parameters = new ArrayList();
                                parameters.Add(webContext.ToSessionContext());
                                parameters.Add(model.ProcessMmode);
                                parameters.Add(model.OperationCode);
                                // The queued run takes ReportMonth, Year and the decoded file name
                                // from the form. The inline call below uses model.Jur with today's
                                // month and year, so the two paths do not
                                // receive the same inputs.
                                parameters.Add(String.Empty);
                                parameters.Add(StringUtil.ConvertToInt(model.ReportMonth));
                                parameters.Add(StringUtil.ConvertToInt(model.Year));
                                parameters.Add(transWorkSheetFileName);
                                ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeInitializeClearingHouseAsync, new object[] { parameters });

                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                            }

                            else
                            {
                                var appResponse = iOnlineBatchProcessCommandService.executeClearingHouseBatch(sessionContext, model.ProcessMmode, model.OperationCode, model.Jur, DateTime.Today.Month, DateTime.Today.Year, transWorkSheetFileName);

                                // Whatever inputs the inline path uses, its result maps to
                                // messages the same way as other branches: IRPBATCH18 on success,
                                // IRPBATCH19 otherwise.
                                if (appResponse.SuccessFlag)
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                                else
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                            }
                        }
                        else
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1333)));
                        }
                        isclosed = true;
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CDB"))
                    {
                        // The month stays a string while the year becomes a short. The three
                        // amounts go through Convert.ToDecimal, which throws on text that is not a
                        // number before either path starts.
                        string reportMonth = model.ReportMonth;
                        short reportYear = StringUtil.ConvertToShort(model.ReportYear);
                        decimal distAmt = Convert.ToDecimal(model.DistributionAmt);
                        decimal remitAmt = Convert.ToDecimal(model.RemittanceAmt);
                        decimal addAmt = Convert.ToDecimal(model.AdditionalAmt);
                        if (RunAsyncronously["CDB"])
                        {
                            // The queued list holds six values: context, month, year, then the
                            // distribution, remittance and additional amounts, in the order of the
                            // inline call's parameters.
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(reportMonth);
                            parameters.Add(reportYear);
                            parameters.Add(distAmt);
                            parameters.Add(remitAmt);
                            parameters.Add(addAmt);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeCountyMonthlyDistAsync, new object[] { parameters });
                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            BatchResponse appResponse = iOnlineBatchProcessCommandService.executeCountyMonthlyDist(sessionContext, reportMonth, reportYear, distAmt, remitAmt, addAmt);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.REMITTAL_BATCH_PROCESS))
                    {
                        // A blank remitted date adds GEN01. The file scan still happens, but the
                        // run below is skipped.
                        if (StringUtil.isBlank(model.RemittedDate.ToString()))
                        {
                            // The GEN01 text is formatted with the remitted-date label, so the
                            // message names the missing field.
                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("GEN01"), AppResources.lblRemittedDate));
                        }
                        // The file grid flag and the ProcessBatch button are set for every
                        // remittal request before any file is read, so the view shows the grid
                        // whether the run happens or not.
                        model.isDisplayFlGrid = true;
                        model.PrevButton = Buttons.ProcessBatch.ToString();
                        string transWorkSheetFileName = string.Empty;
                        // The same checkbox-to-FullName pairing as the CLR branch is used. The
                        // last selected row that decodes wins, and a decode failure adds ENTBATCH4
                        // and continues.
                        foreach (string key in incommingFormCollection.Keys)
                        {
                            if (key.Contains("BatchFileList") && key.Contains("isSelect"))
                            {
                                bool isselected = Convert.ToBoolean((string)incommingFormCollection[key]);
                                if (isselected)
                                {
                                    string fileKey = key.Replace("isSelect", "FullName");
                                    var fileName = Convert.ToString((string)incommingFormCollection[fileKey]);
                                    //"BatchFileList[0].FullName" "BatchFileList[0].isSelect"
                                    try
                                    {
                                        transWorkSheetFileName = _serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(fileName)));

                                    }
                                    catch (Exception e)
                                    {
                                        logger.info("Exception occurred in BatchProcess_Delete(), Message: " + e.Message + ", \n Stack Trace: " + e.StackTrace);

                                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTBATCH4"));
                                    }
                                }
                            }
                        }
                        // The date is converted before the checks below. It is used only when a
                        // file name was decoded and the remitted date is not blank.
                        DateTime remittedDate = StringUtil.ConvertToDateTime(model.RemittedDate);
                        // Remittance always runs inline and only when a selected file name was
                        // decoded and a remitted date was given. Without a file it reports GEN1333.
                        if (transWorkSheetFileName.Trim().Length > 0 && StringUtil.isNotBlank(model.RemittedDate.ToString()))
                        {
                            var appResponse = iOnlineBatchProcessCommandService.executeRemittedBatchProcess(sessionContext, transWorkSheetFileName, remittedDate);
                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18), false));
                            else
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                        }
                        else if (transWorkSheetFileName.Trim().Length == 0)
                        {
                            // GEN1333 is added only when no file name was decoded. A decoded file
                            // with a blank remitted date gets no run and no message beyond the
                            // GEN01 added earlier.
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1333)));
                        }
                        isclosed = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "POK"))
                    {
                        // Both dates are turned to strings, converted, and cut to their date part,
                        // so any time of day is dropped before the queued or inline run.
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.FrmDate.ToString()).Date;
                        DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate.ToString()).Date;
                        if (RunAsyncronously["POK"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(fromDate);
                            parameters.Add(toDate);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executePOLKBatchProcessAsync, new object[] { parameters });
                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            BatchResponse appResponse = iOnlineBatchProcessCommandService.executePOLKBatchProcess(sessionContext, fromDate, toDate);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "DST"))
                    {
                        // As in the POK branch, both dates are cut to their date part and passed
                        // as from and then to, after the context.
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.FrmDate).Date;
                        DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate).Date;
                        if (RunAsyncronously["DST"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(fromDate);
                            parameters.Add(toDate);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeDestinyBatchProcessAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            BatchResponse appResponse = iOnlineBatchProcessCommandService.executeDestinyBatchProcess(sessionContext, fromDate, toDate);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "REP"))
                    {
                        // The same date handling as the two branches above, with the
                        // remanufactured-plates service methods in place of theirs.
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.FrmDate).Date;
                        DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate).Date;
                        if (RunAsyncronously["REP"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(fromDate);
                            parameters.Add(toDate);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeRemanufacturedplatesBatchProcessAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            BatchResponse appResponse = iOnlineBatchProcessCommandService.executeRemanufacturedplatesBatchProcess(sessionContext, fromDate, toDate);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "PTN"))
                    {
                        // Year and month become shorts and the operation code stays a string. They
                        // are passed in that order on both paths.
                        short year = StringUtil.ConvertToShort(model.Year);
                        short reportMonth = StringUtil.ConvertToShort(model.ReportMonth);
                        string operationCode = model.OperationCode;
                        if (RunAsyncronously["PTN"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(year);
                            parameters.Add(reportMonth);
                            parameters.Add(operationCode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeNotificationForPermenantTrialerBatchAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            BatchResponse appResponse = iOnlineBatchProcessCommandService.executeNotificationForPermenantTrialerBatchProcess(sessionContext, year, reportMonth, operationCode);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }

                    else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "BMA"))
                    {
                        var runDate = StringUtil.ConvertToDateTime(model.RunDate).Date;
                        if (RunAsyncronously["BMA"])
                        {
                            ArrayList parameters = new ArrayList();
                            // BMA queues the shared sessionContext, the same object the rest of
                            // this request uses, rather than building a new one for the worker.
                            parameters.Add(sessionContext);
                            parameters.Add(runDate);
                            parameters.Add(model.OperationCode);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeBatchMailingAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            BatchResponse appResponse = iOnlineBatchProcessCommandService.executeBatchMailingBatchProcess(sessionContext, runDate, model.OperationCode);

                            if (appResponse.SuccessFlag)
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH18));
                            else
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH19));
                            isclosed = true;
                        }
                    }

                    // VIN is tested with its own if after the else-if chain, so this check runs
                    // whatever branch above did. Only the literal "VIN" matches it.
                    if (StringUtil.equalsIgnoreCase(model.BatchProcess, "VIN"))
                    {
                        short year = StringUtil.ConvertToShort(model.ReportYear);
                        // The account number and the year are converted with the StringUtil
                        // helpers and passed as year then account on both paths.
                        int acctNo = StringUtil.ConvertToInt(model.VINACheckAccountNo);
                        BatchResponse response = new BatchResponse();
                        if (RunAsyncronously["VIN"])
                        {
                            ArrayList parameters = new ArrayList();
                            parameters.Add(webContext.ToSessionContext());
                            parameters.Add(year);
                            parameters.Add(acctNo);
                            ThreadPool.QueueUserWorkItem(iOnlineBatchProcessCommandService.executeVINACheckAsync, new object[] { parameters });

                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH20));
                        }
                        else
                        {
                            response = iOnlineBatchProcessCommandService.executeVINACheck(sessionContext, year, acctNo);

                            if (response.SuccessFlag)
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                            }

                            isclosed = true;
                        }

                    }


                    // ESR is another separate if, with no RunAsyncronously check. It always runs
                    // inline with a new session context and reports IRPBATCH18 or IRPBATCH19.
                    if (StringUtil.equalsIgnoreCase(model.BatchProcess, "ESR"))
                    {
                        var response = iOnlineBatchProcessCommandService.executeExportLatestStagRateFess(this.webContext.ToSessionContext());
                        if (response.SuccessFlag)
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH18)));
                        else
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH19)));
                        isclosed = true;
                    }

                    // These two flags are set after the code checks whatever ran, including when
                    // no branch matched the code.
                    reportBtn = true;
                    logBtn = false;

                    // When extractString finds messages, they are copied into ModelState so the
                    // view can show results, notices and errors. Both arms return the same view
                    // with the updated model.
                    if (AppUtil.extractString(appErrors) != null)
                    {
                        this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                        return View("IRPBatchProcess", model);
                    }
                    else
                        return View("IRPBatchProcess", model);

                }
            }

            else
            {
                // Reached only when ModelState was invalid at the start. The view comes back
                // without dropdown binding, validation or any service call.
                return View("IRPBatchProcess", model);
            }
        }
        #endregion
    }
}

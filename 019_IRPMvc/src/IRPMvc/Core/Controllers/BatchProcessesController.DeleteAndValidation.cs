/*
 * Handles three jobs on the batch process screens: deleting the report files a user ticked in a
 * grid, checking the inputs for the chosen batch process before it runs, and building the default
 * page with its required and disabled fields. Both delete actions read the posted form, turn each
 * ticked row's encoded name into a file path, delete that file, then rebuild the page and put a
 * count message into ModelState. ValidateBatchProcess returns its errors to the caller and does
 * not touch ModelState. setDefaultPage and setRequiredfields depend on the model's BatchProcess
 * code, so the code has to be set before the fields are worked out.
 */
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models.IRPBatchProcesses;
using Utility.Core.Util;
using Utility.Standard.Extensions;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Core.Models.EntBatchProcesses;
using Microsoft.AspNetCore.Http;

namespace IRPMvc.Core.Controllers
{
    public partial class BatchProcessesController : BasePublicController
    {
        /// <summary>
        /// Maps batch process codes to a flag, filling the runAsyncronously field on the first read
        /// that finds it empty, so the map is built once per instance. Every code listed maps to
        /// true except "IFD". Dictionary.Add throws on a duplicate key, so a new code must not
        /// match one already in the list.
        /// </summary>
        public Dictionary<string, bool> RunAsyncronously
        {
            get
            {
                if(runAsyncronously.Count == 0)
                {
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.TRANSMITTAL, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.INSERT_EST_MLG, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.SUSPENSION, true);
                    runAsyncronously.Add("IFD", false);
                    runAsyncronously.Add("CDL", true);
                    runAsyncronously.Add("CBL", true);
                    runAsyncronously.Add("VSV", true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.VEHICLE_SAFETY_CHECK, true);
                    runAsyncronously.Add("CLR", true);
                    runAsyncronously.Add("GBU", true);
                    runAsyncronously.Add("CDB", true);
                    runAsyncronously.Add("POK", true);
                    runAsyncronously.Add("VIN", true);
                    runAsyncronously.Add("DST", true);
                    runAsyncronously.Add("PTN", true);
                    runAsyncronously.Add("REP", true);
                    runAsyncronously.Add("IPN", true);
                    runAsyncronously.Add("BMA", true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.Sales_Tax, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS, true);
                    runAsyncronously.Add(Constants.IRPBatchProcessCode.RMS_BATCH_PROCESS, true);
                }
                return runAsyncronously;
            }
        }
        
        #region Delete report file
        /// <summary>
        /// NonAction keeps MVC from routing to this method directly, so it only runs when other
        /// controller code calls it.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Delete(IRPBatchProcessVM model, IFormCollection incommingFormCollection)
        {
            // ModelState is cleared first so the only messages on the returned page are the ones
            // this delete adds.
            ModelState.Clear();
            AppErrors errors = new AppErrors();
            int count = 0;
            // A grid row is posted as several keys that differ only by suffix; only the keys that
            // hold a row's checkbox are acted on here.
            foreach (var key in incommingFormCollection.Keys)
            {
                if (key.Contains("BatchFileList") && key.Contains("isGridSelect"))
                {
                    bool isSelected = Convert.ToBoolean((string)incommingFormCollection[key]);
                    if (isSelected)
                    {
                        // The file name of the row sits in a key next to the checkbox key, for
                        // example "BatchFileList[3].isGridSelect" gives
                        // "BatchFileList[3].FullNameGrid".
                        string getNameKey = key.Replace("isGridSelect", "FullNameGrid");
                        string giveName = Convert.ToString((string)incommingFormCollection[getNameKey]);
                        try
                        {
                            FileInfo file = null;
                            // The posted name is URL-decoded twice, then passed to
                            // _serviceUtil.getCelticDecryptionForUrl, and the result is used as
                            // the full path of the file to delete.
                            file  = new FileInfo(_serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(giveName))));
                            file.Delete();
                            count++;
                        }
                        catch (Exception ex)
                        {
                            // A failure deletes nothing for that row, logs the exception and adds
                            // one ENTBATCH4 message; the loop goes on with the other rows.
                            logger.info("Exception occurred in BatchProcess_Delete(), Message: " + ex.Message + ", \n Stack Trace: " + ex.StackTrace);
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH4"));
                        }
                    }
                }
            }
            // The dropdowns are bound again because the model that was posted back does not carry
            // their lists, and isDisplayFlGrid keeps the file grid visible.
            bindAllDropDowns(model);
            model.isDisplayFlGrid = true;
            // Exactly one summary message is added: ENTBATCH10 with the count when anything was
            // deleted, otherwise ENTPAY184. For example, three ticked rows with one failure give
            // count 2, so the page shows one ENTBATCH4 and ENTBATCH10 with "2".
            if (count != 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH10", new string[] { Convert.ToString(count) }));
            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY184));
            }
            if (count > 0)
            {
                if (errors != null && errors.size() > 0)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }

            // Both paths return the same IRPBatchProcess view; this branch only decides whether
            // the collected messages are copied into ModelState again before it is returned.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {

                _CoreUtil.setModelErrors(errors, ModelState);
                return View("IRPBatchProcess", model);
            }

            return View("IRPBatchProcess", model);
        }
        /// <summary>
        /// Performs the same file deletion as BatchProcess_Delete, but for the inquiry screen, and
        /// then rebuilds the grid the user was last looking at.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry_Delete(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            AppErrors errors = new AppErrors();
            int count = 0;
            foreach (var key in incommingFormCollection.Keys)
            {
                // The selection keys and name keys follow the same
                // BatchFileList/isGridSelect/FullNameGrid pattern as in BatchProcess_Delete.
                if (key.Contains("BatchFileList") && key.Contains("isGridSelect"))
                {
                    bool isSelected = Convert.ToBoolean((string)incommingFormCollection[key]);
                    if (isSelected)
                    {
                        string getNameKey = key.Replace("isGridSelect", "FullNameGrid");
                        string giveName = Convert.ToString((string)incommingFormCollection[getNameKey]);
                        try
                        {
                            FileInfo file = null;
                            // The path is decoded the same way as in BatchProcess_Delete:
                            // URL-decoded twice, then passed through getCelticDecryptionForUrl.
                            file = new FileInfo(_serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(giveName))));
                            file.Delete();
                            count++;
                        }
                        catch (Exception ex)
                        {
                            logger.info("Exception occurred in BatchProcess_Delete(), Message: " + ex.Message + ", \n Stack Trace: " + ex.StackTrace);
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH4"));
                        }
                    }
                }
            }
            // PrevButton records which inquiry button last filled the grid, and the choice below
            // rebuilds that grid so the page looks the same after the delete.
            bindAllInquiryDropDowns(inqModel);
            if (StringUtil.equalsIgnoreCase(inqModel.PrevButton, Utility.Core.Util.Buttons.UlReports.ToString()))
            {
                // For the reports button only the controller's reportBtn and logBtn fields are set
                // and the grid is shown; fillReportLogsGridView is not called on this path.
                reportBtn = true;
                logBtn = false;
                inqModel.isDisplayLogReportGrid = true;
            }

            else if (StringUtil.equalsIgnoreCase(inqModel.PrevButton, Utility.Core.Util.Buttons.UlLogs.ToString()))
            {
                // For the logs button the flags are reversed and the grid is filled again in log
                // mode.
                reportBtn = false;
                logBtn = true;
                fillReportLogsGridView(Utility.Core.Util.Buttons.UlLogs.ToString(), inqModel);
                inqModel.isDisplayLogReportGrid = true;
            }
            else
            {
                // Any other or empty PrevButton value fills the grid with the IsDisplay button's
                // mode.
                fillReportLogsGridView(Utility.Core.Util.Buttons.IsDisplay.ToString(), inqModel);
                inqModel.isDisplayLogReportGrid = true;
            }
            // The summary message follows the same rule as in BatchProcess_Delete: ENTBATCH10 with
            // the count, or ENTPAY184 when no file was deleted.
            if (count != 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH10", new string[] { Convert.ToString(count) }));
            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY184));
            }
            if (count > 0)
            {
                if (errors != null && errors.size() > 0)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }

            if (Constants.AppUtil.extractErrors(errors) != null)
            {

                _CoreUtil.setModelErrors(errors, ModelState);
                return View("BatchProcessInquiry", inqModel);
            }
            return View("BatchProcessInquiry", inqModel);
        }
        #endregion

        #region Validation
        /// <summary>
        /// Checks the inputs for the selected BatchProcess code and returns every message it finds;
        /// it does not stop at the first error. The branches form one else-if chain, so at most one
        /// branch runs, and a code with no branch returns an empty AppErrors.
        /// </summary>
        public AppErrors ValidateBatchProcess(IRPBatchProcessVM model)
        {
            AppErrors errors = new AppErrors();

            if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.INSERT_EST_MLG))
            {
                // A null EstimatedYear is passed as an empty string so ValidateYear reports a
                // missing value and gets no null.
                errors.addAppErrors(Constants.AppUtil.ValidateYear(model.EstimatedYear == null ? String.Empty : model.EstimatedYear, AppResources.lblRegistrationYear));
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.TRANSMITTAL) && !model.runCommandLine)
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, model.FrmDate.HasValue ? StringUtil.DateToString(model.FrmDate.Value) : String.Empty));
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, model.ToDate.HasValue ? StringUtil.DateToString(model.ToDate.Value) : String.Empty));

                // The From/To order is only compared once both dates are valid. For example, From
                // 10 March and To 5 March give TotalDays of -5, which adds GEN1356.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {

                    DateTime FrmDate = StringUtil.ConvertToDateTime(model.FrmDate);
                    DateTime ToDate = StringUtil.ConvertToDateTime(model.ToDate);
                    var diffDayes = (ToDate - FrmDate).TotalDays;
                    if (diffDayes < 0)
                        errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1356), AppResources.lblFromDate, AppResources.lblToDate)));

                }
            }
            else if ((StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE })))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateYear(model.RenewalYear, AppResources.lblRenewalYear));
                errors.addAppErrors(Constants.AppUtil.ValidateMonth(model.FltExpMonth, "Fleet expired month"));
                // Customer number limits are only checked for the suspended account status.
                if (model.Account == Constants.FleetStatusCodes.SUSPENDED)
                {
                    errors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.RenewalFrmAccountNo, AppResources.lblCustomerNoFrom));
                    errors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.RenewalToAccountNo, AppResources.lblCustomerNoto));
                    // "From" Customer No cannot be greater than "To" Customer No.
                    if (model.RenewalFrmAccountNo != null && model.RenewalToAccountNo != null)
                    {
                        if (StringUtil.ConvertToInt(model.RenewalFrmAccountNo) > StringUtil.ConvertToInt(model.RenewalToAccountNo))
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH23)));
                        }
                    }
                }

                // to check if upload file exist before move to processing
                if (model.OperationCode.Equals("2"))
                {
                    string filepath = Constants.ReportFolderPath.IRP.RENEWALUPINSTFP + Constants.AppUtil.getReportFileName(Constants.Urls.RenewalNoticeFileName.RenewalUpOutFile, Constants.CredentialFileSuffix.TEXT, String.Empty);
                    if (!System.IO.File.Exists(filepath))
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPGEN258)));
                    }
                }

            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "PSR"))
            {
                // RunDate is required for PSR; when it has no value, IRPBATCH30 is added and the
                // format check is skipped.
                if (model.RunDate.HasValue)
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunDate, StringUtil.DateToString((DateTime)model.RunDate)));
                }
                else
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH30)));
                }
                // The future-date check only runs when no earlier message was collected, so an
                // invalid date is not reported twice.
                if (model.RunDate != null && Constants.AppUtil.extractString(errors) == null)
                {
                    if (StringUtil.ConvertToDateTime(model.RunDate) > DateTime.Now)
                    {
                        errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH289), AppResources.lblRunDate));
                    }
                }
                
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.SUSPENSION))
            {
                // Unlike PSR, a missing suspension run date is passed to ValidateDate as an empty
                // string, which reports it.
                errors.addAppErrors(Constants.AppUtil.ValidateDate("Run Date", model.RunDate.HasValue ? StringUtil.DateToString(model.RunDate.Value) : String.Empty));
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "IFD"))
            {
                // IFD checks only that a reporting year was entered, not its format.
                if (StringUtil.isBlank(model.ReportingYear))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblReportingYear }));
                }
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "GBU"))
            {
                // GBU follows the same rules as PSR, but uses its own RunDateofGBU field.
                if (model.RunDateofGBU.HasValue)
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunDate, StringUtil.DateToString((DateTime)model.RunDateofGBU)));
                }
                else
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH30)));
                }
                if (model.RunDateofGBU != null && Constants.AppUtil.extractString(errors) == null)
                {
                    if (StringUtil.ConvertToDateTime(model.RunDateofGBU) > DateTime.Now)
                    {
                        errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH289), AppResources.lblRunDate));
                    }
                }

            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { "CDL", "DST", "REP" }))
            {
                // These are lifted comparisons on nullable dates, so a missing FrmDate or ToDate
                // makes them false and adds no message; only dates after today, or a From later
                // than To, are rejected.
                if (model.FrmDate > StringUtil.ConvertToDateTime(DateTime.Today))
                {
                    errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH289), AppResources.lblFromDate));
                }
                if (model.ToDate > StringUtil.ConvertToDateTime(DateTime.Today))
                {
                    errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH289), AppResources.lblToDate));
                }
                if (model.FrmDate > model.ToDate)
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1356), AppResources.lblFromDate, AppResources.lblToDate)));
                }
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "VSV"))
            {
                // VSV converts the nullable dates to DateTime before formatting them, instead of
                // turning a missing value into an empty string as the transmittal branch does.
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.FrmDate))));
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.ToDate))));

                // The same From/To order check as for transmittal, again run only when both dates
                // passed.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {

                    DateTime FrmDate = StringUtil.ConvertToDateTime(model.FrmDate);
                    DateTime ToDate = StringUtil.ConvertToDateTime(model.ToDate);
                    var diffDayes = (ToDate - FrmDate).TotalDays;
                    if (diffDayes < 0)
                        errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1356), AppResources.lblFromDate, AppResources.lblToDate)));

                }


            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "VIN"))
            {
                // The VIN report year is validated using the fleet expiration year label.
                errors.addAppErrors(Constants.AppUtil.ValidateYear(model.ReportYear == null ? String.Empty : model.ReportYear, AppResources.lblFleetExpirationYear));
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CDB"))
            {
                // Distribution and remittance amounts must lie in 0.01 to 9999999.99, while the
                // additional amount may be zero. For example, 0.00 fails as a distribution amount
                // but passes as an additional amount.
                if (model.DistributionAmt > 9999999.99m || model.DistributionAmt < 0.01m)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblMobileMachineryDistAmt, "0.01", "9999999.99" }));
                }
                if (model.RemittanceAmt > 9999999.99m || model.RemittanceAmt < 0.01m)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblIrpRemittanceAmt, "0.01", "9999999.99" }));
                }
                if (model.AdditionalAmt > 9999999.99m || model.AdditionalAmt < 0.00m)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblAdditionalMoneyClrhouse, "0", "9999999.99" }));
                }
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateYear(model.EstimatedYear == null ? String.Empty : model.EstimatedYear, AppResources.lblEstimatedYear));
                // NoOfYears is checked by ValidateNDigitNumber with 2, under the label "No. of
                // Years".
                errors.addAppErrors(Constants.AppUtil.ValidateNDigitNumber(model.NoOfYears == null ? String.Empty : model.NoOfYears, "No. of Years", 2));
            }

            //Sales tax changes
            else if (model.BatchProcess == Constants.IRPBatchProcessCode.Sales_Tax)
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.FrmDate))));
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.ToDate))));

                // The date order is only compared after both dates passed their format checks.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {

                    DateTime FrmDate = StringUtil.ConvertToDateTime(model.FrmDate);
                    DateTime ToDate = StringUtil.ConvertToDateTime(model.ToDate);
                    var diffDayes = (ToDate - FrmDate).TotalDays;
                    if (diffDayes < 0)
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH21)));

                }
            }


            // The caller decides what to do with the messages, such as copying them into
            // ModelState.
            return errors;
        }

        #endregion

        #region services method
        /// <summary>
        /// Bind Batch dropDown list.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult BatchProcess(IRPBatchProcessVM model)
        {
            // The posted model is replaced, so the page always opens with a new default model and
            // none of the submitted values.
            model = setDefaultPage();
            return View("IRPBatchProcess", model);
        }

        /// <summary>
        /// Builds a fresh model with estimated distance selected, its dropdowns bound and its
        /// required fields set to match that code.
        /// </summary>
        private IRPBatchProcessVM setDefaultPage()
        {
            ModelState.Clear();
            IRPBatchProcessVM model = new IRPBatchProcessVM();
            bindAllDropDowns(model);
            // BatchProcess has to be set before setRequiredfields, because that method picks its
            // field lists from this code.
            model.BatchProcess = Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE;
            setRequiredfields(model);
            return model;
        }

        /// <summary>
        /// Fills the model's required and disabled property lists for its BatchProcess code. Most
        /// comparisons here use == and are case-sensitive, while the equalsIgnoreCaseOr and
        /// equalsIgnoreCase branches ignore case.
        /// </summary>
        private void setRequiredfields(IRPBatchProcessVM model)
        {

            List<string> reqList = new List<string>();
            List<string> disableList = new List<string>();
            // RequiredProps is reset first so fields from an earlier code are not carried over;
            // BatchProcess is required for every code.
            model.RequiredProps = null;
            reqList.Add("BatchProcess");
            // INSERT_EST_MLG and ESTIMATED_DISTANCE both require EstimatedYear and NoOfYears.
            if (model.BatchProcess == Constants.IRPBatchProcessCode.INSERT_EST_MLG || model.BatchProcess == Constants.IRPBatchProcessCode.ESTIMATED_DISTANCE)
            {

                reqList.Add("EstimatedYear");
                reqList.Add("NoOfYears");

            }
            else if (model.BatchProcess == "CDL")
            {
                reqList.Add("FrmDate");
                reqList.Add("ToDate");
                List<string> disablePropsList = new List<string>();
                // For CDL, ToDate is disabled unless the operation code is InitializeData. This
                // list is passed to setDisableProp here, and disableList is passed again at the
                // end of the method.
                if (model.OperationCode != Constants.CviewOperationCodes.InitializeData)
                {
                    disablePropsList.Add("ToDate");
                }
                model.setDisableProp(disablePropsList);
            }
            else if (model.BatchProcess == "PSR")
            {
                reqList.Add("RunDate");
            }
            else if (model.BatchProcess == Constants.IRPBatchProcessCode.SUSPENSION)
            {
                reqList.Add("RunDate");
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { Constants.IRPBatchProcessCode.TRANSMITTAL, Constants.IRPBatchProcessCode.Sales_Tax, "VSV", "POK", "DST", "REP" }))
            {
                reqList.Add("FrmDate");
                reqList.Add("ToDate");
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE }))
            {
                reqList.Add("RenewalYear");
                reqList.Add("FltExpMonth");
                // Account "S" adds the From and To customer numbers to the required fields.
                if (model.Account.Equals("S"))
                {
                    reqList.Add("RenewalFrmAccountNo");
                    reqList.Add("RenewalToAccountNo");
                }

                // Operation codes "1" and "2" disable the IncludeAccWithEmailNot field.
                if (model.OperationCode == "1" || model.OperationCode == "2")
                {
                    disableList.Add("IncludeAccWithEmailNot");
                }
            }
            else if (model.BatchProcess == "GBU")
            {
                // GBU requires its own run date field and also an operation code.
                reqList.Add("RunDateofGBU");
                reqList.Add("OperationCode");
            }
            else if (model.BatchProcess == "CLR")
            {
                reqList.Add("RunDate");
            }
            else if (model.BatchProcess == "IFD")
            {
                reqList.Add("ReportingYear");
            }
            else if (model.BatchProcess == "CDB")
            {
                reqList.Add("ReportYear");
                reqList.Add("DistributionAmt");
                reqList.Add("RemittanceAmt");
                reqList.Add("AdditionalAmt");
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "VIN"))
            {
                reqList.Add("ReportYear");
            }

            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "PTN"))
            {
                reqList.Add("Year");
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { "IPN", "BMA" }))
            {
                reqList.Add("RunDate");
            }
            else if (model.BatchProcess == Constants.IRPBatchProcessCode.RMS_BATCH_PROCESS)
            {
                reqList.Add("ProcessDate");
            }
            // Both lists are applied to the model last, after the branch for the selected code has
            // filled them.
            model.setRequiredProps(reqList);
            model.setDisableProp(disableList);
        }
        #endregion
    }
}

/*
 * Serves the vehicle error-correction inquiry screen: it resets the search page, writes an inquiry
 * event-log record, checks search criteria, and returns paged results to a jQuery DataTables grid
 * as JSON. getErrCorrListForInq reads the criteria straight from the posted form, turning blank
 * fields into -1 or empty values, and asks the error-correction query service for one sorted page.
 * It then hands the returned DataSet to GetResultForInq, which turns each row into an array of
 * display strings. When the page holds exactly one row, an extra link built from that row's keys
 * is returned as customUrl. validateForErrorCorrectionInquiry and SetMcsEventLog work from the
 * same search model type, not from the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// This is core controller for all core base Vehicle enterprise functional area.
    /// </summary>
    public partial class VehicleController : BaseController
    {
        #region "Error Correction Vehicle Inquiry"
        /// <summary>
        /// To refresh Error Correction Inquiry Search Page
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public new ActionResult ErrorCorrectionInquiry_Refresh()
        {
            // A new empty model plus a cleared ModelState makes the view render blank; without
            // Clear, posted values still held in ModelState would be shown again in the inputs.
            ErrorCorrectionVehicleSearchVM searchModel = new ErrorCorrectionVehicleSearchVM();
            this.ModelState.Clear();
            // The view name is the enum member's name, so renaming that member changes which view
            // is looked up.
            return View(ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_INQUIRY.ToString(), searchModel);
        }

        /// <summary>
        /// Builds one event-log record from the search criteria and inserts it through the
        /// event-log command service with the current session context. A null account number or
        /// expiration year becomes 0, and a null payment date becomes an empty string.
        /// </summary>
        public void SetMcsEventLog(ErrorCorrectionVehicleSearchVM model)
        {
            logger.debug("Entering VehicleController.SetMcsEventLog()");
            McsEventLogDto mcsEventLogDto = new McsEventLogDto();
            Int32 accountNbr = (model.AccountNo == null) ? 0 : Convert.ToInt32(model.AccountNo);
            // FleetNo has no null check; Convert.ToInt16 maps a null reference to 0, which matches
            // the other defaults.
            Int16 flNbr = Convert.ToInt16(model.FleetNo);
            Int16 flExpirationCCYY = (model.FleetExpirationYear == null) ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetExpirationYear);
            string strPaymentDateFrom = model.paymentDateFrom != null ? ((DateTime)model.paymentDateFrom).ToString(Constants.DateFormat) : "";
            string strPaymentDateTo = model.paymentDateTo != null ? ((DateTime)model.paymentDateTo).ToString(Constants.DateFormat) : "";

            // Get Event data
            mcsEventLogDto.AccountNbr = accountNbr;
            mcsEventLogDto.FlNbr = flNbr;
            mcsEventLogDto.FlExpCcyy = flExpirationCCYY;
            // Fields are joined with Constants.CmndStrSep in a fixed order: account 123, fleet 4,
            // year 2024 and no dates give "Inquiry", "123", "4", "2024", "", "" joined by the
            // separator, so the record still ends with two empty date slots.
            mcsEventLogDto.Eventdata = "Inquiry" + Constants.CmndStrSep + accountNbr.ToString() + Constants.CmndStrSep +
                                    flNbr.ToString() + Constants.CmndStrSep + flExpirationCCYY.ToString() + Constants.CmndStrSep +
                                    strPaymentDateFrom + Constants.CmndStrSep + strPaymentDateTo;
            // Local server time, not UTC.
            mcsEventLogDto.EventTs = DateTime.Now;
            mcsEventLogDto.EventType = Constants.EventLog.ERROR_CORRECTION_INQUIRY;
            mcsEventLogDto.ApplicationType = "IRP";
            mcsEventLogDto.WorkStationId = webContext.WorkstationId;
            try
            {
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleController.SetMcsEventLog(): " + ex.Message, ex);
                // The original exception is kept as InnerException; callers see a plain Exception
                // whose message carries the method-name prefix.
                throw new Exception("Exception in VehicleController.SetMcsEventLog(): " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting VehicleController.SetMcsEventLog()");
        }

        
        /// <summary>
        /// This method will perform required validations before executing search in inquiry search page
        /// </summary>
        /// <param name="model">ErrorCorrectionVehicleSearchVM model</param>
        /// <returns>AppErrors obj</returns>
        private AppErrors validateForErrorCorrectionInquiry(ErrorCorrectionVehicleSearchVM model)
        {
            // Collects every problem found rather than stopping at the first one; only the case
            // with no criteria at all returns early with a single GEN1001 message.
            AppErrors appErrors = new AppErrors();

            // FleetExpirationMonth counts as a criterion here, so a month on its own passes this
            // check even though nothing below validates it.
            if (model.AccountNo == null && model.FleetNo == null && model.FleetExpirationYear == null &&
                model.FleetExpirationMonth == null && model.paymentDateFrom == null && model.paymentDateTo == null)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1001));
                return appErrors;
            }

            // The empty-string test skips validation when the value is present but renders as
            // blank.
            if (model.AccountNo != null && model.AccountNo.ToString() != "")
            {
                appErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.AccountNo.ToString(), AppResources.lblAccountNo));
            }

            if (model.FleetExpirationYear != null && model.FleetExpirationYear.ToString() != "")
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateYear(model.FleetExpirationYear.ToString(), AppResources.lblFleetExpirationYear));
            }

            // Validate Payment Date From
            if ((model.paymentDateFrom != null) && (model.paymentDateFrom != DateTime.MinValue))
            {
                // A From date without a To date adds GEN1287 naming the To field; the block below
                // does the same the other way round.
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentDateFrom, StringUtil.DateToString((DateTime)model.paymentDateFrom)));

                // Only null counts as missing here, so a To value equal to DateTime.MinValue
                // raises no missing-field message and also skips the range check below.
                if (model.paymentDateTo == null)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1287), AppResources.lblPaymentTo));
                }
            }

            // Validate Payment Date To
            if ((model.paymentDateTo != null) && (model.paymentDateTo != DateTime.MinValue))
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentTo, StringUtil.DateToString((DateTime)model.paymentDateTo)));

                if (model.paymentDateFrom == null)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1287), AppResources.lblPaymentDateFrom));
                }
            }

            //To correct date range
            if ((model.paymentDateFrom != null) && (model.paymentDateFrom != DateTime.MinValue) &&
                 (model.paymentDateTo != null) && (model.paymentDateTo != DateTime.MinValue))
            {
                // Runs only when both dates are real values; for example, From on the 10th and To
                // on the 1st of the same month adds GEN1356 naming both fields.
                if (model.paymentDateFrom > model.paymentDateTo)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1356), AppResources.lblPaymentDateFrom, AppResources.lblPaymentTo));
                }
            }
            return appErrors;
        }


        /// <summary>
        /// To Get the paged Error Correction search result for Inquiry
        /// </summary>
        /// <param name="param">data table parameters</param>
        /// <returns></returns>
        public ActionResult getErrCorrListForInq(JQueryDataTableParamModel param)
        {
            // The model is bound, but the search itself uses values read from Request.Form below,
            // so the form field names (AccountNo, FleetNo, FleetExpYear, FleetExpMonth,
            // paymentDtFrom, paymentDtTo, CorUID) must match the view's inputs. Wait() blocks
            // until binding finishes.
            ErrorCorrectionVehicleSearchVM model = new ErrorCorrectionVehicleSearchVM();
            this.TryUpdateModelAsync(model).Wait();
            AppErrors errors = new AppErrors();

            DataSet resultDataset = null;
            string url = "";
            // Stays -1 if the service call fails, and that -1 is sent to the grid as the total.
            int totalRecordCount = -1;

            // A blank field becomes -1 for the service; non-numeric text makes Convert throw a
            // FormatException before any search runs.
            int accountNbr = (this.Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32((this.Request.Form["AccountNo"].ToString().Trim()));
            Int16 flNbr = (this.Request.Form["FleetNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetNo"]);
            Int16 flExpCcyy = (this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpYear"]);
            Int16 flExpMm = (this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpMonth"]);
            string paymentDtFrom = (this.Request.Form["paymentDtFrom"].ToString().Trim() == string.Empty) ? "" : this.Request.Form["paymentDtFrom"].ToString();
            string paymentDtTo = (this.Request.Form["paymentDtTo"].ToString().Trim() == string.Empty) ? "" : this.Request.Form["paymentDtTo"].ToString();
            int corUID = (this.Request.Form["CorUID"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(this.Request.Form["CorUID"].ToString().Trim());
            // The code after this treats DateTime.MinValue as a missing date.
            DateTime paymentDateFrom = StringUtil.ConvertToDateTime(paymentDtFrom);
            DateTime paymentDateTo = StringUtil.ConvertToDateTime(paymentDtTo);

            if ((paymentDateFrom != DateTime.MinValue) && (paymentDateTo != DateTime.MinValue))
            {
                // Applies only when both ends are present; a To date given on its own is passed on
                // unchanged.
                paymentDateTo = paymentDateTo.AddDays(1); // a day needs to be added to correct the behavior of bridge.
            }

            //Uses pagination.
            SortDirection sortDir = SortDirection.ASCENDING;
            string sortColumn = string.Empty;

            // Database column names handed to the sort helper, which returns the chosen column and
            // direction through its out parameters.
            string[] sortingPropertyNames = {
                "ACCOUNT_NBR",
                "FL_NBR",
                "FL_EXP_CCYY",
                "COR_SUP_NBR",
                "OPERATION_TYPE",
                "SUP_TYPE_IND",
                "SUP_STAT_IND",
                "FL_CARRIER_TYPE_IND",
                "PAYMENT_DT"
            };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, sortingPropertyNames, out sortColumn, out sortDir);

            // With no sort column chosen, results are sorted by account number in the default
            // ascending order.
            if (StringUtil.isBlank(sortColumn))
            {
                sortColumn = "ACCOUNT_NBR";
            }

            IErrorCorrectionQueryService svc = _iErrorCorrectionQueryService;
            resultDataset = null; // default
            int blockSize = Constants.UtilSettings.BlockSize;
            try
            {
                // Page numbers start at 1: with BLOCK_SIZE 50, iDisplayStart 100 gives 100/50+1 =
                // 3. The page size sent to the service comes from BlockSize, so the two settings
                // must hold the same value for pages to line up.
                int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
                // The service fills totalRecordCount through the ref parameter.
                resultDataset = svc.searchErrorCorrectionInquiry(accountNbr, flNbr, flExpCcyy, flExpMm, paymentDateFrom, paymentDateTo, corUID, pageNumber, sortColumn, sortDir, blockSize, ref totalRecordCount);
            }
            catch (Exception)
            {
                // The exception is turned into an ENTPAY76 entry in errors and resultDataset stays
                // null, so the grid gets an empty page with a total of -1.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY76").getMessage());
            }

            List<string[]> rowResults = new List<string[]>();
            // Only a result of exactly one row gets the extra link, whose first part names the
            // DELETE_ERROR_CORRECTION_FULL_DETAIL page and is followed by that row's keys in a
            // fixed order.
            if (resultDataset != null && resultDataset.Tables[0].Rows.Count == 1)
            {
                url = _serviceUtil.getZenleVikForUrl(
                        ControllerConstants.DisplayPage.DELETE_ERROR_CORRECTION_FULL_DETAIL.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["FL_NBR"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["COR_SUP_NBR"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["OPERATION_TYPE"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["FL_EXP_MM"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["SUP_STAT_IND"].ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["PAYMENT_DT"]?.ToString() + Constants.CmndStrSep +
                        resultDataset.Tables[0].Rows[0]["cor_uid"]?.ToString());
            }
            // Called even when resultDataset is null; it then returns an empty list.
            rowResults = GetResultForInq(resultDataset);

            // Uses the legacy DataTables names (sEcho, iTotalRecords, aaData). isMaximumResult is
            // true only when the total is greater than CLIENT_SIDE_MAX_RECORDS, and customUrl is
            // an empty string unless exactly one row was found.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordCount,
                iTotalDisplayRecords = totalRecordCount,
                aaData = rowResults,
                isMaximumResult = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                customUrl = System.Web.HttpUtility.UrlDecode(url)
            });
        }

        /// <summary>
        /// To Get Searched Error Correction Result for Inquiry
        /// </summary>
        /// <param name="dt">DataSet</param>
        /// <returns></returns>
        public List<string[]> GetResultForInq(DataSet dt)
        {
            // Turns each row into an array of 11 strings: link, account, fleet, expiry MM/CCYY,
            // fallout number, operation type, type indicator, status with description, carrier
            // type, payment date and cor_uid. Returns an empty list for a null DataSet.
            List<string[]> rowResults = new List<string[]>();
            if (dt != null)
            {
                int columnCount = (dt.Tables[0] != null) ? dt.Tables[0].Columns.Count : 0;
                int rowCount = (dt.Tables[0] != null) ? dt.Tables[0].Rows.Count : 0;
                // The SUPPSTS code table is loaded once per call in the user's language; a status
                // code missing from it makes the indexer below throw KeyNotFoundException.
                Dictionary<String, String> codeMap = _iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);

                // This for-loop will populate the DataTable values to the rows in ErrorCorrection Search Result displayed
                for (int row = 0; row < rowCount; row++)
                {
                    // The row link begins with ERROR_CORR_VEHICLE_INQUIRY and, unlike the
                    // single-row link, includes SUP_NBR but not SUP_STAT_IND or
                    // FL_CARRIER_TYPE_IND.
                    List<string> columns = new List<string>();
                    // encrypting the primary keys
                    string url = _serviceUtil.getZenleVikForUrl(
                        ControllerConstants.DisplayPage.ERROR_CORR_VEHICLE_INQUIRY.ToString() + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["ACCOUNT_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["FL_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["Fl_EXP_CCYY"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["COR_SUP_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["OPERATION_TYPE"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["FL_EXP_MM"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["SUP_TYPE_IND"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["PAYMENT_DT"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["SUP_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                        dt.Tables[0].Rows[row]["cor_uid"]?.ToString() + string.Empty);

                    columns.Add(url);
                    columns.Add(dt.Tables[0].Rows[row]["ACCOUNT_NBR"]?.ToString() + string.Empty);

                    // pad the fleet number with zeroes (003)
                    Int16 flNbrToDisplay = Convert.ToInt16(dt.Tables[0].Rows[row]["FL_NBR"]?.ToString() + string.Empty);
                    // The "000" format sets only a minimum width, so 7 gives "007" while 1234
                    // stays "1234".
                    columns.Add(flNbrToDisplay.ToString("000"));

                    // concatenate the fleet expiration month and year (MM/CCYY)
                    columns.Add(Convert.ToInt32(dt.Tables[0].Rows[row]["FL_EXP_MM"]).ToString("00") + "/" + dt.Tables[0].Rows[row]["FL_EXP_CCYY"]?.ToString() + string.Empty);

                    // validation fallout number, converted to Int32 and padded with zeros
                    columns.Add(Convert.ToInt32(dt.Tables[0].Rows[row]["COR_SUP_NBR"]).ToString("000") + string.Empty);

                    // A=add,D=delete,R=revise or change
                    columns.Add(dt.Tables[0].Rows[row]["OPERATION_TYPE"]?.ToString() + string.Empty);

                    // display the supplemental type indicator (letter)
                    columns.Add(dt.Tables[0].Rows[row]["SUP_TYPE_IND"]?.ToString() + string.Empty);

                    // display the supplemental status indicator with its description
                    string suppStatus = dt.Tables[0].Rows[row]["SUP_STAT_IND"]?.ToString() + "-" + codeMap[dt.Tables[0].Rows[row]["SUP_STAT_IND"].ToString()];
                    // Displays as code, dash, description; for example, code "A" with description
                    // "Open" gives "A-Open".
                    columns.Add(suppStatus + string.Empty);

                    // this is an indicator that shows whether the plate is Fee Paid or Ratio Waiver.  It can also
                    // be used to specify that a plate is stockpiled or immobilized.
                    columns.Add(dt.Tables[0].Rows[row]["FL_CARRIER_TYPE_IND"]?.ToString() + string.Empty);

                    // monetary transaction payment date.  If there is no monetary transaction, the system will not display a date
                    string transDateToDisplay = string.Empty;
                    // A null PAYMENT_DT reads as DBNull, whose ToString is empty, so the column is
                    // left blank.
                    if (dt.Tables[0].Rows[row]["PAYMENT_DT"].ToString().Length > 0)
                    {
                        StringUtil.ConvertToDateTime(dt.Tables[0].Rows[row]["PAYMENT_DT"]);
                        // .Date drops the time part before formatting with Constants.DateFormat.
                        DateTime transDate = StringUtil.ConvertToDateTime(dt.Tables[0].Rows[row]["PAYMENT_DT"]).Date;
                        transDateToDisplay = transDate.ToString(Constants.DateFormat);
                    }

                    columns.Add(transDateToDisplay + string.Empty);
                    // DataRow lookup ignores case when no two columns differ only by case, so
                    // COR_UID here and cor_uid in the link read the same column.
                    columns.Add(dt.Tables[0].Rows[row]["COR_UID"]?.ToString() + string.Empty);
                    rowResults.Add(columns.ToArray());
                }
            }

            // Rows keep the order the service returned them in, which is the order the grid shows.
            return rowResults;
        }
        #endregion
    }
}

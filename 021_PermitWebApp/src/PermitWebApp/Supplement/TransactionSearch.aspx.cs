/*
 * Lets a user search permit supplements by account, permit year, permit number, permit code, legal
 * name, expiry range or application number, then pick a row to start the permit action named by
 * the session context's IrpFunction. IrpFunction and CurrentAction, read from the session context,
 * set the header and visible fields on first load and decide which checks and redirects apply
 * later. Searches go from ProceedBtn_Click, or from the grid pager's sort and navigate events,
 * through getSupplementDataDs to the supplement service, and one page of rows is bound through
 * GridPager. Picking a row runs an ordered chain of checks in SupplementGV_SelectedIndexChanged.
 * The first failing check writes its message to the shared CustomValidator and stops the pick. On
 * success the row's permit key is copied into the session context, a new supplement may be
 * inserted, and the user is redirected to the next page for that function.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using GenUtil.Util;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using PermitServiceLayer.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using System.Transactions;
using PermitUICOutbound.Service;
using PermitServiceLayer.Service;
using GenServiceLayer.service;
using GenOutBound.VELLENO.service;
using GenUtil.Dto;
using System.Data;
using AjaxControlToolkit;
using WebApp.UserControl;

namespace PermitWebApp.Supplement
{
    public partial class TransactionSearch : McsPage
    {
        /// <summary>
        /// Static, so it is shared by every request for this page type; here it only writes entry
        /// and exit debug traces.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(TransactionSearch));
        #region Events

        /// <summary>
        /// Runs on every request. The script manager registration happens each time, while the
        /// header text, field visibility, validator messages, permit type list and page size are
        /// set only on the first GET, because view state carries them across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext ctx = ODOWSettings.SessionContext;
            // RegisterPostBackControl makes the grid's own select and sort postbacks full page
            // postbacks instead of partial updates. It sits outside the IsPostBack check so that
            // it applies on every request.
            ScriptManager scriptMgr = Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager;
            scriptMgr.RegisterPostBackControl(SupplementGV);
            if (!Page.IsPostBack)
            {
                // set page title
                setPageTitle(Resources.Text.ttlTransactionSearch);

                // The help button is linked to the topic keyed "TransactionSearch" for the current
                // session.
                HelpUtil.setHelpLink(btnHelp, ctx, "TransactionSearch");

                // Seeds sort state in view state on first load only. The search and paging paths
                // below take their sort column and direction from GridPager's properties instead.
                this.ViewState["direction"] = "ASC";
                this.ViewState["sortExpr"] = "ACCOUNT_NBR";

                //set page header
                if (ctx.IrpFunction.Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                {
                    //fix for ODQA wl70190
                    if (ctx.CurrentAction.Equals(ODOWConstants.PermitSupplementType.BULK_CPR.Trim().ToUpper()))
                    {
                        // Bulk amendment mode hides the amendment option row and shows the
                        // application number cells, so a bulk search can filter by application
                        // number. Equals is case-sensitive, so the stored CurrentAction must
                        // already be trimmed and upper-case to match.
                        this.lblHeaderTitle.Text = Resources.Text.lblBulkAmendment;
                        // Defect Id: 3629, Defect Discription: Search can not be perform using Application No.
                        trAmendmentOption.Visible = false;
                        this.lblApplicationNo.Visible = true;
                        this.lblApplicationNoColon.Visible = true;
                        this.txtApplicationNbrField.Visible = true;
                    }
                    else
                    {
                        // Single amendment mode shows the option row, so chkDateChange,
                        // chkLoadDimensionChange and chkRouteChange can steer validation and the
                        // redirect after a row is picked.
                        this.lblHeaderTitle.Text = Resources.Text.hdrAmendment;
                        this.trAmendmentOption.Visible = true;
                    }

                }
                else if (ctx.IrpFunction.Equals("RPT"))
                {
                    // Replacement, non-bulk hold and cancellation only change the header. The
                    // application number cells keep the visibility the markup gives them.
                    this.lblHeaderTitle.Text = Resources.Text.hdrReplacement;
                }
                else if (ctx.IrpFunction.Equals("HPT"))
                {
                    //fix for ODQA wl70190
                    if (ctx.CurrentAction.Equals(ODOWConstants.PermitSupplementType.BULK_HPT.Trim().ToUpper()))
                    {
                        // Bulk hold mirrors bulk amendment: the same option row is hidden and the
                        // same three application number cells are shown.
                        this.lblHeaderTitle.Text = Resources.Text.lblBulkHold;
                        // Defect Id: 3629, Defect Discription: Search can not be perform using Application No.
                        trAmendmentOption.Visible = false;
                        this.lblApplicationNo.Visible = true;
                        this.lblApplicationNoColon.Visible = true;
                        this.txtApplicationNbrField.Visible = true;
                    }
                    else
                    {
                        this.lblHeaderTitle.Text = Resources.Text.hdrHold;
                    }
                }
                else if (ctx.IrpFunction.Equals("CANCELLATION_OO"))
                {
                    this.lblHeaderTitle.Text = Resources.Text.hdrCancellation;
                }
                else if (ctx.IrpFunction.Equals(ODOWConstants.PermitSupplementType.UPDATE_PERMIT))
                {
                    // Update-permit mode relabels both headers and hides the expiry date row. It
                    // also hides grid columns 6 and 7 by index, so reordering the grid's columns
                    // in markup changes which columns are hidden here.
                    this.lblHeaderTitle.Text = Resources.Text.lblUpdatePermitVCE;
                    this.lblHeader.Text = Resources.Text.hdrPermitMaintenance;
                    this.trExpirydate.Visible = false;
                    this.SupplementGV.Columns[6].Visible = false;
                    this.SupplementGV.Columns[7].Visible = false;
                }

                // initialize error message labels
                loadPermitTypes();
                // The messages for the permit year and account number range validators come from
                // the application message table, so they follow its text.
                this.RangeValidatorPermitYr.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT05").getMessage();
                this.RangeValidatorCan.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT00").getMessage();
                // For external users the custom validator starts out invalid on first load with
                // PERMITWEB09, so that message shows at once. On postback,
                // CustomValidator_ServerValidate evaluates it again.
                if (!ctx.IsInternal) // fix for ODQA wl70190
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages("PERMITWEB09").getMessage();
                    this.CustomValidator.IsValid = false;
                }

                // The grid page size comes from UtilSettings.BlockSize, while getSupplementDataDs
                // asks the service for ODOWSettings.BlockSize rows. The two settings are read
                // separately.
                this.SupplementGV.PageSize = Convert.ToInt32(UtilSettings.BlockSize);

                // setup web protective logic
                AppUtil.DoWebProLogicForIrpOO(false, true, this.AccountnoTxt);
            }
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // Quit leaves through the page controller and names the main menu by its encrypted key
            // rather than by a URL.
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Refresh requests the current URL again as a GET. That drops view state and typed
            // values, so the first-load branch of Page_Load runs again.
            Response.Redirect(Request.RawUrl);
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs on every request after the event handlers. The client script that shows or
            // hides the expiry fields therefore gets the permit code selected at the end of this
            // request, placed between single quotes in the script text.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "TransactionSearch", "HideExpiryDate( '" + ddlPermitCode.SelectedValue + "')", true);
        }

        /// <summary>
        /// Runs the first search: page 1 in the default ordering, with results bound through
        /// GridPager. Later pages and re-sorts go through OnNavigate_Handler instead.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            SessionContext ctx = ODOWSettings.SessionContext;
            // Page.IsValid includes CustomValidator_ServerValidate, so an all-blank search or a
            // rejected expiry range never reaches the query.
            if (Page.IsValid)
            {
                logger.debug("Entering in TransactionSearch.ProceedBtn_Click()");
                // Only these six functions run a search. For any other IrpFunction the click only
                // writes the debug traces.
                if (StringUtil.equalsIgnoreCase(ctx.IrpFunction, "PERMIT_RENEWAL") || StringUtil.equalsIgnoreCase(ctx.IrpFunction, "CPR") ||
                    StringUtil.equalsIgnoreCase(ctx.IrpFunction, "RPT") || StringUtil.equalsIgnoreCase(ctx.IrpFunction, "HPT") || StringUtil.equalsIgnoreCase(ctx.IrpFunction, "CANCELLATION_OO") || StringUtil.equalsIgnoreCase(ctx.IrpFunction, ODOWConstants.PermitSupplementType.UPDATE_PERMIT))
                {
                    DataSet ds = null;
                    int totalCount = -1;
                    bool IsTimeOut = false;
                    // getSupplementDataDs replaces the empty sort expression with APPLICATION_NBR.
                    // totalCount starts at -1 and comes back through ref holding the full match
                    // count that the pager uses.
                    ds = getSupplementDataDs(ref totalCount, 1, string.Empty, SortDirection.Descending, out IsTimeOut);
                    // A service timeout is reported as GEN4128, and the grid is left as it was.
                    if (IsTimeOut)
                    {
                        this.CustomValidator.IsValid = false;
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4128).getMessage();
                    }
                    else if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)
                    {
                        // When nothing matches, GEN4032 is shown, the grid is cleared and the
                        // pager is hidden, so results from an earlier search do not stay on
                        // screen.
                        this.CustomValidator.IsValid = false;
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4032).getMessage();
                        this.SupplementGV.DataSource = null;
                        this.SupplementGV.DataBind();
                        this.GridPager.Visible = false;
                    }
                    else
                    {
                        int recordCount = ds.Tables[0].Rows.Count;
                        this.SupplementGV.Visible = true;
                        // A row that is the original application of a set of identical permits
                        // (flag Y and more than one identical permit) gets its displayed
                        // PERMIT_NBR replaced by the service's lookup by application number. A
                        // count of 3 triggers the lookup; a count of 1, or a flag of N, keeps the
                        // stored number.
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            if (item["ORIGINAL_APPLICATION_F"].ToString() == "Y" && (StringUtil.ConvertToInt(item["NBR_OF_IDENTICAL_PERMIT"].ToString()) > 1))
                            {
                                item["PERMIT_NBR"] = odowServiceLocator.getPermitService().getPermitNbrByApplicationNbr(StringUtil.ConvertToInt(item["APPLICATION_NBR"].ToString()), item["PERMIT_NBR"].ToString(), true);
                            }
                        }
                        // Execute is given page 1, Descending and APPLICATION_NBR, the same
                        // ordering the query used, so the pager's sort state matches the rows
                        // shown.
                        this.GridPager.Execute(ds, totalCount, 1, SortDirection.Descending, "APPLICATION_NBR");
                        this.GridPager.Visible = true;
                        // Column 9 is hidden by index after each successful first search.
                        SupplementGV.Columns[9].Visible = false;
                    }
                }
                logger.debug("Ending in TransactionSearch.ProceedBtn_Click()");
            }
        }
        /// <summary>
        /// Server-side check behind the shared CustomValidator. It sets args.IsValid and also
        /// writes the message itself. The expiry rules run only when at least one criterion is
        /// filled.
        /// </summary>
        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            logger.debug("Entering in TransactionSearch.CustomValidator_ServerValidate()");
            AppErrors appErrors = new AppErrors();
            // If all eight criteria are blank, including the application number even while its
            // cell is hidden, the check fails with GEN4001, clears the grid and returns before
            // SetValidateMessage.
            if (StringUtil.isBlank(this.AccountnoTxt.Text.Trim()) && StringUtil.isBlank(this.PermityearTxt.Text.Trim())
                && StringUtil.isBlank(this.txtPermitNbr.Text.Trim()) && StringUtil.isBlank(this.ddlPermitCode.SelectedValue.Trim())
                && StringUtil.isBlank(this.RegNameTxt.Text.Trim()) && StringUtil.isBlank(this.txtExpiryFrom.Text.Trim())
                && StringUtil.isBlank(this.txtExpiryTo.Text.Trim()) && StringUtil.isBlank(this.txtApplicationNbr.Text.Trim()))
            {
                args.IsValid = false;
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4001).getMessage();
                this.SupplementGV.DataSource = null;
                this.SupplementGV.DataBind();
                this.GridPager.Visible = false;
                return;
            }
            else
            {
                // A one-sided expiry range is an error that names the missing end. The two tests
                // exclude each other, so at most one of them fires.
                if (!StringUtil.isBlank(this.txtExpiryFrom.Text.Trim()) && StringUtil.isBlank(this.txtExpiryTo.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4223, Resources.Text.lblExpiryTo).getMessage());
                }

                if (!StringUtil.isBlank(this.txtExpiryTo.Text.Trim()) && StringUtil.isBlank(this.txtExpiryFrom.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4223, Resources.Text.lblExpiryFrom).getMessage());
                }
                // The format checks add their own errors without touching args.IsValid. The else
                // branch below marks the args invalid whenever any error was collected.
                if (!StringUtil.isBlank(this.txtExpiryFrom.Text.Trim()))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblExpiryFrom, this.txtExpiryFrom.Text.Trim()));
                }

                if (!StringUtil.isBlank(this.txtExpiryTo.Text.Trim()))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblExpiryTo, this.txtExpiryTo.Text.Trim()));
                }
                // The order comparison runs only when no pairing or format error was collected.
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    // The variable names are swapped relative to their contents: expiryDateTo
                    // holds the From text and expiryDateFrom holds the To text, so the subtraction
                    // is To minus From. From on the 10th and To on the 5th of one month gives -5
                    // days and GEN4141; equal dates give 0 and pass.
                    DateTime expiryDateTo = StringUtil.ConvertToDateTime(this.txtExpiryFrom.Text);
                    DateTime expiryDateFrom = StringUtil.ConvertToDateTime(this.txtExpiryTo.Text);
                    if ((expiryDateFrom - expiryDateTo).TotalDays < 0)
                    {
                        args.IsValid = false;
                        appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4141, Resources.Text.lblExpiryFrom, Resources.Text.lblExpiryTo).getMessage()));
                    }
                }
                else
                {
                    args.IsValid = false;
                }
            }
            // Puts the collected errors, if any, on the validator as one message. With nothing
            // collected, the validator keeps its earlier state and message.
            SetValidateMessage(appErrors);
            logger.debug("Ending in TransactionSearch.CustomValidator_ServerValidate()");
        }

        /// <summary>
        /// Returns true when appErrors holds neither errors nor messages. Otherwise it marks the
        /// validator invalid, puts the combined text from AppUtil.extractString on it and returns
        /// false. SupplementGV_SelectedIndexChanged uses the result as its final gate before acting
        /// on the pick.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool snuccessful = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                snuccessful = false;
                this.CustomValidator.IsValid = false;
                this.CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return snuccessful;
        }

        private void loadPermitTypes()
        {
            // Permit types for the base jurisdiction, as of today, fill the permit code dropdown.
            // Its selected value is a search criterion, feeds the expiry script in Page_PreRender
            // and drives the VC test in getSupplementDataDs.
            List<CdPermitTypesDto> permitTypesDtoList = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
            AppUtil.fillDropdownPermitTypeList(this.ddlPermitCode, permitTypesDtoList, true);
        }

        /// <summary>
        /// Handles a row pick. The selected row's labels give the permit key, then the checks run
        /// in a fixed order. Most failing checks write one message to CustomValidator and return.
        /// Amendment-option, registrant and limit problems are instead collected in appErrors and
        /// shown together by SetValidateMessage. On success the key goes into the session context,
        /// a supplement may be inserted, and the user is redirected according to the function.
        /// </summary>
        protected void SupplementGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            SessionContext ctx = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // supplement general dao
            ODSupplementService supplementService = odowServiceLocator.getODSupplementService();
            // AccountNo is always int
            int accountNo = Convert.ToInt32(((Label)SupplementGV.SelectedRow.FindControl("lblAccountNogd")).Text.Trim());
            // Permityear

            short permitYear = (short)Convert.ToInt32(((Label)SupplementGV.SelectedRow.FindControl("lblPermitYeargd")).Text.Trim());
            //SeqNo is Int
            int sequenceNo = Convert.ToInt32(((Label)SupplementGV.SelectedRow.FindControl("SeqNbrGdvLbl")).Text.Trim());

            // retrieve row data
            string permitCode = ((Label)SupplementGV.SelectedRow.FindControl("PermitCdLbl")).Text.Trim();
            // Row values are found by control ID inside the selected row. A renamed label makes
            // FindControl return null, and empty numeric text makes the Convert calls above throw.
            string permitNo = ((Label)SupplementGV.SelectedRow.FindControl("PermitNoLbl")).Text.Trim();
            string permitEffectiveDate = ((Label)SupplementGV.SelectedRow.FindControl("PermitEFFNoLbl")).Text.Trim();
            // The expiry text stays a string here and is parsed further down with a day-first
            // pattern; empty text means the row has no expiry.
            string permitExpiryDate = ((Label)SupplementGV.SelectedRow.FindControl("PermitEXPLbl")).Text.Trim();
            //PermitEXPLbl
            string permitCategory = PermitServiceLayer.Util.PermitServiceUtil.getPermitCategory(permitCode);
            //SupNoLbl
            short supplementNo = Convert.ToInt16(((Label)SupplementGV.SelectedRow.FindControl("SupNbrGdvLbl")).Text.Trim());
            //PermitMm
            short permitMm = Convert.ToInt16(((Label)SupplementGV.SelectedRow.FindControl("lblpermitMm")).Text.Trim());
            //PermitStatus
            string permitStatus = ((Label)SupplementGV.SelectedRow.FindControl("lblPermitStaus")).Text.Trim();
            // Several checks below compare this application number, as text, with the latest
            // supplement's.
            string applicationNbr = ((Label)SupplementGV.SelectedRow.FindControl("ApplcationNbrLbl")).Text.Trim();

            #region Client Validations
            // fix for ODQA LOW Defect Id= 1560114, ODOUT defect Id (958157): Permit issued for Inactive client
            // outbound ws get client by can
            // validate client is active
            EntClientDto entClient = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNo);
            // A client whose status is anything other than A (ignoring case) stops the pick with
            // PERMITACC02, naming the CAN and the status description from code table ENTCLSTS. If
            // no client is found, this check is skipped.
            if (entClient != null)
            {
                if (!StringUtil.equalsIgnoreCase(entClient.getClientStatus(), "A"))
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.PERMITACC02, entClient.Can1.ToString(), GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClient.clientStatus)).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
            }
            #endregion

            #region Account Validations

            //Defect Id: , OD Web Regression,  wrong message displayed when acct status suspended
            ODAccountDto account = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountNo);
            //validate AC-STATUS-IND = S or I
            if (account != null)
            {
                if (StringUtil.equalsIgnoreCaseOr(account.getAcStatusInd(), "S", "I"))
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4057).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
            }
            #endregion

            // get permit type
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCode);
            // validate IRP web begin

            if (!ctx.IsInternal && odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCode, 119, cdPermitTypesDto.PermitSeqNbr) == null)
            {
                // External users also need permit definition entry 119 for this code and permit
                // sequence; without it, GEN4282 stops the pick.
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4282).getMessage();
                this.CustomValidator.IsValid = false;
                return;
            }
            #region check permit status
            // A row status of C, after trimming and upper-casing, stops the pick with GEN4279.
            if (permitStatus != null && (permitStatus.Trim().ToUpper().Equals("C")))
            {
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4279).getMessage();

                this.CustomValidator.IsValid = false;
                return;
            }
            #endregion


            //validate parrmitstatus
            if (StringUtil.equalsIgnoreCaseOr(permitStatus, "DR", "D"))
            {
                //defect id 1559098 
                if (ODOWSettings.TowTruckCertificates.Split(',').Contains(permitCode) || ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(permitCode))
                {
                    // Status DR or D blocks only codes listed in the tow truck or single trip
                    // batch certificate settings, with the status description in the user's
                    // language. The lists are split on commas without trimming, so "A, B" yields "
                    // B", which does not match B. If the code table has no description, the pick
                    // continues.
                    CodeTableDto transactionState = GenServiceFactory.getCodeTableService().getCodeTableDesc("OOPMTSTS", permitStatus);
                    if (transactionState != null)
                    {
                        if (ctx.UserLanguagePref.Trim().ToUpper().Equals("F"))
                        {
                            this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4311, transactionState.TableF).getMessage();
                        }
                        else
                        {
                            this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4311, transactionState.TableE).getMessage();
                        }
                        this.CustomValidator.IsValid = false;
                        return;
                    }
                }

            }

            //get last supplement
            ODSupplementDto lastSupplementDto = null;
            // The latest supplement for the row's permit key drives most of the checks below and
            // is the source record for the renewal inserts.
            lastSupplementDto = supplementService.getMaxSupplement(accountNo, permitCode, permitYear, sequenceNo, permitMm);

            // Update-permit mode skips every later check. It stores the permit key in the session
            // context, may replace ctx.AppErrors with the violation message, and leaves through
            // the single-argument Response.Redirect, which ends the response.
            if (StringUtil.equalsIgnoreCase(ctx.IrpFunction, ODOWConstants.PermitSupplementType.UPDATE_PERMIT))
            {
                ctx.Can = accountNo;
                ctx.PermitAccountNo = accountNo;
                ctx.PermitCcYy = permitYear;
                ctx.PermitMm = permitMm;
                ctx.PermitCd = permitCode;
                ctx.SupplementNbr = supplementNo;
                ctx.PermitCategory = permitCategory;
                ctx.PermitSupSeqNo = sequenceNo;
                ctx.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
                if (odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountNo).ViolationF == "Y")
                {
                    appErrors = new AppErrors();
                    appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4111).getMessage(), false));
                    ctx.AppErrors = appErrors;
                }
                Response.Redirect("~/Permit/PermitDetails.aspx");
            }
            if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CANCELLATION_OO"))
            {
                // Cancellation needs definition entry 110 to exist and its value, upper-cased and
                // trimmed, not to equal Constants.NO.
                CdPermitDefinitionDto cancelPermitDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCode, 110, cdPermitTypesDto.PermitSeqNbr);
                if (cancelPermitDto == null || (cancelPermitDto != null && cancelPermitDto.PropertyValue.ToUpper().Trim().Equals(Constants.NO)))
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4116, Resources.Text.hdrCancellation).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
            }
            //Validation for replace permit when the existing supplement is a amendment.
            if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "RPT") && lastSupplementDto != null &&
                StringUtil.equalsIgnoreCase(lastSupplementDto.SuppTypeInd, "CPR"))
            {
                //Condition: You cannot replace a permit that has an amendment on it.
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4306).getMessage();
                // Replacement is refused when the latest supplement is of type CPR.
                this.CustomValidator.IsValid = false;
                return;
            }
            // The permit record is read with the latest supplement's key fields. The later checks
            // use its original-application flag, identical-permit count and status.
            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(lastSupplementDto.AccountNbr, lastSupplementDto.PermitCode, lastSupplementDto.PermitYear, lastSupplementDto.getSupplimentSeqNbr(), lastSupplementDto.PermitMm);
            // A bulk transaction whose destination is the selected supplement links the row to a
            // source. The source's latest supplement is loaded only when that link exists, and it
            // is read only inside the CPR and HPT check below.
            McsOdowBulkTransactionDto mcsOdowBulkTransactionDto = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoByDestination(accountNo, permitCode, permitYear, sequenceNo, permitMm, supplementNo);
            ODSupplementDto sourceSupplement = null;
            if (mcsOdowBulkTransactionDto != null)
                sourceSupplement = odowServiceLocator.getODSupplementService().getMaxSupplement(mcsOdowBulkTransactionDto.SourceAccountNbr, mcsOdowBulkTransactionDto.SourcePermitCode, mcsOdowBulkTransactionDto.SourcePermitYear, mcsOdowBulkTransactionDto.SourceSupSeqNbr, mcsOdowBulkTransactionDto.SourcePermitMonth);

            // In bulk mode, an original application with exactly one identical permit is always
            // refused: GEN4505 when the row's application number differs from the latest
            // supplement's, GEN4506 when it matches.
            if (StringUtil.equalsIgnoreCase(odPermitDto.OriginalApplicationF, Constants.YES) && odPermitDto.IdenticalPermits == 1 && StringUtil.equalsIgnoreCaseOr(ctx.CurrentAction, ODOWConstants.PermitSupplementType.BULK_CPR, ODOWConstants.PermitSupplementType.BULK_HPT))
            {
                if (!StringUtil.equalsIgnoreCase(lastSupplementDto.ApplicationNbr.ToString(), applicationNbr))
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4505).getMessage();
                }
                else
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4506).getMessage();
                }
                this.CustomValidator.IsValid = false;
                return;
            }

            // A latest supplement of type HPT (exact, case-sensitive match) blocks every function
            // except CPR. The message depends on whether the application numbers match and whether
            // the permit is a single original application.
            if (lastSupplementDto.SuppTypeInd == "HPT" && !StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CPR"))
            {
                if (!StringUtil.equalsIgnoreCase(lastSupplementDto.ApplicationNbr.ToString(), applicationNbr))
                {
                    if (odPermitDto.IdenticalPermits == 1 && StringUtil.equalsIgnoreCase(odPermitDto.OriginalApplicationF, Constants.YES))
                    {
                        CodeTableDto transactionState = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", lastSupplementDto.SuppTypeInd);
                        // An English preference takes TableE and any other value takes TableF.
                        // Elsewhere in this method French is chosen by comparing with "F", so the
                        // two tests differ for values that are neither.
                        string value = ctx.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? transactionState.TableE : transactionState.TableF;
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4125, value).getMessage();

                    }
                    else
                    {
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4505).getMessage();
                    }
                }
                else
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4161).getMessage();
                }
                this.CustomValidator.IsValid = false;
                return;
            }
            // A latest supplement in any state other than C blocks the pick with GEN4125 naming
            // its type. In bulk mode the bulk amendment label is used when that type is CPR, and
            // the bulk hold label otherwise.
            if (lastSupplementDto != null && lastSupplementDto.SuppStateInd != "C")
            {
                CodeTableDto transactionState = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", lastSupplementDto.SuppTypeInd);
                string value = ctx.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? transactionState.TableE : transactionState.TableF;
                if (StringUtil.equalsIgnoreCaseOr(ctx.CurrentAction, ODOWConstants.PermitSupplementType.BULK_CPR, ODOWConstants.PermitSupplementType.BULK_HPT))
                {
                    value = StringUtil.equalsIgnoreCase(lastSupplementDto.SuppTypeInd, "CPR") ? Resources.Text.lblBulkAmendment : Resources.Text.lblBulkHold;

                }
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4125, value).getMessage();
                this.CustomValidator.IsValid = false;
                return;
            }

            // The row must belong to the latest supplement's application. The comparison is on
            // text, so the integer's ToString form must equal the label text exactly.
            if (!StringUtil.equalsIgnoreCase(lastSupplementDto.ApplicationNbr.ToString(), applicationNbr))
            {
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4505).getMessage();
                this.CustomValidator.IsValid = false;
                return;
            }

            // For CPR and HPT, a row that is the destination of a bulk transaction with the same
            // sequence number is refused, labelled by the source supplement's type.
            if (StringUtil.equalsIgnoreCaseOr(ctx.getIrpFunction(), "CPR", "HPT"))
            {
                if (mcsOdowBulkTransactionDto != null)
                {
                    string value = StringUtil.equalsIgnoreCase(sourceSupplement.SuppTypeInd, "CPR") ? Resources.Text.lblBulkAmendment : Resources.Text.lblBulkHold;
                    if (mcsOdowBulkTransactionDto != null && sequenceNo == mcsOdowBulkTransactionDto.SupSeqNbr)
                    {
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4125, value).getMessage();
                        this.CustomValidator.IsValid = false;
                        return;

                    }
                }
            }


            if (mcsOdowBulkTransactionDto != null && lastSupplementDto != null && lastSupplementDto.SuppStateInd != "C")
            {
                CodeTableDto transactionState = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", lastSupplementDto.SuppTypeInd);
                string value = ctx.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? transactionState.TableE : transactionState.TableF;

                // fix for ODQA Defect ID 144029 for displaying error message
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4125, value).getMessage();
                this.CustomValidator.IsValid = false;
                return;
            }
            DateTime? holdExpiryDate;
            // The parse is day-first, so 05/03 in the text is the fifth day of the third month. An
            // empty expiry becomes DateTime.MinValue, which the checks below treat as no expiry.
            if (!permitExpiryDate.Trim().Equals(string.Empty))
            {
                holdExpiryDate = Convert.ToDateTime(permitExpiryDate, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/"));
                holdExpiryDate = ((DateTime)holdExpiryDate).Date;
            }
            else
            {
                holdExpiryDate = DateTime.MinValue;
            }
            // Expired permits are refused with GEN4114 for every function, except amendments of a
            // permit in status H, which are checked against the hold end date instead. A permit
            // that expires today still passes.
            if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {

                if (odPermitDto.PermitStatus.Trim() != "H")
                {
                    if (holdExpiryDate != DateTime.MinValue)
                    {
                        if (holdExpiryDate.Value.Date < DateTime.Today.Date)
                        {
                            this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4114).getMessage();
                            this.CustomValidator.IsValid = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                if (holdExpiryDate != DateTime.MinValue)
                {
                    if (holdExpiryDate.Value.Date < DateTime.Today.Date)
                    {
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4114).getMessage();
                        this.CustomValidator.IsValid = false;
                        return;
                    }
                }
            }
            // An amendment on a permit in status H is refused with GEN4140 once today is past the
            // latest supplement's hold end date; on the end date itself it passes.
            if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), ODOWConstants.PermitSupplementType.AMEND_PERMIT) && odPermitDto.PermitStatus.Trim() == "H")
            {
                DateTime todaysDate = DateTime.Now;
                // defect 263556
                if (todaysDate.Date > lastSupplementDto.HoldEndDate)
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4140).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
            }
            // Amendment options are checked against the permit category and collected rather than
            // returned, so several can show together. Date change needs SINGLE; load dimension
            // change needs SINGLE, PROJECT, ANNUAL or VCE; route change needs SINGLE or PROJECT.
            if (StringUtil.equalsIgnoreCase(ctx.IrpFunction, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                if (chkDateChange.Checked && !StringUtil.equalsIgnoreCase(permitCategory, ODOWConstants.PermitCategory.SINGLE))
                {
                    //IRP - A date change supplement type has not been enabled for this permit.
                    appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4116, this.lblDateChange.Text));
                }
                if (chkLoadDimensionChange.Checked && !(StringUtil.equalsIgnoreCaseOr(permitCategory, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.VCE)))
                {
                    // The inner test lets through a CERTIFICATE whose code is in the single trip
                    // batch list. Any other category outside the allowed set, or a certificate not
                    // in the list, adds GEN4116.
                    if (!StringUtil.equalsIgnoreCase(permitCategory, ODOWConstants.PermitCategory.CERTIFICATE) || !ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(permitCode))
                    {
                        //IRP - A dimension change supplement type has not been enabled for this permit.
                        appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4116, this.lblLoadDimensionChange.Text));
                    }
                }
                // Route change uses the same certificate exception as load dimension change, but
                // over the narrower SINGLE and PROJECT set.
                if (chkRouteChange.Checked && !(StringUtil.equalsIgnoreCaseOr(permitCategory, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT)))
                {
                    if (!StringUtil.equalsIgnoreCase(permitCategory, ODOWConstants.PermitCategory.CERTIFICATE) || !ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(permitCode))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4116, this.lblRouteChange.Text));
                    }
                }
            }
            // Renewal checks. The variable expiryDateMonth holds the row's effective date; an
            // empty effective date becomes DateTime.MinValue and passes the first test.
            if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "PERMIT_RENEWAL"))
            {
                DateTime expiryDateMonth = permitEffectiveDate.Trim().Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(permitEffectiveDate, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/"));
                // An effective date later than now means the permit term has not started yet, and
                // renewal stops with GEN4159.
                if (expiryDateMonth > DateTime.Now)
                {
                    //Condition: You cannot renew a permit prior to the current month. 
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4159).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
                //get renew permit settings for baserivsdiciton
                CdPermitDefinitionDto renewPermitrDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCode, 105, cdPermitTypesDto.PermitSeqNbr);
                //ODDATA000446307 - when renew permit is not enabled for the given permitcode we should not allow  user to renew..
                if ((renewPermitrDto == null)|| (renewPermitrDto != null && renewPermitrDto.PropertyValue.ToUpper().Equals(Constants.NO)))
                {
                    //IRP - Permit renewal is not web enabled for this permit type.
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4116, this.lblHeaderTitle.Text).getMessage();
                    // Renewal needs definition entry 105 to exist and its value, upper-cased, not
                    // to equal Constants.NO. Otherwise GEN4116 names the page header.
                    this.CustomValidator.IsValid = false;
                    return;
                }
                // When the effective and expiry dates fall in the same month, the expiry must be
                // that month's last day. In a 30-day month an expiry on the 29th fails with
                // GEN4146 and one on the 30th passes; different months skip the test.
                if (expiryDateMonth != DateTime.MinValue && expiryDateMonth.Year == holdExpiryDate.Value.Year && expiryDateMonth.Month == holdExpiryDate.Value.Month && (holdExpiryDate.Value.Day != DateTime.DaysInMonth(expiryDateMonth.Year, expiryDateMonth.Month)))
                {
                    //Condition: The Permit Effective Date for the Permit Renewal must either be the first or last day of the month.
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4146).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
                //Condition: To renew this permit you are required to amend the transaction to show a new expiry date.
                if (odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(accountNo, permitCode, permitYear, sequenceNo, ODOWConstants.PermitSupplementType.AMEND_PERMIT, permitMm).Count > 0)
                {
                    // Any existing supplement of the AMEND_PERMIT type on this permit stops
                    // renewal with GEN4142.
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4142).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
                ODSupplementDto nxtyearsupp = null;

                // An existing next-year renewal stops the pick: GEN4307 when it is in state C,
                // GEN4117 otherwise.
                nxtyearsupp = odowServiceLocator.getODSupplementService().getNextYearRenewalSupplement(accountNo, permitCode, permitYear, sequenceNo, permitMm, 0);
                if (nxtyearsupp != null)
                {
                    //Condition: You have already renewed this permit or have AMEND type transaction in Contract and Hold state for the current month.
                    if (StringUtil.equalsIgnoreCase(nxtyearsupp.SuppStateInd, "C"))
                    {
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4307).getMessage();
                    }
                    else
                    {
                        this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4117).getMessage();
                    }
                    this.CustomValidator.IsValid = false;
                    return;
                }
                // Renewal is open only within RenewalDays of expiry. With 30 days and an expiry 40
                // days away, today plus 30 falls before the expiry and GEN4115 is collected. An
                // expiry 20 days away passes. Exactly 30 days away compares equal and is also
                // collected.
                int renewalDays = Convert.ToInt32(ODOWSettings.RenewalDays);
                if (DateTime.Now.Date.AddDays(renewalDays).CompareTo(holdExpiryDate) <= 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4115, renewalDays.ToString()).getMessage());
                }
            }
            if (!StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CANCELLATION_OO"))
            {
                // Except for cancellation, when the first client matching the account is a CVOR
                // record with a nonzero parent RIN, the registrant service is called with
                // appErrors. Anything it records there then blocks the pick at SetValidateMessage.
                List<EntClientDto> resultList = odowServiceLocator.getAccountService().getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(accountNo, string.Empty, -1, string.Empty);
                if (resultList.Count > 0 && (StringUtil.equalsIgnoreCase(resultList[0].RinCoveInd, Constants.RinCvorInd.CVOR) && resultList[0].ParentRin != 0))
                {
                    VELLENOServiceFactory.getVELLENOService().getRegistrantInfo(resultList[0].ParentRin, null, appErrors, Constants.MessageType.WS);
                }
            }

            if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), ODOWConstants.PermitSupplementType.AMEND_PERMIT) || StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "RPT") || StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "HPT"))
            {

                // Each of the three functions maps to a supplement type, an enable entry, a label
                // and a limit entry: amendment CPR 106/107, replacement RPT 108/109, hold HPT
                // 111/113. The outer test guarantees that one branch sets them, so the -1 defaults
                // are never used.
                int? tempFieldIrp = -1;
                string tempMessage = "";
                int NumberofAmendmentandReplacementandHold = -1;
                string NumberofAmendmentandReplacementandHoldstring = "";
                if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                {
                    NumberofAmendmentandReplacementandHoldstring = "CPR";
                    tempFieldIrp = 106;
                    tempMessage = Resources.Text.hdrAmendment;
                    NumberofAmendmentandReplacementandHold = 107;
                }
                else if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "RPT"))
                {
                    NumberofAmendmentandReplacementandHoldstring = "RPT";
                    tempFieldIrp = 108;
                    tempMessage = Resources.Text.hdrReplacement;
                    NumberofAmendmentandReplacementandHold = 109;
                }
                else if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "HPT"))
                {
                    NumberofAmendmentandReplacementandHoldstring = "HPT";
                    tempFieldIrp = 111;
                    tempMessage = Resources.Text.hdrHold;
                    NumberofAmendmentandReplacementandHold = 113;
                }
                CdPermitDefinitionDto actionTypeDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCode, (int)tempFieldIrp, cdPermitTypesDto.PermitSeqNbr);
                // The function's enable entry must exist and must not equal Constants.NO once
                // upper-cased; otherwise GEN4116 names the function.
                if (actionTypeDto == null || (actionTypeDto != null && actionTypeDto.PropertyValue.ToUpper().Equals(Constants.NO)))
                {
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4116, tempMessage).getMessage();
                    this.CustomValidator.IsValid = false;
                    return;
                }
                // The count limit applies to external users for all three functions, and to
                // internal users only for hold and replacement. Internal amendments go through the
                // overridable check further down.
                if (!ctx.IsInternal || StringUtil.equalsIgnoreCaseOr(ctx.getIrpFunction(), "HPT", "RPT"))
                {
                    string maxNoOfAmendmentorReplacementorHold = "";
                    if (isMaxNoOfAmendmentorReplaceorHoldReached(accountNo, permitCode, permitYear, sequenceNo, ref maxNoOfAmendmentorReplacementorHold, (int)NumberofAmendmentandReplacementandHold, NumberofAmendmentandReplacementandHoldstring, permitMm, cdPermitTypesDto.PermitSeqNbr))
                    {
                        //IRP - The number of amendment/hold/replacements has exceeded the set maximum for this permit type.
                        appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4126, tempMessage, maxNoOfAmendmentorReplacementorHold));
                    }
                }
            }
            // The pick continues only when nothing was collected. Otherwise SetValidateMessage has
            // already shown the combined errors, and the method ends without a redirect.
            if (SetValidateMessage(appErrors))
            {
                #region override macro apply
                // An internal amendment past the limit needs an override. OverrideAuthenticator1
                // receives the overridable error, and until it reports IsAuthenticated the pick
                // stops with that message and the control visible. Once it is authenticated, the
                // control is hidden and the pick proceeds.
                if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CPR") && ctx.IsInternal)
                {
                    AppErrors overridableErrors = new AppErrors();
                    string maxNoOfAmendmentorReplacementorHold = "";
                    if (isMaxNoOfAmendmentorReplaceorHoldReached(accountNo, permitCode, permitYear, sequenceNo, ref maxNoOfAmendmentorReplacementorHold, 107, "CPR", permitMm, cdPermitTypesDto.PermitSeqNbr))
                    {
                        overridableErrors.addAppError(new AppError("OVERRIDE AMENDMENT", IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4126, Resources.Text.hdrAmendment, maxNoOfAmendmentorReplacementorHold).getMessage(), false, true));
                    }

                    if (AppUtil.extractOverridableErrors(overridableErrors) != null)
                    {
                        OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(overridableErrors);
                        if (OverrideAuthenticator1.IsAuthenticated)
                        {
                            OverrideAuthenticator1.Visible = false;
                            if (AppUtil.extractErrors(appErrors) != null)
                            {
                                this.CustomValidator.IsValid = false;
                                this.CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);//display warnings
                            }
                        }
                        else
                        {
                            this.CustomValidator.IsValid = false;
                            OverrideAuthenticator1.Visible = true;
                            this.CustomValidator.ErrorMessage = AppUtil.extractString(overridableErrors);
                            this.CustomValidator.IsValid = false;
                            return;
                        }
                    }
                }
                #endregion

                // Stores the selected permit key in the session context for the next pages.
                // PermitCd is assigned twice, and the row's code, assigned later, is the value
                // kept.
                ctx.setCan(accountNo);
                ctx.setPermitAccountNo(accountNo);
                ctx.PermitCd = (cdPermitTypesDto.PermitCd);
                Session["PermitCd"] = permitCode;
                ctx.CopyFrmPermitYear = permitYear;
                ctx.CopyFrmPermitSupSeqNbr = sequenceNo;
                ctx.CopyFrmPermitMm = permitMm;
                ctx.Can = accountNo;
                ctx.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
                ctx.PermitSupSeqNo = sequenceNo;
                ctx.PermitCd = permitCode;
                ctx.PermitMm = permitMm;
                ctx.PermitCategory = permitCategory.Trim();
                // Renewal is renamed RWC and cancellation CPT before the insert test and the
                // PMTTRNS lookup, so both of those use the new codes. Renewal also records the
                // supplement number to copy from.
                if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "PERMIT_RENEWAL"))
                {
                    ctx.CopyFrmPermitSupNbr = Convert.ToInt16(supplementNo);
                    ctx.SupplementNbr = supplementNo;
                    ctx.setIrpFunction("RWC");
                    ctx.CurrentAction = "RWC";
                }
                else
                {
                    if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CANCELLATION_OO"))
                    {
                        ctx.setIrpFunction("CPT");
                        ctx.CurrentAction = "CPT";
                    }
                }
                if (StringUtil.equalsIgnoreCaseOr(ctx.getIrpFunction(), "CPR", "RPT", "HPT", "CPT"))
                {
                    // CPR, RPT, HPT and CPT create their new supplement here; RWC inserts later
                    // through the OPT branches below.
                    newSupplementInsert(accountNo, permitCode, permitYear, sequenceNo, supplementNo, permitMm, cdPermitTypesDto.PermitSeqNbr);
                }
                CodeTableDto transactionCode = null;
                // The description is the code, a spaced dash, then the text: for RPT it reads "RPT
                // - " followed by the code table text in the user's language.
                transactionCode = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ctx.getIrpFunction());
                if (ctx.UserLanguagePref.Equals("F"))
                {
                    ctx.setSupplementDesc(transactionCode.TableCode + " - " + transactionCode.TableF);
                }
                else
                {
                    ctx.setSupplementDesc(transactionCode.TableCode + " - " + transactionCode.TableE);
                }
                // The violation message is appended to the existing ctx.AppErrors, unlike
                // update-permit mode, which replaces it. In both cases it travels with the session
                // context.
                if (odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountNo).ViolationF == "Y")
                {
                    appErrors = new AppErrors();
                    appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4111).getMessage(), false));
                    ctx.AppErrors.addAppErrors(appErrors);
                }
                if (StringUtil.equalsIgnoreCase(ODOWConstants.PermitCategory.VCE, permitCategory))
                {
                    DateTime dateTime = DateTime.Now;
                    // For a VCE permit, other supplements that match this permit number through
                    // the special field as of now, excluding the cancel type, produce GEN4510. The
                    // message lists their ActiveSupplements values joined with commas, such as "2,
                    // 5".
                    List<ODSupplementDto> vceValidationDtoResultSet = odowServiceLocator.getPermitService().gtPermitDtoListBySpecialFieldValue(permitNo, dateTime);
                    vceValidationDtoResultSet = vceValidationDtoResultSet.Where(dto => dto.SuppTypeInd != ODOWConstants.PermitSupplementType.CANCEL_PERMIT).ToList();
                    if (vceValidationDtoResultSet.Count > 0)
                    {
                        string strSupNbr = string.Join(", ", vceValidationDtoResultSet.Select(dto => dto.ActiveSupplements.ToString())) ?? string.Empty;

                        appErrors = new AppErrors();
                        appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4510, strSupNbr).getMessage(), false));
                        ctx.AppErrors.addAppErrors(appErrors);
                    }
                }

                // Response.Redirect with false does not end the response, so each branch either
                // returns or is the last statement that runs.
                if (StringUtil.equalsIgnoreCaseOr(ctx.getIrpFunction(), "HPT", "CPT"))
                {
                    if (StringUtil.equalsIgnoreCase(ctx.CurrentAction, ODOWConstants.PermitSupplementType.BULK_HPT))
                    {
                        Response.Redirect("~/Permit/PermitDetails.aspx", false);
                        return;
                    }
                    else
                    {
                        Response.Redirect("~/Billing/Billing.aspx", false);
                        return;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CPR"))
                {
                    // dateChange is set when date change is unchecked but load dimension or route
                    // change is checked; loadDimensionChange is set when load dimension is
                    // unchecked but date or route change is checked. Load dimension checked
                    // without date change goes to LoadDimensionDetails, route change alone goes to
                    // automated routing, and every other mix, including none, goes to
                    // PermitDetails.
                    bool dateChange = false;
                    bool loadDimensionChange = false;

                    if (!chkDateChange.Checked)
                    {
                        if (chkLoadDimensionChange.Checked || chkRouteChange.Checked)
                        {
                            dateChange = true;
                        }
                    }
                    if (!chkLoadDimensionChange.Checked)
                    {
                        if (chkDateChange.Checked || chkRouteChange.Checked)
                        {
                            loadDimensionChange = true;
                        }
                    }

                    if (dateChange && !loadDimensionChange)
                    {
                        // This one-argument overload ends the response.
                        Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx");
                    }
                    else
                        if (dateChange && loadDimensionChange)
                    {
                        PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(ODOWConstants.Pages.FORWARD_TO_ROUTING_AUTOMATED), false, false, true);
                    }
                    else
                    {
                        Response.Redirect("~/Permit/PermitDetails.aspx", false);
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(ctx.getIrpFunction(), "RPT"))
                {
                    Response.Redirect("~/Permit/Verification.aspx", false);
                }
                else if (StringUtil.equalsIgnoreCaseOr(ctx.getIrpFunction(), "RWC"))
                {
                    // RWC chooses its flow from definition entry 153 for the permit code and
                    // sequence now held in the session context.
                    string cptFlag = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ctx.PermitCd, 153, ctx.PermitSeqNbr).PropertyValue;
                    // pass SUPPLEMENT object instead
                    if (StringUtil.equalsIgnoreCase(cptFlag, "OPT-3"))
                    {
                        // OPT-3 copies the general and load dimension entries from the latest
                        // supplement inside one ReadCommitted transaction whose timeout is
                        // TransactionTimeout minutes. Complete commits when the scope is disposed;
                        // an exception before it rolls both inserts back.
                        TransactionOptions transaction_Scope_Option = new TransactionOptions();
                        transaction_Scope_Option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        transaction_Scope_Option.Timeout = new TimeSpan(0, (int)ODOWSettings.TransactionTimeout, 0);
                        using (TransactionScope objTransScope = new TransactionScope(TransactionScopeOption.Required, transaction_Scope_Option))
                        {
                            //insert into supplement related tables
                            odowServiceLocator.getODSupplementService().doInsertGeneralScreenEntry(lastSupplementDto, Request.UserHostAddress);
                            odowServiceLocator.getODSupplementService().doInsertLoadDimensionScreenEntry(lastSupplementDto, ctx, Request.UserHostAddress);
                            objTransScope.Complete();
                        }
                        // After the OPT-3 redirect, the method returns so the OPT-2 check below
                        // does not run.
                        PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(ODOWConstants.Pages.FORWARD_TO_ROUTING_AUTOMATED), false, false, true);
                        return;
                    }

                    // cptFlag = "OPT-2" AND Forward to Additional Conditions
                    if (StringUtil.equalsIgnoreCase(cptFlag, "OPT-2"))
                    {
                        // OPT-2 writes the general, load dimension and conditions entries, but
                        // only for the ANNUAL code. For any other code, OPT-2 inserts nothing and
                        // issues no redirect, so the page renders again.
                        if (StringUtil.equalsIgnoreCase(ctx.PermitCd, ODOWConstants.PermitCodes.ANNUAL))
                        {
                            TransactionOptions transaction_Scope_Option = new TransactionOptions();
                            transaction_Scope_Option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                            transaction_Scope_Option.Timeout = new TimeSpan(0, (int)ODOWSettings.TransactionTimeout, 0);
                            using (TransactionScope objTransScope = new TransactionScope(TransactionScopeOption.Required, transaction_Scope_Option))
                            {
                                //insert into supplement related tables
                                odowServiceLocator.getODSupplementService().doInsertGeneralScreenEntry(lastSupplementDto, Request.UserHostAddress);
                                odowServiceLocator.getODSupplementService().doInsertLoadDimensionScreenEntry(lastSupplementDto, ctx, Request.UserHostAddress);
                                odowServiceLocator.getODSupplementService().doInsertConditionsScreenEntry(lastSupplementDto, ctx, Request.UserHostAddress);
                                objTransScope.Complete();
                            }
                            Response.Redirect("~/Permit/Verification.aspx", false);
                        }
                    }
                    else
                        if (StringUtil.equalsIgnoreCase(ctx.PermitCategory, ODOWConstants.PermitCategory.SVC))
                    {
                        TransactionOptions transaction_Scope_Option = new TransactionOptions();
                        transaction_Scope_Option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        transaction_Scope_Option.Timeout = new TimeSpan(0, (int)ODOWSettings.TransactionTimeout, 0);
                        using (TransactionScope objTransScope = new TransactionScope(TransactionScopeOption.Required, transaction_Scope_Option))
                        {
                            //insert into supplement related tables
                            odowServiceLocator.getODSupplementService().doInsertGeneralScreenEntry(lastSupplementDto, Request.UserHostAddress);
                            odowServiceLocator.getODSupplementService().doInsertSVCScreenEntry(lastSupplementDto, ctx, Request.UserHostAddress);
                            odowServiceLocator.getODSupplementService().doInsertConditionsScreenEntry(lastSupplementDto, ctx, Request.UserHostAddress);
                            objTransScope.Complete();
                        }
                        Response.Redirect("~/Permit/Verification.aspx", false);
                    }
                    else
                            if (StringUtil.equalsIgnoreCase(ctx.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE))
                    {
                        TransactionOptions transaction_Scope_Option = new TransactionOptions();
                        transaction_Scope_Option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        transaction_Scope_Option.Timeout = new TimeSpan(0, (int)ODOWSettings.TransactionTimeout, 0);
                        using (TransactionScope objTransScope = new TransactionScope(TransactionScopeOption.Required, transaction_Scope_Option))
                        {
                            //insert into supplement related tables
                            odowServiceLocator.getODSupplementService().doInsertGeneralScreenEntry(lastSupplementDto, Request.UserHostAddress);
                            objTransScope.Complete();
                        }
                        Response.Redirect("~/Permit/Verification.aspx", false);
                    }
                    else
                    {
                        // no additional conditions forward to Verification.aspx
                        Response.Redirect("~/Permit/Verification.aspx", false);
                    }
                }
                else
                {
                    // Any other function name lands on PermitDetails.
                    Response.Redirect("~/Permit/PermitDetails.aspx", false);
                }
            }
        }

        /// <summary>
        /// Reads the definition entry given by the id and returns its value through the ref string
        /// for the message. It then counts existing supplements of the given type for the permit
        /// and reports the limit reached when the count is at least that value: a limit of 3 with 3
        /// supplements returns true, with 2 it returns false.
        /// </summary>
        private bool isMaxNoOfAmendmentorReplaceorHoldReached(int accountno, string permitcode, short permityear, int seqno, ref string maxNoOfAmendmentorReplacementorHold, int NoofamenmentorReplacemntorHold, string SuppTypeInd, short permitMm, int permitSeqNbr)
        {
            // For defect 148477
            // get the total Number for amendment or replacement allowed for this permit type (cd_permit_definition table)
            // for a particular Account, type, year and sequence number, from the Supplement file get the total number of Amendment and Replacement done. 
            // if total number Amendment and Replacement not equals to the Number allowed for this permittype, user can do Amendment or replacement else
            // display the error message.
            CdPermitDefinitionDto cdPermitDefinition = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitcode, NoofamenmentorReplacemntorHold, permitSeqNbr);
            List<ODSupplementDto> Supplimentdto = odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(accountno, permitcode, permityear, seqno, SuppTypeInd, permitMm);
            maxNoOfAmendmentorReplacementorHold = cdPermitDefinition.getPropertyValue();

            return Supplimentdto.Count >= StringUtil.ConvertToInt(cdPermitDefinition.getPropertyValue());
        }

        /// <summary>
        /// Loads the exact supplement by its full key, including the supplement number. If it
        /// exists, the method records the old supplement number and permit definition sequence,
        /// sets hold dates for HPT, copies the amendment options for CPR, and hands the supplement
        /// and the permit to the service's insert. If it is missing, the call does nothing.
        /// </summary>
        private void newSupplementInsert(int accountNbr, string permitCd, short permitYr, int seqNum, short supNbr, short permitMm, int permitSeqNbr)
        {

            SessionContext ctx = ODOWSettings.SessionContext;
            ODSupplementDto odSupplementDto = null;

            // get supplement data to create a new supplement entry
            odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitYr, seqNum, supNbr, permitMm);

            if (odSupplementDto != null)
            {
                // fix for ODQA Defect Id  LOW Low 145302
                // set context attributes
                ctx.setOldSupplementNbr(odSupplementDto.SuppNbr);
                Session["oldPermitDefSeqnbr"] = odSupplementDto.PermitDefSeqNbr;

                //calculate HoldStartDate and HoldEndDate
                // defect 263558
                if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "HPT"))
                {
                    // A hold starts today, with the time part dropped.
                    odSupplementDto.HoldStartDate = DateTime.Now.Date; //Defect 151090, this should give today date
                    CdPermitDefinitionDto cdPermitDefinitionHptpropertyValue = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCd, 112, permitSeqNbr);
                    if (cdPermitDefinitionHptpropertyValue != null)
                    {
                        // The value of entry 112 is read as a count and a unit, taken before the
                        // first dash. "10 D" ends the hold nine days after today, so ten days
                        // counting today; "1 Y" ends it one day short of a year. Any other unit
                        // leaves the end date as loaded.
                        string[] splitString = cdPermitDefinitionHptpropertyValue.PropertyValue.Split('-')[0].Split(' ');

                        if (splitString[1] == "D")
                        {
                            odSupplementDto.HoldEndDate = DateTime.Now.AddDays(StringUtil.ConvertToDouble(splitString[0]) - 1).Date;

                        }
                        else if (splitString[1] == "Y")
                        {
                            odSupplementDto.HoldEndDate = DateTime.Now.AddYears(StringUtil.ConvertToInt(splitString[0]));
                            odSupplementDto.HoldEndDate = odSupplementDto.HoldEndDate.AddDays(-1).Date;
                        }
                    }
                }
                if (StringUtil.equalsIgnoreCase(ctx.getIrpFunction(), "CPR"))
                {
                    // The amendment checkboxes are copied into the session context so later pages
                    // know which changes were asked for.
                    ctx.DateChange = chkDateChange.Checked;
                    ctx.LoadDimensionChange = chkLoadDimensionChange.Checked;
                    ctx.RouteChange = chkRouteChange.Checked;
                }
                ODPermitDto odPemrit = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCd, permitYr, seqNum, permitMm);

                // The service inserts the new supplement using the session context, the loaded
                // supplement with any hold dates set above, and the permit record.
                odowServiceLocator.getODSupplementService().newSupplementInsert(ctx, odSupplementDto, odPemrit);

            }
        }
        /// <summary>
        /// Clicking the current sort column flips its direction. Clicking a new column also flips
        /// the current direction rather than resetting it: ascending on A, then clicking B, gives B
        /// descending, and clicking B again gives ascending. The search then reloads from page 1.
        /// </summary>
        protected void SupplementGV_Sorting(object sender, GridViewSortEventArgs e)
        {
            logger.debug("Entering in TransactionSearch.SupplementGV_Sorting()");



            if (GridPager.ControlSortExpression == e.SortExpression)
            {
                GridPager.ControlSortDirection = (GridPager.ControlSortDirection == SortDirection.Descending) ? SortDirection.Ascending : SortDirection.Descending;
            }
            else
            {
                GridPager.ControlSortExpression = e.SortExpression;
                if (GridPager.ControlSortDirection == SortDirection.Ascending)
                {
                    GridPager.ControlSortDirection = SortDirection.Descending;
                }
                else
                {
                    GridPager.ControlSortDirection = SortDirection.Ascending;
                }
            }
            OnNavigate_Handler(this.GridPager, 1);

            logger.debug("Ending in TransactionSearch.SupplementGV_Sorting()");
        }
        /// <summary>
        /// Serves pager navigation and sorting. It maps the pager's sort expression against the
        /// column list below, runs the search again for the requested page, applies the same permit
        /// number rewrite as the first search, and binds only while the validator is valid.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            int totalCount = -1;
            string sortExp = sender.ControlSortExpression;

            SortDirection sortDir = sender.ControlSortDirection;
            // These are the database column names the pager's sort expression is matched against.
            string[] clmToSrt = new string[] { "ACCOUNT_NBR", "PERMIT_CCYY", "PERMIT_CD", "PERMIT_NAME", "APPLICATION_NBR", "PERMIT_NBR", "BUS_NAME", "PERMIT_EFF_DT", "PERMIT_EXP_DT" };
            sortExp = GridPager.getSortExpressionsForGrid(sortExp, clmToSrt);

            bool IsTimeOut = false;
            DataSet dt = getSupplementDataDs(ref totalCount, navigateTo, sortExp, sortDir, out IsTimeOut);
            // dt is null when every search field is blank, so the loop is skipped then. The
            // permit-number rewrite must match ProceedBtn_Click so
            // paged and sorted results show the same numbers as the first page.
            if (dt != null)
            foreach (DataRow item in dt.Tables[0].Rows)
            {
                if (item["ORIGINAL_APPLICATION_F"].ToString() == "Y" && (StringUtil.ConvertToInt(item["NBR_OF_IDENTICAL_PERMIT"].ToString()) > 1))
                {
                    item["PERMIT_NBR"] = odowServiceLocator.getPermitService().getPermitNbrByApplicationNbr(StringUtil.ConvertToInt(item["APPLICATION_NBR"].ToString()), item["PERMIT_NBR"].ToString(), true);
                }
            }
            // A blank search or a timeout marks the validator invalid inside getSupplementDataDs,
            // and the grid is then not rebound.
            if (CustomValidator.IsValid)
                this.GridPager.Execute(dt, totalCount, navigateTo, sortDir, sortExp);
        }
        /// <summary>
        /// Reads the search boxes and turns blanks into sentinels: -1 for numbers, the empty string
        /// for text, DateTime.MinValue for dates. It then asks the supplement service for one page,
        /// with totalCount and IsTimeOut coming back through ref and out. When every criterion is
        /// blank it returns null without calling the service.
        /// </summary>
        private DataSet getSupplementDataDs(ref int totalCount, int CurrentIndex, string sortExpression, SortDirection sortDirection,
            out bool IsTimeOut)
        {
            SessionContext ctx = UtilSettings.SessionContext;

            int accountNo = this.AccountnoTxt.Text.Trim().Length == 0 ? -1 : Convert.ToInt32(this.AccountnoTxt.Text.Trim());
            short permityear = this.PermityearTxt.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(this.PermityearTxt.Text.Trim());
            string permitNo = this.txtPermitNbr.Text.Trim();
            string permitcode = this.ddlPermitCode.SelectedValue.Trim();
            string legalName = this.RegNameTxt.Text.Trim().Length == 0 ? string.Empty : Convert.ToString(this.RegNameTxt.Text.Trim());
            // A permit code starting with VC drops both expiry dates from the query, even when
            // they are typed.
            DateTime expiryDateFrom = this.txtExpiryFrom.Text.Trim().Length == 0 || permitcode.StartsWith("VC") ? DateTime.MinValue : StringUtil.ConvertToDateTime(this.txtExpiryFrom.Text.Trim());
            DateTime expiryDateTo = this.txtExpiryTo.Text.Trim().Length == 0 || permitcode.StartsWith("VC") ? DateTime.MinValue : StringUtil.ConvertToDateTime(this.txtExpiryTo.Text.Trim());
            // The application number box supplies the NCSNBR argument.
            int NCSNBR = this.txtApplicationNbr.Text.Trim().Length == 0 ? -1 : Convert.ToInt32(this.txtApplicationNbr.Text.Trim());

            DataSet ds = null;
            IsTimeOut = false;
            // The same all-blank test as the validator, written with isEmptyTrim. It likewise sets
            // GEN4001, clears the grid and hides the pager.
            if (StringUtil.isEmptyTrim(AccountnoTxt.Text) && StringUtil.isEmptyTrim(PermityearTxt.Text.Trim()) && StringUtil.isEmptyTrim(txtPermitNbr.Text) && (StringUtil.isEmptyTrim(permitcode))
                && StringUtil.isEmptyTrim(RegNameTxt.Text) && StringUtil.isEmptyTrim(txtExpiryFrom.Text) && StringUtil.isEmptyTrim(txtExpiryTo.Text) && StringUtil.isEmptyTrim(txtApplicationNbr.Text))
            {
                this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4001).getMessage();
                this.CustomValidator.IsValid = false;
                this.SupplementGV.DataSource = null;
                this.SupplementGV.DataBind();
                this.GridPager.Visible = false;
            }
            else
            {
                // An empty sort means APPLICATION_NBR, the same column ProceedBtn_Click passes to
                // the pager.
                if (StringUtil.equalsIgnoreCase(sortExpression, string.Empty))
                {
                    sortExpression = "APPLICATION_NBR";

                }
                int pageSize = ODOWSettings.BlockSize;
                string lang = ctx.UserLanguagePref;
                IsTimeOut = false;
                string CurrentAction = ctx.CurrentAction;
                ds = odowServiceLocator.getODSupplementService().getSupplementData(accountNo,
                    permityear, permitNo, permitcode, legalName, string.Empty, NCSNBR, expiryDateFrom, expiryDateTo, 0,CurrentIndex,
                    sortExpression,
                    sortDirection,
                    pageSize, ref totalCount, lang, CurrentAction, out IsTimeOut);
                // A timeout sets GEN4128 and marks the validator invalid, which also makes
                // OnNavigate_Handler skip binding.
                if (IsTimeOut)
                {
                    this.CustomValidator.IsValid = false;
                    this.CustomValidator.ErrorMessage = IrpSettings.ApplicationMessages(ODOWConstants.Messages.GEN4128).getMessage();
                }
            }
            return ds;
        }
        #endregion Events
    }
}

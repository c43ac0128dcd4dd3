/*
 * Lets a user search permits, shipping documents or renewal notices, pick grid rows and regenerate
 * the chosen document as a PDF. The PDF is then shown in a popup, emailed, faxed, or, for delivery
 * type P, recorded as credential assignments and handed to a client-side websocket call. The
 * session's IrpFunction value picks the mode, and Page_Load, Fillgridview and btnGenerate_Click
 * each branch on it. btnSearch_Click clears the ViewState list RowsSelected and calls Fillgridview
 * for page one. OnNavigate_Handler, used for sorting and paging, first merges the page's
 * checkboxes into that list, and RePrintGrd_RowDataBound restores checks from it. Each grid row
 * carries a string built by GetCommandArg, which btnGenerate_Click and RePrintGrd_RowCommand read
 * back by position, so these methods share one field order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using GenServiceLayer.service;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Permit.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using Newtonsoft.Json.Linq;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

namespace WebApp.Reprint
{
    public partial class ReprintPermit : McsPage
    {
        /// <summary>
        /// Field separator for the row strings built by GetCommandArg. The readers split on the
        /// same ODOWConstants.CmndStrSep character, so both sides must change together or every
        /// field index shifts.
        /// </summary>
        private string sepChar = ODOWConstants.CmndStrSep.ToString();

        /// <summary>
        /// Being static, one logger is shared by every instance of the page.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ReprintPermit));

        /// <summary>
        /// Page load Event
        /// </summary>
        /// <param name="sender">Data Class</param>
        /// <param name="e">Arguments Class</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Staring of ReprintPermit.Page_Load()");
            // Controls are set up only on the first GET. On postbacks their state comes back from
            // view state, and refilling the dropdowns here would discard the user's selections.
            if (!IsPostBack)
            {
                base.setPageTitle(Resources.Text.ttlReprintPermit);
                // The mode checks below call ToUpper on IrpFunction, so it must be non-null when
                // this page loads. A value matching none of the three modes leaves the header,
                // grid columns and original checkbox in their declared state.
                SessionContext sessionContext = UtilSettings.SessionContext;

                HelpUtil.setHelpLink(this.btnHelp, sessionContext, "Reprint");

                // Permit mode enables Generate at once, shows the original checkbox and the issue
                // date row, and hides grid column 0 in favour of column 1. The other modes leave
                // Generate to RePrintGrd_RowCommand, which enables it after a row is selected. The
                // column indices follow the grid's column order, so reordering the columns means
                // changing these numbers.
                if (sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                {
                    btnGenerate.Enabled = true;
                    this.chkOriginal.Visible = true;
                    this.lblRightHeader.Text = Resources.Text.lblPermitVCE;
                    this.RePrintGrd.Columns[0].Visible = false;
                    this.RePrintGrd.Columns[1].Visible = true;
                    // The search code uses this row's visibility to decide whether the issue date
                    // text goes into the query. Only this mode makes the row visible.
                    this.trIssueDt.Visible = true;
                    this.lblElecDevType.Text = Resources.Text.lblElecDevTypePmtVce;
                }
                else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintShippingDocSearch".ToUpper()))
                {
                    this.chkOriginal.Visible = false;
                    this.lblRightHeader.Text = Resources.Text.lblShipping;
                    this.RePrintGrd.Columns[0].Visible = true;
                    this.RePrintGrd.Columns[1].Visible = false;
                }
                else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                {
                    this.chkOriginal.Visible = false;
                    this.lblRightHeader.Text = Resources.Text.lblRenewalNotice;
                    // Renewal notices also show grid columns 13 and 14.
                    this.RePrintGrd.Columns[13].Visible = true;
                    this.RePrintGrd.Columns[14].Visible = true;
                    this.RePrintGrd.Columns[0].Visible = true;
                    this.RePrintGrd.Columns[1].Visible = false;
                }

                // The account range validator shows the PERMIT00 application message.
                RangeValAccount.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT00").getMessage();

                // fill permit type list
                CodeTableService codeTableService = GenServiceFactory.getCodeTableService();
                // Permit types are looked up for the base jurisdiction as of today, so the type
                // list can change from one day to the next.
                List<CdPermitTypesDto> permitTypeDtoList = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
                AppUtil.fillDropdownPermitTypeList(ddlPermitVCEType, permitTypeDtoList, true);

                // The pager starts hidden until Fillgridview finds rows. RePrintGrd_Sorting and
                // OnNavigate_Handler read the sort from the pager, while Fillgridview passes
                // APPLICATION_NBR descending itself.
                this.GridPager1.ControlSortDirection = SortDirection.Ascending;
                this.GridPager1.ControlSortExpression = "ACCOUNT_NBR";
                this.GridPager1.Visible = false;

                // Delivery types come from code table DELTYPE. btnGenerate_Click compares the
                // selected code with D (opens a popup), E (emails), F (faxes) and P (inserts
                // credential-assignment records and calls the client websocket).
                List<CodeTableDto> lstCd = codeTableService.getAllCodeTable("DELTYPE");

                // Outside permit mode, code P is dropped, so only permit reprints offer the
                // credential-assignment delivery.
                if (!sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                {
                    lstCd = lstCd.Where(x => x.TableCode != "P").ToList();
                }

                AppUtil.fillDropdownlistWithoutCode(ddlElecDevType, lstCd, false, true);

                AppUtil.setDefaultButton(pnlReprint, btnSearch);
                AppUtil.DoWebProLogicForIrpOO(false, true, txtAccountNbr);

                // For users who are not internal, the dropdown is filled again through
                // getFillDeliverTypes from the same filtered list.
                if (!sessionContext.IsInternal)
                {
                    AppUtil.getFillDeliverTypes(ddlElecDevType, lstCd, false, true, false);
                }
            }
            logger.debug("Ending of ReprintPermit.Page_Load()");
        }

        /// <summary>
        /// button search click event
        /// </summary>
        /// <param name="sender">data class</param>
        /// <param name="e">arguments class</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in ReprintPermit.btnSearch_Click()");
            // Page.IsValid reflects custValReprint_ServerValidate along with the page's other
            // validators; when any fails, no search runs.
            if (Page.IsValid)
            {
                // The list must be reset before Fillgridview binds the grid, because
                // RePrintGrd_RowDataBound reads it during DataBind. Without the reset, rows
                // checked in an earlier search would still show as checked, and btnGenerate_Click
                // would include them.
                this.ViewState["RowsSelected"] = new List<string>();//This stores Grid Selected Records
                Fillgridview();
            }
            logger.debug("Ending in ReprintPermit.btnSearch_Click()");
        }

        /// <summary>
        /// fillgridview
        /// </summary>
        protected void Fillgridview()
        {
            // Runs the search for page one and binds the grid, reporting every problem through
            // custValReprint.
            SessionContext sessionContext = ODOWSettings.SessionContext;

            AppErrors appErrors = new AppErrors();
            // The account must pass validateServiceProvider against the session's service
            // provider. Any error it returns skips the search and falls through to the message
            // check at the end.
            appErrors.addAppErrors(odowServiceLocator.getAccountService().validateServiceProvider(StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()), sessionContext.SrvcProviderCan));

            if (AppUtil.extractErrors(appErrors) == null)
            {
                // Filled by reference with the total match count, which GridPager1 needs to size
                // its pages.
                int totalCount = -1;
                string permitCd = string.Empty;
                // Despite its name, permitCd holds the original-copy flag: Y or N from chkOriginal
                // in permit mode, and empty in the other modes.
                if (sessionContext.IrpFunction == "ReprintPermitSearch")
                {
                    permitCd = chkOriginal.Checked ? "Y" : "N";
                }

                // An empty year is sent as -1. Convert.ToInt16 throws on text that is not a number
                // in short range, so this relies on the year check in
                // custValReprint_ServerValidate having passed first.
                short permityear = txtPermitYear.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(txtPermitYear.Text.Trim());
                DataSet dsPermit = new DataSet();

                // The issue date stays DateTime.MinValue unless the issue date row is visible,
                // which only permit mode makes it.
                DateTime? IssueDate = DateTime.MinValue;
                if (trIssueDt.Visible)
                {
                    IssueDate = StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim());
                }

                bool reprintFlg = false;

                // The supplement number is -1, and page 1 is requested with APPLICATION_NBR
                // descending. When the service sets reprintFlg through the out parameter, the
                // result is not shown.
                dsPermit = odowServiceLocator.getPermitService().getDSForReprintPermit(StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()), permityear, ddlPermitVCEType.SelectedValue.Trim(), txtPermitNo.Text.Trim(), -1, txtLegalName.Text.Trim(), (DateTime)IssueDate, permitCd, 1, "APPLICATION_NBR", SortDirection.Descending, ref totalCount, 0, out reprintFlg);
                // When the service raises reprintFlg, GEN4128 is shown and the grid is not
                // rebound, so any earlier result stays on screen.
                if (reprintFlg)
                {
                    custValReprint.IsValid = false;
                    custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                }
                else
                {
                    // An empty first table hides the grid panel and queues GEN4032, which the
                    // check at the end of the method shows.
                    if (dsPermit.Tables[0].Rows.Count == 0)
                    {
                        pnlReprintGrid.Visible = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));//no records found
                    }
                    else
                    {
                        // The pager receives the data set, count, page and sort before the grid is
                        // bound. DataBind then fires RePrintGrd_RowDataBound for each row, which
                        // reapplies checks from RowsSelected; that list is empty after a new
                        // search.
                        GridPager1.Execute(dsPermit, totalCount, 1, SortDirection.Descending, "APPLICATION_NBR");
                        pnlReprintGrid.Visible = true; GridPager1.Visible = true;
                        RePrintGrd.DataSource = dsPermit;
                        RePrintGrd.DataBind();
                    }
                }
            }
            // Both errors and plain messages mark the validator invalid so that its text appears.
            // This is how the no-records note reaches the user.
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                custValReprint.IsValid = false;
                custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

        /// <summary>
        /// button generate click event 
        /// </summary>
        /// <param name="sender">data class</param>
        /// <param name="e">arguments class</param>
        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            // Re-runs the search, builds the document or documents for the current mode, then
            // delivers them by the selected type. Each refusal sets custValReprint and returns,
            // and info messages are shown the same way at the end.
            if (Page.IsValid)
            {
                logger.debug("Ending in ReprintPermit.btnGenerate_Click()");
                SessionContext sessionContext = ODOWSettings.SessionContext;
                AppErrors appErrors = new AppErrors();

                char[] sepArray = { ODOWConstants.CmndStrSep };
                string strSep = ODOWConstants.CmndStrSep.ToString();
                // A row whose definition property reads Y while the original box is checked sets
                // sprbin, which then stays set for the following rows and for the delivery step.
                // The same test clears isPrintToDisplay, which makes display, email and fax refuse
                // with GEN4166.
                bool sprbin = false, isHIJPermit = false;
                int totalPage = -1;
                bool isOriginal = false; string crt2Name = "", VCENbr = ""; int accountNbr = 0;
                string busName = string.Empty, permitNbr = String.Empty; short PermitCcYy = 0, PermitMm = 0;
                string PermitCd = string.Empty; int PermitSeqNbr = 0, SeqNbr = 0; short SupNbr = 0;
                string supTypeIndVCE = "", sel_File = "", sel_newFile = "";
                string permitType = string.Empty, legalName = string.Empty;
                int SeqNbrVCE = 0;
                string permitCd = "";

                string finTrans = "";
                CdPermitDefinitionDto cd = new CdPermitDefinitionDto();
                // Page count of the last generated report. The report methods write it by
                // reference, and it decides how files are split into pages.
                int totalPageCount = 0;
                bool isPrintToDisplay = true;
                McsOoCredAssignDto oominsert = new McsOoCredAssignDto();
                List<GenUtil.Dto.OO.McsOoCredAssignDto> mcsOoCredAssignList = new List<McsOoCredAssignDto>();
                PermitReport permitReport = new PermitReport();
                // Only permit mode uses the original checkbox; elsewhere isOriginal stays false
                // and the flag passed to the query is empty.
                if (sessionContext.IrpFunction == "ReprintPermitSearch")
                {
                    isOriginal = (chkOriginal.Checked ? true : false);
                    permitCd = chkOriginal.Checked ? "Y" : "N";
                }
                string[] sel_array = hfgridValue.Value.Split(sepArray);
                DataSet ds = new DataSet();
                short permityear = txtPermitYear.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(txtPermitYear.Text.Trim());
                // A blank account becomes 0 here, while Fillgridview passes the converted text
                // straight to the query.
                accountNbr = StringUtil.isNotEmpty(txtAccountNbr.Text.Trim()) ? StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()) : 0;
                // hfSupNbr holds field 8 of the row chosen through RePrintGrd_RowCommand, and with
                // no selection the query gets -1. Convert.ToInt32 throws if the hidden value is
                // not numeric.
                int supNbr = StringUtil.isNotEmpty(hfSupNbr.Value.Trim()) ? Convert.ToInt32(hfSupNbr.Value.Trim()) : Convert.ToInt32(-1);

                DateTime? IssueDate = DateTime.MinValue;
                if (trIssueDt.Visible)
                {
                    IssueDate = StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim());
                }
                bool reprintFlg = false;
                // Unlike Fillgridview, this query carries the selected supplement number, so in
                // the non-permit modes row 0 is expected to be the chosen document.
                ds = odowServiceLocator.getPermitService().getDSForReprintPermit(accountNbr, permityear, ddlPermitVCEType.SelectedValue.Trim(), txtPermitNo.Text.Trim(), supNbr, txtLegalName.Text.Trim(), (DateTime)IssueDate, permitCd, 1, "APPLICATION_NBR", SortDirection.Descending, ref totalPage, 0, out reprintFlg);
                if (reprintFlg)
                {
                    custValReprint.IsValid = false;
                    custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                    return;
                }
                // An empty first table clears and hides the grid and stops with GEN4032.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)
                {
                    this.RePrintGrd.DataSource = null;
                    this.RePrintGrd.DataBind();
                    pnlReprintGrid.Visible = false;
                    custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4032").getMessage();
                    custValReprint.IsValid = false;
                    return;
                }
                // In the shipping and renewal modes, the document comes from row 0 of the
                // re-query. A row whose LAST_UPD_USERID contains OOConvertUserId is refused with
                // GEN4302, which names the mode's header text.
                if (!StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "ReprintPermitSearch"))
                {
                    if (!ds.Tables[0].Rows[0]["LAST_UPD_USERID"].ToString().Trim().Contains(ODOWSettings.OOConvertUserId))
                    {
                        accountNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                        busName = (ds.Tables[0].Rows[0]["BUS_NAME"]).ToString();
                        permitNbr = ds.Tables[0].Rows[0]["PERMIT_NBR"].ToString();
                        PermitCcYy = Convert.ToInt16(ds.Tables[0].Rows[0]["PERMIT_CCYY"]);
                        PermitMm = Convert.ToInt16(ds.Tables[0].Rows[0]["PERMIT_MM"]);
                        PermitCd = ds.Tables[0].Rows[0]["PERMIT_CD"].ToString().Trim();
                        PermitSeqNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["PERMIT_SEQ_NBR"].ToString().Trim());
                        SeqNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["SEQ_NBR"].ToString().Trim());
                        SupNbr = Convert.ToInt16(ds.Tables[0].Rows[0]["SUP_NBR"].ToString().Trim());
                        supTypeIndVCE = ds.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString().Trim();
                        int appNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["APPLICATION_NBR"]);

                        // The row's keys are copied into the session context, which the report
                        // methods below receive. PermitCategory is derived from the permit code.
                        sessionContext.PermitAccountNo = accountNbr;
                        sessionContext.setCan(accountNbr);
                        sessionContext.PermitCd = PermitCd.Trim();
                        sessionContext.PermitCcYy = Convert.ToInt16(PermitCcYy);
                        sessionContext.PermitMm = Convert.ToInt16(PermitMm);
                        sessionContext.SupplementNbr = Convert.ToInt16(SupNbr);
                        sessionContext.PermitSupSeqNo = Convert.ToInt32(SeqNbr);
                        sessionContext.PermitNo = permitNbr;
                        sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(sessionContext.PermitCd.Trim());
                        sessionContext.PermitSeqNbr = Convert.ToInt32(PermitSeqNbr);
                        legalName = busName.Trim();
                        VCENbr = permitNbr.Trim();
                        SeqNbrVCE = appNbr;
                        // permitType is the value of definition property 153 for this permit code
                        // and sequence. The renewal branch compares it with OPT-2 and OPT-3.
                        permitType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;

                        // In these modes all five search fields must be filled, or GEN4149 is
                        // shown. The session context has already been updated by the time this
                        // check refuses.
                        if (StringUtil.isBlank(txtAccountNbr.Text.Trim()) || StringUtil.isBlank(txtPermitNo.Text.Trim()) || StringUtil.isBlank(txtPermitYear.Text.Trim()) || StringUtil.isBlank(ddlPermitVCEType.SelectedValue) || StringUtil.isBlank(txtLegalName.Text.Trim()))
                        {
                            custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4149").getMessage();
                            custValReprint.IsValid = false;
                            return;
                        }
                    }
                    else
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4302", new string[] { lblRightHeader.Text.Trim() }).getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }
                }
                // Permit mode can reprint several rows at once, gathered from every grid page.
                if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "ReprintPermitSearch"))
                {
                    // rowsSelected is the object stored in ViewState, so the merge below updates
                    // it in place, except when it was null and a fresh list is made. The merge
                    // adds each checked row of the current page once and removes unchecked ones,
                    // as OnNavigate_Handler does.
                    List<string> rowsSelected = this.ViewState["RowsSelected"] as List<string>;//This stores Grid Selected Records

                    if (rowsSelected == null)
                    {
                        rowsSelected = new List<string>();
                    }

                    foreach (GridViewRow Row in RePrintGrd.Rows)
                    {
                        LinkButton Link_select = Row.FindControl("Link_select") as LinkButton;
                        CheckBox checkRow = Row.FindControl("chkSelect") as CheckBox;
                        Label lblLastUpdUserId = Row.FindControl("lblLastUpdUserId") as Label;
                        // A single checked row whose last-update user contains OOConvertUserId
                        // aborts the whole request with GEN4302, even if the other rows would
                        // pass.
                        if (checkRow.Checked)
                        {
                            if (!lblLastUpdUserId.Text.Contains(ODOWSettings.OOConvertUserId))
                            {
                                if (rowsSelected.Where(a => a == Link_select.CommandArgument).Count() == 0)
                                {
                                    rowsSelected.Add(Link_select.CommandArgument);
                                }
                            }
                            else
                            {
                                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4302", new string[] { lblRightHeader.Text.Trim() }).getMessage();
                                custValReprint.IsValid = false;
                                return;
                            }
                        }
                        else
                        {
                            rowsSelected.RemoveAll(a => a == Link_select.CommandArgument);
                        }
                    }

                    int max = rowsSelected.Count();

                    // At most 35 rows are allowed per request; for example, 36 selected rows give
                    // GEN4238 with the values 36 and 35. Zero rows pass this check and stop later
                    // with GEN4165.
                    if (max > 35)
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4238", new string[] { Convert.ToString(max), "35" }).getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }

                    List<string> crt2Path = new List<string>();
                    mcsOoCredAssignList = new List<GenUtil.Dto.OO.McsOoCredAssignDto>();

                    // Each stored string is split at the positions GetCommandArg writes: 0
                    // account, 1 legal name, 2 permit number, 3 year, 4 month, 5 permit code, 6
                    // permit sequence, 7 sequence, 8 supplement, 9 last-update user, 10 request
                    // number, 11 supplement type, 12 fleet flag and 13 application number.
                    foreach (string str in rowsSelected)
                    {
                        string[] args = str.Split(ODOWConstants.CmndStrSep);
                        string AccountNbr = args[0];
                        string PermitNo = args[2];
                        string PermitYY = args[3];
                        string PermitMM = args[4];
                        string rowPermitCd = args[5];
                        string PermitSeqNo = args[6];
                        string rowSeqNbr = args[7];
                        string rowSupNbr = args[8];
                        string requestNbr = args[10];
                        string supTypeInd = args[11];
                        string fleetPermitFlag = args[12];

                        // Request numbers are joined with a separator after each one; for example,
                        // 11 and 12 give 11, separator, 12, separator. The P delivery branch cuts
                        // the last character before sending.
                        finTrans = finTrans + requestNbr + strSep;

                        // The session context is overwritten for each row because the report
                        // methods read the row from it. After the loop it holds the last selected
                        // row.
                        sessionContext.PermitAccountNo = Convert.ToInt32((AccountNbr.Trim()));
                        sessionContext.setCan(Convert.ToInt32((AccountNbr.Trim())));
                        sessionContext.PermitCd = rowPermitCd.Trim();
                        sessionContext.PermitCcYy = Convert.ToInt16(PermitYY.Trim());
                        sessionContext.PermitMm = Convert.ToInt16(PermitMM.Trim());
                        sessionContext.SupplementNbr = Convert.ToInt16(rowSupNbr.Trim());
                        sessionContext.PermitSupSeqNo = Convert.ToInt32(rowSeqNbr.Trim());
                        sessionContext.PermitNo = PermitNo.Trim();
                        sessionContext.PermitSeqNbr = Convert.ToInt32(PermitSeqNo.Trim());
                        string PermitCategory = PermitServiceUtil.getPermitCategory(sessionContext.PermitCd.Trim());
                        sessionContext.PermitCategory = PermitCategory;
                        crt2Name = string.Empty;

                        supTypeIndVCE = supTypeInd;
                        // The first matching test picks the report: a non-VCE amendment
                        // supplement, then VCE, then annual, single, project or a certificate
                        // listed in SingleTripBatchCertificates, then SVC (which may add to
                        // appErrors), then any other certificate. Because amendment is tested
                        // first, an amended annual permit gets the amendment report. When nothing
                        // matches, crt2Name stays empty.
                        if (!StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCategory, ODOWConstants.PermitCategory.VCE) && StringUtil.equalsIgnoreCase(supTypeIndVCE, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                        {
                            crt2Name = permitReport.generateAmendmentReport(sessionContext, ref totalPageCount, isOriginal, isHIJPermit, ddlElecDevType.SelectedValue, txtFaxNbr.Text.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(PermitCategory.Trim(), ODOWConstants.PermitCategory.VCE))
                        {
                            crt2Name = permitReport.generateVCEReport(sessionContext, ref totalPageCount, isHIJPermit, ddlElecDevType.SelectedValue, txtFaxNbr.Text.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(PermitCategory.Trim(), ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT)
                            || (sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(sessionContext.PermitCd)))
                        {
                            crt2Name = permitReport.generatePermitReport(sessionContext, ref totalPageCount, isOriginal, isHIJPermit, ddlElecDevType.SelectedValue, txtFaxNbr.Text.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(PermitCategory.Trim(), ODOWConstants.PermitCategory.SVC))
                        {
                            crt2Name = permitReport.generateSVCReport(sessionContext, ref totalPageCount, isOriginal, isHIJPermit, ddlElecDevType.SelectedValue, txtFaxNbr.Text.Trim(), ref appErrors);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(PermitCategory.Trim(), ODOWConstants.PermitCategory.CERTIFICATE))
                        {
                            crt2Name = permitReport.generateCertificateReport(sessionContext, ref totalPageCount, isOriginal, isHIJPermit, ddlElecDevType.SelectedValue, txtFaxNbr.Text.Trim());
                        }

                        // A credential-assignment record is built for every row and draws a new
                        // Uid, but the records are inserted only in the P delivery branch.
                        oominsert = new McsOoCredAssignDto();
                        oominsert.Uid = odowServiceLocator.getMcsOoCredAssignService().getNextUid();
                        oominsert.AccountNbr = sessionContext.PermitAccountNo;
                        oominsert.PermitCd = sessionContext.PermitCd;
                        oominsert.PermitCcyy = sessionContext.PermitCcYy;
                        oominsert.PermitMm = sessionContext.PermitMm;
                        oominsert.SeqNbr = sessionContext.PermitSupSeqNo;
                        oominsert.SupNbr = sessionContext.SupplementNbr;
                        oominsert.PermitNbr = sessionContext.PermitNo;
                        if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "ReprintPermitSearch"))
                        {
                            oominsert.DocType = "RPT";
                        }
                        // Supplement type CPR reads definition property 136, and other types read
                        // property 104. A null result skips the test; a Y value with the original
                        // box checked switches the request to split files and blocks display,
                        // email and fax.
                        if (StringUtil.equalsIgnoreCase(supTypeIndVCE, "CPR"))
                        {
                            cd = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd.Trim(), 136, sessionContext.PermitSeqNbr);
                        }
                        else
                        {
                            cd = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd.Trim(), 104, sessionContext.PermitSeqNbr);
                        }
                        if (cd != null && cd.PropertyValue.Equals("Y") && chkOriginal.Checked)
                        {
                            isPrintToDisplay = false;
                            sprbin = true;
                        }
                        oominsert.Status = string.Empty;
                        oominsert.CreateTs = DateTime.Now;
                        oominsert.CreateUserid = sessionContext.UserId.ToUpper().Trim();
                        oominsert.LastUpdTs = DateTime.Now;
                        oominsert.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                        oominsert.OfficeId = sessionContext.OfficeId;

                        // File names for DocRefNbr1 and DocRefNbr2 are formed by inserting _1 or
                        // _2 before the last four characters, so crt2Name is expected to end in a
                        // four-character extension such as .pdf; abc.pdf becomes abc_1.pdf and
                        // abc_2.pdf. A certificate not listed in SingleTripBatchCertificates keeps
                        // the whole file as DocRefNbr1.
                        if (StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && !ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(sessionContext.PermitCd))
                        {
                            sel_File = crt2Name;
                        }
                        //SPR
                        else if (sprbin && StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(sessionContext.PermitCd))
                        {
                            // For a listed certificate under sprbin with 5 pages, abc_1.pdf gets
                            // pages 1 to 2 and abc_2.pdf gets pages 3 to 5. With 2 pages or fewer,
                            // all pages go to abc_1.pdf.
                            if (totalPageCount > 2)
                            {
                                sel_File = crt2Name.Substring(0, crt2Name.Length - 4) + "_1" + crt2Name.Substring(crt2Name.Length - 4);
                                sel_newFile = crt2Name.Substring(0, crt2Name.Length - 4) + "_2" + crt2Name.Substring(crt2Name.Length - 4);
                                AppUtil.ExtractPages(crt2Name, sel_File, 1, 2);
                                AppUtil.ExtractPages(crt2Name, sel_newFile, 3, totalPageCount);
                            }
                            else
                            {
                                sel_File = crt2Name.Substring(0, crt2Name.Length - 4) + "_1" + crt2Name.Substring(crt2Name.Length - 4);
                                AppUtil.ExtractPages(crt2Name, sel_File, 1, totalPageCount);
                            }
                        }
                        else if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.SVC && fleetPermitFlag == "Y")
                        {
                            // A fleet SVC permit copies all its pages to the _2 file and leaves
                            // DocRefNbr1 as it was.
                            sel_newFile = crt2Name.Substring(0, crt2Name.Length - 4) + "_2" + crt2Name.Substring(crt2Name.Length - 4);
                            AppUtil.ExtractPages(crt2Name, sel_newFile, 1, totalPageCount);
                        }
                        //VCE,Amendment SPR
                        else if (totalPageCount > 1 & sprbin)
                        {
                            // Both operands of & are evaluated, but for bools the result equals
                            // that of &&. With 3 pages, page 1 goes to _1 and pages 2 to 3 go to
                            // _2. Clearing sprbin means a following row splits only if its own
                            // property sets it again.
                            sprbin = false;
                            sel_File = crt2Name.Substring(0, crt2Name.Length - 4) + "_1" + crt2Name.Substring(crt2Name.Length - 4);
                            sel_newFile = crt2Name.Substring(0, crt2Name.Length - 4) + "_2" + crt2Name.Substring(crt2Name.Length - 4);
                            AppUtil.ExtractPages(crt2Name, sel_File, 1, 1);
                            AppUtil.ExtractPages(crt2Name, sel_newFile, 2, totalPageCount);
                        }
                        //Permit SPR
                        else if (sprbin)
                        {
                            // Reached under sprbin with one page or fewer, so the whole file
                            // becomes DocRefNbr1; without sprbin the whole file becomes
                            // DocRefNbr2.
                            sel_File = crt2Name;
                        }
                        else
                        {
                            sel_newFile = crt2Name;
                        }

                        oominsert.DocRefNbr1 = sel_File;
                        oominsert.DocRefNbr2 = sel_newFile;
                        crt2Path.Add(crt2Name);
                        mcsOoCredAssignList.Add(oominsert);
                    }
                    // All generated files are merged into the ReprintMerge folder, and a single
                    // file keeps its generated name.
                    if (crt2Path.Count > 0)
                    {
                        string time = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        string destinationPath = ODOWConstants.ReportFolderPath.Permit.ReprintMerge;
                        string fileName = string.Empty;
                        // A single row keeps its generated file name. Several rows are merged
                        // under a timestamped name, for example Permit_VCE_20240105_151522.pdf.
                        if (crt2Path.Count == 1)
                        {
                            fileName = Path.GetFileName(crt2Path[0]);
                        }
                        else
                        {
                            fileName = "Permit_VCE_" + time + ".pdf";
                        }
                        // A merge that fails because another process holds a file is retried every
                        // 2 seconds while count is at most NoOfLoopAllowedForReportExport. count
                        // starts at 0, so a limit of 3 allows five attempts in all. Any other
                        // failure, or one past the limit, is thrown as a new Exception with the
                        // same message. On success, crt2Name becomes the merged file.
                        bool success = false;
                        int count = 0;
                        while (!success)
                        {
                            try
                            {
                                crt2Name = AppUtil.margePdfFiles(crt2Path, destinationPath, fileName);
                                success = true;
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                                {
                                    System.Threading.Thread.Sleep(2000);
                                    success = false;
                                    count = count + 1;
                                }
                                else
                                {
                                    throw new Exception(ex.Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when no rows were selected, so nothing was generated.
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4165").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }

                    // The email fields take the permit number, application number and legal name
                    // of the first selected row, even when several files were merged.
                    if (rowsSelected.Count > 0)
                    {
                        string[] args = rowsSelected[0].Split(ODOWConstants.CmndStrSep);
                        VCENbr = args[2].Trim();
                        SeqNbrVCE = Convert.ToInt32(args[13].Trim());
                        legalName = args[1].Trim();
                    }
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "ReprintShippingDocSearch"))
                {
                    // The shipping report is built only for these categories. IrpFunction is
                    // replaced by the supplement type while generateShippingReport runs and
                    // restored afterwards, so the mode checks below still see the shipping mode.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.VCE, ODOWConstants.PermitCategory.SVC, ODOWConstants.PermitCategory.CERTIFICATE))
                    {
                        sessionContext.IrpFunction = supTypeIndVCE;
                        crt2Name = permitReport.generateShippingReport(sessionContext, true);
                        sessionContext.IrpFunction = "ReprintShippingDocSearch";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "ReprintRenewalNoticeSearch"))
                {
                    // Renewal requires definition property 105 to exist and not equal
                    // Constants.NO; otherwise GEN4150 is shown.
                    CdPermitDefinitionDto cdSPR = null;
                    cdSPR = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, PermitCd, 105, sessionContext.PermitSeqNbr);
                    if (cdSPR == null || (cdSPR != null && cdSPR.PropertyValue.ToUpper().Equals(Constants.NO)))
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4150").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }
                    // A notice is built only for SVC permits, or for permit types OPT-2 and OPT-3,
                    // whose property 105 is exactly Y. In other cases crt2Name stays empty.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCategory, ODOWConstants.PermitCategory.SVC) || StringUtil.equalsIgnoreCaseOr(permitType, "OPT-2", "OPT-3"))
                    {
                        if (cdSPR != null && cdSPR.PropertyValue == "Y")
                        {
                            List<ODPermitDto> odPermitList = new List<ODPermitDto>();
                            // The permit is fetched with the year typed in the search box and with
                            // the sequence and month from row 0. Its expiry month and year are
                            // passed to generateRenewalNotice.
                            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, sessionContext.PermitCd, permityear, SeqNbr, PermitMm);
                            odPermitList.Add(odPermitDto);
                            crt2Name = permitReport.generateRenewalNotice(sessionContext, odPermitList, false, true, odPermitDto.PermitExpDT.Month, odPermitDto.PermitExpDT.Year, ddlElecDevType.SelectedValue, txtFaxNbr.Text.Trim());

                        }
                    }
                }
                // Outside permit mode, code P reuses the split rule with definition property 104.
                // totalPageCount is written only by the permit-mode report calls, so here it is 0
                // and the file goes whole into sel_File or sel_newFile.
                if (ddlElecDevType.SelectedValue == "P" && sessionContext.IrpFunction.Equals("ReprintPermitSearch") == false)
                {
                    CdPermitDefinitionDto cd1 = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 104, sessionContext.PermitSeqNbr);
                    if (cd1 != null && cd1.PropertyValue == "Y")
                    {
                        sprbin = true;
                    }
                    if (totalPageCount > 1 & sprbin)
                    {
                        sel_File = crt2Name.Substring(0, crt2Name.Length - 4) + "_1" + crt2Name.Substring(crt2Name.Length - 4);
                        sel_newFile = crt2Name.Substring(0, crt2Name.Length - 4) + "_2" + crt2Name.Substring(crt2Name.Length - 4);
                        AppUtil.ExtractPages(crt2Name, sel_File, 1, 1);
                        AppUtil.ExtractPages(crt2Name, sel_newFile, 2, totalPageCount);
                    }
                    else if (sprbin)
                    {
                        sel_File = crt2Name;
                    }
                    else
                    {
                        sel_newFile = crt2Name;
                    }
                }

                string infoMessage = "";
                // Display, email and fax each refuse with GEN4166 when a definition property in
                // permit mode cleared isPrintToDisplay.
                if (ddlElecDevType.SelectedValue == "D")
                {
                    if (isPrintToDisplay)
                    {
                        String sPrintTitle = "";
                        // The popup title follows the mode and is also inserted into the IRPGEN238
                        // message.
                        if (sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                        {
                            sPrintTitle = Resources.Text.lblPermitVCEReport;
                        }
                        else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintShippingDocSearch".ToUpper()))
                        {
                            sPrintTitle = Resources.Text.lblShipping;
                        }
                        else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                        {
                            sPrintTitle = Resources.Text.lblRenewalNotice;
                        }
                        // The PDF is protected before it is shown, and its path is placed in the
                        // session both as CurrentData and under the key FilePath.
                        AppUtil.protectPdfFile(crt2Name);
                        ODOWSettings.SessionContext.CurrentData = crt2Name;
                        Session.Add("FilePath", crt2Name);

                        //Open up a popup view of the file by using a javascript
                        string newPage = "../DisplayPage.aspx";
                        string s = "";
                        // The script measures the viewport with fallbacks for older browsers and
                        // sizes the popup 100 pixels shorter and 10 pixels narrower. It positions
                        // the popup by browser name and opens DisplayPage.aspx after a one-second
                        // delay.
                        string sheight = @"var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
                        string swidth = @"var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                        s = "<script language='javascript' type='text/javascript'>" + sheight + " " + swidth + " " + s;
                        s = s + "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                        s = s + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                        s = s + "setTimeout(function(){window.open('" + newPage + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);";
                        s = s + "</script>"; 
                        string scriptKey = "NewScriptForReport";
                        // Under the key NewScriptForReport, a second registration in the same
                        // request is not emitted again.
                        ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), scriptKey, s, false);
                        infoMessage = string.Format(IrpSettings.ErrorMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN238), sPrintTitle);
                    }
                    else
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4166").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }
                }
                else if (ddlElecDevType.SelectedValue == "E")
                {
                    if (isPrintToDisplay)
                    {
                        // Email is sent only when the box is visible and filled in. The validator
                        // already refuses an empty visible box, so GEN4223 here repeats that rule.
                        if (!StringUtil.isEmptyTrim(txtEmail.Text) && txtEmail.Visible)
                        {

                            string strCC = "";
                            EmailVo emailVo = new EmailVo();
                            List<LetterTemplateDto> lstLetterTemplate = new List<LetterTemplateDto>();
                            string[] args = null;

                            // Only permit mode copies CCMailIdForOO. Permit and shipping use the
                            // PERMITVCETEMPLATE templates, while renewal uses the RENEWAL ones and
                            // adds account, permit type and login link fields.
                            if (sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                            {
                                strCC = ODOWSettings.CCMailIdForOO;
                                lstLetterTemplate = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PERMITVCETEMPLATE", null, "E", string.Empty);
                            }
                            else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintShippingDocSearch".ToUpper()))
                            {
                                lstLetterTemplate = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PERMITVCETEMPLATE", null, "E", string.Empty);
                            }
                            else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                            {
                                emailVo.AccountNbr = accountNbr;
                                emailVo.MTOContactNo = ODOWSettings.TelNoHelp;
                                emailVo.MTOContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                                emailVo.PermitType = odowServiceLocator.getCdPermitTypesService().getcdPermitType(sessionContext.PermitCd);
                                emailVo.ApplUrl = UtilSettings.ExternalApplicationUrl + string.Format("/Login/ProcessRequest/Login");

                                lstLetterTemplate = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("RENEWAL", null, "E", string.Empty);
                            }
                            emailVo.PermitNumber = VCENbr;
                            emailVo.LegalName = legalName;
                            emailVo.ApplicationNbr = SeqNbrVCE;
                            emailVo.MTOContactNo = ODOWSettings.TelNoHelp;
                            emailVo.MTOContactNo_Fr = ODOWSettings.TelNoHelp_Fr;

                            // The last template in the returned list is used, so the list must not
                            // be empty.
                            string templateFileName = lstLetterTemplate[lstLetterTemplate.Count - 1].FileName;
                            MailSender mailsender = new MailSender(txtEmail.Text.Trim(), "", strCC, string.Empty);
                            // The PDF is protected before it is attached. The send result picks
                            // between GEN4091 and GEN4138, and both name the address.
                            AppUtil.protectPdfFile(crt2Name);
                            mailsender.attachFile(crt2Name);
                            if (mailsender.SendEmailFromTemplate(templateFileName, emailVo, "ENT", args))
                            {
                                infoMessage = string.Format(IrpSettings.ApplicationMessages("GEN4091", new string[] { txtEmail.Text.Trim() }).getMessage());
                            }
                            else
                            {
                                infoMessage = string.Format(IrpSettings.ApplicationMessages("GEN4138", new string[] { txtEmail.Text.Trim() }).getMessage());
                            }
                        }
                        else
                        {
                            custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblEmail }).getMessage();
                            custValReprint.IsValid = false;
                            return;
                        }
                    }
                    else
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4166").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }
                }
                else if (ddlElecDevType.SelectedValue == "F")
                {
                    if (isPrintToDisplay)
                    {
                        // Dashes and underscores are stripped before the number is used; for
                        // example, 123-456-7890 becomes 1234567890. Nothing is faxed when crt2Name
                        // is empty, and that case reports the GEN4139 failure message.
                        if (!StringUtil.isEmptyTrim(txtFaxNbr.Text.Replace("-", "").Replace("_", "").Trim()) && txtFaxNbr.Visible)
                        {
                            bool faxSuccess = false;
                            string phoneOrFaxNbr = txtFaxNbr.Text.Replace("-", "").Replace("_", "").Trim();
                            new PhoneFaxForm(phoneOrFaxNbr);
                            if (crt2Name.Trim().Length > 0)
                            {
                                AppUtil.protectPdfFile(crt2Name);
                                faxSuccess = FaxSender.doFaxForApplicationWise(phoneOrFaxNbr, crt2Name, "O/O");
                            }

                            // The success message shows the number as typed, while the failure
                            // message shows the stripped digits.
                            if (faxSuccess)
                            {
                                infoMessage = string.Format(IrpSettings.ErrorMessages("GEN4133"), txtFaxNbr.Text.Trim());
                            }
                            else
                            {
                                infoMessage = string.Format(IrpSettings.ErrorMessages("GEN4139"), phoneOrFaxNbr);
                            }
                        }
                        else
                        {
                            custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblFaxNo }).getMessage();
                            custValReprint.IsValid = false;
                            return;
                        }
                    }
                    else
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4166").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }
                }
                else if (ddlElecDevType.SelectedValue == "P")
                {
                    // Every record built in the permit loop is inserted, then a JSON request is
                    // passed to the client function callWebSocket. It carries the joined request
                    // numbers, service path, user, office and language. This branch does not check
                    // isPrintToDisplay.
                    ODPermitDto oPermitDTO = new ODPermitDto();
                    foreach (var mcsOoCredAssign in mcsOoCredAssignList)
                    {
                        odowServiceLocator.getMcsOoCredAssignService().insertMcsOoCredAssignDto(mcsOoCredAssign);
                    }
                    string serviceUrl = UtilSettings.CredeintialAssignmentActivityServicePath;

                    // Removes the separator left after the last request number.
                    finTrans = finTrans.Substring(0, finTrans.Length - 1);

                    //build the message object
                    var requestArgs = new JObject();
                    requestArgs["finTrans"] = finTrans;
                    requestArgs["ServiceUrl"] = serviceUrl;
                    // RequestArgs is nested by its ToString text rather than as an object, so it
                    // reaches the client as a string field.
                    requestArgs["fromRePrint"] = true;

                    requestArgs["UserId"] = sessionContext.UserId.ToUpper().Trim();
                    requestArgs["OfficeId"] = sessionContext.OfficeId;
                    requestArgs["UserLanguagePref"] = sessionContext.UserLanguagePref;

                    // Invoking Credential Assign in Client Side
                    var messageToClient = new JObject
                    {
                        ["ApplicationType"] = Constants.WebSocket.WebSocketRequestType.Credential,
                        ["Operation"] = Constants.WebSocket.WebSocketRequestType.PRMTCredential,
                        ["RequestArgs"] = requestArgs.ToString()
                    }.ToString();

                    // The JSON text is written straight into the script call, and the final true
                    // has ScriptManager add the script tags.
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "ScriptToOpenForm", $"callWebSocket({messageToClient})", true);
                }

                // Success and info messages are added as errors so that the final check marks the
                // validator invalid and shows them, together with any error from generation such
                // as those added by generateSVCReport.
                if (infoMessage != "")
                {
                    appErrors.addAppError(new AppError(infoMessage));
                }

                if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
                {
                    custValReprint.IsValid = false;
                    custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                }
            }
            logger.debug("Ending in ReprintPermit.btnGenerate_Click()");
        }

        /// <summary>
        /// Builds the command argument that holds a grid row's data
        /// </summary>
        protected string GetCommandArg(object AccountNbr, object legalName, object PermitCd, object PermitYY, object PermitMM, object PermitSeqNo, object PermitNo, object SeqNo, object SupNbr, object LastUpdateUserId, object requestNbr, Object supTypeInd, object FleetPermitF, object appNbr)
        {
            // Joins fourteen values in an order that differs from the parameter order: account,
            // legal name, permit number, year, month, permit code, permit sequence, sequence,
            // supplement, last-update user, request number, supplement type, fleet flag,
            // application number. Null values become empty text, and a value containing the
            // separator would shift every later index.
            return AccountNbr + sepChar + legalName + sepChar + PermitNo + sepChar +
                 PermitYY + sepChar + PermitMM + sepChar + PermitCd + sepChar +
                 PermitSeqNo + sepChar + SeqNo + sepChar +
                 SupNbr + sepChar + LastUpdateUserId + sepChar + requestNbr + sepChar + supTypeInd + sepChar + FleetPermitF + sepChar + appNbr;
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL makes a fresh GET, so IsPostBack is false, view state
            // including RowsSelected is dropped, and Page_Load rebuilds the form.
            Response.Redirect(this.Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // Goes to the main menu through PageControllerForPermit, passing the page name through
            // getCelticEncrypted.
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }


        protected void custValReprint_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Checks run in this order, and most stop at the first failure: issue date format and
            // not in the future; at least one search field; a valid year; a filled, valid email
            // when the email box shows; a filled ten-digit fax number when the fax box shows.
            // Last, in permit mode with the original box checked, it checks the supplement history
            // of the checked rows. A false result makes Page.IsValid false, and both button
            // handlers then do nothing.
            logger.debug("Entering in ReprintPermit.CustomValidator1_ServerValidate()");
            args.IsValid = true;
            AppErrors appErrors = new AppErrors();

            //Validate Issued Date
            if (trIssueDt.Visible && StringUtil.isNotBlank(txtIssueDt.Text.Trim()))
            {
                // Issue date errors are collected but do not return at once. They are reported at
                // the end unless a later check returns first with its own message.
                appErrors.addAppErrors(AppUtil.ValidateDate(lblIssueDt.Text, txtIssueDt.Text.Trim()));

                if (AppUtil.extractErrors(appErrors) == null)
                {
                    if (StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { lblIssueDt.Text }));
                    }
                }
            }

            // The issue date text counts as a criterion even when its row is hidden. With every
            // field blank, GEN4001 is shown and the grid is emptied and hidden.
            if (StringUtil.isBlank(txtAccountNbr.Text.Trim()) && StringUtil.isBlank(txtPermitNo.Text.Trim()) && StringUtil.isBlank(txtPermitYear.Text.Trim()) && StringUtil.isBlank(ddlPermitVCEType.SelectedValue) && StringUtil.isBlank(txtLegalName.Text.Trim()) && StringUtil.isBlank(txtIssueDt.Text.Trim()))
            {
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
                args.IsValid = false;
                this.RePrintGrd.DataSource = null;
                this.RePrintGrd.DataBind();
                pnlReprintGrid.Visible = false; GridPager1.Visible = false;
                return;
            }
            if (StringUtil.isNotBlank(txtPermitYear.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateYear(txtPermitYear.Text.Trim(), lblPermitYear.Text));
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    args.IsValid = false;
                    custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                    return;
                }
            }

            if (StringUtil.isEmptyTrim(txtEmail.Text) && txtEmail.Visible)
            {
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEmail }).getMessage();
                custValReprint.IsValid = false;
                args.IsValid = false;
                return;
            }
            if (txtEmail.Visible)
            {
                AppErrors lErrorMessages = new AppErrors();
                lErrorMessages.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, txtEmail.Text.Trim()));
                if (AppUtil.extractErrors(lErrorMessages) != null)
                {
                    custValReprint.ErrorMessage = AppUtil.extractString(lErrorMessages);
                    custValReprint.IsValid = false;
                    args.IsValid = false;
                    return;
                }
            }
            if (StringUtil.isEmptyTrim(txtFaxNbr.Text.Replace("-", "").Replace("_", "").Trim()) && txtFaxNbr.Visible)
            {
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblFaxNo }).getMessage();
                custValReprint.IsValid = false;
                args.IsValid = false;
                return;
            }
            // After stripping, the number must be exactly ten characters; for example,
            // 123-456-789_ becomes 123456789, nine characters, and fails with GEN4251.
            if (txtFaxNbr.Text.Replace("-", "").Replace("_", "").Trim().Length != 10 && txtFaxNbr.Visible)
            {
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4251", new String[] { Resources.Text.lblFaxNo }).getMessage();
                custValReprint.IsValid = false;
                args.IsValid = false;
                return;
            }
            SessionContext sessionContext = UtilSettings.SessionContext;
            bool isPrintToDisplay;
            // Whatever its name, this is simply the original checkbox state.
            isPrintToDisplay = (chkOriginal.Checked ? true : false);
            if (((sessionContext.IrpFunction == "ReprintPermitSearch") && (isPrintToDisplay)))
            {
                // Only rows checked on the current page are tested, not rows kept in RowsSelected
                // from other pages.
                foreach (GridViewRow Row in RePrintGrd.Rows)
                {
                    CheckBox checkRow = Row.FindControl("chkSelect") as CheckBox;
                    Label lblLastUpdUserId = Row.FindControl("lblLastUpdUserId") as Label;
                    if (checkRow.Checked && !lblLastUpdUserId.Text.Contains(ODOWSettings.OOConvertUserId))
                    {

                        Label lblAccountNbr = Row.FindControl("lblAccountNbr") as Label;
                        Label lblPermitVCEType = Row.FindControl("lblPermitVCEType") as Label;
                        Label lblPermitYear = Row.FindControl("lblPermitYear") as Label;
                        Label lblPermitMm = Row.FindControl("lblPermitMm") as Label;
                        Label lblSuppNbr = Row.FindControl("lblSuppNbr") as Label;
                        Label lblseqno = Row.FindControl("lblseqno") as Label;
                        Label lblPermitVCENo = Row.FindControl("lblPermitVCENo") as Label;
                        Label lblPermitDefSeqNor = Row.FindControl("lblPermitDefSeqNor") as Label;
                        HiddenField hdfRequestNbr = Row.FindControl("hdfRequestNbr") as HiddenField;
                        HiddenField hdfPermitVCECode = Row.FindControl("hdfPermitVCECode") as HiddenField;

                        // For a row at supplement 2, the code looks for supplement 3. If it exists
                        // and the history record of supplement 2 has status D, GEN4305 names the
                        // permit number. The labels must hold numbers in range, because the
                        // conversions throw otherwise.
                        if (odowServiceLocator.getODSupplementService().getSupplement(Convert.ToInt32(lblAccountNbr.Text.Trim()), hdfPermitVCECode.Value, Convert.ToInt16(lblPermitYear.Text.Trim()), Convert.ToInt32(lblseqno.Text.Trim()), Convert.ToInt16(Convert.ToInt16(lblSuppNbr.Text.Trim()) + 1), Convert.ToInt16(lblPermitMm.Text.Trim())) != null)
                        {
                            if (StringUtil.equalsIgnoreCase(odowServiceLocator.getPermitService().getPermitHistDtoForEnq(Convert.ToInt32(lblAccountNbr.Text.Trim()), hdfPermitVCECode.Value, Convert.ToInt16(lblPermitYear.Text.Trim()), Convert.ToInt32(lblseqno.Text.Trim()), Convert.ToInt16(lblPermitMm.Text.Trim()), Convert.ToInt16(lblSuppNbr.Text.Trim())).PermitStatus, "D"))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4305", new string[] { lblPermitVCENo.Text }));
                            }
                        }
                    }
                }
            }
            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
            logger.debug("Ending in ReprintPermit.CustomValidator1_ServerValidate()");
        }

        private void printFaxEmailView(bool printbool, bool faxbool, bool emailbool)
        {
            // Shows or hides the fax and email boxes from the flags.
            txtFaxNbr.Visible = faxbool;
            txtEmail.Visible = emailbool;
        }



        protected void ddlElecDevType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Runs on the dropdown's postback and shows the input that the chosen delivery type
            // needs.
            VisibilityControl(ddlElecDevType.SelectedValue);
        }

        private void setVisible()
        {
            // Both inputs are cleared and hidden first, so switching type never keeps an old
            // address or number. The validator's checks, which depend on Visible, then skip them.
            txtEmail.Text = string.Empty;
            lblEmail.Visible = false;
            colEmail.Visible = false;
            txtEmail.Visible = false;
            txtFaxNbr.Text = string.Empty;
            txtFaxNbr.Visible = false;
        }
        private void VisibilityControl(string ElecDelvryType)
        {
            // Email and fax share lblEmail and cell colEmail, and the label text and
            // AssociatedControlID are pointed at whichever box shows. D and P leave both boxes
            // hidden.
            setVisible();
            if (ElecDelvryType == "E")
            {
                lblEmail.Visible = true;
                colEmail.Visible = true;
                txtEmail.Visible = true;
                lblEmail.Text = Resources.Text.lblEmail;
                lblEmail.AssociatedControlID = this.txtEmail.ID;
            }
            if (ElecDelvryType == "F")
            {
                lblEmail.Visible = true;
                colEmail.Visible = true;
                lblEmail.Text = Resources.Text.lblFaxNo;
                lblEmail.AssociatedControlID = this.txtFaxNbr.ID;
                txtFaxNbr.Visible = true;
            }

        }

        protected void RePrintGrd_Sorting(object sender, GridViewSortEventArgs e)
        {
            logger.debug("Entering in ReprintPermit.RePrintGrd_Sorting()");
            // Clicking the current sort column flips its direction. Choosing another column also
            // flips the previous direction instead of resetting it, so from ACCOUNT_NBR ascending,
            // a click on PERMIT_NBR sorts it descending. The grid then reloads from page 1.
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                this.GridPager1.ControlSortDirection = (GridPager1.ControlSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                this.GridPager1.ControlSortExpression = e.SortExpression;
                if (GridPager1.ControlSortDirection == SortDirection.Ascending)
                    GridPager1.ControlSortDirection = SortDirection.Descending;
                else
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
            }
            OnNavigate_Handler(GridPager1, 1);
            logger.debug("Ending in ReprintPermit.RePrintGrd_Sorting()");
        }

        protected void RePrintGrd_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            logger.debug("Entering in ReprintPermit.RePrintGrd_SelectedIndexChanged()");
            AppErrors appErrors = new AppErrors();
            SessionContext sessionContext = ODOWSettings.SessionContext;
            char[] sepArray = { ODOWConstants.CmndStrSep };
            string strSep = ODOWConstants.CmndStrSep.ToString();

            // The Select command copies the row's string into hfgridValue and fills the search
            // boxes from fields 0, 1, 2, 3 and 5 and the supplement from field 8. It then enables
            // Generate. Setting SelectedValue throws if the permit code is not in
            // ddlPermitVCEType.
            if (e.CommandName == "Select")
            {
                string commandArg = Convert.ToString(e.CommandArgument);
                hfgridValue.Value = commandArg;
                string[] sel_array = commandArg.Split(sepArray);

                this.txtAccountNbr.Text = sel_array[0];
                this.txtLegalName.Text = sel_array[1];
                this.txtPermitNo.Text = sel_array[2];
                this.txtPermitYear.Text = sel_array[3];
                ddlPermitVCEType.SelectedValue = sel_array[5].Trim();
                this.hfSupNbr.Value = sel_array[8].Trim().ToUpper();

                btnGenerate.Enabled = true;
            }
            logger.debug("Ending in ReprintPermit.RePrintGrd_SelectedIndexChanged()");
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
        }

        protected void chkOriginal_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected void RePrintGrd_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SessionContext childSessionContext = ODOWSettings.ChildSessionContext;

            // Restores each data row's checkbox from RowsSelected by comparing its Select link's
            // command argument. When the list is null, the checkbox keeps its bound state.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblPermitVCEType = e.Row.FindControl("lblPermitVCEType") as Label;

                List<string> rowsSelected = this.ViewState["RowsSelected"] as List<string>;

                if (rowsSelected != null)
                {
                    CheckBox checkRow = e.Row.FindControl("chkSelect") as CheckBox;
                    LinkButton Link_select = e.Row.FindControl("Link_select") as LinkButton;
                    if ((rowsSelected.Where(a => a == Link_select.CommandArgument).Count()) > 0)
                    {
                        checkRow.Checked = true;
                    }
                    else
                    {
                        checkRow.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Navigate to Next Page of the Grid
        /// </summary>
        /// <param name="sender">Data Class</param>
        /// <param name="navigateTo">Arguments Class</param>
        protected void OnNavigate_Handler(UserControl.GridPager sender, int navigateTo)
        {
            // Before rebinding, the current page's checkboxes are merged into RowsSelected and
            // stored back in ViewState. DataBind replaces the rows, so their check state would
            // otherwise be lost.
            List<string> rowsSelected = this.ViewState["RowsSelected"] as List<string>;

            if (rowsSelected == null)
            {
                rowsSelected = new List<string>();
            }

            foreach (GridViewRow Row in RePrintGrd.Rows)
            {
                CheckBox checkRow = Row.FindControl("chkSelect") as CheckBox;
                LinkButton Link_select = Row.FindControl("Link_select") as LinkButton;

                if (checkRow.Checked)
                {
                    if (rowsSelected.Where(a => a == Link_select.CommandArgument).Count() == 0)
                    {
                        rowsSelected.Add(Link_select.CommandArgument);

                    }
                }
                else
                {
                    rowsSelected.RemoveAll(a => a == Link_select.CommandArgument);
                }
            }

            this.ViewState["RowsSelected"] = rowsSelected;
            logger.debug("Entering in ReprintPermit.OnNavigate_Handler()");

            DataSet dsPermit = null;
            int totalCount = -1;

            string permitCd = string.Empty;
            if (chkOriginal.Checked)
                permitCd = "Y";
            else
                permitCd = "N";

            short permityear = txtPermitYear.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(txtPermitYear.Text.Trim());

            DateTime? IssueDate = DateTime.MinValue;

            if (trIssueDt.Visible)
            {
                IssueDate = StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim());
            }
            // The pager's sort expression and the allowed column names below go to
            // getSortExpressionsForGrid, and its result is what the query uses.
            string sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;
            var validSortColumns = new string[]{"APPLICATION_NBR",
                                				"ACCOUNT_NBR",
                                                "PERMIT_NBR",
                                                "PERMIT_NAME",
                                                "PERMIT_CCYY",
                                                "SEQ_NBR",
                                                "PERMIT_SEQ_NBR",
                                                "SUP_NBR",
                                                "PERMIT_MM",
                                                "SUP_TYPE_DESC",
                                                "BUS_NAME",
                                                "PERMIT_EFF_DT",
                                                "PERMIT_EXP_DT3",
                                                "PERMIT_EXP_DT2",
                                                "PERMIT_EXP_DT1",
                                                "PERMIT_EXP_DT",
                                                "LAST_UPD_USERID"  };
            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, validSortColumns);

            bool reprintFlg = false;
            // Paging and sorting are not gated by Page.IsValid, so the empty-criteria rule is
            // repeated here.
            if (StringUtil.isBlank(txtAccountNbr.Text.Trim()) && StringUtil.isBlank(txtPermitNo.Text.Trim()) && StringUtil.isBlank(txtPermitYear.Text.Trim()) && StringUtil.isBlank(ddlPermitVCEType.SelectedValue) && StringUtil.isBlank(txtLegalName.Text.Trim()) && StringUtil.isBlank(txtIssueDt.Text.Trim()))
            {
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
                custValReprint.IsValid = false;
                this.RePrintGrd.DataSource = null;
                this.RePrintGrd.DataBind();
                GridPager1.Visible = false; pnlReprintGrid.Visible = false;
            }
            else
            {
                dsPermit = odowServiceLocator.getPermitService().getDSForReprintPermit(StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()), permityear, ddlPermitVCEType.SelectedValue.Trim(), txtPermitNo.Text.Trim(), -1, txtLegalName.Text.Trim(), (DateTime)IssueDate, permitCd, navigateTo, sortExpression, sortDirection, ref totalCount, 0, out reprintFlg);
                // The pager's total is refreshed from the query before Execute renders the
                // requested page.
                sender.TotalCount = totalCount;
                if (reprintFlg)
                {
                    custValReprint.IsValid = false;
                    custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                }
                else
                {
                    GridPager1.Execute(dsPermit, sender.TotalCount, navigateTo, sortDirection, sortExpression);
                }
            }
            logger.debug("Ending in ReprintPermit.OnNavigate_Handler()");
        }

        protected void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkSelect = sender as CheckBox;
            // Only rows on the current page change. RowsSelected picks up the change at the next
            // page move or Generate.
            foreach (GridViewRow row in this.RePrintGrd.Rows)
            {
                CheckBox checkBox = row.FindControl("chkSelect") as CheckBox;

                if (chkSelect.Checked)
                {
                    checkBox.Checked = true;
                }
                else
                {
                    checkBox.Checked = false;
                }
            }
        }

    }
}

/*
 * Lets a user search for reprintable permit, shipping or renewal documents, pick one row from a
 * grid, and regenerate that document for display, email, fax or print. Page_Load sets up the
 * controls for the reprint mode held in the session's IrpFunction and fills the dropdowns. Search
 * and paging call getDSForReprintPermit with the form's filter fields to fill RePrintGrd and
 * GridPager1. Selecting a row copies its values back into those fields and hidden fields and
 * enables Generate. btnGenerate_Click searches again for the selected supplement, copies the first
 * row into the session context, picks a report generator by mode and permit category, then
 * delivers the file. custValReprint_ServerValidate runs before the button handlers, which act only
 * when Page.IsValid.
 */
using PermitUICOutbound.Service;
using WebApp.UserControl;
using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.Enterprise;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using GenServiceLayer.service;
using GenUtil.Util;
using GenUtil;
using static GenUtil.IRPConstants;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Permit.Dto;
using Newtonsoft.Json.Linq;
using System.IO;
using GenUtil.Dto.OO;
using static GenUtil.Util.OO.ODOWConstants;
using PermitServiceLayer.Util;
using System.Runtime.InteropServices;
using PermitServiceLayer.Service;
using GenUtil.Util.OO;

namespace PermitWebApp.Reprint
{
    public partial class ReprintRenewalNotice : McsPage
    {

        /// <summary>
        /// A single static logger is shared by every request to this page.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(ReprintRenewalNotice));
        /// <summary>
        /// Setup runs only on the first GET; postbacks keep control state from view state. The mode
        /// branches run before the dropdowns are filled because the delivery-type filter below
        /// depends on the same mode.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Staring of ReprintPermit.Page_Load()");
            if (!Page.IsPostBack)
            {
              
                // Set the page title
                setPageTitle(Resources.Text.ttlReprintRenewalNotice);
                SessionContext sessionContext = UtilSettings.SessionContext;

                // Both sides are upper-cased, so the mode match ignores case. If IrpFunction
                // matches none of the three modes, every control keeps its markup defaults.
                if (sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                {
                    // The "original" checkbox and the issue-date row appear only in permit reprint
                    // mode. trIssueDt.Visible then decides whether the search, generate, paging
                    // and validation code read txtIssueDt.
                    chkOriginal.Visible = true;
                    lblRightHeader.Text = Resources.Text.lblPermitVCE;
                    trIssueDt.Visible = true;
                }
                else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintShippingDocSearch".ToUpper()))
                {
                    chkOriginal.Visible = false;
                    lblRightHeader.Text = Resources.Text.lblShipping;
                }
                else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                {
                    chkOriginal.Visible = false;
                    lblRightHeader.Text = Resources.Text.lblRenewalNotice;
                    // Grid columns 9 and 10 are addressed by position and shown only for renewal
                    // notices, so reordering the GridView columns in markup changes what this
                    // reveals.
                    RePrintGrd.Columns[9].Visible = true;
                    RePrintGrd.Columns[10].Visible = true;
                }

                //fill the messages
                RangeValAccount.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT00").getMessage();
                CodeTableService codetableService = GenServiceFactory.getCodeTableService();
                // Only permit types defined for the base jurisdiction as of today's date are
                // offered in the type filter.
                List<CdPermitTypesDto> permitTypesDtoList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
                AppUtil.fillDropdownPermitTypeList(ddlPermitVCEType, permitTypesDtoList, true);

                // The pager starts sorted by ACCOUNT_NBR ascending. RePrintGrd_Sorting later
                // toggles this state, and OnNavigate_Handler reads it.
                GridPager1.ControlSortDirection = SortDirection.Ascending;
                GridPager1.ControlSortExpression = "ACCOUNT_NBR";
                // The pager stays hidden until Fillgridview finds rows.
                GridPager1.Visible = false; // initially hide grid pager 

                // Delivery types come from the DELTYPE code table. Their codes (D, E, F, P) drive
                // the branches in btnGenerate_Click and VisibilityControl.
                List<CodeTableDto> _codetTableDelList = codetableService.getAllCodeTable("DELTYPE");

                if (!sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                {
                    // Outside permit reprint mode the "P" (print) entry is removed, so shipping
                    // and renewal reprints cannot be sent to the print path from this list.
                    _codetTableDelList = _codetTableDelList.Where(a => a.TableCode != "P").ToList<CodeTableDto>();
                }
                AppUtil.fillDropdownlistWithoutCode(ddlElecDevType, _codetTableDelList, false, true);
                AppUtil.setDefaultButton(pnlReprint, btnSearch);
                AppUtil.DoWebProLogicForIrpOO(false,true,txtAccountNbr);

                if(!sessionContext.IsInternal)
                {
                    // Users who are not internal get the delivery dropdown filled again through
                    // getFillDeliverTypes, from the same already-filtered list.
                    AppUtil.getFillDeliverTypes(ddlElecDevType, _codetTableDelList, false, true,false);
                }
              }

            logger.debug("Ending of ReprintPermit.Page_Load()");
            }

        /// <summary>
        /// Page.IsValid includes the result of custValReprint_ServerValidate, so the search runs
        /// only after those checks pass.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in ReprintPermit.btnSearch_Click()");
            if (Page.IsValid)
            {
                Fillgridview();
            }

            logger.debug("Ending in ReprintPermit.btnSearch_Click()");
        }

       
        /// <summary>
        /// Always loads page 1 sorted by ACCOUNT_NBR ascending, whatever sort the pager currently
        /// holds. The supplement number is passed as -1, unlike btnGenerate_Click, which narrows to
        /// the selected supplement.
        /// </summary>
        protected void Fillgridview()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // The body runs only when extractErrors reports no errors for the freshly created
            // collection.
            if (AppUtil.extractErrors(appErrors) == null)
            {
                // startRow goes in as -1 and comes back by ref from the service. It is then handed
                // to GridPager1.Execute in the position where OnNavigate_Handler passes the total
                // row count.
                int startRow = -1;
                string blankStr = "";
                if (sessionContext.IrpFunction == "ReprintPermitSearch")
                {
                    // The checkbox value is sent as "Y"/"N" only in permit reprint mode. Other
                    // modes pass blankStr through unchanged.
                    blankStr = chkOriginal.Checked ? "Y" : "N";
                }

                // When the issue-date row is hidden, DateTime.MinValue is sent in place of a
                // parsed date.
                DateTime _issueDate = DateTime.MinValue;
                if (trIssueDt.Visible)
                {
                    _issueDate = StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim());
                }

                // A blank year becomes -1, and "2023" becomes 2023. The validator checks a
                // non-blank year with ValidateYear before this handler runs.
                short year = txtPermitYear.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(txtPermitYear.Text.Trim());
                DataSet ds = new DataSet();
                bool spaceAvailable = false;
                ds = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getDSForReprintPermit(StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()),
                                    year, ddlPermitVCEType.SelectedValue.Trim(),
                                    txtPermitNo.Text.Trim(), -1, txtLegalName.Text.Trim(),
                                    _issueDate, blankStr, 1, "ACCOUNT_NBR",
                                    SortDirection.Ascending, ref startRow, 0,out spaceAvailable);
                // When the service sets spaceAvailable, message GEN4128 is shown through the
                // validator and the grid is left as it was.
                if (spaceAvailable)
                {
                    custValReprint.IsValid = false;
                    custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                }
                else if (ds.Tables[0].Rows.Count == 0)
                {
                    // With zero rows the grid panel is hidden and GEN4032 is added to appErrors.
                    // The check below turns that into the validator's message.
                    pnlReprintGrid.Visible = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                }
                else
                {
                    // The pager receives the data set, the count returned in startRow, page 1 and
                    // the fixed sort before the grid itself is bound.
                    GridPager1.Execute(ds, startRow, 1, SortDirection.Ascending, "ACCOUNT_NBR");
                    pnlReprintGrid.Visible = true;
                    GridPager1.Visible = true;
                    RePrintGrd.DataSource = ds;
                    RePrintGrd.DataBind();
                }
            }
            // Only the empty-result path adds errors here. The spaceAvailable path sets the
            // validator directly.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                custValReprint.IsValid = false;
                custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

        /// <summary>
        /// Relies on RePrintGrd_RowCommand having filled the filter fields, hfgridValue and
        /// hfSupNbr from a selected row; the Generate button is enabled only there. Steps:
        /// re-query, load session context, check the filter fields, generate the file by mode, then
        /// deliver it by delivery type and report the outcome through custValReprint.
        /// </summary>
        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                logger.debug("Ending in ReprintPermit.btnGenerate_Click()");
                SessionContext sessionContext = ODOWSettings.SessionContext;
                AppErrors appErrors = new AppErrors();
                char[] cmndSep = { ODOWConstants.CmndStrSep };
                // This flag stays false and is passed as-is to every report generator below.
                bool isWithoutOriginalMassage = false;
                int startRow = -1;
                bool hasOriginalPrint = false;
                string reprintWithoutOrgMailText = "";
                // Both the original-print flag and the "Y"/"N" search value come from chkOriginal
                // only in permit reprint mode. In the other modes they keep false and "".
                if (sessionContext.IrpFunction == "ReprintPermitSearch")
                {
                    hasOriginalPrint = chkOriginal.Checked ? true : false;
                    reprintWithoutOrgMailText = chkOriginal.Checked ? "Y" : "N";
                }

                string[] GenCmndSep = hfgridValue.Value.Split(cmndSep);
                DataSet ds = new DataSet();
                short year = txtPermitYear.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(txtPermitYear.Text.Trim());

                DateTime _issueDate = DateTime.MinValue;
                if (trIssueDt.Visible)
                {
                    _issueDate = StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim());
                }
                
                bool spaceAvailable = false;
                // Same search as Fillgridview, except that the supplement number comes from
                // hfSupNbr, written by RePrintGrd_RowCommand. This narrows the result to the
                // selected row.
                ds = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getDSForReprintPermit(StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()),
                    year, ddlPermitVCEType.SelectedValue.Trim(),
                    txtPermitNo.Text.Trim(), Convert.ToInt32(hfSupNbr.Value.Trim()), txtLegalName.Text.Trim(),
                    _issueDate, reprintWithoutOrgMailText, 1, "ACCOUNT_NBR",
                    SortDirection.Ascending, ref startRow, 0, out spaceAvailable);

                if (spaceAvailable)
                {
                    custValReprint.IsValid = false;
                    custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                }
                else
                {
                    // If the selected record is no longer found, the grid is cleared and hidden,
                    // GEN4032 is shown, and nothing is generated.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        RePrintGrd.DataSource = null;
                        RePrintGrd.DataBind();
                        pnlReprintGrid.Visible = false;
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4032").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }

                    // Only the first returned row is used. Each value is read by column name, so
                    // the service's result must contain all of these columns.
                    int accountNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                    string BusniessName = ds.Tables[0].Rows[0]["BUS_NAME"].ToString();
                    string permitNo = ds.Tables[0].Rows[0]["PERMIT_NBR"].ToString();
                    short permitccyy = Convert.ToInt16(ds.Tables[0].Rows[0]["PERMIT_CCYY"]);
                    short permitMM = Convert.ToInt16(ds.Tables[0].Rows[0]["PERMIT_MM"]);
                    string permitcd = ds.Tables[0].Rows[0]["PERMIT_CD"].ToString().Trim();
                    int permitSeqNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["PERMIT_SEQ_NBR"].ToString().Trim());
                    int SeqNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["SEQ_NBR"].ToString().Trim());
                    short SUPNbr = Convert.ToInt16(ds.Tables[0].Rows[0]["SUP_NBR"].ToString().Trim());
                    string supType = ds.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString().Trim();

                    if (sessionContext.IrpFunction == "ReprintPermitSearch")
                    {
                        hasOriginalPrint = chkOriginal.Checked ? true : false;
                    }

                    // The report generators take the session context rather than individual
                    // values, so every permit key must be copied into it before any generate call.
                    // Category and trip flag are derived from the trimmed permit code.
                    sessionContext.PermitAccountNo = accountNbr;
                    sessionContext.setCan(accountNbr);
                    sessionContext.PermitCd = permitcd.Trim();
                    sessionContext.PermitCcYy = permitccyy;
                    sessionContext.PermitMm = permitMM;
                    sessionContext.SupplementNbr = SUPNbr;
                    sessionContext.PermitSupSeqNo = SeqNbr;
                    sessionContext.PermitNo = permitNo;
                    sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(sessionContext.PermitCd.Trim());
                    sessionContext.IsTripPermit = PermitServiceUtil.isTripPermit(sessionContext.PermitCd.Trim());
                    sessionContext.PermitSeqNbr = permitSeqNbr;
                    PermitReport permitReportObj = new PermitReport();
                    int countOfPages = 0;
                    string filename = "";

                    // Reads the IssueRenewalsAndCorrespondence setting for this permit code and
                    // sequence. Only the renewal branch uses it, and there its value must be
                    // exactly "Y".
                    CdPermitDefinitionDto cdPermitDefinitionDtos = PermitServiceLayer.Service.odowServiceLocator
                        .getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd.Trim(),
                            ODOWConstants.ConfigProperties.IssueRenewalsAndCorrespondence, sessionContext.PermitSeqNbr);

                    // The null-conditional and null-coalescing operators turn a missing SingleRun
                    // definition into an empty string, so the OPT-2/OPT-3 test below simply fails.
                    string singleRunFlag = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService()
                            .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd,
                                ODOWConstants.ConfigProperties.SingleRun, sessionContext.PermitSeqNbr)?.PropertyValue ?? string.Empty;
                    // All five filter fields must be filled; selecting a grid row fills every one
                    // of them. This check runs after the session context was already overwritten,
                    // so a rejection leaves the new values in the session.
                    if (StringUtil.isBlank(txtAccountNbr.Text.Trim())
                        || StringUtil.isBlank(txtPermitNo.Text.Trim())
                        || StringUtil.isBlank(txtPermitYear.Text.Trim())
                        || StringUtil.isBlank(ddlPermitVCEType.SelectedValue)
                        || StringUtil.isBlank(txtLegalName.Text.Trim()))
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4149").getMessage();
                        custValReprint.IsValid = false;
                        return;
                    }

                    // Permit reprint dispatch is checked in order. VCE goes first. A "CPR"
                    // supplement type then wins over category. Next come annual, single and
                    // project permits, plus certificates whose code is listed in
                    // SingleTripBatchCertificates. After that SVC, and finally the remaining
                    // certificates. Example: a CERTIFICATE whose code is in that comma list gets
                    // generatePermitReport, while one not listed reaches
                    // generateCertificateReport. If nothing matches, filename stays "".
                    if (sessionContext.IrpFunction == "ReprintPermitSearch")
                    {
                        if (sessionContext.PermitCategory == PermitCategory.VCE)
                        {
                            // The VCE report is the only one here that does not receive
                            // hasOriginalPrint.
                            filename = permitReportObj.generateVCEReport(sessionContext, ref countOfPages,
                                isWithoutOriginalMassage, ddlElecDevType.SelectedValue, txtFaxNo.Text.Trim());
                        }
                        else if (supType == "CPR")
                        {
                            filename = permitReportObj.generateAmendmentReport(sessionContext, ref countOfPages,
                                hasOriginalPrint, isWithoutOriginalMassage, ddlElecDevType.SelectedValue, txtFaxNo.Text.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCategory, PermitCategory.ANNUAL, PermitCategory.SINGLE, PermitCategory.PROJECT) ||
                                (sessionContext.PermitCategory.Equals(PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(sessionContext.PermitCd)))
                        {
                            filename = permitReportObj.generatePermitReport(sessionContext, ref countOfPages,
                                hasOriginalPrint, isWithoutOriginalMassage, ddlElecDevType.SelectedValue, txtFaxNo.Text.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCategory, PermitCategory.SVC))
                        {
                            // The SVC generator can add errors to appErrors by ref. Those surface
                            // in the final extractErrors check and make the validator invalid.
                            filename = permitReportObj.generateSVCReport(sessionContext, ref countOfPages,
                                hasOriginalPrint, isWithoutOriginalMassage, ddlElecDevType.SelectedValue, txtFaxNo.Text.Trim(), ref appErrors);
                        }
                        else if (sessionContext.PermitCategory == PermitCategory.CERTIFICATE)
                        {
                            filename = permitReportObj.generateCertificateReport(sessionContext, ref countOfPages,
                                hasOriginalPrint, isWithoutOriginalMassage, ddlElecDevType.SelectedValue, txtFaxNo.Text.Trim());
                        }
                    }
                    else if (sessionContext.IrpFunction == "ReprintShippingDocSearch")
                    {
                        if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCategory, PermitCategory.ANNUAL, PermitCategory.SINGLE, PermitCategory.PROJECT, PermitCategory.VCE, PermitCategory.SVC, PermitCategory.CERTIFICATE))
                        {
                            // generateShippingReport reads the supplement type from IrpFunction,
                            // so the mode is swapped for supType during the call and restored
                            // right after. Later code compares IrpFunction against the mode names
                            // again.
                            sessionContext.IrpFunction = supType;
                            filename = permitReportObj.generateShippingReport(sessionContext, true);
                            sessionContext.IrpFunction = "ReprintShippingDocSearch";
                        }
                    }
                    else if (sessionContext.IrpFunction == "ReprintRenewalNoticeSearch")
                    {
                        //The below code will prevent from Reprinting unprinted RENEWAL forms
                        CdPermitDefinitionDto renewalPolicy = null;
                        // Same lookup as cdPermitDefinitionDtos, using the row's untrimmed permit
                        // code. Renewal reprints are refused with GEN4150 when the setting is
                        // missing or its upper-cased value equals Constants.NO.
                        renewalPolicy = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                                                              permitcd, ODOWConstants.ConfigProperties.IssueRenewalsAndCorrespondence, permitSeqNbr);
                        if (renewalPolicy == null || (renewalPolicy != null && renewalPolicy.PropertyValue.ToUpper().Equals(GenUtil.Util.Constants.NO)))
                        {
                            custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4150").getMessage();
                            custValReprint.IsValid = false;
                            return;
                        }

                        // A renewal notice is produced only for SVC permits or SingleRun options
                        // OPT-2/OPT-3, and only when the setting value is exactly "Y". Otherwise
                        // filename stays "".
                        if (StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, PermitCategory.SVC) || StringUtil.equalsIgnoreCaseOr(singleRunFlag, "OPT-2", "OPT-3"))
                        {
                            if (cdPermitDefinitionDtos != null && (cdPermitDefinitionDtos.PropertyValue == "Y"))
                            {
                                List<ODPermitDto> permitList = new List<ODPermitDto>();
                                // The permit is fetched with the year from the text box and the
                                // row's sequence and month. Its expiry month and year are passed
                                // to generateRenewalNotice; an expiry of 31 March 2024 gives 3 and
                                // 2024.
                                ODPermitDto selectedODPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().
                                                           getPermitDto(accountNbr, sessionContext.PermitCd, year, SeqNbr, permitMM);
                                permitList.Add(selectedODPermitDto);
                                filename = permitReportObj.generateRenewalNotice(sessionContext, permitList,
                                                           false, true, selectedODPermitDto.PermitExpDT.Month, selectedODPermitDto.PermitExpDT.Year, ddlElecDevType.SelectedValue, txtFaxNo.Text.Trim());
                            }
                        }
                    }
                    // The IssueChildEmploymentCerts setting being exactly "Y" decides both how a
                    // printed file is split and whether the print path goes through the web socket
                    // call.
                    bool allowToPrintChildForm = false;
                    CdPermitDefinitionDto childFormPolicy = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                                                          sessionContext.PermitCd, ODOWConstants.ConfigProperties.IssueChildEmploymentCerts, permitSeqNbr);
                    if (childFormPolicy != null && childFormPolicy.PropertyValue == "Y")
                    {
                        allowToPrintChildForm = true;
                    }

                    string originalFile = "";
                    string duplicateFile = "";
                    //if the file is created then only enter the corresponding record in MCS_OO_CRED_ASSIGN.
                    //since no need of activity service to print, fax, view mail or email
                    if (ddlElecDevType.SelectedValue == "P")
                    {
                        //Since Issuance Authorization Credential which is a multiple page document can now be
                        //issued as separate documents for Original and Duplicate(Form 298)
                        //we need two document references in Credential Assignment table.

                        if (countOfPages > 1 & allowToPrintChildForm)
                        {
                            // Assumes a four-character extension such as ".pdf". "doc.pdf" gives
                            // "doc_1.pdf" for page 1 and "doc_2.pdf" for pages 2 through
                            // countOfPages. The single & evaluates both operands, which here are
                            // plain booleans.
                            originalFile = filename.Substring(0, filename.Length - 4) + "_1" + filename.Substring(filename.Length - 4);
                            duplicateFile = filename.Substring(0, filename.Length - 4) + "_2" + filename.Substring(filename.Length - 4);
                            AppUtil.ExtractPages(filename, originalFile, 1, 1);
                            AppUtil.ExtractPages(filename, duplicateFile, 2, countOfPages);
                        }
                        else if (allowToPrintChildForm)
                        {
                            // A one-page document with child forms allowed is stored only as the
                            // original. Without child forms, the whole file is stored as the
                            // duplicate.
                            originalFile = filename;
                        }
                        else
                        {
                            duplicateFile = filename;
                        }
                    }

                    string message = "";
                    // "D" opens the file in a popup. The title name follows the mode, and the path
                    // is stored both in the session context's CurrentData and in
                    // Session["FilePath"] for the display page and letter history.
                    if (ddlElecDevType.SelectedValue == "D")
                    {
                        string name = "";
                        if (sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                        {
                            name = Resources.Text.lblPermitVCEReport;
                        }
                        else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintShippingDocSearch".ToUpper()))
                        {
                            name = Resources.Text.lblShipping;
                        }
                        else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                        {
                            name = Resources.Text.lblRenewalNotice;
                        }

                        ODOWSettings.SessionContext.CurrentData = filename;
                        Session.Add("FilePath", filename); // for letter history

                        // Address of the letter file
                        string Path = "../DisplayPage.aspx";

                        // Building the JavaScript that will be executed in the calling page
                        string functionToCallJS = "";
                        // Get screen size
                        string screenViewportHeightJs = @"var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
                        string screenViewportWidthJs = @"var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                        functionToCallJS = "<script language='javascript' type='text/javascript'>" + screenViewportHeightJs + " " + screenViewportWidthJs + " " + functionToCallJS;
                        // Calculate popup position
                        functionToCallJS += "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                        functionToCallJS += "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                        // The 1000 ms delay lets the postback's page render before window.open
                        // runs.
                        functionToCallJS += "setTimeout(function(){window.open('" + Path + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";
                        // addScriptTags is false because functionToCallJS already carries its own
                        // script tags.
                        ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScriptForReport", functionToCallJS, false);
                        message = string.Format(IrpSettings.ErrorMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN238), name);
                    }
                    else if (ddlElecDevType.SelectedValue == "E")
                    {
                        // "E" mails the generated file to the address in txtEmail. The subject
                        // follows the mode the same way as the display name.
                        MailSender mailsender = new MailSender(txtEmail.Text.Trim(), "", string.Empty);
                        mailsender.attachFile(filename);
                        EmailVo emailvo = new EmailVo();

                        if (sessionContext.IrpFunction.ToUpper().Equals("ReprintPermitSearch".ToUpper()))
                        {
                            emailvo.Subject = Resources.Text.lblPermitVCEReport;
                        }
                        else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintShippingDocSearch".ToUpper()))
                        {
                            emailvo.Subject = Resources.Text.lblShipping;
                        }
                        else if (sessionContext.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                        {
                            emailvo.Subject = Resources.Text.lblRenewalNotice;
                        }

                        List<LetterTemplateDto> availLetTemp = new List<LetterTemplateDto>();
                        // Fetches the "RENEWAL" email templates and always uses the FileName of
                        // the last one returned, whichever reprint mode is active.
                        List<LetterTemplateDto> availabletemp = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("RENEWAL", null, "E", string.Empty);
                        string LetterName = availabletemp[availabletemp.Count - 1].FileName;

                        string[] fileNames = null;
                        // The outcome picks GEN4091 for success or GEN4138 for failure, with the
                        // address filled in by ApplicationMessages. The outer string.Format gets
                        // no arguments.
                        if (mailsender.SendEmailFromTemplate(LetterName, emailvo, "ENT", fileNames) == true)
                        {
                            message = string.Format(IrpSettings.ApplicationMessages("GEN4091", new string[] { txtEmail.Text.Trim() })
                                .getMessage(), new string[] { });
                        }
                        else
                        {
                            message = string.Format(IrpSettings.ApplicationMessages("GEN4138", new string[] { txtEmail.Text.Trim() })
                                .getMessage(), new string[] { });
                        }
                    }
                    else if (ddlElecDevType.SelectedValue == "F")
                    {
                        bool RetFaxValue = false;

                        // Mask characters are stripped before sending, so "123-456-7890" becomes
                        // "1234567890". No fax is attempted when no file was generated, which
                        // yields the failure message GEN4139.
                        string result = txtFaxNo.Text.Replace("-", "").Replace("_", "").Trim();
                        PhoneFaxForm form = new PhoneFaxForm(result);

                        if (filename.Trim().Length > 0)
                        {
                            RetFaxValue = FaxSender.doFaxForApplicationWise(result, filename, "O/O");
                        }

                        if (RetFaxValue)
                        {
                            message = string.Format(IrpSettings.ErrorMessages("GEN4133"), txtFaxNo.Text);
                        }
                        else
                        {
                            message = string.Format(IrpSettings.ErrorMessages("GEN4139"), new string[] { result });
                        }
                    }
                    else if (ddlElecDevType.SelectedValue == "P") // Print.
                    {
                        // Printing records a credential assignment row keyed by a new Uid from the
                        // service. It carries the permit keys from the session context and the
                        // document references built above.
                        McsOoCredAssignDto credAssignDto = new McsOoCredAssignDto();
                        credAssignDto.Uid = PermitServiceLayer.Service.odowServiceLocator.getMcsOoCredAssignService().getNextUid();
                        credAssignDto.AccountNbr = sessionContext.PermitAccountNo;
                        credAssignDto.PermitCd = sessionContext.PermitCd;
                        credAssignDto.PermitCcyy = sessionContext.PermitCcYy;
                        credAssignDto.PermitMm = sessionContext.PermitMm;
                        credAssignDto.SeqNbr = sessionContext.PermitSupSeqNo;
                        credAssignDto.SupNbr = sessionContext.SupplementNbr;
                        credAssignDto.PermitNbr = sessionContext.PermitNo;
                        // DocType is set only for permit ("RPT") and shipping ("SHP") modes. In
                        // renewal mode it keeps its default.
                        if (sessionContext.IrpFunction == "ReprintPermitSearch")
                        {
                            credAssignDto.DocType = "RPT";
                        }
                        else if (sessionContext.IrpFunction == "ReprintShippingDocSearch")
                        {
                            credAssignDto.DocType = "SHP";
                        }
                        credAssignDto.Status = "";
                        credAssignDto.DocRefNbr1 = originalFile;
                        credAssignDto.DocRefNbr2 = duplicateFile;
                        credAssignDto.CreateTs = DateTime.Now;
                        credAssignDto.CreateUserid = sessionContext.UserId.ToUpper().Trim();
                        credAssignDto.LastUpdTs = DateTime.Now;
                        credAssignDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                        credAssignDto.OfficeId = sessionContext.OfficeId;
                        PermitServiceLayer.Service.odowServiceLocator.getMcsOoCredAssignService().insertMcsOoCredAssignDto(credAssignDto);
                        if (!allowToPrintChildForm)
                        {
                            // Without child-form permission, printing ends with the stored row and
                            // message GEN4274.
                            message = IrpSettings.ApplicationMessages("GEN4274").getMessage();
                        }
                        else
                        {
                            //Added to print the credential through activity service
                            ODPermitDto odpermitDto = new ODPermitDto();
                            odpermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo,
                                    sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
                            string service_path = UtilSettings.CredeintialAssignmentActivityServicePath;

                            // With child-form permission the client is asked to print through the
                            // credential activity service. The permit's RequesterNbr is sent as
                            // finTrans along with the user, office and language.
                            pnlActiveX.Visible = true;
                            JObject argsJobj = new JObject();
                            argsJobj["finTrans"] = odpermitDto.RequesterNbr;
                            argsJobj["ServiceUrl"] = service_path;
                            argsJobj["fromRePrint"] = true;
                            argsJobj["UserId"] = sessionContext.UserId.ToUpper().Trim();
                            argsJobj["OfficeId"] = sessionContext.OfficeId;
                            argsJobj["UserLanguagePref"] = sessionContext.UserLanguagePref;
                            // RequestArgs holds argsJobj serialized to a string, so the client
                            // receives a JSON object with a nested, separately encoded JSON
                            // string.
                            JObject jobje1 = new JObject { ["ApplicationType"] = GenUtil.Util.Constants.WebSocket.WebSocketRequestType.Credential, ["Operation"] = GenUtil.Util.Constants.WebSocket.WebSocketRequestType.PRMTCredential, ["RequestArgs"] = argsJobj.ToString() };
                            string fullargString = jobje1.ToString();
                            // This call passes addScriptTags true, because only the bare
                            // callWebSocket(...) expression is supplied here.
                            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "ScriptToOpenForm", "callWebSocket(" + fullargString + ")", true);
                        }
                    }

                    // Success messages travel through appErrors too, so the validator is marked
                    // invalid purely to display them, even when delivery worked.
                    if (message != "")
                    {
                        appErrors.addAppError(new AppError(message));
                    }

                    if ((AppUtil.extractErrors(appErrors) != null) || (AppUtil.extractMessages(appErrors) != null))
                    {
                        custValReprint.IsValid = false;
                        custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                    }
                }
            }
            logger.debug("Ending in ReprintPermit.btnGenerate_Click()");
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh GET, so Page_Load resets the form and
            // grid.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // Leaves the page for the main menu through the permit page controller.
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: issue-date format, then not in the
        /// future; at least one filter field; year format; then email or fax for a known account.
        /// Each failure sets custValReprint's own message.
        /// </summary>
        protected void custValReprint_ServerValidate(object source, ServerValidateEventArgs args)
        {
            logger.debug("Entering in ReprintPermit.CustomValidator1_ServerValidate()");
            args.IsValid = true;
            AppErrors AppError = new AppErrors();
            if (trIssueDt.Visible)
            {
                if (StringUtil.isNotBlank(txtIssueDt.Text.Trim()))
                {
                    // The label text is passed so the date error names the field as the user sees
                    // it.
                    AppError.addAppErrors(AppUtil.ValidateDate(lblIssueDt.Text, txtIssueDt.Text.Trim()));
                    if (AppUtil.extractErrors(AppError) == null)
                    {
                        // The future-date check runs only when the text parsed as a valid date.
                        if (StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim()) > DateTime.Now)
                        {
                            AppError.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { lblIssueDt.Text }));
                        }
                    }
                }
            }
            // A search needs at least one of account, permit number, year, type or legal name;
            // with none of them GEN4001 is shown.
            if (StringUtil.isBlank(txtAccountNbr.Text.Trim()) && StringUtil.isBlank(txtPermitNo.Text.Trim())
                && StringUtil.isBlank(txtPermitYear.Text.Trim())
                && StringUtil.isBlank(ddlPermitVCEType.SelectedValue) && StringUtil.isBlank(txtLegalName.Text.Trim()))
            {
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
                args.IsValid = false;
                return;
            }
            if (StringUtil.isNotBlank(txtPermitYear.Text.Trim()))
            {

                AppError.addAppErrors(AppUtil.ValidateYear(txtPermitYear.Text.Trim(), lblPermitYear.Text));
                if (AppUtil.extractErrors(AppError) != null)
                {
                    args.IsValid = false;
                    custValReprint.ErrorMessage = AppUtil.extractString(AppError);
                    return;
                }
            }

            // A blank account becomes -1 for the customer lookup. When no client is found, the
            // email and fax checks below are skipped entirely.
            int CAN = txtAccountNbr.Text.Trim().Length == 0 ? -1 : Convert.ToInt32(txtAccountNbr.Text.Trim());
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(CAN);
            if (entClientDto != null)
            {
                // Email is checked only while txtEmail is shown, which VisibilityControl allows
                // only for delivery type "E".
                if (txtEmail.Visible)
                {
                    if (entClientDto.getBussClient().emailId != null)
                    {
                        string emailId = entClientDto.getBussClient().getEmailId().Trim(); //from account maintenance page
                        // An empty box is filled from the account's stored email and the request
                        // is stopped with GEN4134. The user sees the address and submits again.
                        if (txtEmail.Text.Trim() == "" && emailId != null && emailId != "")
                        {
                            txtEmail.Text = emailId;
                            custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4134", new string[] { Resources.Text.lblEmail }).getMessage();
                            args.IsValid = false;
                            return;
                        }
                    }

                    if (txtEmail.Text.Trim() == "")
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("PERMITPAY01").getMessage();
                        args.IsValid = false;
                        return;
                    }
                    else
                    {
                        AppErrors appErrors = new AppErrors();
                        // A typed or prefilled address must pass ValidateEmailId before delivery
                        // can proceed.
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, txtEmail.Text.Trim()));
                        if (AppUtil.extractErrors(appErrors) != null)
                        {
                            custValReprint.ErrorMessage = AppUtil.extractString(appErrors);
                            args.IsValid = false;
                            return;
                        }
                    }
                }

                // Fax follows the same pattern: shown only for delivery type "F", prefilled from
                // the account's business fax, then required. Mask characters are stripped before
                // the blank test.
                if (txtFaxNo.Visible)
                {
                    if (entClientDto.getBussClient().getBusFax() != null)
                    {
                        string busFax = entClientDto.getBussClient().getBusFax().Trim();//from account maintenance page
                        if ((StringUtil.isBlank(txtFaxNo.Text.Replace("-", "").Replace("_", "").Trim())) && busFax != null && busFax != "")
                        {
                            txtFaxNo.Text = busFax;
                            custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4134", new string[] { Resources.Text.lblFaxNo }).getMessage();
                            args.IsValid = false;
                            return;
                        }
                    }
                    if (StringUtil.isBlank(txtFaxNo.Text.Replace("-", "").Replace("_", "").Trim()))
                    {
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblFaxNo }).getMessage();
                        args.IsValid = false;
                        return;
                    }


                    if (StringUtil.isBlank(txtFaxNo.Text.Replace("-", "").Replace("_", "").Trim()))
                    {
                        args.IsValid = false;
                        custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4251", new string[] { Resources.Text.lblFaxNo }).getMessage();
                        return;
                    }
                }
            }
            logger.debug("Ending in ReprintPermit.CustomValidator1_ServerValidate()");
        }

        private void printFaxEmailView(bool printbool, bool faxbool, bool emailbool)
        {
            // Sets only the fax and email box visibility from the flags passed in.
            txtFaxNo.Visible = faxbool;
            txtEmail.Visible = emailbool;
        }
        protected void ddlElecDevType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each delivery-type change re-applies field visibility. custValReprint_ServerValidate
            // and btnGenerate_Click rely on that visibility.
            VisibilityControl(ddlElecDevType.SelectedValue);
        }

        /// <summary>
        /// lblEmail is shared by both inputs and its AssociatedControlID is retargeted. The hidden
        /// box's text is cleared so a stale email or fax number is not validated or passed to the
        /// generators. "P" and any other value leave the controls unchanged.
        /// </summary>
        private void VisibilityControl(string ElecDelvryType) 
        {
            if (ElecDelvryType == "E")
            {
                
                    lblEmail.Visible = true;
                    lblEmail.Text = Resources.Text.lblEmail;
                    lblEmail.AssociatedControlID = txtEmail.ID;
                    colEmail.Visible = true;
                    txtEmail.Visible = true;
                    txtFaxNo.Visible = false;
                    txtFaxNo.Text = string.Empty;
                
            }
            if (ElecDelvryType == "F")
            {
                
                    lblEmail.Visible = true;
                    lblEmail.Text = Resources.Text.lblFaxNo;
                    lblEmail.AssociatedControlID = txtFaxNo.ID;
                    colEmail.Visible = true;
                    txtEmail.Visible = false;
                    txtFaxNo.Visible = true;
                    txtEmail.Text = string.Empty;
                
            }
            if (ElecDelvryType == "D")
            {
                
                    lblEmail.Visible = false;
                    colEmail.Visible = false;
                    txtEmail.Visible = false;
                    txtFaxNo.Visible = false;
                    txtEmail.Text = string.Empty;
                    txtFaxNo.Text = string.Empty;
                    txtEmail.Text = string.Empty;
                
            }
        }


       

        /// <summary>
        /// Clicking the current sort column flips its direction. Clicking another column adopts it
        /// and also flips the prior direction. Example: ACCOUNT_NBR ascending, then a click on
        /// PERMIT_NBR gives PERMIT_NBR descending. Either way the grid reloads from page 1.
        /// </summary>
        protected void RePrintGrd_Sorting(object sender, GridViewSortEventArgs e)
        {
            logger.debug("Entering in ReprintPermit.RePrintGrd_Sorting()");
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = GridPager1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                if (GridPager1.ControlSortDirection == SortDirection.Ascending)
                {
                    GridPager1.ControlSortDirection = SortDirection.Descending;
                }
                else
                {
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
                }
            }
            //Rebind the records for new sort option using existing pagenav handler
            OnNavigate_Handler(GridPager1, 1);
            logger.debug("Ending in ReprintPermit.RePrintGrd_Sorting()");
        }

        /// <summary>
        /// The Select command argument is one string joined with ODOWConstants.CmndStrSep. Fields
        /// 0, 1, 2, 3, 5 and 8 map to account, legal name, permit number, year, permit type and
        /// supplement number, so the order built in the markup must match these indexes.
        /// </summary>
        protected void RePrintGrd_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            logger.debug("Entering in ReprintPermit.RePrintGrd_SelectedIndexChanged()");
            AppErrors errorList = new AppErrors();
            SessionContext sessionContext = ODOWSettings.SessionContext;
            char[] cmndSep = { ODOWConstants.CmndStrSep };
            string secondCmndSep = ODOWConstants.CmndStrSep.ToString();
            if (e.CommandName == "Select")
            {
                string arg = Convert.ToString(e.CommandArgument);
                // The whole argument is kept in hfgridValue, and the supplement number in
                // hfSupNbr, for btnGenerate_Click's narrowed re-query.
                hfgridValue.Value = arg;
                string[] GenCmndSep = arg.Split(cmndSep);
                txtAccountNbr.Text = GenCmndSep[0];
                txtLegalName.Text = GenCmndSep[1];
                txtPermitNo.Text = GenCmndSep[2];
                txtPermitYear.Text = GenCmndSep[3];
                ddlPermitVCEType.SelectedValue = GenCmndSep[5].Trim();
                hfSupNbr.Value = GenCmndSep[8].Trim().ToUpper();
                // enable Generate button.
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

   
        /// <summary>
        /// For data rows, the permit type code in the row's label is swapped for its entry in
        /// PermitServiceUtil.PermitCD, looked up by trimmed upper-case code. A blank code stays
        /// blank.
        /// </summary>
        protected void RePrintGrd_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SessionContext childSessionContext = ODOWSettings.ChildSessionContext;

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                Label WPmtType = e.Row.FindControl("lblPermitVCEType") as Label;
                WPmtType.Text = WPmtType.Text.Trim() == "" ? "" : PermitServiceUtil.PermitCD[WPmtType.Text.Trim().ToUpper()];
            }
        }

        /// <summary>
        /// Serves both pager navigation and re-sorting. It repeats the Fillgridview query for the
        /// requested page using the pager's current sort, and blankStr comes from chkOriginal in
        /// every mode.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            logger.debug("Entering in ReprintPermit.OnNavigate_Handler()");
            DataSet DS = null;
            int startRow = -1;
            string blankStr = chkOriginal.Checked ? "Y" : "N";
            short year = txtPermitYear.Text.Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(txtPermitYear.Text.Trim());
            DateTime _issueDate = DateTime.MinValue;
            if (trIssueDt.Visible)
            {
                _issueDate = StringUtil.ConvertToDateTime(txtIssueDt.Text.Trim());
            }
            string sortExpression = sender.ControlSortExpression;
            SortDirection sortdirection = sender.ControlSortDirection;
            SessionContext childsessioncontext = ODOWSettings.ChildSessionContext;

            // These column names are the sort expressions handed to getSortExpressionsForGrid
            // together with the grid's current expression.
            string[] sortVal = {"ACCOUNT_NBR","APPLICATION_NBR","PERMIT_NBR","PERMIT_CD","PERMIT_CCYY","SEQ_NBR","PERMIT_SEQ_NBR","SUP_NBR",
                "PERMIT_MM","SUP_TYPE_IND","BUS_NAME","PERMIT_EFF_DT","PERMIT_EXP_DT3","PERMIT_EXP_DT2","PERMIT_EXP_DT1","LAST_UPD_USERID"
            };

            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, sortVal);
            bool spaceAvailable = false;
            DS = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getDSForReprintPermit(StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()),
                year, ddlPermitVCEType.SelectedValue.Trim(),
                txtPermitNo.Text.Trim(), -1, txtLegalName.Text.Trim(),
                _issueDate, blankStr, navigateTo, sortExpression,
               sortdirection, ref startRow, 0, out spaceAvailable);

            if (spaceAvailable)
            {
                custValReprint.IsValid = false;
                custValReprint.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
            }
            else
            {
                // The count returned by ref in startRow becomes the pager's TotalCount before the
                // requested page is rendered.
                sender.TotalCount = startRow;
                GridPager1.Execute(DS, sender.TotalCount, navigateTo, sortdirection, sortExpression);
            }
            logger.debug("Ending in ReprintPermit.OnNavigate_Handler()");
        }
    }
}

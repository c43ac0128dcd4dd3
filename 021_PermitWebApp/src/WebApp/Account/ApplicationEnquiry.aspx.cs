using AjaxControlToolkit;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebApp.UserControl;
using Config = System.Configuration.ConfigurationManager;

namespace WebApp.Account
{
    public partial class ApplicationEnquiry : McsPageForPopUps
    {
        public string helpDic;

        /// <summary>
        /// For Tool Tip Help Local
        /// </summary>
        public string HelpDic
        {
            get
            {
                if (HttpRuntime.Cache[OdowUtil.OOHelpPageName.ENQUIRY + "_" + UtilSettings.SessionContext.UserLanguagePref] != null)
                    return HttpRuntime.Cache[OdowUtil.OOHelpPageName.ENQUIRY + "_" + UtilSettings.SessionContext.UserLanguagePref].ToString();
                else
                    OdowUtil.CreateOOHelpCatch();
                return HttpRuntime.Cache[OdowUtil.OOHelpPageName.ENQUIRY + "_" + UtilSettings.SessionContext.UserLanguagePref].ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // For Tooltip Dictionary Global 

            string script = " $(document).ready(function () {" +
                                "if (typeof helpDic !== 'undefined') {" +
                                    $"$(\"[helpbutton='helpbutton']\").helpPopup({{ ToolTipDiv: 'pnlToolTipHelp', HelpContainer: 'pnlhelpContainer', HelpDictionary: helpDic, CloseButtonID: '"+ btnToolTipHelpClose.ClientID + "' });" +
                                "}" +
                            "});";

            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "helpScript", script, true);
            
            InquiryTree1.TreeClick += new InquiryTreeDetails.TreeClickDelegate(InquiryTree1_TreeClick);
            InquiryView1.BackBtnEvent += new InquiryView.BackBtnDelegate(InquiryView1_BackBtnEvent);

            SessionContext sessionContext = ODOWSettings.ChildSessionContext;

            if (!Page.IsPostBack)
            {
                RangeValAccountNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblOOAccountNo }).getMessage();
                RangeValCvor.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblCVOR }).getMessage();
                RangeValApplicationNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblApplicationNo }).getMessage();

                btnQuit.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
                HelpUtil.setHelpLink(btnHelp, sessionContext, "Inquiry");

                setPageTitle(Resources.Text.ttlApplicationEnquiry);

                if (sessionContext.IrpFunction != null && sessionContext.IrpFunction.ToUpper() == "~PERMITENQUIRY")
                {
                    lblHdrOOAccountEnquiryRight.Text = Resources.Text.lblPermitVCE;
                    if (sessionContext.IrpFunction.ToUpper() == "~PERMITENQUIRY")
                        gvAccountEnquiry.Columns[9].HeaderText = Resources.Text.lblPermitVCENo;
                }

                pnlApplicationEnquiryMain.Visible = true;
                fillDropDownList();
                pnlGridView.Visible = false;
                pnlView.Visible = false;
                GridPager1.ControlSortDirection = SortDirection.Ascending;
                GridPager1.ControlSortExpression = "ACCOUNT_NBR";
                AppUtil.setDefaultButton(pnlApplicationEnquiryBody, btnProceed);

                AppUtil.DoWebProLogicForIrpOO(false, true, txtAccountNbr);

                if (Session["App#"] != null && Convert.ToInt32(Session["App#"]) > 0)
                {
                    txtApplicationNbr.Text = Session["App#"].ToString();
                    Session.Remove("App#");
                    btnProceed_Click(new object(), new EventArgs());
                }
                if (!GenUtil.Util.UtilSettings.SessionContext.IsInternal)
                {
                    GenUtil.Dto.Enterprise.EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(txtAccountNbr.Text.Trim()));
                    if (entClientDto != null)
                    {
                        txtLegalName.Text = entClientDto.bussClient.BussName.Trim();
                        txtLegalName.ReadOnly = true;
                        txtNscNumber.Text = entClientDto.NscNo.Trim() == "0" ? string.Empty : entClientDto.NscNo;
                        txtNscNumber.ReadOnly = true;
                        txtCvor.Text = entClientDto.ParentRin.ToString().Trim() == "0" ? string.Empty : entClientDto.ParentRin.ToString().Trim();
                        txtCvor.ReadOnly = true;
                        btnProceed_Click(new object(), new EventArgs());
                    }
                }
            }
        }

        private void InquiryTree1_TreeClick(object tree, TreeNode node)
        {
            string HeaderRightLbl = lblHdrOOAccountEnquiryRight.Text;
            pnlView.Visible = true;
            pnlApplicationEnquiryMain.Visible = false;
            InquiryView1.InquiryShowHidePnl(node, HeaderRightLbl);
        }

        private void InquiryView1_BackBtnEvent(object sender, EventArgs e)
        {
            pnlView.Visible = false;
            pnlApplicationEnquiryMain.Visible = true;
        }

        protected void btnProceed_Click(object sender, EventArgs e)
        {
            InquiryTree1.cleartree();
            if (!Page.IsPostBack)
                Fillgridview();
            else if (Page.IsValid)
               Fillgridview();

                
        }

        protected void oneRecordforGrid(string[] values)
        {
            string grdCmndStr = (ODOWConstants.CmndStrSep.ToString());                     // Command String

            string permitType = values[0].Trim();
            string aCcount = values[1].Trim();
            string permitCCYY = values[2].Trim();
            string permitMM = values[3].Trim();
            string permitCD = values[4].Trim().ToString();
            string supplementNo = values[5].Trim();
            string permitSupSeqNo = values[6].Trim();
            string permitNbr = values[7].Trim().ToString();
            string applicationNbr = values[8].Trim();

            string OoSubmit = permitType
                                + grdCmndStr + aCcount
                                + grdCmndStr + permitCCYY
                                + grdCmndStr + permitMM
                                + grdCmndStr + permitCD
                                + grdCmndStr + supplementNo
                                + grdCmndStr + permitSupSeqNo
                                + grdCmndStr + permitNbr
                                + grdCmndStr + applicationNbr;

            InquiryTree1.FillInquiryTree(Convert.ToInt32(aCcount), OoSubmit);
        }


        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression == e.SortExpression)
                GridPager1.ControlSortDirection = (GridPager1.ControlSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                if (GridPager1.ControlSortDirection == SortDirection.Ascending)
                    GridPager1.ControlSortDirection = SortDirection.Descending;
                else
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
            }
            this.OnNavigate_Handler(GridPager1, 1);
        }

        protected void CustValApplicationEnquiry_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isNotBlank(txtStartDate.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(lblStartDate.Text, txtStartDate.Text.Trim()));
            }
            if (StringUtil.isNotBlank(txtEndDate.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(lblEndDate.Text, txtEndDate.Text.Trim()));
            }
            if (StringUtil.isNotBlank(txtIssueFrmoDt.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblPmtIssueFrmDt, txtIssueFrmoDt.Text.Trim()));
            }
            if (StringUtil.isNotBlank(txtIssueToDt.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblPmtIssueToDt, txtIssueToDt.Text.Trim()));
            }
            if (txtExpiryYear.Text.Trim() != "")
            {
                if (1900 >= Convert.ToInt32(txtExpiryYear.Text.Trim()) || 2100 <= Convert.ToInt32(txtExpiryYear.Text.Trim()))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4273", new string[] { Resources.Text.lblExpiryYear, "1900", "2100" }));
                }
            }
            if (AppUtil.extractMessages(appErrors) != null)
            {
                args.IsValid = false;
                GridPager1.Visible = false;
                pnlGridView.Visible = false;
                CustValApplicationEnquiry.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            SessionContext sessionContext = UtilSettings.ChildSessionContext;
            char[] commandStringSeperator = { ODOWConstants.CmndStrSep };
            string[] values1 = Convert.ToString(e.CommandArgument).Split(commandStringSeperator);
            string grdCmndStr = (ODOWConstants.CmndStrSep.ToString());                     // Command String
            string Header_Left_Label = lblHdrOOAccountEnquiryRight.Text;
            if (e.CommandName == "Select")
            {
                sessionContext.Can = Convert.ToInt32(values1[0].Trim());
                sessionContext.PermitAccountNo = Convert.ToInt32(values1[0].Trim());
                sessionContext.PermitCcYy = Convert.ToInt16(values1[1].Trim());
                sessionContext.PermitMm = Convert.ToInt16(values1[2].Trim());
                sessionContext.PermitCd = values1[3].Trim().ToString();
                sessionContext.SupplementNbr = Convert.ToInt16(values1[4].Trim());
                sessionContext.PermitSupSeqNo = Convert.ToInt32(values1[5].Trim());
                sessionContext.PermitNo = values1[6].Trim().ToString();
                sessionContext.ApplNbr = Convert.ToInt32(values1[7].Trim());
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService()
                                                    .getCdPermitTypesDtoCompleteStatus(
                                                        ODOWSettings.BaseJuris, sessionContext.PermitCd);
                sessionContext.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
                string category = PermitServiceUtil.getPermitCategory(sessionContext.PermitCd);
                InquiryTree1.Visible = true;
                values1 = ("Permit" + grdCmndStr + Convert.ToString(e.CommandArgument)).Split(commandStringSeperator);
                oneRecordforGrid(values1);
            }
            else if (e.CommandName == "View")
            {
                sessionContext.Can = Convert.ToInt32(values1[0].Trim());
                sessionContext.PermitAccountNo = Convert.ToInt32(values1[0].Trim());
                sessionContext.PermitCcYy = Convert.ToInt16(values1[1].Trim());
                sessionContext.PermitMm = Convert.ToInt16(values1[2].Trim());
                sessionContext.PermitCd = values1[3].Trim().ToString();
                sessionContext.SupplementNbr = Convert.ToInt16(values1[4].Trim());
                sessionContext.PermitSupSeqNo = Convert.ToInt32(values1[5].Trim());
                sessionContext.PermitNo = values1[6].Trim().ToString();
                sessionContext.ApplNbr = Convert.ToInt32(values1[7].Trim());
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService()
                                                    .getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, sessionContext.PermitCd);
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.ApplNbr);
                sessionContext.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
                string category = PermitServiceUtil.getPermitCategory(sessionContext.PermitCd);
                string screenList = "";
                if (category != ODOWConstants.PermitCategory.VCE)
                {
                    category = "Permit";
                }
                List<McsOdowBulkTransactionDto> mcsOdowBulkTransactionDto = new List<McsOdowBulkTransactionDto>();
                if (StringUtil.equalsIgnoreCaseOr(odSupplementDto.SuppTypeInd, new string[] { ODOWConstants.PermitSupplementType.HOLD_PERMIT }))
                {
                    mcsOdowBulkTransactionDto = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoBySource(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.PermitMm, sessionContext.SupplementNbr);
                }


                if (StringUtil.equalsIgnoreCaseOr(odSupplementDto.SuppTypeInd, new string[] { ODOWConstants.PermitSupplementType.HOLD_PERMIT }) && mcsOdowBulkTransactionDto.Count > 0)
                {
                    screenList = category + grdCmndStr + Convert.ToString(e.CommandArgument) + grdCmndStr + "PermitDetalis" + grdCmndStr + "-1";
                }
                else if (sessionContext.IrpFunction.ToUpper().Equals("~TRANSACTIONENQUIRY") || StringUtil.equalsIgnoreCaseOr(odSupplementDto.SuppTypeInd, new string[] { ODOWConstants.PermitSupplementType.HOLD_PERMIT, ODOWConstants.PermitSupplementType.CANCEL_PERMIT }))
                {
                    screenList = category + grdCmndStr + Convert.ToString(e.CommandArgument) + grdCmndStr + "Transaction" + grdCmndStr + "-1";
                }
                else if (sessionContext.IrpFunction.ToUpper().Equals("~PERMITENQUIRY") || sessionContext.IrpFunction.ToUpper().Equals("~APPLICATIONENQUIRY"))
                {
                    screenList = category + grdCmndStr + Convert.ToString(e.CommandArgument) + grdCmndStr + "PermitDetalis" + grdCmndStr + "-1";
                }
                pnlView.Visible = true;
                values1 = screenList.Split(commandStringSeperator);
                InquiryView1.DoShowHidePnls(values1, Header_Left_Label, false);
                pnlApplicationEnquiryMain.Visible = false;
            }
        }

        protected void Fillgridview()
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(txtAccountNbr.Text.Trim())
                && StringUtil.isBlank(txtCvor.Text.Trim()) && StringUtil.isBlank(txtNscNumber.Text.Trim())
                && StringUtil.isBlank(txtLegalName.Text.Trim()) && StringUtil.isBlank(ddlPermitVCETyp.SelectedValue.Trim())
                && StringUtil.isBlank(txtApplicationNbr.Text.Trim()) && StringUtil.isBlank(ddlApplicationStatus.SelectedValue.Trim())
                && StringUtil.isBlank(txtPermitVCENo.Text.Trim()) && StringUtil.isBlank(ddlPermitVCEStatus.SelectedValue.Trim())
                && StringUtil.isBlank(txtExpiryYear.Text.Trim()) && StringUtil.isBlank(txtStartDate.Text.Trim())
                && StringUtil.isBlank(txtEndDate.Text.Trim()) && StringUtil.isBlank(ddlIssueLocation.SelectedValue.Trim())
                && StringUtil.isBlank(txtIssueFrmoDt.Text.Trim()) && StringUtil.isBlank(txtIssueToDt.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4001"));
                GridPager1.Visible = false;
                gvAccountEnquiry.Visible = false;
            }
            else
            {
                if (StringUtil.isNotBlank(txtStartDate.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { lblStartDate.Text }));
                    }
                }
                if (StringUtil.isNotBlank(txtStartDate.Text.Trim()) && StringUtil.isNotBlank(txtEndDate.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()) > StringUtil.ConvertToDateTime(txtEndDate.Text.Trim()))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4141", new string[] { lblStartDate.Text, lblEndDate.Text }));
                    }
                }
                if (StringUtil.isNotBlank(txtIssueFrmoDt.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtIssueFrmoDt.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { Resources.Text.lblPmtIssueFrmDt }));
                    }
                }
                if (StringUtil.isNotBlank(txtIssueToDt.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtIssueToDt.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { Resources.Text.lblPmtIssueToDt }));
                    }
                }
                if (StringUtil.isNotBlank(txtIssueFrmoDt.Text.Trim()) && StringUtil.isNotBlank(txtIssueToDt.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtIssueFrmoDt.Text.Trim()) > StringUtil.ConvertToDateTime(txtIssueToDt.Text.Trim()))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4141", new string[] { Resources.Text.lblPmtIssueFrmDt, Resources.Text.lblPmtIssueToDt }));
                    }
                }
            }
            if (AppUtil.extractErrors(appErrors) == null)
            {
                DataSet gridDsForSearchIow = null;
                int totalCount = -1;
                gridDsForSearchIow = getApplicationDs(ref totalCount, 1, "", SortDirection.Descending);
                if ((gridDsForSearchIow.Tables.Count > 0) && (gridDsForSearchIow.Tables[0].Rows.Count == 0))
                {
                    GridPager1.Visible = false;
                    pnlGridView.Visible = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                }
                else
                {
                    if (CustValApplicationEnquiry.IsValid)
                    {
                        gvAccountEnquiry.Visible = true;
                        GridPager1.Execute(gridDsForSearchIow, totalCount, 1, SortDirection.Descending, "APPLICATION_NBR");
                        GridPager1.Visible = true;
                        pnlGridView.Visible = true;
                    }
                }
            }
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustValApplicationEnquiry.IsValid = false;
                CustValApplicationEnquiry.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

        protected void OnNavigate_Handler(WebApp.UserControl.GridPager sender, int navigateTo)
        {
            int totalCount = -1;
            string SortExp = sender.ControlSortExpression;
            SortDirection SortDir = sender.ControlSortDirection;
            string[] columnNameArray = { "APPLICATION_NBR",
                                        "ACCOUNT_NBR",
                                        "PERMIT_APP_STATUS",
                                        "BUS_NAME",
                                        "NSC",
                                        "PARENT_RIN",
                                        "PERMIT_CD",
                                        "PERMIT_NAME",
                                        "PERMIT_NBR",
                                        "PERMIT_STATUS",
                                        "PERMIT_CCYY",
                                        "PERMIT_EFF_DT1",
                                        "PERMIT_EXP_DT3",
                                        "PERMIT_EXP_DT2",
                                        "PERMIT_EXP_DT1",
                                        "PERMIT_EXP_DT",
                                        "PERMIT_ISSUE_TS",
                                        "SRVC_LOCATION",
                                        "SUP_TYPE_IND" };
            SortExp = GridPager1.getSortExpressionsForGrid(SortExp, columnNameArray);
            DataSet gridDsForSearch = getApplicationDs(ref totalCount, navigateTo, SortExp, SortDir);
            if (CustValApplicationEnquiry.IsValid)
            {
                GridPager1.Execute(gridDsForSearch, sender.TotalCount, navigateTo, SortDir, SortExp);
            }
        }

        private void fillServiceLocationDdl()
        {
            if (ddlIssueLocation.Items.Count == 0)
            {
                List<CdLocationDto> cdLocationDtoList = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                cdLocationDtoList = cdLocationDtoList.Where(a => (a.OffType == "O" || a.OffType == "W")).ToList();
                // Exclude Service Locations
                String[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                cdLocationDtoList = cdLocationDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();

                ddlIssueLocation.Items.Clear();
                ddlIssueLocation.Items.Add(new ListItem("", ""));
                cdLocationDtoList = cdLocationDtoList.OrderBy(a => a.LocId).ToList();
                foreach (CdLocationDto cdLocationDto in cdLocationDtoList)
                {
                    ddlIssueLocation.Items.Add(new ListItem(cdLocationDto.LocId.ToString() + " - " + cdLocationDto.LocName, cdLocationDto.LocId.ToString()));
                }

            }
        }

        private void loadPermitDetails()
        {
            List<CdPermitTypesDto> cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
            AppUtil.fillDropdownPermitTypeList(ddlPermitVCETyp, cdPermitTypesDto, true);
        }

        public void fillDropDownList()
        {
            List<CodeTableDto> applicationStatusList = GenServiceFactory.getCodeTableService().getAllCodeTable("OOAPPSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlApplicationStatus, applicationStatusList, true, true);
            List<CodeTableDto> permitStatusList = GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlPermitVCEStatus, permitStatusList, true, true);
            fillServiceLocationDdl();
            loadPermitDetails();
        }

        private DataSet getApplicationDs(ref int totalCount, int CurrentIndex, String SortExpression, SortDirection sortDirection)
        {
            SessionContext sessionContext = ODOWSettings.ChildSessionContext;
            DataSet gridDsForSearchIow = new DataSet();
            int acctNo = StringUtil.ConvertToInt(txtAccountNbr.Text.Trim());
            int cvor = StringUtil.ConvertToInt(txtCvor.Text.Trim());
            string nscNum = txtNscNumber.Text.Trim();
            string bussName = txtLegalName.Text.Trim();
            string permitCd = ddlPermitVCETyp.SelectedValue.Trim();
            int appNbr = StringUtil.ConvertToInt(txtApplicationNbr.Text.Trim());
            string appStatus = ddlApplicationStatus.SelectedValue.Trim();
            string issueLocation = ddlIssueLocation.SelectedValue.Trim();
            string permitNumber = txtPermitVCENo.Text.Trim();
            string permitStatus = "";
            string screenName = "";
            permitStatus = ddlPermitVCEStatus.SelectedValue.Trim();
            string languagePreference = sessionContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? Constants.LanguagePreferences.FRENCH : Constants.LanguagePreferences.ENGLISH;

            if (sessionContext.IrpFunction.ToUpper() == "~PERMITENQUIRY")
            {
                screenName = sessionContext.IrpFunction.ToUpper();
            }
            else if (sessionContext.IrpFunction.ToUpper() == "~APPLICATIONENQUIRY")
            {
                screenName = "~APPLICATIONENQUIRY";
            }
            else if (sessionContext.IrpFunction.ToUpper() == "~TRANSACTIONENQUIRY")
            {
                screenName = "~TRANSACTIONENQUIRY";
            }
            int expiryYear = StringUtil.ConvertToInt(txtExpiryYear.Text.Trim());
            String startDate = txtStartDate.Text.Trim();
            String endDate = txtEndDate.Text.Trim();
            String issueFrmDate = txtIssueFrmoDt.Text.Trim();
            String issueToDate = txtIssueToDt.Text.Trim();
            if (SortExpression == "")
            {
                SortExpression = "APPLICATION_NBR";
            }
            int blockSize = ODOWSettings.BlockSize;


            if (StringUtil.isEmptyTrim(txtAccountNbr.Text) && StringUtil.isEmptyTrim(txtCvor.Text)
                 && StringUtil.isEmptyTrim(nscNum) && StringUtil.isEmptyTrim(bussName)
                 && StringUtil.isEmptyTrim(txtApplicationNbr.Text) && StringUtil.isEmptyTrim(issueLocation)
                 && StringUtil.isEmptyTrim(permitNumber) && StringUtil.isEmptyTrim(permitStatus)
                 && StringUtil.isEmptyTrim(txtExpiryYear.Text) && StringUtil.isEmptyTrim(startDate)
                 && StringUtil.isEmptyTrim(endDate) && StringUtil.isEmptyTrim(issueFrmDate)
                 && StringUtil.isEmptyTrim(issueToDate) && StringUtil.isEmptyTrim(permitCd)
                 && StringUtil.isEmptyTrim(appStatus))
            {
                CustValApplicationEnquiry.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
                CustValApplicationEnquiry.IsValid = false;
                gvAccountEnquiry.DataSource = null;
                gvAccountEnquiry.DataBind();
                GridPager1.Visible = false;
            }
            else
            {
                Boolean StartDateWithinRange = false;
                gridDsForSearchIow = odowServiceLocator.getPermitService()
                                    .getPermitDtoListForSearch(acctNo, cvor, nscNum,
                                                                bussName, permitCd, "true",
                                                                true, "ON", appNbr, appStatus, issueLocation, permitNumber,
                                                                permitStatus, expiryYear, 0, "", startDate, endDate,
                                                                CurrentIndex, SortExpression, sortDirection, blockSize,
                                                                ref totalCount, screenName, issueFrmDate, issueToDate,-1, (StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan))!=""? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan):0),
                                                                null, languagePreference, out StartDateWithinRange);
                if (StartDateWithinRange)
                {
                    CustValApplicationEnquiry.IsValid = false;
                    CustValApplicationEnquiry.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                }
            }
            return gridDsForSearchIow;
        }

        protected void gvAccountEnquiry_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.ChildSessionContext;

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblPermitVceType = e.Row.FindControl("lblPermitVCEType") as Label;
                Label lblAppStatus = e.Row.FindControl("lblAppStatus") as Label;
                Label lblApplicationNo = e.Row.FindControl("lblApplicationNo") as Label;
                Label lblIssuedDate = e.Row.FindControl("lblIssuedDate") as Label;
                Label lblIssuedLocation = e.Row.FindControl("lblIssuedLocation") as Label;
                Label lblPermitNbrRange = e.Row.FindControl("lblPermitNbrRange") as Label;
                Label lblPermitStatus = e.Row.FindControl("lblPermitStatus") as Label;
                Label lblTransactionTypes = e.Row.FindControl("lblTransactionType") as Label;
                HiddenField hfdSeqNbr = e.Row.FindControl("hdfSeqNbr") as HiddenField;
                HiddenField hdfSupNbr = e.Row.FindControl("hdfSupNbr") as HiddenField;
                HiddenField hdfSupNbrS = e.Row.FindControl("hdfSupNbrS") as HiddenField;
                gvAccountEnquiry.Columns[10].ItemStyle.Width = Unit.Pixel(10);
                gvAccountEnquiry.Columns[11].ItemStyle.Width = Unit.Pixel(50);
                gvAccountEnquiry.Columns[2].ItemStyle.Width = Unit.Pixel(10);             
                gvAccountEnquiry.Columns[14].ItemStyle.Width = Unit.Pixel(200);

                if (!StringUtil.equalsIgnoreCase(hdfSupNbr.Value, hdfSupNbrS.Value))
                {
                    Label lblAccountNbr = e.Row.FindControl("lblAccountNbr") as Label;
                    Label lblExpiryYear = e.Row.FindControl("lblExpiryYear") as Label;
                    HiddenField hdfPermitMm = e.Row.FindControl("hdfPermitMm") as HiddenField;
                    Label lblStartDate = e.Row.FindControl("lblStartDate") as Label;
                    Label lblEndDate = e.Row.FindControl("lblEndDate") as Label;

                    int accountNo = Convert.ToInt32(lblAccountNbr.Text.Trim());
                    string permitCd = lblPermitVceType.Text.Trim().ToUpper();
                    short expiryYear = Convert.ToInt16(lblExpiryYear.Text.Trim());
                    short permitMm = Convert.ToInt16(hdfPermitMm.Value.Trim());
                    int permitSeqNbr = Convert.ToInt32(hfdSeqNbr.Value.Trim());
                    int supNbr = Convert.ToInt32(hdfSupNbrS.Value.Trim());
                    ODPermitHistDto ODPermitHistDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService()
                        .getPermitHistDtoForEnq(accountNo, permitCd, expiryYear, permitSeqNbr, permitMm, supNbr);


                    lblPermitStatus.Text = ODPermitHistDto.PermitStatus;
                    DateTime permitEffDt = ODPermitHistDto.PermitEffDT;
                    lblStartDate.Text = StringUtil.DateToString(permitEffDt);

                    DateTime permitExpDt = (ODPermitHistDto.PermitExpDt3 != DateTime.MinValue) ? ODPermitHistDto.PermitExpDt3 :
                                            (ODPermitHistDto.PermitExpDt2 != DateTime.MinValue) ? ODPermitHistDto.PermitExpDt2 : ODPermitHistDto.PermitExpDT;
                    lblEndDate.Text = StringUtil.DateToString(permitExpDt);
                    lblIssuedDate.Text = ODPermitHistDto.PermitIssueTS.ToString();
                }

                lblPermitVceType.Text = (lblPermitVceType.Text.Trim() == "") ? "" : PermitServiceUtil.PermitCDWoCode[lblPermitVceType.Text.Trim().ToUpper()];
                lblPermitStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOPMTSTS", lblPermitStatus.Text.Trim().ToUpper());
                lblAppStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOAPPSTS", lblAppStatus.Text.Trim().ToUpper());
                lblIssuedDate.Text = (StringUtil.isBlank(lblIssuedDate.Text.Trim()) ? "" : lblIssuedDate.Text.Trim().ToString());
                lblIssuedLocation.Text = GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(lblIssuedLocation.Text.Trim());
                lblTransactionTypes.Text = (GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", lblTransactionTypes.Text.Trim()));

                if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "~APPLICATIONENQUIRY"))
                {
                    List<string> appNbrs = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService()
                        .getSupplementDtosByApplicationNbr(StringUtil.ConvertToInt(lblApplicationNo.Text)).Select(item => item.PermitNbr).ToList();
                    if (appNbrs.Count > 1)
                    {
                        lblPermitNbrRange.Text = AppUtil.GetNumberRanges(appNbrs, true);
                    }
                }
            }
        }
    }
}

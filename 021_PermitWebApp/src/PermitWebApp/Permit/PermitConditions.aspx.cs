/*
 * Code-behind for the page where a user reviews the conditions attached to a permit supplement and
 * confirms them. On the first request it moves pending session errors into view for internal users
 * and sets the help link, the default buttons and the session's FromProgram marker. It then fills
 * the category drop-down and the standard and non-standard condition grids, and shows the
 * amendment tab for non-VCE amendments. Proceed hides the main panel and either hands straight on
 * to the confirmation handler or builds the confirmation view from the applied conditions. Cancel
 * backs out the permit transaction through the transaction log service, and Quit returns to the
 * main menu.
 */
namespace PermitWebApp.Permit {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using GenServiceLayer.Util;

    using GenUtil.Dto.OO;
    using GenUtil.Dto.OO.Vo;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using GenUtil.Dto.Enterprise;
    using PermitServiceLayer.Service;
    using PermitUICOutbound;
    using PermitUICOutbound.Service;
    using Resources;
    using Newtonsoft.Json;
    using PermitGenUtil.Util;
    public partial class PermitConditions : McsPage {
        /// <summary>
        /// Shows back-out errors from the cancel handler on this page instead of leaving it.
        /// </summary>
        protected CustomValidator CustomValidator1;
        protected WebApp.UserControl.ODOWTransactTab TransactTabMenu;
        protected ValidationSummary ValidationSummary;
        protected Panel pnlMain;
        protected Panel pnlAccounthdr;
        protected Label LeftHdrLbl;
        protected Label lblRightHdrMain;
        protected Panel pnlAccountDtl;
        protected Label AccountNoLbl;
        protected TextBox txtAccNo;
        protected Label DbaNameLbl;
        protected TextBox txtLegalName;
        protected Label Label31;
        protected TextBox txtApplicationNo;
        protected Label USDOTNOLbl;
        protected TextBox txtCvor;
        protected Label TinNewLbl;
        protected TextBox txtNcsNo;
        protected Label CarrierAppTypeLbl;
        protected TextBox txtExcemptionCd;
        protected Panel pnlPermitDtlhdr;
        protected Label hdrPermitDtls;
        protected Panel pnlPermitDtl;
        protected Label lblTransactionType;
        protected TextBox txtTransationType;
        protected Label lblPermitNo;
        protected TextBox txtPermitNo;
        protected Panel pnlAgvwrHdr;
        protected Label Label9;
        protected Panel pnlAgvwrDtls;
        protected Label lblNormalAgvwr;
        protected TextBox txtNormalAgvwr;
        protected Label lblReducedlAgvwr;
        protected TextBox txtReducedAgvwr;
        protected Label lblExceptionalAgvwr;
        protected TextBox txtExceptionalAgvwr;
        protected Panel Panel1;
        protected Label Label1;
        protected Panel Panel9;
        protected HtmlTable Table1;
        protected Label Label16;
        protected DropDownList ddlCondCategory;
        protected Panel Panel2;
        protected AjaxControlToolkit.TabContainer TabContainer1;
        protected AjaxControlToolkit.TabPanel tabpnlStandard;
        protected GridView gvCondition;
        protected AjaxControlToolkit.TabPanel tabpnlNonStandard;
        protected GridView gvConditonNonStandard;
        protected AjaxControlToolkit.TabPanel tabpnlAdHoc;
        protected GridView gvConditonAdHoc;
        protected ImageButton ibtnAddCond;
        protected ImageButton ibtnDelCond;
        protected AjaxControlToolkit.TabPanel tabpnlAmendment;
        protected GridView gvAmendment;
        protected Panel pnlbutton;
        protected Button btnProceed;
        protected Button btnRefresh;
        protected Button btnQuit;
        protected AjaxControlToolkit.ConfirmButtonExtender ConfirmButtonExtender1;
        protected Button btnCancel;
        protected AjaxControlToolkit.ConfirmButtonExtender btnCancel_ConfirmButtonExtender;
        protected Button btnHelp;
        protected Panel pnlConfirm;
        protected PermitWebApp.UserControl.UCPermitConditionsView UCPermitConditionsView1;
        protected Panel Panel10;
        protected Button btnProceeConfrm;
        protected Button btnBackConfrm;
        protected HiddenField hfASynch;

        protected void Page_Load(object sender, EventArgs e) {
            logger.debug("Entering in PermitConditions.Page_Load()");
            // Wired on every request, postbacks included, because ASP.NET does not keep event
            // subscriptions between requests; without it a tab click on a postback would go
            // unhandled.
            TransactTabMenu.TabClick += new
            WebApp.UserControl.ODOWTransactTab.TabClickDelegate(this.TransactTabMenu_TabClick);
            if(!IsPostBack) {
                setPageTitle(Text.ttlPermitConditions);
                var context = ODOWSettings.SessionContext;
                AppErrors appErrors = new AppErrors();
                // Internal users get the session's pending errors copied locally and then cleared,
                // so they show once, through SetValidateMessage at the end of the first load.
                if(context.IsInternal) {
                    appErrors.addAppErrors(context.AppErrors);
                    context.AppErrors.clear();

                }
                HelpUtil.setHelpLink(btnHelp, context, "Conditions");

                // Each panel gets its own default button, so pressing Enter triggers Proceed on
                // the main panel and the confirm button on the confirmation panel.
                AppUtil.setDefaultButton(pnlMain, btnProceed);
                AppUtil.setDefaultButton(pnlConfirm, btnProceeConfrm);
                // Both Billing and Verification are recorded under the single value "Billing".
                if(context.FromProgram == "Billing" || context.FromProgram == "Verification") {
                    Session["FromProgram"] = "Billing";
                }
                // After this chain the session value is either "Billing" or empty: it is cleared
                // when the context's FromProgram is blank, when no session value exists, or when
                // the session holds anything other than "Billing".
                if(ODOWSettings.SessionContext.FromProgram.Trim() == string.Empty) {
                    Session["FromProgram"] = string.Empty;
                } else if(Session["FromProgram"] == null) {
                    Session["FromProgram"] = string.Empty;
                } else if(Session["FromProgram"] != null && Session["FromProgram"].ToString() != "Billing") {
                    Session["FromProgram"] = string.Empty;
                }
                OnPageLoad(context);

                // The drop-down gets each category from the full condition list only once,
                // whatever the number of conditions sharing it.
                var distinctCategory = GetMcsPermitOdowCondDto().Select(a => a.CondCategory).Distinct().ToList();
                bindConditionCategory(distinctCategory);

                // The amendment tab appears only for a non-VCE permit whose session function is
                // the amend-permit supplement type.
                if(!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, GenUtil.Util.OO.ODOWConstants.PermitCategory.VCE) &&
                 StringUtil.equalsIgnoreCase(context.IrpFunction, GenUtil.Util.OO.ODOWConstants.PermitSupplementType.AMEND_PERMIT)) {
                    tabpnlAmendment.Visible = true;
                    // Columns are hidden by position, so reordering the grid's columns in the
                    // markup also means updating these indexes.
                    gvAmendment.Columns[2].Visible = false;
                    gvAmendment.Columns[3].Visible = false;
                    gvAmendment.Columns[4].Visible = false;
                    gvAmendment.Columns[7].Visible = false;
                }

                List<McsPermitOdowCondDtoVo> condListStandard = GetMcsPermitOdowCondDtoS();
                // The stored sort direction starts as ascending to match the OrderBy on
                // CondCategory used for the first binding, so a later sort toggle starts from the
                // right state.
                GridViewSortOrderS = SortDirection.Ascending;
                gvCondition.DataSource = condListStandard.OrderBy(a => a.CondCategory);
                gvCondition.DataBind();

                List<McsPermitOdowCondDtoVo> condListNonStandard = GetMcsPermitOdowCondDtoN();
                GridViewSortOrderN = SortDirection.Ascending;
                gvConditonNonStandard.DataSource = condListNonStandard.OrderBy(a => a.CondCategory);
                gvConditonNonStandard.DataBind();

                // Shows the errors collected above for internal users; for external users the
                // collection is empty.
                SetValidateMessage(appErrors);
            }
            logger.debug("Ending in PermitConditions.Page_Load()");
        }

        /// <summary>
        /// doForExternalUser - External user eClients New Permit for Ext_New_Single_Trip
        /// </summary>
        /// <param name="context"></param>
        private void doForExternalUser(SessionContext context) {
            // Hides the confirmation panel's Back button, then runs the Proceed path directly as
            // if the button had been clicked.
            btnBackConfrm.Visible = false;
            btnProceed_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// Linear scan that returns true at the first entry whose trimmed EnText, FrText, Notes and
        /// Category all equal the given condition's, using case-sensitive string equality; an empty
        /// list gives false.
        /// </summary>
        private bool existSameCond(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos, McsPermitOdowCondDtoVo dto) {
            bool exist = false;
            foreach(var item in mcsPermitOdowCondDtoVos) {
                if(dto.EnText.Trim() == item.EnText.Trim() && dto.FrText.Trim() == item.FrText.Trim() &&
                dto.Notes.Trim() == item.Notes.Trim() && dto.Category.Trim() == item.Category.Trim()) {
                    exist = true;
                    break;
                }
            }
            return exist;
        }

        /// <summary>
        /// if it refers to other condNo, referred one must select too.
        /// </summary>
        private void autoReferredCond(McsPermitOdowCondDtoVo item, List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos) {
            // Each match is split on whitespace, so "see Condition 12 and Condition 3" yields the
            // tokens "12" and "3", which are looked up by RowSeqNbr, and the first row with that
            // number is used.
            string pattern = string.Empty;
            int shiftLength = 1;
            // Matches the word "Condition", one whitespace character, then one or more digits;
            // splitting on whitespace below takes the digits as the second token.
            pattern = "Condition[\\s][\\d][\\d]*";

            var matchList = Regex.Matches(item.EnText, pattern, RegexOptions.Multiline);
            for(int i = 0; i < matchList.Count; i++) {
                string no = matchList[i].Value.ToString().Split((char[])null)[shiftLength].Trim();
                
                var refferedCond = mcsPermitOdowCondDtos.Where(a => a.RowSeqNbr == Convert.ToInt32(no));
                if(refferedCond.Count() > 0) {
                    // Only a condition applied under at least one of the normal, reduced or
                    // exceptional flags pulls in the conditions it refers to; in every case only
                    // the referred row's normal flag is set.
                    if(item.CondApplyF.Equals("Y") || item.CondApplyReducedF != null && item.CondApplyReducedF.Equals("Y") ||
                        item.CondApplyExceptionalF != null && item.CondApplyExceptionalF.Equals("Y")) {
                        // The flag is set to YES before recursing, so a condition already applied
                        // is not visited again, and a chain of references that loops back ends.
                        if(refferedCond.FirstOrDefault().CondApplyF.Equals("N")) {
                            refferedCond.FirstOrDefault().CondApplyF = Constants.YES;
                            autoReferredCond(refferedCond.FirstOrDefault(), mcsPermitOdowCondDtos);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Show the page to select application sections
        /// </summary>
        /// <param name="LinkButton"></param>
        /// <param name="CommandName"></param>
        private void TransactTabMenu_TabClick(object LinkButton, string CommandName) {
            // The command name is mapped to a target URL; Response.Redirect with one argument also
            // ends the current response.
            PermitServiceLayer.Util.OdowTabAction action = new PermitServiceLayer.Util.OdowTabAction();
            String cmd = action.GotoMenu(CommandName);
            Response.Redirect(cmd);
        }

        protected void btnProceed_Click(object sender, EventArgs e) {
            logger.debug("Entering in PermitConditions.btnProceed_Click()");
            // External users skip validation, while internal users only reach the confirmation
            // step when every validator on the page passes.
            if(!UtilSettings.SessionContext.IsInternal) {
                doPageLoadEvent();
            } else {
                if(Page.IsValid) {
                    doPageLoadEvent();
                }
            }
            logger.debug("Ending in PermitConditions.btnProceed_Click()");
        }

        private void doPageLoadEvent() {
            // Switches the view to the confirmation panel before deciding whether that panel is
            // actually shown.
            pnlMain.Visible = false;
            pnlConfirm.Visible = true;
            SessionContext sessionContext = UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // External users always get the application message with code GEN4158 added.
            if(!sessionContext.IsInternal) {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4158"));
            }
            // When the view page is turned off, every message is suffixed with the screen label,
            // e.g. "X" becomes "X (label)", and stored in the session; the confirm handler then
            // runs at once and the confirmation panel is never filled.
            if(StringUtil.equalsIgnoreCase(ODOWSettings.IsDisplayViewPage, Constants.NO)) {
                if(appErrors != null) {
                    if(appErrors.IrpError != null) {
                        foreach(var error in appErrors.IrpError) {
                            error.Message = error.Message + " (" + Resources.Text.lblForCondScreen + ")";
                        }
                    }
                }
                sessionContext.AppErrors.addAppErrors(appErrors);
                btnProceeConfrm_Click(new object(), new EventArgs());
                return;
            }
            // Otherwise the messages are shown on this page and the confirmation view is built and
            // focused.
            SetValidateMessage(appErrors);
            fillConfirmPanel();
            pnlConfirm.Focus();
        }


        /// <summary>
        /// fill confirm page.
        /// </summary>
        public void fillConfirmPanel() {
            // Builds the confirmation data from the page's text boxes and the session;
            // txtApplicationNo must hold integer text, since Convert.ToInt32 throws a
            // FormatException otherwise.
            var sessionContext = UtilSettings.SessionContext;

            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sessionContext.getCan());

            ODPermitDto odPermitDto = new ODPermitDto();
            ODSupplementDto odSupplementDto = new ODSupplementDto();
            McsPermitBridgeCalcDto mcsPermitBridgeCalcvo = null;

            odSupplementDto.ApplicationNbr = Convert.ToInt32(txtApplicationNo.Text.Trim());
            odPermitDto.ExemptionCode = txtExcemptionCd.Text;
            odSupplementDto.PermitNbr = txtPermitNo.Text.Trim();
            // The supplement's type, which the confirmation view compares with the amendment's (the session's function).
            odSupplementDto.SuppTypeInd = sessionContext.IrpFunction;
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos = GetMcsPermitOdowCondDto();
            // For VCE permits a condition is kept if any of its three apply flags is YES; for
            // other categories only the normal flag counts.
            if(sessionContext.PermitCategory.Trim().Equals(GenUtil.Util.OO.ODOWConstants.PermitCategory.VCE)) {
                mcsPermitOdowCondDtos = mcsPermitOdowCondDtos.Where(a => a.CondApplyF.Trim() == Constants.YES ||
                a.CondApplyReducedF.Trim() == Constants.YES || a.CondApplyExceptionalF.Trim() == Constants.YES
                ).ToList();
            } else {
                mcsPermitOdowCondDtos = mcsPermitOdowCondDtos.Where(a => a.CondApplyF.Trim() == Constants.YES).ToList();
            }

            int rowSeqNbr = 0;
            // The count of fixed conditions is looked up by permit category and passed both to
            // substituteCond and to the renumbering below.
            int fixNbrOfCond = ODOWConstants.NbrOfFixCondOnReport[sessionContext.PermitCategory];
            PermitServiceLayer.Service.odowServiceLocator.getMcsPermitOdowCondService().substituteCond(mcsPermitOdowCondDtos, fixNbrOfCond);
            // The selected conditions are renumbered to follow the fixed ones: with 5 fixed
            // conditions and three selected, the rows get 6, 7 and 8, since the pre-increment
            // starts at 1.
            mcsPermitOdowCondDtos.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);

            // The bridge calculation is sent only if at least one weight box has text; blank boxes
            // become 0 and all-blank boxes leave it null. Convert.ToDecimal parses with the
            // current culture.
            if(StringUtil.isNotBlank(txtNormalAgvwr.Text) || StringUtil.isNotBlank(txtReducedAgvwr.Text) || StringUtil.isNotBlank(txtExceptionalAgvwr.Text)) {
                mcsPermitBridgeCalcvo = new McsPermitBridgeCalcDto();
                mcsPermitBridgeCalcvo.NAgvwr = StringUtil.isNotBlank(txtNormalAgvwr.Text) ? Convert.ToDecimal(txtNormalAgvwr.Text) : 0M;
                mcsPermitBridgeCalcvo.RAgvwr = StringUtil.isNotBlank(txtReducedAgvwr.Text) ? Convert.ToDecimal(txtReducedAgvwr.Text) : 0M;
                mcsPermitBridgeCalcvo.EAgvwr = StringUtil.isNotBlank(txtExceptionalAgvwr.Text) ? Convert.ToDecimal(txtExceptionalAgvwr.Text) : 0M;
            }
            //fill UC
            UCPermitConditionsView1.fillConfirmPanel(entClientDto, odSupplementDto, odPermitDto, mcsPermitOdowCondDtos, mcsPermitBridgeCalcvo, null);
        }

        protected void btnRefresh_Click(object sender, EventArgs e) {
            // Redirecting to the same URL makes the next request a fresh GET, so the first-load
            // setup runs again and unsaved selections on the grids are lost.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e) {
            logger.debug("Entering in PermitConditions.btnQuit_Click()");
            // The current action is cleared before leaving for the main menu.
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"),
                false, false, true);
            logger.debug("Ending in PermitConditions.btnQuit_Click()");
        }

        protected void btnCancel_Click(object sender, EventArgs e) {
            logger.debug("Entering in PermitConditions.btnCancel_Click()");
            AppErrors appErrors = new AppErrors();
            SessionContext context = ODOWSettings.SessionContext;
            PermitTransLogService transLogService = PermitServiceLayer.Service.odowServiceLocator.getTransLogService();
            int permitAccountNo = context.getPermitAccountNo();
            short permitCcYy = context.getPermitCcYy();
            short permitMm = context.PermitMm;
            String permitCd = context.getPermitCd();
            int permitSupSeqNo = context.getPermitSupSeqNo();
            short supplementNbr = context.getSupplementNbr();

            // Stays 0 when no supplement matches the session keys, and the back-out below still
            // runs with that 0.
            long oldServiceTransId = 0;

            ODSupplementDto supplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(
                permitAccountNo, permitCd, permitCcYy, permitSupSeqNo, supplementNbr, permitMm);
            if(supplementDto != null) {
                oldServiceTransId = transLogService.getOldServiceTransId(supplementDto.getSessionNbr());
            }

            // Convert.ToInt32 throws an OverflowException if the stored transaction id is greater
            // than int.MaxValue.
            appErrors = transLogService.backOutOdow(System.Convert.ToInt32(oldServiceTransId), TransLog.BLANK, context, "", ODOWSettings.BaseJuris, null);
            // On errors the message goes to the validator and the user stays on the page;
            // otherwise the text extracted from the result is kept in IrpMessage for the next
            // page.
            if(AppUtil.extractErrors(appErrors) != null) {
                this.CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
                return;
            } else {
                context.IrpMessage = AppUtil.extractString(appErrors);
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false,
                true);
            }
            logger.debug("Ending in PermitConditions.btnCancel_Click()");
        }

        private void fillAccDetails(EntClientDto entClientDto) {
            SessionContext context = ODOWSettings.SessionContext;
            txtAccNo.Text = entClientDto.can.ToString();
            txtLegalName.Text = entClientDto.bussClient.BussName;
            // The CVOR box shows the parent RIN padded to nine digits, e.g. 12345 becomes
            // "000012345", only when RinCoveInd is "C"; in every other case it is empty.
            txtCvor.Text = (entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "");
            txtNcsNo.Text = entClientDto.NscNo;

            ODSupplementDto odSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            // With no matching supplement the application number and weight boxes keep their
            // current text.
            if(odSupplementDto != null) {
                txtApplicationNo.Text = odSupplementDto.ApplicationNbr.ToString();
                //fill normal, reduced, exceptional agvwr
                if(context.PermitCategory == ODOWConstants.PermitCategory.VCE) {
                    var ldUid = odSupplementDto.getLdUid();
                    ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;
                    mcsPermitOdowLoadDimDto = odLoadDimensionService.fetchLoadDimensionRecord(ldUid);
                    if(mcsPermitOdowLoadDimDto != null) {
                        McsPermitBridgeCalcDto bridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);
                        if(bridgeCalcDto != null) {
                            // Shown with four decimal places, e.g. 12.5 becomes "12.5000", which
                            // is the text fillConfirmPanel later parses back.
                            txtNormalAgvwr.Text = bridgeCalcDto.NAgvwr.ToString("0.0000");
                            txtReducedAgvwr.Text = bridgeCalcDto.RAgvwr.ToString("0.0000");
                            txtExceptionalAgvwr.Text = bridgeCalcDto.EAgvwr.ToString("0.0000");
                        }
                    }
                }
            }
            //fill exemption code
            ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
            // The exemption code is filled only when a permit record is found for the session's
            // keys.
            if(odPermitDto != null) {
                txtExcemptionCd.Text = odPermitDto.ExemptionCode;
            }
        }

        private void fillPermitDetails() {
            SessionContext context = ODOWSettings.SessionContext;
            // Takes the second hyphen-separated part of the supplement description, e.g. "A -
            // Amend" gives "Amend" and "A-B-C" gives "B"; a description with no hyphen throws an
            // IndexOutOfRangeException.
            txtTransationType.Text = context.getSupplementDesc().Split('-')[1].Trim();
            txtPermitNo.Text = context.PermitNo;
        }
    }
}

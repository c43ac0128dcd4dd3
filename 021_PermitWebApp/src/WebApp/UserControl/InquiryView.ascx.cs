/*
 * Hosts one inquiry screen that swaps between account, permit, permit-approval, approval-history
 * and application-summary views, chosen by the first field of a separator-delimited node value.
 * DoShowHidePnls is the single entry point: it hides every panel and button, then shows and fills
 * the child control for that kind. For Permit and VCE it also sets tab visibility through
 * showHideTabs, writes the permit keys into the child session context and loads only the active
 * tab. The node values and header are kept in ViewState and the visible-tab position in
 * hdfTabIndex, so Page_Load can replay DoShowHidePnls in async mode on every load while both are
 * set, which is how a client tab change gets its content. The remaining handlers save approvals,
 * move to work-in-progress, open other windows, or raise BackBtnEvent and DoneBtnEvent for the
 * hosting page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebApp.UserControl
{
    public partial class InquiryView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Split node fields from the last Permit or VCE inquiry, kept in ViewState so Page_Load
        /// can rebuild the tabs on postback; BackBtn_Click clears it.
        /// </summary>
        public string[] AllValues {
            get { return (string[]) ViewState["AllValues"]; }
            set { ViewState["AllValues"] = value; }
        }
        /// <summary>
        /// Header text passed to the child controls, stored next to AllValues; Page_Load replays
        /// only when both are non-null.
        /// </summary>
        public string PageHeader {
            get { return (string)ViewState["PageHeader"]; }
            set { ViewState["PageHeader"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext cc = ODOWSettings.ChildSessionContext;

           // When the Name query value, passed through ServiceUtil.getCelticDecrypted, equals
           // CopyTo, the Back button is hidden for this request.
           if (ServiceUtil.getCelticDecrypted(Request.QueryString["Name"]) == "CopyTo") {
                BackBtn.Visible = false;
            }
            // Client-only close: it opens a blank page into the current window so that
            // window.close is allowed, and returns false so no postback is sent.
            closebtn.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
            if (this.Page.IsPostBack)
            {
                RestoreActiveTab();
            }

            lblLegenTextForInq.Text = "   **" + Resources.Text.lblLegendTextForInq;
            // Runs on every load. The active tab must be restored before the replay below, because
            // the async replay loads content for whichever tab is active.
            RestoreActiveTab();
            // Replays the last inquiry with async set, so hdfTabIndex is kept and the origin-based
            // tab choice is skipped.
            if (this.AllValues != null && this.PageHeader != null)
            {
                this.DoShowHidePnls(this.AllValues, this.PageHeader, true);
            }
            // Re-registered on each load so the client handler always points at the current
            // ClientIDs.
            RegisterTabChangeScript();  

        }
        /// <summary>
        /// Maps the stored position, which counts only visible tabs, back to a real tab. Example:
        /// Tabs[0] hidden and stored "1": the counter stays -1 at i=0, becomes 0 at i=1 and 1 at
        /// i=2, so Tabs[2] becomes active. An empty field leaves the active tab unchanged.
        /// </summary>
        private void RestoreActiveTab()
        {
            if (!string.IsNullOrEmpty(this.hdfTabIndex.Value))
            {
                int storedTabIndex = Convert.ToInt32(this.hdfTabIndex.Value);
                int visibleTabIndex = -1;

                for (int i = 0; i < this.MainPnlContainer.Tabs.Count; i++)
                {
                    if (this.MainPnlContainer.Tabs[i].Visible)
                    {
                        visibleTabIndex++;
                    }

                    if (visibleTabIndex == storedTabIndex)
                    {
                        this.MainPnlContainer.ActiveTab = this.MainPnlContainer.Tabs[i];
                        break;
                    }
                }
            } 
        }
        /// <summary>
        /// Emits the client function TabContainer_TabChanged, which writes the client's active tab
        /// index into hdfTabIndex and posts back on the tab container so the server reloads that
        /// tab's content.
        /// </summary>
        private void RegisterTabChangeScript()
        {
            string script = @"
                            function TabContainer_TabChanged(sender, e) {
                                document.getElementById('" + this.hdfTabIndex.ClientID + @"').value = sender.get_activeTabIndex();
                                __doPostBack('" + this.MainPnlContainer.UniqueID + @"', '');
                            }";
            ScriptManager.RegisterStartupScript(this, GetType(), "TabChangeScript", script, true);
        }
        
        

        /// <summary>
        /// The hosting page subscribes to BackBtnEvent and DoneBtnEvent; each is raised only when
        /// it has a subscriber.
        /// </summary>
        public delegate void BackBtnDelegate(object sender, EventArgs e);

        public event BackBtnDelegate BackBtnEvent;

        public delegate void DoneBtnDelegate(object sender, EventArgs e);

        public event DoneBtnDelegate DoneBtnEvent;

        /// <summary>
        /// Back has two modes. While the approval-history panel is open over an approval, it
        /// restores that approval from appHistBackBtn and stays in this control. Otherwise it hands
        /// control to the host and forgets the stored inquiry.
        /// </summary>
        protected void BackBtn_Click(object sender, EventArgs e)
        {
            char[] cmndStrSep = { ODOWConstants.CmndStrSep };
            String CommandStringSeparator = ODOWConstants.CmndStrSep.ToString();
            // Paging of the temporary history grid is reset on every Back.
            PermitApprovalHistTempInq1.CurrentPage = 0;
            if ((!pnlPermitApprovalInquiryView.Visible)&& (pnlPermitApprovalHistInq.Visible)
                &&(appHistBackBtn.Value != string.Empty)&&(appHistBackBtn.Value!=null))
            {
                this.DoneBtn.Visible = true;
                viewHisBtn.Visible = true;
                btnApplInquiry.Visible = true;
                btnAppSummary.Visible = true;
                btnWIP.Visible = true;
                // appHistBackBtn holds QId, RespDesc and HistSeqNbr joined by the command
                // separator, as written in the PermitApproval branch of DoShowHidePnls.
                var nodeValue = appHistBackBtn.Value.Split(cmndStrSep);
                pnlPermitApprovalInquiryView.Visible = true;
                int QId = Convert.ToInt32(nodeValue[0]);
                String RespDesc = nodeValue[1];
                int HistSeqNbr = Convert.ToInt32(nodeValue[2]);
                pnlPermitApprovalInquiryView.Visible = true;
                pnlPermitApprovalHistInq.Visible = false;
                PermitApprovalInquiry1.FillInquiryDetail(QId, RespDesc, HistSeqNbr);
                // Returns before BackBtnEvent, so the host page is not told about this in-control
                // step back.
                return;

            }
            if (this.BackBtnEvent != null)
            {
                this.BackBtnEvent(sender, e);
            }
            // Clearing both ViewState values stops Page_Load from replaying the inquiry on later
            // loads.
            this.AllValues = null;
            this.PageHeader = null;
        }

        /// <summary>
        /// Splits the tree node's value on the command separator and shows it as a fresh, non-async
        /// inquiry.
        /// </summary>
        public void InquiryShowHidePnl(TreeNode node, String pageHeader)
        {
            char[] cmndStrSep = { ODOWConstants.CmndStrSep };
            String CommandStringSeparator = ODOWConstants.CmndStrSep.ToString();
            node.Value.Split(cmndStrSep);
            var allvalues = Convert.ToString(node.Value).Split(cmndStrSep);
            this.DoShowHidePnls(allvalues, pageHeader);
        }


        /// <summary>
        /// Field 0 selects the view. The Permit and VCE layout is accNbr, CCYY, MM, permitCd,
        /// suppNbr, permitSeqNbr, permitNbr, applNbr, origin, appStatus in fields 1 to 10.
        /// PermitApproval uses qid, respDesc and histSeqNbr; PermitApprovalHist uses qid;
        /// ApplicationSummary reads field 2. async is true only for Page_Load's replay.
        /// </summary>
        public void DoShowHidePnls(String[] allvalues, String pageHeader, bool async = false)
        {

            char[] cmndStrSep = { ODOWConstants.CmndStrSep };
            String CommandStringSeparator = ODOWConstants.CmndStrSep.ToString();
            var cc = ODOWSettings.ChildSessionContext;

            int accountNbr = -1;
            int seqNbr = -1;
            // Starts from a blank state: every view panel, the legend and every action button are
            // hidden, and each branch re-enables only what it needs.
            this.lblLegenTextForInq.Visible = false;
            MainPnlContainer.Visible = false;
            this.pnlAccountInqiryView.Visible = false;
            this.pnlPermitApprovalInquiryView.Visible = false;
            this.pnlPermitApprovalHistInq.Visible = false;
            this.pnlPermitHistTempInqView.Visible = false;
            this.pnlApplicationSummary.Visible = false;
            Button btn = DoneBtn;
            Button can = viewHisBtn;
            Button clz = ViewMapBtn;
            Button cma = btnApplInquiry;
            btnAppSummary.Visible = cma.Visible = clz.Visible =   can.Visible =  btn.Visible =  btnWIP.Visible = false;
            // Approval action buttons appear only for PermitApproval. The map button stays hidden
            // even there.
            if (allvalues[0].Equals("PermitApproval"))
            {
                DoneBtn.Visible = true;
                viewHisBtn.Visible = true;
                ViewMapBtn.Visible = false;
                btnApplInquiry.Visible = true;
                btnAppSummary.Visible = true;
                btnWIP.Visible = true;

            }
            if (allvalues[0].Equals("account"))
            {
                //Account Inquiry
                this.getvisible();
                // A current account inquiry always uses sequence 0. The history variant below
                // takes the sequence from field 2.
                accountNbr = Convert.ToInt32(allvalues[1]);
                seqNbr = 0;
                this.AccountInquiryView1.FillInquiryDetail(accountNbr, seqNbr, pageHeader);
                this.pnlAccountInqiryView.Visible = true;
                lblLegenTextForInq.Visible = true;
            }
            else if (allvalues[0].Equals("AccountHistory"))
            {

                this.getvisible();
                accountNbr = Convert.ToInt32(allvalues[1]);
                seqNbr = Convert.ToInt32(allvalues[2]);

                this.AccountInquiryView1.AccHist_Inquiry_details(accountNbr, seqNbr, pageHeader);
                this.pnlAccountInqiryView.Visible = true;
                lblLegenTextForInq.Visible = true;


            }

            // A new inquiry forgets the previous tab position. The async replay keeps it so the
            // restored tab stays active.
            if (!async)
            {
                hdfTabIndex.Value = string.Empty;
            }
            if (StringUtil.equalsIgnoreCaseOr(allvalues[0], "Permit", "VCE"))
            {
                // Only Permit and VCE inquiries are stored for replay, since only they have tabs
                // that post back.
                this.AllValues = allvalues;
                this.PageHeader = pageHeader;
                MainPnlContainer.Visible = true;
                // Tab visibility must be set before the active tab is chosen, because the choice
                // below is applied only to a visible tab.
                showHideTabs(allvalues);
                String accNbr = allvalues[1];
                String cCyy = allvalues[2];
                String mm = allvalues[3];
                String permitCd = allvalues[4];
                String suppNbr = allvalues[5];
                String permitSeqNbr = allvalues[6];
                String permitNbr = allvalues[7];
                String applNbr = allvalues[8];
                String origin = allvalues[9];
                String appStatus = allvalues[10];               
                // Rebuilds the key string for the tab controls from fields 1 to 10 without origin.
                // Field 10 appStatus comes after applNbr.
                String novalues = String.Join(CommandStringSeparator,accNbr, cCyy, mm, permitCd, suppNbr, permitSeqNbr, permitNbr, applNbr,appStatus);
                // These session keys are filled on every call, including the async replay, so
                // other pages see the permit now being viewed.
                cc.PermitAccountNo = Convert.ToInt32(accNbr);
                cc.PermitCd = permitCd;
                cc.PermitCcYy = Convert.ToInt16(cCyy);
                cc.PermitMm = Convert.ToInt16(mm);
                cc.SupplementNbr = Convert.ToInt16(suppNbr);
                cc.PermitSeqNbr = Convert.ToInt32(permitSeqNbr);
                cc.PermitNo = permitNbr;
                cc.ApplNbr = Convert.ToInt32(applNbr);
                if (!async)
                {
                    TabPanel activeTab = null;

                    // origin picks the first tab to show. Any unknown value falls back to General.
                    switch (origin)
                    {
                        case "History" :
                            activeTab = tabPnlGeneral;
                            break;
                        case "Transaction":
                            activeTab = tabPnlBilling;
                            break;
                        case "LoadAndDimension":
                            activeTab = tabPnlLoadDim;
                            break;
                        case "Conditions":
                            activeTab = tabPnlCond;
                            break;
                        case "Routing":
                            activeTab = tabPnlRouting;
                            break;
                        case "SVCSpecific":
                            activeTab = tabPnlSvc;
                            break;
                        default:
                            activeTab = tabPnlGeneral;
                            break;
                    }

                    // If the chosen tab is hidden, the container keeps its current active tab.
                    if (activeTab != null && activeTab.Visible)
                    {
                        MainPnlContainer.ActiveTab = activeTab;
                    }

                    // Stores the active tab's position among visible tabs only, the same counting
                    // RestoreActiveTab uses to read it back. Example: Tabs[0] hidden and Tabs[2]
                    // active gives "1".
                    int visibleTabIndex = -1;
                    for (int i = 0; i < MainPnlContainer.Tabs.Count; i++)
                    {
                        if (MainPnlContainer.Tabs[i].Visible)
                        {
                            visibleTabIndex++;
                        }

                        if (MainPnlContainer.Tabs[i] == MainPnlContainer.ActiveTab)
                        {
                            hdfTabIndex.Value = visibleTabIndex.ToString();
                            break;
                        }
                    }
                }



                // Only the active tab's control is filled. The other tabs are loaded when a tab
                // change posts back and this method is replayed.
                switch (MainPnlContainer.ActiveTab.ID)
                {
                    case "tabPnlGeneral":
                        // History origin uses the history loader unless appStatus is "-1".
                        if (origin == "History" && !appStatus.Trim().Equals("-1"))
                        {
                            this.ApplicationEnquiry1.fillAllDetailsForHistory(novalues,pageHeader);
                        }
                        else this.ApplicationEnquiry1.fillAllDetails(novalues, pageHeader);
                        this.pnlApplicationEnquiry.Visible = true;
                        this.ApplicationEnquiry1.Visible = true;
                        break;

                    case "tabPnlBilling":
                        this.Transaction1.loadTransation(novalues, pageHeader);
                        this.pnlTransaction.Visible = true;
                        this.Transaction1.Visible = true;

                        break;

                    case "tabPnlLoadDim":
                        this.LoadAndDimension1.loadLoadAndDimension(novalues, pageHeader);
                        this.pnlLoadDimension.Visible = true;
                        this.LoadAndDimension1.Visible = true;

                        break;

                    case "tabPnlCond":
                        this.Conditions1.loadCondition(novalues, pageHeader);
                        this.pnlConditions.Visible = true;
                        this.Conditions1.Visible = true;
                        break;

                    case "tabPnlRouting":
                        this.RouteDetails1.getRouteDetails(novalues, pageHeader, true, null);
                        this.pnlRouteDetails.Visible = true;
                        this.RouteDetails1.Visible = true;
                        break;

                    case "tabPnlSvc":
                        this.SVC1.fillSVCDetails(novalues, pageHeader);
                        this.pnlSVC.Visible = true;
                        break;

                    default:
                        break;
                }
                lblLegenTextForInq.Visible = true;
            }
            else if (allvalues[0].Equals("PermitApproval"))
            {
                // getvisible hides all panels again before the approval panel is shown. Close is
                // replaced by Quit and the Done and WIP buttons are enabled.
                this.getvisible();
                this.pnlPermitApprovalInquiryView.Visible = true;
                closebtn.Visible = false;
                btnQuit.Visible = true;
                DoneBtn.Enabled = true;
                btnWIP.Enabled = true;
                int qid = Convert.ToInt32(allvalues[1]);
                String respDesc = allvalues[2];
                int histSeqNbr = Convert.ToInt32(allvalues[3]);
                // Saves the approval keys so BackBtn_Click can return here from the history view.
                appHistBackBtn.Value = string.Join(CommandStringSeparator, qid.ToString(), respDesc, histSeqNbr.ToString());
                PermitApprovalInquiry1.FillInquiryDetail(qid, respDesc, histSeqNbr);
                // The approval branches return early, so the legend stays hidden for them.
                return;

            }

            else if (allvalues[0].Equals("PermitApprovalHist"))
            {
                this.getvisible();
                this.pnlPermitApprovalHistInq.Visible = true;
                int qid = Convert.ToInt32(allvalues[1]);
                PermitApprovalHistInq1.FillInquiryDetail(qid);
                return;

            }
                else if (allvalues[0].Equals("ApplicationSummary"))
                {
                    this.getvisible();
                    this.pnlApplicationSummary.Visible = true;
                    // Field 2 is passed as both of the first two arguments, with 1 as the third.
                    int histSeqNbr = Convert.ToInt32(allvalues[2]);
                    UCApplicationSummary1.FillApplicationSummary(histSeqNbr,histSeqNbr, 1);
                }
        }

        /// <summary>
        /// Decides which permit tabs are visible. Defaults come from the supplement's type
        /// indicator, where HPT and CPT hide everything except Billing. Rules based on the permit
        /// category and definition properties then override those defaults.
        /// </summary>
        private void showHideTabs(string[] allvalues)
        {
            string applNbr = string.Empty, seqNbr = string.Empty,
                   permitCode = string.Empty, permitNumber = string.Empty, permitCcyy = string.Empty, permitMonth = string.Empty, permitTypeCode = string.Empty, suppNbr = string.Empty;

            // The positions here follow this method's own names, which differ from DoShowHidePnls.
            // Field 1 is passed as the first getSupplement argument and field 2 as the third.
            seqNbr = allvalues[1];
            applNbr = allvalues[2];
            permitMonth = allvalues[3];
            permitCode = allvalues[4];
            permitCcyy = allvalues[5];
            permitNumber = allvalues[6];
            // Field 9 is the slot DoShowHidePnls reads as origin, so the History check below
            // forces General visible for history-origin inquiries.
            suppNbr = allvalues[9];

            ODSupplementDto supp = odowServiceLocator.getODSupplementService().getSupplement(
                    Convert.ToInt32(seqNbr), permitCode, Convert.ToInt16(applNbr),
                        Convert.ToInt32(permitNumber), Convert.ToInt16(permitCcyy), Convert.ToInt16(permitMonth));

            // When no supplement is found, permitTypeCode stays empty.
            if (supp != null) permitTypeCode = supp.SuppTypeInd;


            // Both lookups use the supplement's PermitDefSeqNbr, so they are skipped when no
            // supplement exists.
            var specialConds = supp == null ? null : odowServiceLocator.GetSpecialConditionService().getMcsPermitCondLnkDefDto(permitCode, supp.PermitDefSeqNbr);
            var permitDefinitions = supp == null ? null : odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(UtilSettings.BaseJuris, permitCode, supp.PermitDefSeqNbr);

            var type = PermitServiceUtil.getPermitCategory(permitCode);

            // With an empty permitTypeCode, every HPT/CPT test is false, so the default-visible
            // tabs show.
            tabPnlGeneral.Visible = !StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT");
            tabPnlSvc.Visible = StringUtil.equalsIgnoreCaseOr(type.ToUpper().Trim(), ODOWConstants.PermitCategory.SVC.ToUpper()) && !StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT");
            tabPnlLoadDim.Visible = !StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT");
            tabPnlRouting.Visible = !StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT");
            tabPnlCond.Visible = !StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT");
            // Billing is visible in every case; no later rule hides it.
            tabPnlBilling.Visible = true;


            if (suppNbr =="History")
            {
                tabPnlGeneral.Visible = true;
            }

            // Without a supplement record the definition-based rules below cannot apply.
            if (supp == null) return;

            // For annual, single, project and VCE categories, Load/Dimension and Routing follow
            // definition properties 117 and 118 being YES, and the SVC tab is always hidden.
            if (StringUtil.equalsIgnoreCaseOr(type.ToUpper().Trim(), ODOWConstants.PermitCategory.ANNUAL.ToUpper(), ODOWConstants.PermitCategory.SINGLE.ToUpper(), ODOWConstants.PermitCategory.PROJECT.ToUpper(), ODOWConstants.PermitCategory.VCE.ToUpper()))
            {
                if (!StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT"))
                {
                    tabPnlLoadDim.Visible = permitDefinitions.Any(x => x.PropertyId == 117 && x.PropertyValue == Constants.YES);
                    tabPnlRouting.Visible = permitDefinitions.Any(x => x.PropertyId == 118 && x.PropertyValue == Constants.YES);
                }
                if (StringUtil.equalsIgnoreCase(permitTypeCode, "HPT"))
                {
                    // For HPT, General needs property 111 set to YES and a PermitCount above 1. A
                    // PermitCount of 1 keeps General hidden.
                    tabPnlGeneral.Visible = permitDefinitions.Any(x => x.PropertyId == 111 && x.PropertyValue == Constants.YES) && StringUtil.equalsIgnoreCase(permitTypeCode, "HPT") && supp.PermitCount > 1;
                }
                tabPnlSvc.Visible = false;
            }
            // The SVC category shows Routing and SVC by properties 118 and 135, and always hides
            // Load/Dimension.
            if (StringUtil.equalsIgnoreCaseOr(type.ToUpper().Trim(), ODOWConstants.PermitCategory.SVC.ToUpper()))
            {
                if (!StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT"))
                {
                    tabPnlRouting.Visible = permitDefinitions.Any(x => x.PropertyId == 118 && x.PropertyValue == Constants.YES);
                    tabPnlSvc.Visible = permitDefinitions.Any(x => x.PropertyId == 135 && x.PropertyValue == Constants.YES); ;
                }

                tabPnlLoadDim.Visible = false;
            }
            // Certificates listed in the comma-separated SingleTripBatchCertificates setting
            // always show Load/Dimension and Routing. Entries must match the permit code exactly,
            // including case and spaces.
            if (StringUtil.equalsIgnoreCaseOr(type.ToUpper().Trim(), ODOWConstants.PermitCategory.CERTIFICATE.ToUpper()) && !StringUtil.equalsIgnoreCaseOr(permitTypeCode, "HPT", "CPT"))
            {
                if(Enumerable.Contains(ODOWSettings.SingleTripBatchCertificates.Split(','),permitCode))
                {
                    tabPnlLoadDim.Visible = true;
                    tabPnlRouting.Visible = true;
                }
                else
                {
                    tabPnlLoadDim.Visible = permitDefinitions.Any(x => x.PropertyId == 117 && x.PropertyValue == Constants.YES);
                    tabPnlRouting.Visible = permitDefinitions.Any(x => x.PropertyId == 118 && x.PropertyValue == Constants.YES);
                    // Other certificates show Conditions only when at least one special condition
                    // link exists.
                    tabPnlCond.Visible = specialConds.Count != 0;
                }
                tabPnlSvc.Visible = false;
            }
        }

        /// <summary>
        /// Prepares a fresh child session for the application enquiry window. It copies the
        /// internal flag and language from the parent session and hands the application number over
        /// through Session["App#"].
        /// </summary>
        protected void btnApplInquiry_Click(object sender, EventArgs e)
        {
            SessionContext prntCC = UtilSettings.SessionContext;
            SessionContext cc = UtilSettings.ChildSessionContext;
            cc.reset();
            cc.IsInternal = prntCC.IsInternal;
            cc.IrpFunction = "~APPLICATIONENQUIRY";
            cc.UserLanguagePref = prntCC.UserLanguagePref;
            Session["App#"] = prntCC.ApplNbr;
            // Registers a startup call to the client function OpenApplicationEnquiry.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "applicationenquery", "OpenApplicationEnquiry();", true);
        }

        /// <summary>
        /// Saves the approval decision only when validation group g1 passes. Everything is
        /// collected from PermitApprovalInquiry1 and sent in a single InserQueueAppoval call.
        /// </summary>
        protected void DoneBtn_Click(object sender, EventArgs e)
        {

            Page.Validate("g1");
            if (Page.IsValid)
            {
                ODWorkQueueDto qdto = PermitApprovalInquiry1.getUpdatedMcsWorkQueue();
                McsWorkQueueAssignDto asign = PermitApprovalInquiry1.GetUpdatedPrimaryWorkQueueAssignDto();
                ODPermitDto pdto = PermitApprovalInquiry1.GetUpdatedPermitDto();
                List<CommentDtoVO> cdto = PermitApprovalInquiry1.addComments();
                List<McsWorkQueueAssignDto> list = PermitApprovalInquiry1.GetRowsFromAdditionalApproverGrid(false);
                List<McsWorkQueueAssignDto> delList = PermitApprovalInquiry1.GetRowsFromDelAdditionalApproverGrid();
               string mailId=PermitApprovalInquiry1.AssignedMailId();
                odowServiceLocator.getODWorkQueueService().InserQueueAppoval(qdto, asign, pdto, cdto, list, delList,mailId);

                // An approved assignment (STATUS "A") on a permit whose status is not D or DR goes
                // straight on to the work-in-progress flow, and the host's DoneBtnEvent is not
                // raised.
                if ((asign.STATUS == "A") &&(!(StringUtil.equalsIgnoreCaseOr( pdto.PermitStatus, "D", "DR"))))
                {
                    continueWIP();
                    return;
                }
                
                if (this.DoneBtnEvent != null)
                {
                    this.DoneBtnEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Builds a node value "PermitApprovalHist" + separator + QueueId, which splits into two
        /// fields, and opens the history view as a new inquiry with an empty header.
        /// </summary>
        protected void viewHisBtn_Click(object sender, EventArgs e)
        {
            ODWorkQueueDto qdto = PermitApprovalInquiry1.getUpdatedMcsWorkQueue();
            char[] cmndStrSep = { ODOWConstants.CmndStrSep };
            String CommandStringSeparator = ODOWConstants.CmndStrSep.ToString();
            string Nodevate = "PermitApprovalHist" + CommandStringSeparator +qdto.QueueId.ToString();
            var allvalues = Nodevate.Split(cmndStrSep);
            this.DoShowHidePnls(allvalues, string.Empty);
        }

        /// <summary>
        /// Records in the parent session that the flow came from approval, then submits the
        /// opener's first form, focuses the opener and closes this window.
        /// </summary>
        protected void ViewMapBtn_Click(object sender, EventArgs e)
        {
            SessionContext cc = ODOWSettings.SessionContext;
            ODPermitDto pdto=  PermitApprovalInquiry1.GetUpdatedPermitDto();
            cc.setIrpFunction("permitApproval");
            cc.setPermitAccountNo(pdto.getAccountNbr());
            cc.PermitFunction = "fromApproval";

        
                StringBuilder sb = new StringBuilder();
                sb.Append("window.opener.document.forms(0).submit();");
                sb.Append("window.opener.focus();");
                sb.Append("window.close();self.close();");
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(),"CloseWindowScript",sb.ToString(),true);
         
        }
        /// <summary>
        /// Leaves the screen for the main menu; the page name is passed through
        /// ServiceUtil.getCelticEncrypted first.
        /// </summary>
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Hides every view panel but leaves the tab container, legend and buttons to the caller.
        /// </summary>
        public void getvisible()
        {
            this.pnlAccountInqiryView.Visible = false;
            this.pnlAccountHist.Visible = false;
            this.pnlTransaction.Visible = false;
            this.pnlApplicationEnquiry.Visible = false;
            this.pnlLoadDimension.Visible = false;
            this.pnlSVC.Visible = false;
            this.pnlRouteDetails.Visible = false;
            this.pnlPermitApprovalInquiryView.Visible = false;
            this.pnlPermitApprovalHistInq.Visible = false;
            this.pnlPermitHistTempInqView.Visible = false;
            this.pnlConditions.Visible = false;
            this.pnlApplicationSummary.Visible = false;
          
        }

        /// <summary>
        /// Looks up the supplement for the session's account and queue. A certificate whose permit
        /// status is D or DR is sent to the certificate search page, with a function code chosen by
        /// whether its code is in SingleTripBatchCertificates. Every other case, including a
        /// missing supplement, goes to continueWIP.
        /// </summary>
        protected void btnWIP_Click(object sender, EventArgs e)
        {
            var cc = UtilSettings.SessionContext;
            ODSupplementDto s = odowServiceLocator.getODSupplementService().getSupplemetDetailsByQueueId(cc.PermitAccountNo, cc.QueueId);
            ODPermitDto pdto =  null;
            string type = string.Empty;
            if (s != null)
            {
                pdto = odowServiceLocator.getPermitService().getPermitDto(s.AccountNbr, s.PermitCode, s.PermitYear, s.SupplimentSeqNbr, s.PermitMm);
                type = PermitServiceUtil.getPermitCategory(s.PermitCode);
            }

            // The category test here uses exact, case-sensitive Equals, unlike the upper-cased
            // comparisons in showHideTabs.
            if (pdto != null && type.Equals(ODOWConstants.PermitCategory.CERTIFICATE)&& StringUtil.equalsIgnoreCaseOr(pdto.PermitStatus, "D", "DR"))
            {
                if (s != null)
                {
                    if(Enumerable.Contains(ODOWSettings.SingleTripBatchCertificates.Split(','), s.PermitCode))
                    {
                        cc.IrpFunction = "VALIDATE_SN_CER";
                    }
                    else
                    {
                    cc.IrpFunction = "VALIDATE_CERTIFICATES";
                    }
                    cc.PermitNo = s.PermitNbr;
                    cc.PermitStatus = pdto.PermitStatus;
                    Response.Redirect("../Certificate/CertificateSearchPage.aspx");
                    return;

                }
            }
            else
            {
                continueWIP();
            }

        }

        /// <summary>
        /// Searches work in progress for the session's account, application, queue and month; the
        /// other filters are empty or 0. It redirects using only the first row. With no rows
        /// nothing happens and the user stays on this screen.
        /// </summary>
        private void continueWIP()
        {
            ODSupplementService srvc = odowServiceLocator.getODSupplementService();
            var cc = UtilSettings.SessionContext;
            int cnt = 0;
            SortDirection sortDir = SortDirection.Ascending;
            // The service provider CAN is converted only when its string form is non-empty;
            // otherwise 0 is passed. cnt receives the count through ref.
            var result = srvc.SearchWIP(cc.getAccountNumber() + "", "", "", "", "",
                         cc.ApplNbr + "", cc.QueueId + "", "", cc.PermitMm + "",
                         StringUtil.trimToEmpty(StringUtil.numberToString(cc.SrvcProviderCan)) != "" ? Convert.ToInt32(cc.SrvcProviderCan) : 0, 0, "", ref cnt, "", 0, sortDir
                     );

            if (result.Tables[0].Rows.Count > 0)
            {
                var row = result.Tables[0].Rows[0];
                var acctno = Convert.ToInt32(row["ACCOUNT_NBR"]);
                var supno = Convert.ToInt16(row["SUP_NBR"]);
                var year = Convert.ToInt16(row["PERMIT_CCYY"]);
                var pcd = Convert.ToString(row["PERMIT_CD"]);
                var seqno = Convert.ToInt32(row["SEQ_NBR"]);
                var permitno = Convert.ToString(row["PERMIT_NBR"]);
                var month = Convert.ToInt16(row["PERMIT_MM"]);
                var wip = Convert.ToString(row["WIP"]);

                var PType = Convert.ToString(row["SUP_TYPE_IND"]);
                // The supplement type indicator from the row is trimmed and turned into its
                // code-table description before the redirect.
                var SType = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif(CodeConstant.PRMT_SUPP_TYPE, PType.Trim());

                // Errors from the redirect are reported through CustomValidator1.
                srvc.WIPRedirect(new AppErrors(), CustomValidator1, cc, acctno, supno, year, pcd, seqno, permitno, SType, month, wip);
            }       
        }
     
        /// <summary>
        /// Opens the application summary report. The script comes from InquiryTreeDetails with the
        /// session ApplNbr passed twice and 1 as the third argument.
        /// </summary>
        protected void btnAppSummary_Click(object sender, EventArgs e)
        {
            SessionContext cc = UtilSettings.SessionContext;
            int cycle = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(cc.QueueId).QueueCycle;

            InquiryTreeDetails obj = new InquiryTreeDetails();
            var rpt1 = obj.GetApplicationSummaryWindowsScript(cc.ApplNbr, cc.ApplNbr, 1);
            // addScriptTags is false, so the returned script string must carry its own script
            // tags.
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScriptForReport", rpt1, false);

        }

    }
}

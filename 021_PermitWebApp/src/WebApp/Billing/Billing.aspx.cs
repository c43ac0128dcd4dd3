/*
 * Builds the billing page for the permit supplement named by the session keys. On the first
 * request it loads the client, permit and supplement and fills the account, delivery, date-range,
 * document, fee, credit-balance and comment sections. For supplements in state "I" it shows the
 * stored fee list; for others it builds the fee grid. It then applies tab navigation and the
 * limits for external users. On every request, including postbacks, a supplement in state "O" has
 * its document rows marked collected from the session's document-name dictionary.
 * Page_LoadComplete then sets focus, and the delivery helpers run in a fixed order, so that the
 * delivery-method handler sees the final dropdown choices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using WebApp.UserControl;
using static GenUtil.Util.Constants;
using PermitGenUtil;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// 1. Page set up
        /// 2. Session Values are retrieved
        /// 3. Check for supplement status
        /// 4. Supplement and Permit data is retrieved from DB
        /// 5. Fills Fee details grid
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            setPageTitle(Resources.Text.ttlBilling);
            // The toolkit script manager lives on the master page; registering these buttons makes
            // them do full postbacks instead of partial async ones, which a file upload needs to
            // send its file.
            ToolkitScriptManager scriptManager = (ToolkitScriptManager)Page.Master.FindControl("ScriptManager1");
            scriptManager.RegisterPostBackControl(this.ProceedBtn);
            scriptManager.RegisterPostBackControl(this.btnUpload);

            // The session context supplies every key used below (account, permit code, year,
            // supplement numbers, month) plus the IRP function and permit category that pick most
            // branches.
            SessionContext context = ODOWSettings.SessionContext;

            // register event for transact tab
            TransactTabMenu.TabClick += new WebApp.UserControl.ODOWTransactTab.TabClickDelegate(TransactTabMenu_TabClick);
            // hide transact tab for web approach
            if (StringUtil.equalsIgnoreCase(ODOWSettings.SessionContext.AppApproach, "W"))
            {
                // The "W" approach check ignores case; with the tab hidden its TabClick handler is
                // still wired but cannot be clicked.
                this.TransactTabMenu.Visible = false;
            }
            if (context != null && StringUtil.isNotEmpty(context.OpenDMSUrl))
            {
                //open DMS document
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ScriptForDMS", context.OpenDMSUrl, true);
                // Clearing the URL after registering the script makes the document open only on
                // this response, not again on later loads or postbacks.
                context.OpenDMSUrl = null;
            }

            //fetch supplement details from the session 
            ODSupplementDto sessionSupplement = odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

            // Everything in this block runs only on the first GET; on postbacks the control values
            // come back from view state and are not reloaded.
            if (!IsPostBack)
            {

                // Collects the messages carried in the session plus the external-user messages
                // added further down; all of them are shown together by SetValidateMessage near
                // the end of this block.
                AppErrors appErrors = new AppErrors();
                ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                appErrors.addAppErrors(context.AppErrors);
                // Cleared after copying so the same session messages are not shown again on the
                // next page.
                context.AppErrors.clear();

                //Set default button for page.
                AppUtil.setDefaultButton(this.MainPanel, this.ProceedBtn);

                // Picks the help topic by user type: internal users get "Billing", others the
                // external entry.
                string type = context.IsInternal ? "Billing" : "BillingExternal  ";
                //SHOW THE HELP LINK
                HelpUtil.setHelpLink(this.btnHelp, context, type);

                // Used only after all fields are filled, to work out the next location and the tab
                // state.
                OdowTabAction action = new OdowTabAction();


                this.TransactTabMenu.Select("Billing", context.getIrpFunction());
                // VCE permits reuse this page with VCE labels and a draft-VCE button caption;
                // other categories keep the default labels and only get the header text.
                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    this.lblRightHdr.Text = Resources.Text.lblBilling + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                    this.PermitTypLbl.Text = Resources.Text.lblVCEType;
                    this.PermitNoLbl.Text = Resources.Text.lblVceNo;
                    this.IssueReportBtn.Text = Resources.Text.lblDraftVCE;
                }
                else
                {
                    this.lblRightHdr.Text = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                }



                // Keys are copied locally for the fetches below; note that the account here is
                // PermitAccountNo, while the session supplement at the top was fetched with
                // context.Can.
                int AccountNbr = context.PermitAccountNo;
                string permitCode = context.PermitCd;
                Int16 permitYear = context.PermitCcYy;
                int supNbr = context.PermitSupSeqNo;
                Int16 supNb = context.getSupplementNbr();
                Int16 mm = context.PermitMm;

                // Get Client Details
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(AccountNbr);

                ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                // With no client record, the account, permit, service-location and delivery
                // sections are all left unfilled.
                if (entClientDto != null)
                {

                    //Fill all account, contact and billing details from Client
                    fillAccDetails(entClientDto, supplement);

                    // Fill Permit Information
                    fillPermitDetails(supplement);
                    fillServiceLocationDdl();
                    //Fill Permit Delivery Details
                    fillPermitDeliveryDetails(entClientDto, supplement);


                }
                // This runs after fillPermitDeliveryDetails, so the permit's stored service
                // location replaces the account default chosen there.
                if (permitDto != null)
                {
                    this.txtExcemptionCode.Text = permitDto.ExemptionCode;
                    this.ddlPickupLocation.SelectedValue = permitDto.SrvcLocation;
                    if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                    {
                        trStartEndDateSVC.Visible = true;
                        this.txtStartDate.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                        // DateTime.MinValue stands for "no expiry", so it shows as an empty end
                        // date rather than a formatted minimum date.
                        this.txtEndDate.Text = (permitDto.PermitExpDT == DateTime.MinValue) ? string.Empty : StringUtil.DateToString(permitDto.PermitExpDT);
                    }
                }

                #region Single Trip Permit

                // Single-trip dates come from one of three sources, tried in order: the
                // restriction ranges held in session, the dates already stored on the permit, or,
                // when neither exists, the duration panel for a new entry.
                if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    if (context.RestrictionRangeDates != null)
                    {
                        RestrictionRangeDatesVo restRangeDateVo = context.RestrictionRangeDates;
                        // Range 1 assumes at least one entry; EndDateList is read with the same
                        // index as StartDateList, so it must hold at least as many entries. The
                        // hidden fields keep the shown dates, and the BefOverride fields keep the
                        // full end date-time before any user override.
                        txtStartDate1.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restRangeDateVo.StartDateList[0]));
                        hdfStartDate1.Value = txtStartDate1.Text;
                        txtEndDate1.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restRangeDateVo.EndDateList[0]));
                        hdfEndDate1.Value = txtEndDate1.Text;
                        hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(AppUtil.stringToDateTime(restRangeDateVo.EndDateList[0]));
                        // Example: with two start dates, ranges 1 and 2 are filled and range 3
                        // stays blank; at most three ranges are ever shown.
                        if (restRangeDateVo.StartDateList.Count > 1)
                        {
                            txtStartDate2.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restRangeDateVo.StartDateList[1]));
                            txtEndDate2.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restRangeDateVo.EndDateList[1]));
                            hdfStartDate2.Value = txtStartDate2.Text;
                            hdfEndDate2.Value = txtEndDate2.Text;
                            hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(AppUtil.stringToDateTime(restRangeDateVo.EndDateList[1]));
                        }
                        if (restRangeDateVo.StartDateList.Count > 2)
                        {
                            txtStartDate3.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restRangeDateVo.StartDateList[2]));
                            txtEndDate3.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restRangeDateVo.EndDateList[2]));
                            hdfStartDate3.Value = txtStartDate3.Text;
                            hdfEndDate3.Value = txtEndDate3.Text;
                            hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(AppUtil.stringToDateTime(restRangeDateVo.EndDateList[2]));
                        }
                        doReadOnlyStartDateEndDate(context, permitDto);

                    }
                    else if (context.RestrictionRangeDates == null && permitDto.PermitExpDT != DateTime.MinValue)
                    {
                        txtStartDate1.Text = StringUtil.DateToString(permitDto.PermitEffDT);
                        hdfStartDate1.Value = txtStartDate1.Text;
                        txtEndDate1.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                        hdfEndDate1.Value = txtEndDate1.Text;
                        hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(permitDto.PermitExpDT);
                        if (permitDto.PermitEffDt2 != DateTime.MinValue && permitDto.PermitExpDt2 != DateTime.MinValue)
                        {
                            txtStartDate2.Text = StringUtil.DateToString(permitDto.PermitEffDt2);
                            txtEndDate2.Text = StringUtil.DateToString(permitDto.PermitExpDt2);
                            hdfStartDate2.Value = txtStartDate2.Text;
                            hdfEndDate2.Value = txtEndDate2.Text;
                            hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(permitDto.PermitExpDt2);
                        }
                        if (permitDto.PermitEffDt3 != DateTime.MinValue && permitDto.PermitExpDt3 != DateTime.MinValue)
                        {
                            txtStartDate3.Text = StringUtil.DateToString(permitDto.PermitEffDt3);
                            txtEndDate3.Text = StringUtil.DateToString(permitDto.PermitExpDt3);
                            hdfStartDate3.Value = txtStartDate3.Text;
                            hdfEndDate3.Value = txtEndDate3.Text;
                            hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(permitDto.PermitExpDt3);
                        }
                        doReadOnlyStartDateEndDate(context, permitDto);
                    }
                    else
                    {
                        // With no dates yet, the duration panel is shown and the start date is
                        // seeded from the permit's effective date.
                        this.pnlSinglePermitDuration.Visible = true;
                        this.txtStartDate1.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                        hdfStartDate1.Value = txtStartDate1.Text;
                        // Calls the change handler directly with null sender and args, so the same
                        // recalculation as a user edit runs; the handler must not rely on either
                        // argument.
                        txtStartDate1_TextChanged(null, null);
                    }

                }
                else
                {
                    this.pnlSinglePermitDuration.Visible = false;
                }
                #endregion


                // Re-fetches the supplement with the locally copied keys; from here on this result
                // replaces the one passed to the fill methods above.
                supplement = odowServiceLocator.getODSupplementService().getSupplement(AccountNbr, permitCode, permitYear, supNbr, supNb, mm);
                if (supplement != null)
                {
                    UCDocumentCollection1.fill();
                    // Default documents are added only when the grid is still empty and the
                    // supplement has no queue id (QueueId 0).
                    if (UCDocumentCollection1.GetRowsFromDocumentGrid().Count == 0 && supplement.QueueId == 0)
                    {
                        UCDocumentCollection1.fillDefault(supplement);
                    }
                    List<McsPermitAttachmentsDto> documentList = odowServiceLocator.getODBillingService().getMcsPermitAttachmentsDtoBySuppliment(AccountNbr, permitYear, permitCode, supNbr, supNb, mm);
                    gvDocuments.DataSource = documentList;
                    gvDocuments.DataBind();


                    // Invoiced supplements get a cancel-bill button instead of the plain cancel
                    // button, read-only comments and no scanning.
                    if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), "I"))
                    {
                        this.InvoicedStatus(AccountNbr);
                        if (StringUtil.equalsIgnoreCase(supplement.getSuppStateInd(), "I"))
                        {
                            CancelBillBtn.Visible = true;
                            btnCancel.Visible = false;
                            CommentView1.ViewMode = true;
                            UCDocumentCollection1.EnableDisableScan(false);

                        }
                        else
                        {
                            CancelBillBtn.Visible = false;
                            btnCancel.Visible = true;
                            CommentView1.ViewMode = false;
                            UCDocumentCollection1.EnableDisableScan(true);
                        }

                        if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                        {
                            trStartEndDateSVC.Visible = true;
                        }

                        // Proceed and add-to-cart stay enabled only when the permit application
                        // status is "A" or "NS", compared without regard to case.
                        if (!StringUtil.equalsIgnoreCaseOr(permitDto.PermitAppStatus, "A", "NS"))
                        {
                            this.ProceedBtn.Enabled = false;
                            this.btnAddToCart.Enabled = false;
                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "DocumentTracking"))
                    {
                        // Document tracking disables the whole page, recalculates SVC dates
                        // through the start-date handler, and then re-enables only proceed and
                        // add-to-cart.
                        enableAll(false);
                        if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                        {
                            txtStartDate_TextChanged(new object(), new EventArgs());

                        }
                        ProceedBtn.Enabled = true;
                        btnAddToCart.Enabled = true;
                    }
                    else
                    {
                        // For any other state the start-date handler runs; the start date is then
                        // locked for HPT and RPT functions or once the application status is "A".
                        this.OtherStatus();
                        txtStartDate_TextChanged(new object(), new EventArgs());
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, ODOWConstants.IRPFunction.HPT, ODOWConstants.IRPFunction.RPT) || permitDto.PermitAppStatus == "A")
                        {
                            this.txtStartDate1.ReadOnly = true;
                        }
                        ProceedBtn.Enabled = true;
                        btnAddToCart.Enabled = true;
                    }
                }

                // Only these six categories go through setToBillingPage and asynchronousFill;
                // other categories skip both.
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.VCE, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SVC, ODOWConstants.PermitCategory.CERTIFICATE))
                {
                    setToBillingPage(context, supplement);
                    asynchronousFill(supplement);

                }

                // A pending IRP message is shown once through the validator and then cleared from
                // the session.
                if (context.IrpMessage != null && context.IrpMessage != "")
                {
                    CustomValidatorBilling.ErrorMessage = context.IrpMessage;
                    CustomValidatorBilling.IsValid = false;
                    context.IrpMessage = null;
                }

                if (supplement != null)
                {
                    if (!StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), "I"))
                    {
                        // Non-invoiced supplements have their fee grid built by
                        // fillFeeDetailsGrid; invoiced ones go to the branch below, which shows
                        // the fees stored with the invoice.
                        fillFeeDetailsGrid(context);



                    }
                    else
                    {
                        List<ODSuppFeeDto> suppFeeList = odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(AccountNbr, permitCode, permitYear, supNbr, supNb, mm);
                        // Fee rows of type "ADJ" are dropped here because the adjustment is shown
                        // separately in the manual adjustment box, which takes its value from the
                        // invoice.
                        suppFeeList = suppFeeList.Where(a => a.Adm_FeeType != "ADJ").ToList();
                        EntInvoiceDto invDto = GenServiceFactory.getEntInvoiceService().fetchInvDtls(supplement.InvoiceNbr);
                        // The box stays blank when the amount's default text is "0.00"; otherwise
                        // it shows two decimals, for example 12.5 becomes "12.50" under an en-US
                        // culture.
                        this.txtManualAdjAmt.Text = invDto.InvoiceAdjAmtCad.ToString() == "0.00" ? "" : invDto.InvoiceAdjAmtCad.ToString("0.00");
                        hfManualAdjAmt.Value = txtManualAdjAmt.Text;
                        txtManualAdjAmt.ReadOnly = true;
                        int identPermit = 0;
                        if (permitDto != null && !StringUtil.equalsIgnoreCaseOr(context.IrpFunction.ToUpper().Trim(), ODOWConstants.IRPFunction.CPT))
                        {
                            if (permitDto.IdenticalPermits == 0)
                            {
                                identPermit = 1;
                            }
                            else
                            {
                                identPermit = permitDto.IdenticalPermits;
                            }
                        }
                        foreach (ODSuppFeeDto dto in suppFeeList)
                        {
                            // The fee type is trimmed before the lookup; when no fee definition is
                            // found, the row keeps whatever description it already had.
                            CdPermitFeeTypeDto cpftdto = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(dto.getAdm_FeeType().Trim());
                            if (cpftdto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                                {
                                    dto.setFeeDescription(cpftdto.FeeDescF);
                                }
                                else
                                {
                                    dto.setFeeDescription(cpftdto.FeeDescE);
                                }
                            }
                            // Only an exact "Y" after trimming sets the waive flag; other values
                            // leave the flag as it came from the service.
                            if (dto.getWaiverF().Trim().Equals("Y"))
                            {
                                dto.setWaiveFlag(true);
                            }
                            dto.IdenticalPermits = (identPermit == 0) == true ? 1 : identPermit;
                        }
                        this.countTotalFees(suppFeeList);
                        if (context.IrpFunction.ToUpper().Trim() == ODOWConstants.IRPFunction.CPT.ToUpper())
                        {

                            // TotalDueTxt is read after countTotalFees has run, and blank text is
                            // treated as 0 before the cancellation check.
                            decimal TotalDue = Convert.ToDecimal(TotalDueTxt.Text.Trim().Equals(string.Empty) ? "0" : TotalDueTxt.Text.Trim());
                            validateCancellation(context, TotalDue);
                        }

                        FeeDetailsGrid.DataSource = suppFeeList;
                        FeeDetailsGrid.DataBind();
                        // Invoiced fees and the electronic delivery type are locked so that they
                        // cannot be edited.
                        FeeDetailsGrid.Enabled = false;
                        ElecDelDdl.Enabled = false;


                    }

                }

                String passTo = "Billing";
                // Tab navigation is worked out after all data is loaded; ToProgram records this
                // page as the current program in the session.
                action.GetNextLocation(context, passTo);
                action.setTabAction(context);
                action.DoShowHide(TransactTabMenu, context);
                context.ToProgram = "Billing";

                // By default the stored and prepaid credit balances are displayed
                List<MvCustCrEscrowDto> directCreditdtos = new List<MvCustCrEscrowDto>();
                // Stored credit lookup: source code "CIOSC", applicant type "O/O", no payment
                // relations, and only available entries.
                List<string> creditSourceCds = new List<string>();
                List<string> creditAptList = new List<string>();
                List<int> creditPmtRel = new List<int>();
                const int PREFERRENCECREDIT = 0;
                creditSourceCds.Add("CIOSC");

                creditAptList.Add("O/O");
                directCreditdtos = PermitUICFactory.getENTPaymentService().getMaxAvailableProcessedCustCrEscrowDtoList(AccountNbr, creditAptList, creditPmtRel, creditSourceCds, paymentStatusInd.AVIALABLE, true);

                // PREFERRENCECREDIT is 0, so this only tests for a non-empty list; the first
                // entry's current amount is shown, and an empty result shows "0.00".
                if (directCreditdtos.Count > PREFERRENCECREDIT)
                {
                    txtStoredCreditBal.Text = StringUtil.amtToString((directCreditdtos.First().CrAmtCur));
                }
                else
                {
                    txtStoredCreditBal.Text = "0.00";
                }

                List<MvCustCrEscrowDto> prePaidCreditdtos = new List<MvCustCrEscrowDto>();
                List<string> prepaidCreditSourceCds = new List<string>();

                // The prepaid balance uses the same lookup with source code "CIOPR" and is shown
                // in the same way, defaulting to "0.00".
                prepaidCreditSourceCds.Add("CIOPR");

                creditAptList.Add("O/O");
                prePaidCreditdtos = PermitUICFactory.getENTPaymentService().getMaxAvailableProcessedCustCrEscrowDtoList(AccountNbr, creditAptList, creditPmtRel, prepaidCreditSourceCds, paymentStatusInd.AVIALABLE, true);

                if (prePaidCreditdtos.Count > PREFERRENCECREDIT)
                {
                    txtPrepaidBalance.Text = StringUtil.amtToString((prePaidCreditdtos.First().CrAmtCur));
                }
                else
                {
                    txtPrepaidBalance.Text = "0.00";
                }

                // Project permits under the RWC function show their stored start and end dates
                // read-only.
                if (context.IrpFunction.ToUpper().Equals(ODOWConstants.IRPFunction.RWC.ToString().ToUpper()) && context.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    this.trStartEndDateSVC.Visible = true;
                    txtStartDate.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                    txtEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                    txtEndDate.ReadOnly = true;
                    txtStartDate.ReadOnly = true;
                    if (supplement.getSuppStateInd().Equals("I"))
                    {
                        txtEndDate.ReadOnly = true;

                    }

                }

                // Loads the comments kept under the "BILLING" section for this supplement; this
                // relies on the supplement having been found above.
                List<CommentDtoVO> commenVOList = GenServiceFactory.getCommentService().getCommentVOList(supplement.AccountNbr, supplement.PermitYear, supplement.getSupplimentSeqNbr(), supplement.SuppNbr, supplement.PermitNbr,
                  supplement.PermitCode, "BILLING", supplement.PermitMm);
                CommentView1.FillDataSource = commenVOList;
                CommentView1.DataBind();

                if (context.IrpFunction.Trim().ToUpper().Equals(ODOWConstants.IRPFunction.CPT.ToUpper()))
                {
                    // Cancellations show the credit and net-amount-due row.
                    this.trCredNetAmtDue.Visible = true;
                }


                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction.ToUpper().Trim(), ODOWConstants.IRPFunction.CPT.ToUpper(), ODOWConstants.IRPFunction.HPT.ToUpper()))
                {
                    // Payment attachments cannot be uploaded for cancellation or holding
                    // transactions.
                    fuPmtAtt.Enabled = false;
                    btnUpload.Enabled = false;
                }

                if (!context.IsInternal)
                {
                    #region Business logic that ensures closedRoad on holiday roads applied by ext user
                    //Ensure closedRoad on holiday roads applied by external user
                    //First validate whether sent permit type belongs to self issuing
                    //then validate if the HotRoadsInd is Active belongs to Annual,Open Road and Continous Multi Trip
                    //then validate there are restrictions on the roads
                    if (!context.IsInternal && StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                    {
                        // External users applying for a self-issuing single-trip permit get both
                        // messages GEN4177 and GEN4178.
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4177"));
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4178"));
                    }
                    if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
                    {
                        // For annual permits, permit-definition property 120 set to YES adds the
                        // same pair of messages.
                        CdPermitDefinitionDto cdPermitDef = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 120, context.PermitSeqNbr);

                        if (cdPermitDef != null && StringUtil.equalsIgnoreCase(cdPermitDef.getPropertyValue(), GenUtil.Util.Constants.YES))
                        {
                            appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4177"));
                            appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4178"));
                        }
                    }

                    #endregion

                    // Hides the internal-only controls once all the data above has been bound.
                    doForExternalUser(context);
                }

                SetValidateMessage(appErrors);


                //Show IssueReportBtn except for holding and cancellation transactions
                if (!StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), ODOWConstants.IRPFunction.HPT, ODOWConstants.IRPFunction.CPT))
                {
                    // The issue-report button becomes visible here, except for holding (HPT) and
                    // cancellation (CPT) transactions.
                    this.IssueReportBtn.Visible = true;
                }

            }
            // Runs on every request and uses the supplement fetched at the top; it must be
            // non-null here because it is used without a check.
            if (sessionSupplement.getSuppStateInd().Equals("O"))
            {
                Dictionary<string, string> docNameArryDctnry = null;
                docNameArryDctnry = context.getDocumentNameArray();
                List<McsPermitDefDocDtoVo> dtoVos = UCDocumentCollection1.GetRowsFromDocumentGrid();
                if (docNameArryDctnry != null && dtoVos.Count > 0)
                {
                    foreach (McsPermitDefDocDtoVo dto in dtoVos)
                    {
                        // Rows whose document name is a key in the session dictionary become
                        // status "C" with the dictionary value as reference number;
                        // Convert.ToInt32 throws if that value is not numeric.
                        if (docNameArryDctnry.ContainsKey(dto.DocName))
                        {
                            dto.Status = "C";
                            dto.DocumentRefNo = Convert.ToInt32(docNameArryDctnry[dto.DocName]);
                        }
                    }
                    UCDocumentCollection1.fill(dtoVos);
                }
            }
        }

        /// <summary>
        /// Hides the controls that external users may not use: the fee grid's last column, the
        /// invoice button, the VCE issue button, the manual adjustment fields, the payment
        /// attachment upload and the preferred billing date fields.
        /// </summary>
        private void doForExternalUser(SessionContext context)
        {
            //To hide the checkbox
            FeeDetailsGrid.Columns[FeeDetailsGrid.Columns.Count - 1].Visible = false;
            //To hide the Add
            UCDocumentCollection1.doForExternalUser(context);
            invoiceBtn.Visible = false;
            if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE))
            {
                IssueReportBtn.Visible = false;
            }
            lblManualAdjAmt.Visible = false;
            lblManAjdCol.Visible = false;
            txtManualAdjAmt.Visible = false;
            //Ext User's invoice will not show Manual Adjustment amt
            //and the fields related to Preffered Billing date
            pnlPmtAttUploadHdr.Visible = false;
            pnlpmtAttUpload.Visible = false;
            lblBillingDt.Visible = false;
            lblBillingDtCol.Visible = false;
            billingDtTxt.Visible = false;
            UCDocumentCollection1.doForExternalUser();
        }


        /// <summary>
        /// Runs after all control events on every request; it re-fetches the supplement using
        /// UtilSettings.SessionContext to decide where focus goes.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {

            SessionContext context = UtilSettings.SessionContext;
            ODSupplementDto supplement = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            if (supplement.SuppStateInd == "I")
            {
                // Invoiced supplements put focus on the proceed button.
                ProceedBtn.Focus();


            }
            else
            {
                if (UtilSettings.SessionContext.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    TextBox billingsetfocus = (TextBox)Page.Master.FindControl("uxFocusField");
                    // For single-trip permits the permit number box's client id is written into
                    // the master page's uxFocusField box, which names the field to focus.
                    billingsetfocus.Text = this.PermitNoTxt.ClientID;
                }
            }
        }
        /// <summary>
        /// The delivery method starts as "E". fillElectricDeliveryType may then change it to "P",
        /// and only after that does the change handler run, so dependent controls follow the final
        /// choice.
        /// </summary>
        private void fillPermitDeliveryDetails(EntClientDto entClientDto, ODSupplementDto odSupplementDto)
        {
            SessionContext context = UtilSettings.SessionContext;

            List<CodeTableDto> codeTableListpmDel = GenServiceFactory.getCodeTableService().getAllCodeTable("ODELVMTH");
            AppUtil.fillDropdownlistWithoutCode(ddlDeliveryMethod, codeTableListpmDel, false, true);
            this.ddlDeliveryMethod.SelectedValue = "E";
            fillElectricDeliveryType(context, odSupplementDto);
            ddlDeliveryMethod_SelectedIndexChanged(new object(), new EventArgs());

            ODAccountDto accountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(entClientDto.can);
            if (accountDto != null)
            {
                // A blank account service location leaves the current pickup selection as it is.
                if (accountDto.ServiceLocation.Trim() != "")
                {
                    this.ddlPickupLocation.SelectedValue = accountDto.ServiceLocation;
                }
                PhoneFaxForm courierPhFrm = new PhoneFaxForm(accountDto.CourierPh);
                this.txtCourierName.Text = accountDto.CourierN.Trim();
                this.txtCourAccountNo.Text = accountDto.CourierAcctNbr.Trim();
                // The courier phone and extension are copied only when the stored phone has
                // exactly 10 characters before trimming.
                if (accountDto.CourierPh.Length == 10)
                {
                    this.txtCourPhNo.Text = accountDto.CourierPh.Trim();
                    this.txtCourExt.Text = accountDto.CourierPhExt;
                }
            }
        }

        /// <summary>
        /// Builds the electronic delivery-type list from the DELTYPE codes plus an added "M" entry
        /// labelled with the Other resource in English and French. It then chooses the delivery
        /// method and type from the user type, the fleet flag and one permit-definition property.
        /// </summary>
        private void fillElectricDeliveryType(SessionContext context, ODSupplementDto odSupplementDto)
        {

            List<CodeTableDto> codeTableList6 = GenServiceFactory.getCodeTableService().getAllCodeTable("DELTYPE");

            CultureInfo frfr = new CultureInfo("fr-FR");
            CultureInfo enus = new CultureInfo("en-US");

            CodeTableDto newCodeTableDto = new CodeTableDto();
            newCodeTableDto.TableCode = "M";
            newCodeTableDto.TableE = AppUtil.getResource(AppUtil.ResourceKeys.Other, enus);
            newCodeTableDto.TableF = AppUtil.getResource(AppUtil.ResourceKeys.Other, frfr);
            newCodeTableDto.TableName = "DELTYPE";
            codeTableList6.Add(newCodeTableDto);

            CdPermitDefinitionDto cdPermitDef = null;

            // Property 136 is read for the CPR function and property 104 for every other function;
            // a null result means the permit has no such definition.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, ODOWConstants.IRPFunction.CPR))
            {
                cdPermitDef = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 136, context.PermitSeqNbr);
            }
            else
            {
                cdPermitDef = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 104, context.PermitSeqNbr);
            }
            // A YES value forces delivery method "P". External users then lose the electronic-type
            // controls, and, unless the permit is a fleet permit, their list is narrowed to the
            // "P" entry only.
            if (cdPermitDef != null && StringUtil.equalsIgnoreCase(cdPermitDef.getPropertyValue(), GenUtil.Util.Constants.YES))
            {
                ddlDeliveryMethod.SelectedValue = "P";
                if (!context.IsInternal)
                {
                    EDelTypeLbl.Visible = false;
                    lblEDelTypeCol.Visible = false;
                    ElecDelDdl.Visible = false;
                }



                if (!context.IsInternal && odSupplementDto.FleetPermitF != GenUtil.Util.Constants.YES)
                {
                    codeTableList6 = codeTableList6.Where(a => a.TableCode == "P").ToList();
                }

            }

            AppUtil.fillDropdownlistWithoutCode(ElecDelDdl, codeTableList6, false, true);

            // The list is filled a second time through getFillDeliverTypes for internal users, and
            // for external users when there is no definition.
            if (context.IsInternal || context.IsInternal == false && cdPermitDef == null)
            {
                AppUtil.getFillDeliverTypes(ElecDelDdl, codeTableList6, false, true, false);
            }

            // The && binds tighter than ||, so "M" is chosen for internal users without a
            // definition or for any fleet permit. The early return skips the lock below, so an
            // external fleet permit keeps both dropdowns enabled.
            if (context.IsInternal && cdPermitDef == null || odSupplementDto.FleetPermitF == GenUtil.Util.Constants.YES)
            {
                ElecDelDdl.SelectedValue = "M";
                return;
            }
            else if (context.IsInternal && cdPermitDef != null)
            {
                // Internal users with a definition get "P" when the property is YES and "M"
                // otherwise.
                if (StringUtil.equalsIgnoreCase(cdPermitDef.getPropertyValue(), GenUtil.Util.Constants.YES))
                {
                    ElecDelDdl.SelectedValue = "P";
                }
                else
                {
                    ElecDelDdl.SelectedValue = "M";
                }
            }
            else
            {
                // External users get "M" when it is still in the list, otherwise "P"; for example,
                // an external non-fleet permit whose list was narrowed to "P" ends on "P".
                ElecDelDdl.SelectedValue = ElecDelDdl.Items.FindByValue("M") != null ? "M" : "P";
            }

            if (!context.IsInternal)
            {
                // External users cannot change the delivery method or type on this page.
                ElecDelDdl.Enabled = false;
                ddlDeliveryMethod.Enabled = false;
            }
        }
    }
}

/*
 * Runs a two-panel account page. The main panel loads a client account with its courier, address,
 * document and contact data, and the confirmation panel echoes those values before saving.
 * Page_Load fills the main panel on the first request: from the enterprise client record in "APR"
 * mode, and also from the stored account in "UpdateAccSearch" mode. btnProceed_Click validates and
 * calls FillConfirmPnl, which ends with SetFieldColor marking changed values red.
 * btnCProceed_Click rebuilds DTOs from the main-panel controls, saves them, may send documents to
 * the DMS service, and redirects. Between postbacks the address rows live only in
 * gvMailingAddress, and each mailing address's lookup status lives in hidden fields.
 */
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenOutBound.VELLENO.service;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.framework;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Transactions;
using Constants = GenUtil.Util.Constants;

namespace WebApp.Account
{
    public partial class AccountDetails : GenUtil.Util.McsPage
    {
        /// <summary>
        /// Static, so one logger instance is shared by every request to this page type.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AccountDetails));
        /// <summary>
        /// Scratch list reused by FillMainPnl, FillConfirmPnl, btnMailAdd_Click and
        /// btnDelete_Click. A page instance lives for one request, so these contents never carry
        /// over between postbacks, and the rows of gvMailingAddress are the only lasting copy of
        /// the address list.
        /// </summary>
        List<ReportingServiceVo> reportingServiceVoList = new List<ReportingServiceVo>();

        /// <summary>
        /// Wiring the tab handler and showing documents run on every request, while account loading
        /// runs only on the first request. External-user hiding runs last, so it overrides any
        /// visibility set earlier in the method.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Starting of Permit_AccountDetails.Page_Load()");

            // Event subscriptions are not kept across requests, so the handler is attached on
            // every load. Attaching it only on the first load would leave tab clicks on later
            // postbacks unhandled.
            TransactTabMenu.TabClick += new WebApp.UserControl.ODOWTransactTab.TabClickDelegate(TransactTabMenu_TabClick);          

            AppErrors appErrors = new AppErrors();

            SessionContext context = UtilSettings.SessionContext;
            // Set on every request, so the "**" prefix is rebuilt from the resource text each time
            // rather than appended to the previous value.
            lblLegenTextForInq.Text = "   **" + Resources.Text.lblLegendTextForInq;

            // Only the first GET loads data. Postbacks rely on the controls keeping the values
            // they were given here.
            if (!IsPostBack)
            {
                setPageTitle(Resources.Text.ttlAccountDetails);
                CommentView1.CommentType = "ACT";
                HelpUtil.setHelpLink(btnHelp, context, "AccountDetails");

                // Setting active tab
                OdowTabAction tabAction = new OdowTabAction();

                // Changing the Transact tab colors.
                TransactTabMenu.Select("account", context.IrpFunction);

                // Set default button
                String action = ServiceUtil.getCelticDecrypted(Request.QueryString["action"]);
                // Enter in each panel submits that panel's own proceed button: btnProceed in the
                // main panel and btnCProceed in the confirmation panel.
                AppUtil.setDefaultButton(MainPnl, btnProceed);
                AppUtil.setDefaultButton(ConfirmPnl, btnCProceed);

                // A message left in the session by an earlier page is queued here. When
                // extractErrors reports it, the account block below is skipped, and the check
                // after the document section shows it and returns.
                if (context.IrpMessage != null && context.IrpMessage.Trim() != "")
                {
                    appErrors.addAppError(context.IrpMessage);
                }

                if (AppUtil.extractErrors(appErrors) == null)
                {
                    // The client is looked up by the CAN held in the session. When none is found,
                    // the main panel stays empty, but mode visibility, tabs and comments are still
                    // set up.
                    EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());

                    if (entClientDto != null)
                    {
                        FillMainPnl(entClientDto);
                    }
                    getVisibility();
                    if (context.IrpFunction != null
                        && !StringUtil.equals(context.IrpFunction, "APR")
                        && StringUtil.equals(context.IrpFunction, "UpdateAccSearch"))
                    {
                        int can = context.getCan();
                        int tin = context.getTin();
                    }

                    // Tab setup runs in this order: the next location is worked out from the
                    // current tab "account", the tab actions are stored on the context, and then
                    // the TransactTabMenu tabs are shown or hidden from that context.
                    String currentLocation = "account";
                    tabAction.GetNextLocation(context, currentLocation);
                    tabAction.setTabAction(context);
                    tabAction.DoShowHide(TransactTabMenu, context);

                    // load the comments
                    List<CommentDtoVO> commentList = new List<CommentDtoVO>();

                    // CommentView1.CommentType, set to "ACT" earlier in this block, is passed as
                    // the comment-type argument, so it must be assigned before this call.
                    commentList = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(context.Can,
                         0, -1, -1, "", "", CommentView1.CommentType, 0);
                    
                    // With no comments, the view is left unbound instead of being bound to an
                    // empty list.
                    if (commentList.Count > 0)
                    {

                        CommentView1.FillDataSource = commentList;
                        CommentView1.DataBind();
                    }
                  
                    // Messages reported by extractMessages are shown through the same custom
                    // validator that shows errors, which also marks the page invalid.
                    if (AppUtil.extractMessages(appErrors) != null)
                    {
                        CustValAccountDetails.IsValid = false;
                        CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                    }
                }

                // The three document dropdowns get their DOCSTAT items before FillDocumentSection
                // sets their SelectedValue, so the stored status values have items to match.
                bindDocumentDropdowns();
                String DocModuleName = "APR";
                // PermitAccountNo is read back from txtOOAccountNo, which FillMainPnl filled with
                // the client's CAN. It is set on the context before the document lookup that
                // receives that context.
                context.PermitAccountNo = StringUtil.ConvertToInt(txtOOAccountNo.Text);
                List<McsDocumentRelCparsDto> McsDocumentRelCparsDtoList = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, DocModuleName);
                // "No scan" is the default scan choice on each first load. changeScanOptions later
                // copies the choice to the confirmation panel.
                rdoNoScan.Checked = true;
                FillDocumentSection(McsDocumentRelCparsDtoList);
                // Errors queued earlier in this block, such as the session message, are shown
                // here. The return then skips the rest of Page_Load, so document links and
                // external-user hiding do not run on that request.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    CustValAccountDetails.IsValid = false;
                    CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                    return;
                }
            }

            // Runs on every request. Document names stored in the session by type make the
            // matching view links visible and set those document statuses to "C".
            if (context.getDocumentNameArray().Count > 0)
            {
                showDocument();
            }

            // For non-internal users, the account type, account status, document and update-item
            // controls are hidden on every request.
            if (!context.IsInternal)
            {
                doForExternalUser();
            }

            logger.debug("Ending of Permit_AccountDetails.Page_Load()");
        }
        private void doForExternalUser()
        {
            // Hides each field together with its confirmation-panel counterpart, so neither panel
            // shows it. Because Page_Load calls this after getVisibility, it also overrides the
            // UpdateItemsRow visibility set for update mode.
            lblAccTypeLbl.Visible = false;
            lblAccTypeCol.Visible = false;
            ddlExemptionType.Visible = false;
            lblAccTypeLblConf.Visible = false;
            lblAccTypeColConf.Visible = false;
            lblCExemptionType.Visible = false;

            HeaderPnl.Visible = false;
            pnlDocsCollection.Visible = false;
            pnlCDocument.Visible = false;
            pnlCDocsCollection.Visible = false;

            lblOoAccStsLbl.Visible = false;
            lblOoAccStsCol.Visible = false;
            ddlAccountStatus.Visible = false;
            lblOoAccStsLblConf.Visible = false;
            lblOoAccStsColConf.Visible = false;
            lblCAccountStatus.Visible = false;
            UpdateItemsRow.Visible = false;
            CUpdateItemsRow.Visible = false;
        }
        private void getVisibility()
        {
            // Sets the sub-module header and whether the status can be edited, for the two modes
            // this page handles. For any other IrpFunction neither block runs, and the controls
            // keep their markup defaults.
            SessionContext context = UtilSettings.SessionContext;

            if (StringUtil.equals(context.IrpFunction, "APR"))
            {
                // New-account mode: the status is not editable (FillMainPnl selects "A"), and the
                // update-only rows are hidden in both panels.
                lblSubModule.Text = Resources.Text.lblHdrNewAccount;
                lblCSubModule.Text = Resources.Text.lblHdrNewAccount;
                ddlAccountStatus.Enabled = false;
                UpdateItemsRow.Visible = false;
                CUpdateItemsRow.Visible = false;
            }
            if (StringUtil.equals(context.IrpFunction, "UpdateAccSearch"))
            {
                // Update mode makes the status editable and shows the tab menu and the update-only
                // rows in both panels.
                lblSubModule.Text = Resources.Text.lblHdrUpdateAccount;
                lblCSubModule.Text = Resources.Text.lblHdrUpdateAccount;
                ddlAccountStatus.Enabled = true;
                TransactTabMenu.Visible = true;
                UpdateItemsRow.Visible = true;
                CUpdateItemsRow.Visible = true;
            }
        }

        private void TransactTabMenu_TabClick(object LinkButton, string CommandName)
        {
            // GotoMenu maps the clicked tab's command name to a URL. Response.Redirect then ends
            // this request by sending the browser there.
            OdowTabAction tabAction = new OdowTabAction();

            string nextURL = tabAction.GotoMenu(CommandName);

            Response.Redirect(nextURL);
        }

        // Main Panel Functions
        private void FillMainPnl(EntClientDto entClientDto)
        {
            // Fills the identity fields from the enterprise client record and populates the
            // dropdowns. It then fills the editable sections either from the client record ("APR")
            // or from the stored account, permit addresses and contacts ("UpdateAccSearch"). In
            // both modes the address rows are collected in the reportingServiceVoList field and
            // bound through fillList.
            AppErrors appErrors = new AppErrors();

            SessionContext context = UtilSettings.SessionContext;

            CodeTableService codeTableService = GenServiceFactory.getCodeTableService();
            CodeTableDto codeTableDto = new CodeTableDto();

            // Maps address type codes to descriptions. Indexing it with a code that has no entry
            // throws KeyNotFoundException, so every address type read below must exist in the
            // OADDRTYP table.
            Dictionary<String, String> codeTableCdList = ServiceUtil.getCdListByTableName("OADDRTYP");
            txtOOAccountNo.Text = entClientDto.can + "";

            // The parent RIN is shown only when RinCoveInd is "C". It is padded to nine digits, so
            // 12345 becomes "000012345"; otherwise the field is blank.
            if(entClientDto.RinCoveInd == "C")
            {
                txtCvor.Text = entClientDto.ParentRin.ToString("000000000");
            }
            else
            {
                txtCvor.Text = "";
            }
            
            txtClientStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClientDto.clientStatus);
            txtNscNumber.Text = entClientDto.NscNo;
            txtExemptionCode.Text = entClientDto.NscExempCode;

            // A TIN of 0 is treated as absent and shown blank. Any other value is padded to nine
            // digits, the same way as the parent RIN.
            if (entClientDto.tin == 0)
            {
                txtBN.Text = "";
            }
            else
            {
                txtBN.Text = entClientDto.tin.ToString("000000000");
            }

            // Checked only when the exemption code is exactly "Y"; any other value leaves the box
            // unchecked.
            chkExemptionCodeF.Checked = ((entClientDto.NscExempCode == "Y") ? true : false);
            txtLegalName.Text = entClientDto.bussClient.BussName;
            txtContactName.Text = entClientDto.bussClient.getContactName();
            txtEmail.Text = entClientDto.bussClient.getEmailId();

            // Setting the Phone number & Extension
            if (entClientDto.bussClient.getBusPhone().Length == 10)
            {
                txtPhNo.Text = entClientDto.bussClient.getBusPhone();
                txtExt.Text = entClientDto.bussClient.busPhoneExt;
            }
            if (entClientDto.bussClient.getBusFax().Length == 10)
            {
                txtFaxNo.Text = entClientDto.bussClient.getBusFax();
            }
            if (entClientDto.bussClient.cellNo.Length == 10)
            {
                txtCellNo.Text = entClientDto.bussClient.cellNo;
            }

            // Calling functions to fill Dropdows.

            fillExemptionTypeDdl();
            GenServiceFactory.getJurisdictionService().getAllJurisdiction();
            // fillDdlPPJurisdiction rebuilds the list with a leading blank item, which is the item
            // the "" selection here and in APR mode picks.
            fillDdlPPJurisdiction();
            ddlMailJur.SelectedValue = "";

            // The address type list is rebuilt on every call. The exemption type, account status,
            // language and service location fillers return early when their dropdown already has
            // items.
            fillDdlAddressType();
            fillAccountStatusDdl();
            fillDdlLanguagePreference();
            fillServiceLocationDdl();

            // Filling Data from the session context to fields. in APR Mode.
            if (StringUtil.equals(context.IrpFunction, "APR"))
            {
                // APR mode: most selections start blank, and the service location defaults to the
                // user's own location ID from the session.
                ddlAddressType.SelectedValue = "";
                ddlServiceLocation.SelectedValue = context.LocId.ToString();
                ddlMailJur.SelectedValue = "";
                ddlExemptionType.SelectedValue = "";

                // Each enterprise address becomes a grid row. The MAILING type is stored as
                // MAILING1, so it lines up with the first of the three mailing types that the
                // lookup and override logic handles.
                foreach (EntClientAddressDto entClientAddressDto in entClientDto.address)
                {
                    ReportingServiceVo reportingServiceVo = new ReportingServiceVo();

                    string addressType = entClientAddressDto.addrType;
                    if (entClientAddressDto.addrType == ODOWConstants.AddressType.MAILING)
                    {
                        addressType = ODOWConstants.AddressType.MAILING1;
                    }

                    reportingServiceVo.AddressTypeCode = addressType;
                    // Appending "" turns a null description into an empty string. The dictionary
                    // lookup itself throws if the code is missing.
                    reportingServiceVo.AddressType = codeTableCdList[addressType] + "";
                    reportingServiceVo.AddLine1 = entClientAddressDto.addrlineOne;
                    reportingServiceVo.AddLine2 = entClientAddressDto.addrlineTwo;
                    reportingServiceVo.City = entClientAddressDto.city;
                    reportingServiceVo.PostZip = entClientAddressDto.zip;
                    // The jurisdiction is stored as "code-name", so later code can split on '-'
                    // and recover the code.
                    reportingServiceVo.Jur = entClientAddressDto.juris + "-" + GenServiceFactory.getJurisdictionService().getJurName(entClientAddressDto.getJuris().Trim());
                    reportingServiceVo.Country = entClientAddressDto.getCountry() + "";

                    reportingServiceVoList.Add(reportingServiceVo);
                    // This compares the type code (AddressTypeCode) against PHYSICAL.
                    if (reportingServiceVo.AddressTypeCode == ODOWConstants.AddressType.PHYSICAL)
                    {
                        // A physical address outside ODOWSettings.BaseJuris queues PERMITACC10
                        // into the session's AppErrors and passes the validator to showMessage.
                        // Loading continues, so the account is still displayed.
                        if (entClientAddressDto.juris != ODOWSettings.BaseJuris)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC10"));
                            context.AppErrors = appErrors;
                            showMessage(CustValAccountDetails);
                        }
                    }

                }
                // fillList rebinds the grid with the physical row first and the remaining rows
                // after it.
                fillList(reportingServiceVoList);

                // The business client's e-filer flag sets the email notification default; only "Y"
                // checks the box.
                if (entClientDto.bussClient.getEfiler() == "Y")
                {
                    chkEmailNotification.Checked = true;
                }
                else
                {
                    chkEmailNotification.Checked = false;
                }
                ddlLanguagePreference.SelectedValue = entClientDto.CredLangPref;
                // New accounts start with status "A". ddlAccountStatus must contain that value,
                // which fillAccountStatusDdl supplies from OACCSTS.
                ddlAccountStatus.SelectedValue = "A";
            }
            // Filling Data from the service layer when in Edit Mode.
            else if (StringUtil.equals(context.IrpFunction, "UpdateAccSearch"))
            {
                // Update mode: account-level fields, non-physical addresses and contacts come from
                // the stored permit account for the CAN. The physical address still comes from the
                // enterprise client record.
                lblLegenTextForInq.Visible = true;
                List<McsPermitAddrDto> mcsPermitAddrDtoList = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
                List<ReportingServiceVo> reportingServiceVoListLocal = new List<ReportingServiceVo>();
                ODAccountDto oDAccountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.getCan());

                // oDAccountDto is dereferenced directly, so in this mode the account service is
                // expected to return a record for the CAN.
                ddlExemptionType.SelectedValue = oDAccountDto.ExemptionType;
                txtCourCourierName.Text = oDAccountDto.CourierN.Trim();
                txtCourAccountNo.Text = oDAccountDto.CourierAcctNbr.Trim();
                // As with the business phone, the courier phone and extension are loaded only when
                // the stored phone has exactly 10 characters.
                if (oDAccountDto.CourierPh.Length == 10)
                {
                    txtCourPhNo.Text = oDAccountDto.CourierPh.Trim();
                    txtCourExt.Text = oDAccountDto.CourierPhExt;
                }
                ddlServiceLocation.SelectedValue = oDAccountDto.ServiceLocation.Trim();

                ReportingServiceVo reportingServiceVoLocal = null;

                // Stored addresses with an empty first line, or with the physical type, are
                // skipped. The rest are appended to the field list, which starts empty in this
                // mode.
                foreach (McsPermitAddrDto mcsPermitAddrDto in mcsPermitAddrDtoList)
                {
                    if (mcsPermitAddrDto.AddrLine1 != "" && mcsPermitAddrDto.AddrTypeInd != ODOWConstants.AddressType.PHYSICAL)
                    {
                        reportingServiceVoLocal = new ReportingServiceVo();
                        reportingServiceVoLocal.AddressTypeCode = mcsPermitAddrDto.AddrTypeInd;
                        // The type code is trimmed only for the description lookup;
                        // AddressTypeCode keeps the stored value as it is. getList later trims the
                        // code it reads back from the grid.
                        reportingServiceVoLocal.AddressType = codeTableCdList[mcsPermitAddrDto.AddrTypeInd.Trim()] + "";
                        reportingServiceVoLocal.AddLine1 = mcsPermitAddrDto.AddrLine1;
                        reportingServiceVoLocal.AddLine2 = mcsPermitAddrDto.AddrLine2;
                        reportingServiceVoLocal.City = mcsPermitAddrDto.City;
                        reportingServiceVoLocal.PostZip = mcsPermitAddrDto.Zip;
                        reportingServiceVoLocal.Jur = mcsPermitAddrDto.Jur + "-" + GenServiceFactory.getJurisdictionService().getJurName(mcsPermitAddrDto.Jur.Trim());
                        reportingServiceVoLocal.Country = mcsPermitAddrDto.Country + "";

                        reportingServiceVoList.Add(reportingServiceVoLocal);
                    }

                }

                // Only the first physical address of the client record is used, and it is added
                // after the stored addresses. fillList then moves it to the top.
                List<EntClientAddressDto> entClientAddressDtoList = entClientDto.address.Where(a => a.addrType == ODOWConstants.AddressType.PHYSICAL).ToList();
                if (entClientAddressDtoList.Count > 0)
                {
                    reportingServiceVoLocal = new ReportingServiceVo();

                    string addressType = entClientAddressDtoList[0].addrType;
                    reportingServiceVoLocal.AddressTypeCode = entClientAddressDtoList[0].addrType;
                    reportingServiceVoLocal.AddressType = codeTableCdList[addressType] + "";
                    reportingServiceVoLocal.AddLine1 = entClientAddressDtoList[0].addrlineOne;
                    reportingServiceVoLocal.AddLine2 = entClientAddressDtoList[0].addrlineTwo;
                    reportingServiceVoLocal.City = entClientAddressDtoList[0].city;
                    reportingServiceVoLocal.PostZip = entClientAddressDtoList[0].zip;
                    reportingServiceVoLocal.Jur = entClientAddressDtoList[0].juris + "-" + GenServiceFactory.getJurisdictionService().getJurName(entClientAddressDtoList[0].getJuris().Trim());
                    reportingServiceVoLocal.Country = entClientAddressDtoList[0].getCountry() + "";

                    reportingServiceVoList.Add(reportingServiceVoLocal);
                }

                fillList(reportingServiceVoList);
                // The stored status and language are selected directly, so the dropdowns must
                // contain those values.
                ddlAccountStatus.SelectedValue = oDAccountDto.AcStatusInd;
                ddlLanguagePreference.SelectedValue = oDAccountDto.CredLangPref;
                // Each stored "Y" flag checks its box, and any other value unchecks it.
                // SetFieldColor later compares the boxes with the same flags.
                if (oDAccountDto.EmailInd == "Y")
                {
                    chkEmailNotification.Checked = true;
                }
                else
                {
                    chkEmailNotification.Checked = false;
                }

                if (oDAccountDto.ViolationF == "Y")
                {
                    chkHQReviewRequired.Checked = true;
                }
                else
                {
                    chkHQReviewRequired.Checked = false;
                }
                if (oDAccountDto.NsfF == "Y")
                {
                    chkCertifiedCheque.Checked = true;
                }
                else
                {
                    chkCertifiedCheque.Checked = false;
                }

                // Calling the checkbox handler here enables or disables the date box to match the
                // flag. When the flag is checked, the handler also puts a date ten years from
                // today into the box. The next statement replaces that with the stored date, so
                // the two must stay in this order.
                chkCertifiedCheque_CheckedChanged(new object(), new EventArgs());

                txtcertifiedcheckDate.Text = StringUtil.DateToString(oDAccountDto.BadCheckLastDt);
                // A stored threshold of 0 is shown blank, and FillODAccountDto turns a blank box
                // back into 0, so an unset threshold round-trips unchanged.
                txtPreThreshold.Text = (oDAccountDto.PrepaidThreshold == 0) ? "" : oDAccountDto.PrepaidThreshold + "";
                List<McsPermitContactsDto> mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(oDAccountDto.AccountNbr, oDAccountDto.AccountUID);
                // Contacts are loaded by account number and UID into the editable contacts
                // control. btnProceed_Click later requires at least one contact.
                UcContactsInfoEdit.Data = mcsPermitContactsDto;
                UcContactsInfoEdit.DataBind();
            }
        }

        public void SetFieldColor()
        {
            // Runs only in update mode. It reloads the stored account, addresses, documents,
            // providers and contacts and compares them with what is now on the page. Each
            // confirmation label is painted black when equal and red when changed. Text is mostly
            // compared trimmed and case-insensitively; the exemption type is compared exactly.
            SessionContext context = UtilSettings.SessionContext;
            if (StringUtil.equals(context.IrpFunction, "UpdateAccSearch"))
            {
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.Can);
                List<McsPermitAddrDto> mcsPermitAddrDtoList = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.Can);
                List<ReportingServiceVo> reportingServiceVoListLocal = new List<ReportingServiceVo>();
                ODAccountDto oDAccountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.Can);

                lblCExemptionType.ForeColor = (oDAccountDto.ExemptionType == ddlExemptionType.SelectedValue) ? Color.Black : Color.Red;
                lblCCurCourierName.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.CourierN.Trim(), txtCourCourierName.Text.Trim()) ? Color.Black : Color.Red;
                lblCCurAccountNo.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.CourierAcctNbr.Trim(), txtCourAccountNo.Text.Trim()) ? Color.Black : Color.Red;
                // The masked phone box may hold "-" and "_" characters, so they are removed before
                // comparing. "416-555-1234" becomes "4165551234" and matches a stored
                // "4165551234".
                lblCCurPhoneNo.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.CourierPh.Trim(), txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim()) ? Color.Black : Color.Red;
                lblCCurExtention.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.CourierPhExt.Trim(), txtCourExt.Text.Trim()) ? Color.Black : Color.Red;
                lblCServiceLocation.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.ServiceLocation.Trim(), ddlServiceLocation.SelectedValue.Trim()) ? Color.Black : Color.Red;
                lblPreThresholdConfm.ForeColor = oDAccountDto.PrepaidThreshold == StringUtil.ConvertToDecimal(txtPreThreshold.Text) ? Color.Black : Color.Red;

                // Walks the confirmation grid, whose rows FillConfirmPnl has just bound, so this
                // must run after that binding. Physical rows are skipped and keep their default
                // color.
                foreach (GridViewRow gvRow in gvViewMailingAddress.Rows)
                {

                    Label lblType = (Label)gvRow.FindControl("lblType");
                    Label lblMailAdd1 = (Label)gvRow.FindControl("lblMailAdd1");
                    Label lblMailAdd2 = (Label)gvRow.FindControl("lblMailAdd2");
                    Label lblMailCity = (Label)gvRow.FindControl("lblMailCity");
                    Label lblMailJur = (Label)gvRow.FindControl("lblMailJur");
                    Label lblMailPostZip = (Label)gvRow.FindControl("lblMailPostZip");
                    Label lblCountry = (Label)gvRow.FindControl("lblCountry");

                    // The stored address is matched by the type code in the row's hidden field
                    // rather than by position, so row order does not matter.
                    string AddressTypeCode = ((HiddenField)gvRow.FindControl("hdfAddressTypeCode")).Value;

                    if (AddressTypeCode != ODOWConstants.AddressType.PHYSICAL)
                    {
                        McsPermitAddrDto mcsPermitAddrDto = mcsPermitAddrDtoList.Where(a => a.AddrTypeInd == AddressTypeCode).FirstOrDefault();
                        if (mcsPermitAddrDto != null)
                        {
                            // The row's jurisdiction label is "code-name"; only the code before
                            // the first '-' is compared with the stored Jur.
                            string[] jurSplit = lblMailJur.Text.Trim().Split('-');
                            lblMailAdd1.ForeColor = (StringUtil.equalsIgnoreCase(mcsPermitAddrDto.AddrLine1.Trim(), lblMailAdd1.Text.Trim()) ? Color.Black : Color.Red);
                            lblMailAdd2.ForeColor = (StringUtil.equalsIgnoreCase(mcsPermitAddrDto.AddrLine2.Trim(), lblMailAdd2.Text.Trim()) ? Color.Black : Color.Red);
                            lblMailCity.ForeColor = (StringUtil.equalsIgnoreCase(mcsPermitAddrDto.City.Trim(), lblMailCity.Text.Trim())) ? Color.Black : Color.Red;
                            lblMailJur.ForeColor = (StringUtil.equalsIgnoreCase(mcsPermitAddrDto.Jur.Trim(), jurSplit[0]) ? Color.Black : Color.Red);
                            // Postal codes are compared without spaces or hyphens, so "M5V 2T6"
                            // matches "M5V2T6". This matters because getList(true) reformats the
                            // confirmation grid's zip through convertZipCode.
                            lblMailPostZip.ForeColor = (StringUtil.equalsIgnoreCase(mcsPermitAddrDto.Zip.Trim().Replace(" ", "").Replace("-", ""), lblMailPostZip.Text.Trim().Replace(" ", "").Replace("-", "")) ? Color.Black : Color.Red);
                            lblCountry.ForeColor = (StringUtil.equalsIgnoreCase(mcsPermitAddrDto.Country.Trim(),lblCountry.Text.Trim()) ? Color.Black : Color.Red);
                            // The type label turns red when any field in the row differs, so a
                            // changed row shows in its type column alone.
                            if (lblMailAdd1.ForeColor == Color.Red || lblMailAdd2.ForeColor == Color.Red || lblMailCity.ForeColor == Color.Red || lblMailJur.ForeColor == Color.Red || lblMailPostZip.ForeColor == Color.Red || lblCountry.ForeColor == Color.Red)
                            {
                                lblType.ForeColor = Color.Red;
                            }
                            else
                            {
                                lblType.ForeColor = Color.Black;
                            }
                        }
                        else
                        {
                            // No stored address of this type means the row is new on this page, so
                            // every label in it is marked red.
                            lblType.ForeColor = Color.Red;
                            lblMailAdd1.ForeColor = Color.Red;
                            lblMailAdd2.ForeColor = Color.Red;
                            lblMailCity.ForeColor = Color.Red;
                            lblMailJur.ForeColor = Color.Red;
                            lblMailPostZip.ForeColor = Color.Red;
                            lblCountry.ForeColor = Color.Red;
                        }
                    }
                }
                // Document statuses are compared against the stored document for each "APR"
                // relation. A document type with no stored relation leaves its label color
                // untouched.
                List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, "APR");

                foreach (McsDocumentRelCparsDto mcsDocumentRelCparsDto in mcsDocumentRelCparsDtoList)
                {
                    McsDocumentDto mcsDocumentDto = odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(mcsDocumentRelCparsDto.DocNbr);
                    if (mcsDocumentRelCparsDto.DocType.Equals(Constants.DocumentTypes.NationalSafetyCertificate))
                    {
                        lblValNationalSafetyCertificate.ForeColor = ((ddlNationalSafetyCertificate.SelectedValue == mcsDocumentDto.DocStatInd) ? Color.Black : Color.Red);
                    }
                    if (mcsDocumentRelCparsDto.DocType.Equals(Constants.DocumentTypes.OOAccountApplicationform))
                    {
                        lblValOOAccountApplicationform.ForeColor = ((ddlOOAccountApplicationform.SelectedValue == mcsDocumentDto.DocStatInd) ? Color.Black : Color.Red);
                    }
                    if (mcsDocumentRelCparsDto.DocType.Equals(Constants.DocumentTypes.Permitapplicationform))
                    {
                        lblValPermitapplicationform.ForeColor = ((ddlPermitapplicationform.SelectedValue == mcsDocumentDto.DocStatInd) ? Color.Black : Color.Red);
                    }
                }
                lblCAccountStatus.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.AcStatusInd.Trim(), ddlAccountStatus.SelectedValue.Trim()) ? Color.Black : Color.Red;
                lblCLanguagePreference.ForeColor = StringUtil.equalsIgnoreCase(oDAccountDto.CredLangPref.Trim(), ddlLanguagePreference.SelectedValue.Trim()) ? Color.Black : Color.Red;
                // Checkbox states are mapped to Constants.YES or Constants.NO before being
                // compared with the stored flags.
                lblCEmailNotification.ForeColor = oDAccountDto.EmailInd == (chkEmailNotification.Checked ? Constants.YES : Constants.NO) ? Color.Black : Color.Red;
                lblCHQReviewRequired.ForeColor = oDAccountDto.ViolationF == (chkHQReviewRequired.Checked ? Constants.YES : Constants.NO) ? Color.Black : Color.Red;
                lblCCertifiedCheque.ForeColor = oDAccountDto.NsfF == (chkCertifiedCheque.Checked ? Constants.YES : Constants.NO) ? Color.Black : Color.Red;
                // The stored date is formatted with the same StringUtil.DateToString used when the
                // box was filled, so an untouched date compares equal as text.
                lblCCertifiedChequedate.ForeColor = StringUtil.DateToString(oDAccountDto.BadCheckLastDt) == txtcertifiedcheckDate.Text.Trim() ? Color.Black : Color.Red;

                List<McsPermitSrvcProviderDto> listMcsPermitSrvcProvider = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(context.Can);
                // Coloring for the service provider and contact sections is delegated to their
                // user controls, which receive the stored lists.
                ReportingService2.setFieldColor(listMcsPermitSrvcProvider);

                List<McsPermitContactsDto> mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(oDAccountDto.AccountNbr, oDAccountDto.AccountUID);
                UcContactsInfoConf.setFieldColor(mcsPermitContactsDto);              

            }
        }

        //Main Panel Buttons

        protected void btnProceed_Click(object sender, EventArgs e)
        {
            logger.debug("Start the processing for Permit_AccountDetails.ProceedBtn_Click() ");

            SessionContext context = UtilSettings.SessionContext;

            AppErrors appErrors = new AppErrors();

            // ValidateAccDetails can mark the custom validator invalid. Page.IsValid reflects
            // every validator, including CustValAccountDetails_ServerValidate, which runs during
            // the postback's validation before this handler.
            ValidateAccDetails(appErrors, context);

            if (Page.IsValid)
            {
                // At least one contact is required. getAllContacts(false) is the same call
                // btnCProceed_Click uses to collect contacts for saving.
                if (UcContactsInfoEdit.getAllContacts(false).Count == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4291", new string[] { Resources.Text.hdrContactInfo }));
                }

                // The panels switch only when no message of any kind was queued. A queued message
                // keeps the user on the main panel and is shown through the validator.
                if (AppUtil.extractMessages(appErrors) == null)
                {
                    FillConfirmPnl();

                    MainPnl.Visible = false;
                    ConfirmPnl.Visible = true;
                    // Focus out from mainpanel to comfirm panel
                    ConfirmPnl.Focus();
                }

                if (AppUtil.extractMessages(appErrors) != null)
                {
                    CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                    CustValAccountDetails.IsValid = false;
                    return;
                }
            }
            else
            {
                // When validation has already failed, only messages queued by ValidateAccDetails
                // are shown here. Messages from the validator's own handler are already on
                // CustValAccountDetails.
                if (AppUtil.extractMessages(appErrors) != null)
                {
                    CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                    CustValAccountDetails.IsValid = false;
                    return;
                }
            }

            logger.debug("End the processing for Permit_AccountDetails.ProceedBtn_Click()");
        }

        // Confirmation Panel FUnctions

        private void FillConfirmPnl()
        {
            // Copies each main-panel value into its confirmation label: it normalizes phones,
            // formats zip codes, and mirrors documents and contacts, then calls SetFieldColor. It
            // reads only the main controls, so it can run again after CBackBtn_Click.
            SessionContext context = UtilSettings.SessionContext;

            lblCOOAccountNo.Text = txtOOAccountNo.Text;
            lblCCVOR.Text = txtCvor.Text.Trim();
            lblCClientStatus.Text = txtClientStatus.Text.Trim();
            lblCNSCNumber.Text = txtNscNumber.Text.Trim();
            lblCExemptionCode.Text = txtExemptionCode.Text.Trim();

            lblCLegalName.Text = txtLegalName.Text.Trim();
            lblCContactName.Text = txtContactName.Text.Trim();
            lblCBN.Text = txtBN.Text.Trim();
            lblCExemptionCodeF.Text = chkExemptionCodeF.Checked ? "Y" : "N";

            // Phone boxes are masked, so "-" and "_" are stripped before the length test. Only a
            // 10-digit result is formatted by convertPhoneNo; otherwise the phone and extension
            // labels are cleared.
            if (txtPhNo.Text.Replace("-", "").Replace("_", "").Trim().Length == 10)
            {
                lblCPhoneNo.Text = AppUtil.convertPhoneNo(txtPhNo.Text.Replace("-", "").Replace("_", "").Trim());
                lblCExtention.Text = txtExt.Text.Trim();
            }
            else
            {
                lblCPhoneNo.Text = "";
                lblCExtention.Text = "";
            }
            if (txtFaxNo.Text.Replace("-", "").Replace("_", "").Trim().Length == 10)
            {
                lblCFaxNo.Text = AppUtil.convertPhoneNo(txtFaxNo.Text.Trim().Replace("-", "").Replace("_", "").Trim());
            }
            else
            {
                lblCFaxNo.Text = "";
            }


            lblCEmail.Text = txtEmail.Text.Trim();
            // SelectedItem.Text is read from each dropdown, so every dropdown copied here needs a
            // selected item.
            lblCExemptionType.Text = ddlExemptionType.SelectedItem.Text;

            if (txtCellNo.Text.Replace("-", "").Replace("_", "").Trim().Length == 10)
            {
                lblCCellPhoneNo.Text = AppUtil.convertPhoneNo(txtCellNo.Text.Trim().Replace("-", "").Replace("_", "").Trim());
            }
            else
            {
                lblCCellPhoneNo.Text = "";
            }


            lblCCurCourierName.Text = txtCourCourierName.Text.Trim();
            lblCCurAccountNo.Text = txtCourAccountNo.Text.Trim();

            if (txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim().Length == 10)
            {
                lblCCurPhoneNo.Text = AppUtil.convertPhoneNo(txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim());
                lblCCurExtention.Text = txtCourExt.Text.Trim();
            }
            else
            {
                lblCCurPhoneNo.Text = "";
                lblCCurExtention.Text = "";
            }


            lblCServiceLocation.Text = ddlServiceLocation.SelectedItem.Text;
            lblPreThresholdConfm.Text = txtPreThreshold.Text;

            // Fills Mailing Address gridview in the confirmation page
            GenServiceFactory.getJurisdictionService();
            // getList(true) reformats the zip for display. The confirmation grid is rebound only
            // when rows exist, so an empty main grid leaves the confirmation grid as it was.
            reportingServiceVoList = getList(true);
            if (reportingServiceVoList.Count > 0)
            {
                gvViewMailingAddress.DataSource = reportingServiceVoList;
                gvViewMailingAddress.DataBind();
            }
            // The same field is then reused for the service provider rows, which are copied from
            // the main-panel provider control to the confirmation one.
            reportingServiceVoList = ReportingService1.getList();
            ReportingService2.DataSource = reportingServiceVoList;
            ReportingService2.DataBind();

            lblCAccountStatus.Text = ddlAccountStatus.SelectedItem.Text;
            lblCLanguagePreference.Text = ddlLanguagePreference.SelectedItem.Text;
            lblCEmailNotification.Text = chkEmailNotification.Checked ? "Y" : "N";
            lblCHQReviewRequired.Text = chkHQReviewRequired.Checked ? "Y" : "N";
            lblCCertifiedCheque.Text = chkCertifiedCheque.Checked ? "Y" : "N";
            lblCCertifiedChequedate.Text = txtcertifiedcheckDate.Text.Trim();


            //Fills Comment gridview in the confirmation page.

            List<CommentDtoVO> commentList = CommentView1.getCommentList();
            // CommentView2 is bound in both cases; with no comments, it is bound without a data
            // source being set here.
            if (commentList.Count > 0)
            {
                CommentView2.FillDataSource = commentList;
                CommentView2.DataBind();
            }
            else
            {
                CommentView2.DataBind();
            }

            // The scan choice must be copied before btnCProceed_Click reads the confirmation-panel
            // copies and HiddenDmsScan.
            changeScanOptions();
            lblValNationalSafetyCertificate.Text = ddlNationalSafetyCertificate.SelectedItem.Text;


            // A document link is mirrored only when the main-panel link is visible. Its text and
            // the image button's command argument are copied, so the confirmation view buttons
            // open the same document.
            if (lbnNationalSafetyCertificate.Visible)
            {
                lbnCNationalSafetyCertificate.Visible = true;
                lbnCNationalSafetyCertificate.Text = lbnNationalSafetyCertificate.Text;
                ibnCNationalSafetyCertificate.Visible = true;
                ibnCNationalSafetyCertificate.CommandArgument = ibnNationalSafetyCertificate.CommandArgument;
            }
            lblValOOAccountApplicationform.Text = ddlOOAccountApplicationform.SelectedItem.Text;

            if (lbnOOAccountApplicationform.Visible)
            {
                lbnCOOAccountApplicationform.Visible = true;
                lbnCOOAccountApplicationform.Text = lbnOOAccountApplicationform.Text;
                ibnCOOAccountApplicationform.Visible = true;
                ibnCOOAccountApplicationform.CommandArgument = ibnOOAccountApplicationform.CommandArgument;
            }
            lblValPermitapplicationform.Text = ddlPermitapplicationform.SelectedItem.Text;

            if (lbnPermitapplicationform.Visible)
            {
                lbnCPermitapplicationform.Visible = true;
                lbnCPermitapplicationform.Text = lbnPermitapplicationform.Text;
                ibnCPermitapplicationform.Visible = true;
                ibnCPermitapplicationform.CommandArgument = ibnPermitapplicationform.CommandArgument;
            }

            List<McsPermitContactsDto> mcsPermitContactsDto = UcContactsInfoEdit.getAllContacts(false);
            UcContactsInfoConf.Data = mcsPermitContactsDto;
            UcContactsInfoConf.DataBind();

            // Runs last because it reads the gvViewMailingAddress rows and the confirmation
            // controls filled above.
            SetFieldColor();
        }

        private void changeScanOptions()
        {
            // The confirmation copies show the choice read-only: the chosen option is checked and
            // enabled, and the others are unchecked and disabled.
            lblScanNow.Checked = rdoScanNow.Checked;
            lblScanLater.Checked = rdoScanLater.Checked;
            lblNoScan.Checked = rdoNoScan.Checked;

            lblScanNow.Enabled = rdoScanNow.Checked;
            lblScanLater.Enabled = rdoScanLater.Checked;
            lblNoScan.Enabled = rdoNoScan.Checked;

            // Scan-now takes precedence: "Y" for now, "L" for later, "N" otherwise.
            // btnCProceed_Click sends this value as ScanNowOrLater.
            HiddenDmsScan.Value = lblScanNow.Checked ? "Y" : lblScanLater.Checked ? "L" : "N";
        }

        private bool ValidateAccDetails(AppErrors appErrors, SessionContext context)
        {
            // validating Certified Check
            if (chkCertifiedCheque.Checked && CommentView1.getCommentList().Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4145", new string[] { Resources.Text.lblComment, Resources.Text.lblCertifiedCheque }));
            }

            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustValAccountDetails.IsValid = false;
            }

            // Returns the validator's current state, so an earlier failure on the same request
            // also yields false.
            return CustValAccountDetails.IsValid;
        }


        // Confirmation Panel Buttons           
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh GET, so Page_Load reloads everything and
            // unsaved edits are discarded.
            Response.Redirect(Request.RawUrl);
        }
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // Same redirect target as after saving; the page name is encrypted before it is
            // passed.
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }
        protected void btnCProceed_Click(object sender, EventArgs e)
        {

            logger.debug("Start the processing for Permit_AccountDetails.CProceedBtn_Click()");

            AppErrors appErrors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;

            // All DTOs are built from main-panel controls, which keep their state while hidden
            // behind the confirmation panel. FillODAccountDto also reads lblCServiceLocation, so
            // FillConfirmPnl must have run first.
            ODAccountDto oDAccountDto = FillODAccountDto();
            List<McsPermitAddrDto> mcsPermitAddrDtoList = getAddressList();

            List<CommentDtoVO> commentDtoVOs = CommentView1.getCommentList();
            List<McsPermitSrvcProviderDto> srvcProviderList = ReportingService1.geSrvcProvidertList();

            List<McsDocumentDto> mcsDocumentDtoList = FillDocumentDtosFromMainPnl(context);
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = FillDocumentDtoRelCparsDtosFromMainPnl(context);

            List<McsPermitContactsDto> mcsPermitContactsDtoList = UcContactsInfoEdit.getAllContacts(false);

            // Plain == is used here, so the mode strings must match exactly. Any other IrpFunction
            // saves nothing but still reaches the redirect at the end.
            if (context.IrpFunction == "APR")
            {
                odowServiceLocator.getAccountService().insertAccountDetail(context, oDAccountDto, mcsPermitAddrDtoList, Request.UserHostAddress, srvcProviderList, commentDtoVOs, mcsDocumentDtoList, mcsDocumentRelCparsDtoList, mcsPermitContactsDtoList);
                // The message is stored in IrpMessage for the next page to show. Its first
                // argument is blank and its second is the CAN.
                context.IrpMessage = IrpSettings.ApplicationMessages("PERMITACC13", new string[] { "", context.getCan() + "" }).getMessage();
            }
            else if (context.IrpFunction == "UpdateAccSearch")
            {
                odowServiceLocator.getAccountService().updateAccountDetail(context, oDAccountDto, mcsPermitAddrDtoList, Request.UserHostAddress, srvcProviderList, commentDtoVOs, mcsDocumentDtoList, mcsDocumentRelCparsDtoList, mcsPermitContactsDtoList);
                context.IrpMessage = IrpSettings.ApplicationMessages("PERMITACC16", new string[] { context.getCan() + "" }).getMessage();
                context.CurrentAction = "";
                bool isInternal = context.IsInternal;
            }
            if (AppUtil.extractErrors(appErrors) == null) // Session Context doesn't have any error.Add transaction log
            {
                List<McsDocumentTrackingVO> mcsDocTrackingVOList = new List<McsDocumentTrackingVO>();
                DMSResponseVo dmsResponseVo = null;
                PermitTransLog permitTransLog = new PermitTransLog();
                // Each document update below uses ReadCommitted and a timeout of
                // ODOWSettings.TransactionTimeout minutes, because TimeSpan(0, m, 0) takes hours,
                // minutes and seconds; a setting of 5 gives five minutes.
                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = IsolationLevel.ReadCommitted;
                options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                // Only the scan-now and scan-later choices contact the DMS service. "No scan"
                // skips this block and leaves dmsResponseVo null.
                if (lblScanNow.Checked || lblScanLater.Checked)
                {                 
                   
                    List<DocumentsVo> documents = GenServiceFactory.getDocumentService().convertToDocumentsVo(mcsDocumentDtoList, mcsDocumentRelCparsDtoList,context.UserLanguagePref);
                    context.ModuleName = "account".ToUpper();
                    DMSRequestVo dmsRequestVo = new DMSRequestVo();
                    dmsRequestVo.DocumentsVos = documents;
                    dmsRequestVo.DMSRedirectionURL = "";
                    dmsRequestVo.ScanNowOrLater = HiddenDmsScan.Value;
                    dmsRequestVo.Context = context;
                    dmsRequestVo.AppType = "O/O";
                    dmsRequestVo.Module = "account";
                    dmsRequestVo.ModuleKey = "";
                    // The DMS service returns the documents, each with a queue ID, and every
                    // returned document is then updated with its ID.
                    dmsResponseVo = PermitUICFactory.getEnterpriseService().getDmsRedirectionUrlForScanUsingWebService(dmsRequestVo);
                    foreach (DocumentsVo document in dmsResponseVo.DocumentsVos)
                    {
                        McsDocumentDto mcsDocumentDtol = GenServiceFactory.getDocumentService().getMcsDocumentDto(document.DocNo);
                        // Each document is updated in its own transaction, with a "B" trans-log
                        // row of the old state written before and an "A" row of the new state
                        // after. Complete commits; leaving the scope without it rolls back only
                        // that document.
                        using (TransactionScope ts1 = new TransactionScope(TransactionScopeOption.Required, options))
                        {
                            permitTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U",
                                                                   "B", TransLog.BLANK, mcsDocumentDtol.getString());
                            
                            mcsDocumentDtol.QueueId = document.QueueId;
                            mcsDocumentDtol.LastUpdTs = DateTime.Now;
                            GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocumentDtol);
                            permitTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U",
                                                                "A", TransLog.BLANK, mcsDocumentDtol.getString());
                            ts1.Complete();
                        }
                    }

                }
                // The lblScanNow.Checked test comes first, so dmsResponseVo is read only when the
                // scan block above has run and assigned it.
                if(lblScanNow.Checked && StringUtil.isNotBlank(dmsResponseVo.DMSRedirectionURL))
                {
                   // The redirection URL is kept in the session for a later page to open.
                   context.OpenDMSUrl = dmsResponseVo.DMSRedirectionURL;                
                }
            }
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            logger.debug("End the Processing for Permit_AccountDetails.CProceedBtn_Click()");
        }
        #region Fill info and get address

        private ODAccountDto FillODAccountDto()
        {
            // The confirmation label shows "LocId-LocName", so the ID is the part before the first
            // '-'; "12-Name" gives "12".
            string[] serviceLocation = lblCServiceLocation.Text.Split('-');

            ODAccountDto oDAccountDto = new ODAccountDto();

            oDAccountDto.AcStatusInd = ddlAccountStatus.SelectedValue;

            oDAccountDto.CourierAcctNbr = txtCourAccountNo.Text;
            oDAccountDto.CourierN = txtCourCourierName.Text.Trim();
            // The courier phone is saved as digits only, matching the 10-character check used when
            // it is loaded.
            oDAccountDto.CourierPh = txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim();
            oDAccountDto.CourierPhExt = txtCourExt.Text.Trim();

            oDAccountDto.ServiceLocation = serviceLocation[0].Trim();

            oDAccountDto.CredLangPref = ddlLanguagePreference.SelectedValue;
            oDAccountDto.EmailInd = chkEmailNotification.Text;
            oDAccountDto.ExemptionType = ddlExemptionType.SelectedValue;
            oDAccountDto.AcStatusInd = ddlAccountStatus.SelectedValue;
            // The email indicator ends up set from the checkbox state as "Y" or "N", the same
            // encoding as the other flags.
            oDAccountDto.EmailInd = chkEmailNotification.Checked ? "Y" : "N";
            oDAccountDto.ViolationF = chkHQReviewRequired.Checked ? "Y" : "N";
            oDAccountDto.NsfF = chkCertifiedCheque.Checked ? "Y" : "N";
            // A blank date is saved as DateTime.MinValue and a blank threshold as 0. The validator
            // has already checked that a non-blank threshold is a number.
            oDAccountDto.BadCheckLastDt = (txtcertifiedcheckDate.Text.Trim() == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtcertifiedcheckDate.Text));
            oDAccountDto.PrepaidThreshold = ((txtPreThreshold.Text.Trim() == "") ? 0 : Convert.ToDecimal(txtPreThreshold.Text));

            return oDAccountDto;
        }

        private List<McsPermitAddrDto> getAddressList()
        {

            List<McsPermitAddrDto> mcsPermitAddrDtoList = new List<McsPermitAddrDto>();

            McsPermitAddrDto mcsPermitAddrDto = null;
            // Reads the main grid, not the confirmation grid, so zip codes are saved as typed.
            // Every row is included because the delete checkbox is not read here; only
            // btnDelete_Click removes rows.
            foreach (GridViewRow gvRow in gvMailingAddress.Rows)
            {
                mcsPermitAddrDto = new McsPermitAddrDto();

                Label lblType = gvRow.FindControl("lblType") as Label;
                Label lblMailAdd1 = gvRow.FindControl("lblMailAdd1") as Label;
                Label lblMailAdd2 = gvRow.FindControl("lblMailAdd2") as Label;
                Label lblMailCity = gvRow.FindControl("lblMailCity") as Label;
                Label lblMailJur = gvRow.FindControl("lblMailJur") as Label;
                Label lblMailPostZip = gvRow.FindControl("lblMailPostZip") as Label;
                Label lblCountry = gvRow.FindControl("lblCountry") as Label;

                string[] lblMailJurSplit = lblMailJur.Text.Trim().Split('-');
                // The type label is "code-description"; the code before the first '-' becomes
                // AddrTypeInd. The jurisdiction label is split the same way.
                string[] lblTypeSplit = lblType.Text.Trim().Split('-');
                mcsPermitAddrDto.AddrTypeInd = lblTypeSplit[0].Trim();
                mcsPermitAddrDto.AddrLine1 = lblMailAdd1.Text.Trim();
                mcsPermitAddrDto.AddrLine2 = lblMailAdd2.Text.Trim();
                mcsPermitAddrDto.CityCd = "";
                mcsPermitAddrDto.City = lblMailCity.Text.Trim();
                mcsPermitAddrDto.Jur = lblMailJurSplit[0].Trim();
                mcsPermitAddrDto.Zip = lblMailPostZip.Text.Trim();
                mcsPermitAddrDto.Country = lblCountry.Text.Trim();
                // Every saved address gets the current time as its effective date.
                mcsPermitAddrDto.AddrEffDt = DateTime.Now;
                mcsPermitAddrDtoList.Add(mcsPermitAddrDto);

            }
            return mcsPermitAddrDtoList;
        }
        #endregion

        protected void CBackBtn_Click(object sender, EventArgs e)
        {
            // Only the panels swap. The main-panel controls still hold their values, and the next
            // proceed rebuilds the confirmation panel from them.
            ConfirmPnl.Visible = false;
            MainPnl.Visible = true;
            MainPnl.Focus();
        }

        //---------------------------------------------Main Panel-------------------------------------------
        protected void CustValAccountDetails_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // An email is required when notification is checked. That error returns at once, so
            // the courier, phone, date and threshold checks run only after the email check passes.
            AppErrors appErrors = new AppErrors();

            if (chkEmailNotification.Checked && txtEmail.Text == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC35", new string[] { Resources.Text.lblEmail }));
            }

            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }

            // The courier name and courier account must be given together; either one alone raises
            // GEN4076.
            if (txtCourCourierName.Text != "" && txtCourAccountNo.Text == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4076"));
            }

            if (txtCourAccountNo.Text != "" && txtCourCourierName.Text == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4076"));
            }
            //validation for phone number and extension 
            string courrPhNo = txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim();

            // After the mask characters are removed, the courier phone must be empty or exactly 10
            // digits. An extension without a phone is rejected with the same message.
            if (StringUtil.isNotBlank(courrPhNo.Trim()) && courrPhNo.Trim().Length != 10)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", new string[] { Resources.Text.lblPhoneNoCourier }));
            }
            else if (StringUtil.isBlank(courrPhNo.Trim()) && StringUtil.isNotBlank(txtCourExt.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", new string[] { Resources.Text.lblPhoneNoCourier }));
            }

            if (chkCertifiedCheque.Checked)
            {
                // The date is validated only while the cheque flag is checked, because otherwise
                // the box is cleared and disabled.
                appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblCertifiedChequedate, txtcertifiedcheckDate.Text.Trim()));
            }
            // A non-blank threshold must be numeric and at most 9999999.99; "10000000" passes the
            // number check but fails the limit.
            if (txtPreThreshold.Text.Trim() != "")
            {
                if (!StringUtil.IsNumber(txtPreThreshold.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4147", new string[] { Resources.Text.lblPreThreshold }));
                }
                else if (Convert.ToDouble(txtPreThreshold.Text.Trim()) > 9999999.99)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4148", new string[] { Resources.Text.lblPreThreshold }));
                }
            }

            if (AppUtil.extractMessages(appErrors) != null)
            {
                args.IsValid = false;
                CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }
        protected void AccountStatusDdl_SelectedIndexChanged(object sender, EventArgs e)
        {            
        }
    
        //Mailing Address region.
        protected void btnMailAdd_Click(object sender, EventArgs e)
        {
            logger.debug("Starting of Permit_AccountDetails.btnMailAdd_Click()");

            AppErrors appErrors = new AppErrors();

            // Required fields are checked first. The jurisdiction is read as item text, and the
            // blank first jurisdiction item has empty text, so choosing it counts as missing.
            string mailingAdd1 = txtMailAdd1.Text.Trim();
            string mailCity = txtMailCity.Text.Trim();
            string mailJur = ddlMailJur.SelectedItem.Text;
            string mailPostZip = txtMailPostalZipCode.Text.Trim();
            string addrType = ddlAddressType.SelectedItem.Text;

            bool isOverrideCleared = true;

            appErrors = validateMailingAddress(mailingAdd1, mailCity, mailJur, mailPostZip, addrType, ref isOverrideCleared);

            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustValAccountDetails.IsValid = false;
                CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }

            // Repeats the required-field test on the controls, so this block runs only when
            // validateMailingAddress found nothing missing.
            if (txtMailAdd1.Text.Trim() != "" &&
                txtMailCity.Text.Trim() != "" &&
                ddlMailJur.SelectedItem.Text != "" &&
                txtMailPostalZipCode.Text.Trim() != "" &&
                ddlAddressType.SelectedValue != "")
            {
                // The new row is built up front, but it is used only when no existing row has the
                // selected type.
                ReportingServiceVo reportingServiceVo = new ReportingServiceVo();
                reportingServiceVo.AddressTypeCode = ddlAddressType.SelectedValue;
                reportingServiceVo.AddressType = ddlAddressType.SelectedItem.Text;
                reportingServiceVo.AddLine1 = txtMailAdd1.Text.Trim();
                reportingServiceVo.AddLine2 = txtMailAdd2.Text.Trim();
                reportingServiceVo.City = txtMailCity.Text.Trim();
                reportingServiceVo.Jur = ddlMailJur.SelectedItem.Text;
                reportingServiceVo.PostZip = txtMailPostalZipCode.Text.Trim();
                reportingServiceVo.Country = txtMailCountry.Text.Trim();

                // Rows are read back from the grid, and a row whose trimmed type code matches the
                // selection is overwritten in place. Adding a type that already exists therefore
                // replaces it rather than creating a second row.
                reportingServiceVoList = getList(false);
                int count = 0;
                List<ReportingServiceVo> addressList = new List<ReportingServiceVo>();
                foreach (ReportingServiceVo reportingServiceVo1 in reportingServiceVoList)
                {
                    if (reportingServiceVo1.AddressTypeCode.Trim() == ddlAddressType.SelectedValue)
                    {
                        count++;
                        reportingServiceVo1.AddressTypeCode = ddlAddressType.SelectedValue;
                        reportingServiceVo1.AddressType = ddlAddressType.SelectedItem.Text;
                        reportingServiceVo1.AddLine1 = txtMailAdd1.Text.Trim();
                        reportingServiceVo1.AddLine2 = txtMailAdd2.Text.Trim();
                        reportingServiceVo1.City = txtMailCity.Text.Trim();
                        reportingServiceVo1.Jur = ddlMailJur.SelectedItem.Text;
                        reportingServiceVo1.PostZip = txtMailPostalZipCode.Text.Trim();
                        reportingServiceVo1.Country = txtMailCountry.Text.Trim();
                    }

                    addressList.Add(reportingServiceVo1);
                }
                if (count == 0)
                {
                    addressList.Add(reportingServiceVo);
                }

                //Address Validation

                if (StringUtil.equalsIgnoreCase(ODOWSettings.PCLookUp, "Y"))
                {
                    // Only rows whose AddressType equals the selected item text are sent for
                    // lookup, so the other rows are not looked up again on each add.
                    List<ReportingServiceVo> validateReportingServiceVoList = addressList.Where(a => a.AddressType == ddlAddressType.SelectedItem.Text).ToList();
                    AppErrors appError = validateAddresses(validateReportingServiceVoList);
                    appErrors.addAppErrors(appError);
                }


                // Overridable lookup errors go to OverrideAuthenticator1. If it reports
                // authentication, the override counts as cleared; otherwise it is shown, and the
                // address is not saved on this request.
                if (AppUtil.extractOverridableErrors(appErrors) != null)
                {
                    OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(appErrors);
                    if (OverrideAuthenticator1.IsAuthenticated)
                    {
                        OverrideAuthenticator1.Visible = false;
                        isOverrideCleared = true;
                    }
                    else
                    {
                        OverrideAuthenticator1.Visible = true;
                        isOverrideCleared = false;
                        CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                        CustValAccountDetails.IsValid = false;
                    }
                }
                if (isOverrideCleared)
                {
                    // Once overrides are cleared, any remaining non-overridable error blocks
                    // saving. Plain messages are shown, but the address is still saved.
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        CustValAccountDetails.ErrorMessage = AppUtil.extractStringNonOverridable(appErrors);
                        CustValAccountDetails.IsValid = false;
                    }
                    else
                    {
                        if (AppUtil.extractMessages(appErrors) != null)
                        {
                            CustValAccountDetails.ErrorMessage = AppUtil.extractStringNonOverridable(appErrors);
                            CustValAccountDetails.IsValid = false;
                        }

                        fillList(addressList);
                        ClearMailingAddressList();
                        // Clearing HiddenAddressString after a save makes the next lookup compare
                        // against blank addresses again. The stored baseline only matters while an
                        // address is still being corrected or overridden.
                        HiddenAddressString.Value = "";
                    }
                }
            }
            logger.debug("Ending of Permit_AccountDetails.btnMailAdd_Click()");
        }

        private AppErrors validateMailingAddress(string mailingAdd1, string mailCity, string mailJur, string mailPostZip, string addrType, ref bool isOverrideCleared)
        {
            AppErrors appErrors = new AppErrors();

            // A GEN4223 message is collected for each empty required field, so several missing
            // fields are reported together.
            if (mailingAdd1 == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblAddressLine1 }));
            }
            if (mailCity == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblCity }));
            }
            if (mailJur == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblJur }));
            }
            if (mailPostZip == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblPostalZipCode }));
            }
            if (addrType == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblTypeAddress }));
            }


            return appErrors;
        }

        private List<ReportingServiceVo> getList(bool isForConfirmPage)
        {
            // Rebuilds one row object per grid row from the row's labels and delete checkbox. With
            // isForConfirmPage, the zip has its spaces removed and is reformatted by
            // convertZipCode using the row's jurisdiction code.
            List<ReportingServiceVo> result = new List<ReportingServiceVo>();
            ReportingServiceVo reportingServiceVoLocal = null;
            foreach (GridViewRow gvRow in gvMailingAddress.Rows)
            {

                reportingServiceVoLocal = new ReportingServiceVo();

                CheckBox ChkDelete = gvRow.FindControl("ChkDelete") as CheckBox;
                Label lblType = gvRow.FindControl("lblType") as Label;
                Label lblMailAdd1 = gvRow.FindControl("lblMailAdd1") as Label;
                Label lblMailAdd2 = gvRow.FindControl("lblMailAdd2") as Label;
                Label lblMailCity = gvRow.FindControl("lblMailCity") as Label;
                Label lblMailJur = gvRow.FindControl("lblMailJur") as Label;
                Label lblMailPostZip = gvRow.FindControl("lblMailPostZip") as Label;
                Label lblCountry = gvRow.FindControl("lblCountry") as Label;
                string postalZipCode = lblMailPostZip.Text.Trim();

                if (isForConfirmPage)
                {
                    postalZipCode = lblMailPostZip.Text.Replace(" ", "").Trim();
                    string[] mailJur = lblMailJur.Text.Split('-');
                    reportingServiceVoLocal.PostZip = AppUtil.convertZipCode(postalZipCode, mailJur[0].Trim(), "None");
                }
                else
                {
                    reportingServiceVoLocal.PostZip = postalZipCode;
                }

                // The type label is split on '-' into code and description, so "X-Desc" gives code
                // "X" and type "Desc". The label must contain a '-' for the second part to exist.
                string[] arrType = lblType.Text.Split('-');
                reportingServiceVoLocal.AddressTypeCode = arrType[0].Trim();
                reportingServiceVoLocal.AddressType = arrType[1].Trim();
                reportingServiceVoLocal.AddLine1 = lblMailAdd1.Text.Trim();
                reportingServiceVoLocal.AddLine2 = lblMailAdd2.Text.Trim();
                reportingServiceVoLocal.City = lblMailCity.Text.Trim();
                reportingServiceVoLocal.Jur = lblMailJur.Text.Trim();
                // Rows bound without a delete checkbox count as not marked for deletion.
                if (ChkDelete != null)
                {
                    reportingServiceVoLocal.IsDelete = ChkDelete.Checked;
                }
                else
                {
                    reportingServiceVoLocal.IsDelete = false;

                }
                reportingServiceVoLocal.Country = lblCountry.Text.Trim();
                result.Add(reportingServiceVoLocal);

            }
            return result;
        }

        public void fillList(List<ReportingServiceVo> items)
        {
            // Moves the physical row to index 0, keeps the others in their original order, and
            // binds. Because Where and ToList build a new list, the caller's list itself is not
            // reordered.
            ReportingServiceVo reportingServiceVo = new ReportingServiceVo();
            reportingServiceVo = items.Where(a => a.AddressTypeCode == ODOWConstants.AddressType.PHYSICAL).FirstOrDefault();
            items = items.Where(a => a.AddressTypeCode != ODOWConstants.AddressType.PHYSICAL).ToList();
            items.Insert(0, reportingServiceVo);
            gvMailingAddress.DataSource = items;
            gvMailingAddress.DataBind();
        }

        public void ClearMailingAddressList()
        {
            // Clears the address entry boxes and refills the type list, so the next entry starts
            // from a blank selection.
            txtMailAdd1.Text = "";
            txtMailAdd2.Text = "";
            txtMailCity.Text = "";
            txtMailCountry.Text = "";
            txtMailPostalZipCode.Text = "";

            ddlMailJur.SelectedValue = "";
            fillDdlAddressType();
            ddlAddressType.SelectedValue = "";

        }


        private void fillDdlPPJurisdiction()
        {
            // Item text is "code-name" and the value is the code. The blank item is added only
            // before the first jurisdiction, so the list stays empty if the service returns none.
            ddlMailJur.Items.Clear();
            bool first = true;
            foreach (JurisdictionDto jurisdictionDto in GenServiceFactory.getJurisdictionService().getAllJurisdiction())
            {
                if (first)
                {
                    ddlMailJur.Items.Add(new ListItem("", ""));
                    first = false;
                }
                ddlMailJur.Items.Add(new ListItem(jurisdictionDto.JuriCode + "-" + jurisdictionDto.Jurisdiction, jurisdictionDto.JuriCode));
            }
        }

        private void fillExemptionTypeDdl()
        {
            // Filled only while empty, so repeated calls keep the current items and the user's
            // selection.
            if (ddlExemptionType.Items.Count == 0)
            {
                ddlExemptionType.Items.Clear();
                List<CodeTableDto> dataSource = GenServiceFactory.getCodeTableService().getAllCodeTable("OEXMPTYP");
                AppUtil.fillDropdownlistWithoutCode(ddlExemptionType, dataSource, true, true);
            }
        }

        private void fillDdlLanguagePreference()
        {
            if (ddlLanguagePreference.Items.Count == 0)
            {
                ddlLanguagePreference.Items.Clear();
                List<CodeTableDto> dataSource = GenServiceFactory.getCodeTableService().getAllCodeTable("LANGPREF");
                SessionContext context = UtilSettings.SessionContext;
                AppUtil.fillDropdownlistWithoutCode(ddlLanguagePreference, dataSource, false, true);
            }
        }



        // Refilling the Address Type DropDown List.
        private void fillDdlAddressType()
        {
            // The physical type is removed in both branches, so it is never offered. The physical
            // row comes only from the client record in FillMainPnl.
            List<CodeTableDto> dataSource = GenServiceFactory.getCodeTableService().getAllCodeTable("OADDRTYP");
            SessionContext context = UtilSettings.SessionContext;
            ddlAddressType.Items.Clear();
            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { SupplementTypes.RENEWAL }))
            {
                dataSource = dataSource.Where(a => a.TableCode.Trim() != ODOWConstants.AddressType.PHYSICAL).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlAddressType, dataSource, true, true);
            }
            else
            {
                dataSource = dataSource.Where(a => a.TableCode.Trim() != ODOWConstants.AddressType.PHYSICAL).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlAddressType, dataSource, true, true);
            }

        }

        // Filling the Account Status Dropdown list
        private void fillAccountStatusDdl()
        {
            // Like the other one-time fillers, this fills the list only when it is empty.
            if (ddlAccountStatus.Items.Count == 0)
            {
                ddlAccountStatus.Items.Clear();
                List<CodeTableDto> dataSource = GenServiceFactory.getCodeTableService().getAllCodeTable("OACCSTS");
                AppUtil.fillDropdownlistWithoutCode(ddlAccountStatus, dataSource, false, true);
            }
        }
      
        // Filling the Service Location DDl
        private void fillServiceLocationDdl()
        {
            if (ddlServiceLocation.Items.Count == 0)
            {
                // Only offices of type "O" are listed, minus the comma-separated IDs in
                // ODOWSettings.ExcludeServiceLocations, ordered by LocId. Item text is
                // "LocId-LocName", which FillODAccountDto splits back.
                List<CdLocationDto> cdlocationDtoList = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                cdlocationDtoList = cdlocationDtoList.Where(a => a.OffType == "O").ToList();
                string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                cdlocationDtoList = cdlocationDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();
                ddlServiceLocation.Items.Clear();
                cdlocationDtoList = cdlocationDtoList.OrderBy(a => a.LocId).ToList();
                foreach (CdLocationDto CdlocationDto in cdlocationDtoList)
                {
                    ddlServiceLocation.Items.Add(new ListItem(CdlocationDto.LocId + "-" + CdlocationDto.LocName, CdlocationDto.LocId + ""));
                }
            }
        }


        //delete mailing address     
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            logger.debug("Starting of Permit_AccountDetails.btnDelete_Click()");

            AppErrors appErrors = new AppErrors();
            // Rows with a checked delete box are dropped, and the rest are rebound in their
            // current order. The physical row's box is disabled in gvMailingAddress_RowDataBound,
            // so it cannot be selected.
            if (gvMailingAddress.Rows.Count > 0)
            {
                reportingServiceVoList = getList(false);
                if (reportingServiceVoList.Count() > 0)
                {
                    if (reportingServiceVoList.Where(a => a.IsDelete).Count() > 0)
                    {
                        reportingServiceVoList = reportingServiceVoList.Where(a => !a.IsDelete).ToList();
                        gvMailingAddress.DataSource = reportingServiceVoList;
                        gvMailingAddress.DataBind();
                    }
                    else
                    {

                        // Pressing delete with no row checked raises GEN4317, naming the address
                        // section.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", new String[] { Resources.Text.lblHdrAddressInformation }));

                    }
                }

                if (AppUtil.extractErrors(appErrors) != null)
                {
                    CustValAccountDetails.IsValid = false;
                    CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                    return;
                }
            }
            logger.debug("Endting of Permit_AccountDetails.btnDelete_Click()");
        }

        //click on type Address and get value in box..
        protected void lblTypeAddress_OnCilck(object sender, EventArgs e)
        {
            // The link sits in a cell, and the cell's parent is the row, so two Parent steps reach
            // the GridViewRow. Moving the link into another container would break this lookup.
            int RowIndex = ((sender as LinkButton).Parent.Parent as GridViewRow).RowIndex;
            ReportingServiceVo reportingServiceVoLocal = new ReportingServiceVo();

            Dictionary<String, String> codeTableCdList = ServiceUtil.getCdListByTableName("OADDRTYP");

            Label lblType = gvMailingAddress.Rows[RowIndex].FindControl("lblType") as Label;
            Label lblMailAdd1 = gvMailingAddress.Rows[RowIndex].FindControl("lblMailAdd1") as Label;
            Label lblMailAdd2 = gvMailingAddress.Rows[RowIndex].FindControl("lblMailAdd2") as Label;
            Label lblMailCity = gvMailingAddress.Rows[RowIndex].FindControl("lblMailCity") as Label;
            Label lblMailJur = gvMailingAddress.Rows[RowIndex].FindControl("lblMailJur") as Label;
            Label lblMailPostZip = gvMailingAddress.Rows[RowIndex].FindControl("lblMailPostZip") as Label;
            Label lblCountry = gvMailingAddress.Rows[RowIndex].FindControl("lblCountry") as Label;

            // The type and jurisdiction labels are "code-name", and the codes are what the
            // dropdown values hold.
            String[] arrType = lblType.Text.Trim().Split('-');
            String[] arrJuris = lblMailJur.Text.Trim().Split('-');

            ddlAddressType.SelectedValue = arrType[0].Trim();
            txtMailAdd1.Text = lblMailAdd1.Text.Trim();
            txtMailAdd2.Text = lblMailAdd2.Text.Trim();
            txtMailCity.Text = lblMailCity.Text.Trim();
            ddlMailJur.SelectedValue = arrJuris[0].Trim();
            txtMailPostalZipCode.Text = lblMailPostZip.Text.Trim();
            txtMailCountry.Text = lblCountry.Text.Trim();
            // Loading a row switches the form to update mode, where btnUpdate_Click replaces that
            // type's row.
            btnAdd.Enabled = false;
            btnUpdate.Enabled = true;

        }
        protected void ddlAddressType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            getPopulateAddressType();
        }


        private void getPopulateAddressType()
        {
            // When the grid already has a row of the chosen type, its values are loaded and Update
            // is enabled; otherwise the boxes are cleared and Add is enabled. If several rows
            // match, the last one wins.
            Boolean flag = false;
            string AddressType = ddlAddressType.SelectedValue;
            foreach (GridViewRow gvRow in gvMailingAddress.Rows)
            {
                Dictionary<String, String> codeTableCdList = ServiceUtil.getCdListByTableName("OADDRTYP");

                Label lblType = gvRow.FindControl("lblType") as Label;
                Label lblMailAdd1 = gvRow.FindControl("lblMailAdd1") as Label;
                Label lblMailAdd2 = gvRow.FindControl("lblMailAdd2") as Label;
                Label lblMailCity = gvRow.FindControl("lblMailCity") as Label;
                Label lblMailJur = gvRow.FindControl("lblMailJur") as Label;
                Label lblMailPostZip = gvRow.FindControl("lblMailPostZip") as Label;
                Label lblCountry = gvRow.FindControl("lblCountry") as Label;

                string[] arrType = lblType.Text.Trim().Split('-');

                if (ddlAddressType.SelectedValue == arrType[0].Trim())
                {
                    string[] jurSplit = lblMailJur.Text.Trim().Split('-');
                    ddlAddressType.SelectedValue = arrType[0].Trim();
                    txtMailAdd1.Text = lblMailAdd1.Text.Trim();
                    txtMailAdd2.Text = lblMailAdd2.Text.Trim();
                    txtMailCity.Text = lblMailCity.Text.Trim();
                    ddlMailJur.SelectedValue = jurSplit[0];
                    txtMailPostalZipCode.Text = lblMailPostZip.Text.Trim();
                    txtMailCountry.Text = lblCountry.Text.Trim();
                    flag = true;
                }
            }
            if (!flag)
            {
                txtMailAdd1.Text = "";
                txtMailAdd2.Text = "";
                txtMailCity.Text = "";
                ddlMailJur.SelectedValue = "";
                txtMailPostalZipCode.Text = "";
                txtMailCountry.Text = "";
                btnAdd.Enabled = true;
                btnUpdate.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = false;
                btnUpdate.Enabled = true;
            }
        }


        private AppErrors validateAddresses(List<ReportingServiceVo> addressDtos)
        {
            // Sends the addresses for postal lookup and decides, per mailing type, whether a new
            // result is needed. Each address is compared against the baseline from the last lookup
            // stored in HiddenAddressString, or against blank MAILING1 to MAILING3 addresses when
            // none is stored.
            Dictionary<String, String> codeTableCdList = ServiceUtil.getCdListByTableName("OADDRTYP");
            SessionContext context = UtilSettings.SessionContext;
            AddressDto addressDto = new AddressDto();
            List<AddressDto> genAddress = new List<AddressDto>();
            // getGenAddressDtos drops US addresses, so only the remaining ones are looked up and
            // compared.
            genAddress = getGenAddressDtos(addressDtos);
            AppErrors actualErrors = new AppErrors();
            List<AddressDto> previousAddressDtos = new List<AddressDto>();
            string overrideString = "";
            string previousAddress = "";

            if (HiddenAddressString.Value != "")
            {
                previousAddress = HiddenAddressString.Value;
                previousAddressDtos = extractPreviousAddressDtos(previousAddress);
            }

            else
            {
                AddressDto address1 = new AddressDto();
                SetBlankAddressDto(address1, ODOWConstants.AddressType.MAILING1);
                previousAddressDtos.Add(address1);

                AddressDto address2 = new AddressDto();
                SetBlankAddressDto(address2, ODOWConstants.AddressType.MAILING2);
                previousAddressDtos.Add(address2);

                AddressDto address3 = new AddressDto();
                SetBlankAddressDto(address3, ODOWConstants.AddressType.MAILING3);
                previousAddressDtos.Add(address3);

            }
            // One lookup call covers every address, and the result at index i is taken as the one
            // for genAddress[i].
            List<AppErrors> appErrorsList = VELLENOServiceFactory.getVELLENOService().validateAddressPCLookup(genAddress);


            for (int i = 0; i < genAddress.Count; i++)
            {
                for (int j = 0; j < previousAddressDtos.Count; j++)
                {
                    if (genAddress[i].TypeInd == previousAddressDtos[j].TypeInd)
                    {
                        // A fresh result is needed when any field differs from the baseline, or
                        // when the type's hidden status is neither "V" nor "O", the statuses set
                        // after a clean lookup and after an override.
                        if (!genAddress[i].Line1.Trim().Equals(previousAddressDtos[j].Line1.Trim()) ||
                             !genAddress[i].Line2.Trim().Equals(previousAddressDtos[j].Line2.Trim()) ||
                               !genAddress[i].JUR.Trim().Equals(previousAddressDtos[j].JUR.Trim()) ||
                               !genAddress[i].ZIP.Trim().Equals(previousAddressDtos[j].ZIP.Trim()) ||
                               !genAddress[i].CityDesc.Trim().Equals(previousAddressDtos[j].CityDesc.Trim()) ||
                               !genAddress[i].Country.Trim().Equals(previousAddressDtos[j].Country.Trim()) ||
                               !genAddress[i].CountyCode.Trim().Equals(previousAddressDtos[j].CountyCode.Trim()) ||
                               (genAddress[i].TypeInd == ODOWConstants.AddressType.MAILING1 && !StringUtil.equalsIgnoreCaseOr(hfMailingAdd1.Value, new string[] { "V", "O" }) ||
                               genAddress[i].TypeInd == ODOWConstants.AddressType.MAILING2 && !StringUtil.equalsIgnoreCaseOr(hfMailingAdd2.Value, new string[] { "V", "O" }) ||
                                 genAddress[i].TypeInd == ODOWConstants.AddressType.MAILING3 && !StringUtil.equalsIgnoreCaseOr(hfMailingAdd3.Value, new string[] { "V", "O" })))
                        {
                            //check for error messages.
                            AppErrors appErrors = appErrorsList[i];
                            // A clean lookup marks the type "V". Under the
                            // CHANGE_COMMDTY_AND_CARRIER_TYPE function, the status is left as it
                            // was.
                            if (AppUtil.extractErrors(appErrors) == null)
                            {
                                if (!StringUtil.equalsIgnoreCase(context.getIrpFunction(), SupplementTypes.CHANGE_COMMDTY_AND_CARRIER_TYPE))
                                {
                                    if (genAddress[i].TypeInd == ODOWConstants.AddressType.MAILING1)
                                    {
                                        hfMailingAdd1.Value = "V";
                                    }
                                    if (genAddress[i].TypeInd == ODOWConstants.AddressType.MAILING2)
                                    {
                                        hfMailingAdd2.Value = "V";
                                    }
                                    if (genAddress[i].TypeInd == ODOWConstants.AddressType.MAILING3)
                                    {
                                        hfMailingAdd3.Value = "V";
                                    }
                                }

                            }
                            else
                            {
                                // Each lookup error is tagged with the address type description,
                                // and the status becomes "E". The previous-status set passed
                                // contains "V", so SetValueToHiddenFields accepts the change.
                                foreach (AppError appError in appErrors.getIrpError())
                                {
                                    actualErrors.addAppError(appError.getMessage() + " [" + genAddress[i].AddressTypeDesc + "]");
                                }

                                SetValueToHiddenFields(genAddress[i].TypeInd, "E", new string[] { "V", "N", " " });
                            }
                        }
                        else
                        {
                            // An unchanged address already marked "O" raises GEN4040 for its type
                            // instead of being looked up again.
                            if (StringUtil.equalsIgnoreCase(genAddress[i].TypeInd, ODOWConstants.AddressType.MAILING1))
                            {
                                if (hfMailingAdd1.Value == "O")
                                {
                                    actualErrors.addAppError(IrpSettings.ApplicationMessages("GEN4040", new string[] { codeTableCdList[ODOWConstants.AddressType.MAILING1].ToString() }));
                                }

                            }
                            else if (StringUtil.equalsIgnoreCase(genAddress[i].TypeInd, ODOWConstants.AddressType.MAILING2))
                            {
                                if (hfMailingAdd2.Value == "O")
                                {
                                    actualErrors.addAppError(IrpSettings.ApplicationMessages("GEN4040", new string[] { codeTableCdList[ODOWConstants.AddressType.MAILING2].ToString() }));
                                }

                            }
                            else if (StringUtil.equalsIgnoreCase(genAddress[i].TypeInd, ODOWConstants.AddressType.MAILING3))
                            {
                                if (hfMailingAdd3.Value == "O")
                                {
                                    actualErrors.addAppError(IrpSettings.ApplicationMessages("GEN4040", new string[] { codeTableCdList[ODOWConstants.AddressType.MAILING3].ToString() }));
                                }

                            }

                        }


                    }
                }
                // The baseline is rebuilt only from the addresses checked in this call, so after
                // the loop it holds just those. With no addresses, the hidden field is left
                // unchanged.
                overrideString = overrideString + getAddressStringFromDto(genAddress[i]);
                HiddenAddressString.Value = overrideString;
            }
            return actualErrors;


        }

        private string getAddressStringFromDto(AddressDto addressDto)
        {
            // Fields are joined by (char)20, the same character as '\x14', and each address ends
            // with (char)10, which is '\n'. extractPreviousAddressDtos splits on exactly these
            // characters, so no field may contain either one.
            return addressDto.getTypeInd() + ((char)20) + addressDto.getLineOne() + ((char)20) + addressDto.getLineTwo() + ((char)20) + addressDto.getJuris() + ((char)20) + addressDto.getZip() + ((char)20) + addressDto.getCityDesc() + ((char)20) + addressDto.getCountry() + ((char)20) + addressDto.getCountyCode() + ((char)10);
        }

        private void SetValueToHiddenFields(string addressType, string StatusString, string[] previousStatus)
        {
            // Allowed status changes: to "O" only when the previous statuses include "E", and to
            // "E" or "N" when they include "V", " " or "N". Any other request leaves the hidden
            // field as it is. For example, btnOverride_Click with previous status "E" sets "O",
            // but with previous status "V" it changes nothing.
            if (StringUtil.equalsIgnoreCase(addressType, ODOWConstants.AddressType.MAILING1))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    hfMailingAdd1.Value = StatusString;
                }
                else if (StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }) ||
                    StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }) ||
                    StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }))
                {
                    hfMailingAdd1.Value = StatusString;
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, ODOWConstants.AddressType.MAILING2))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    hfMailingAdd2.Value = StatusString;
                }
                else if (StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }) ||
                    StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }) ||
                    StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }))
                {

                    hfMailingAdd2.Value = StatusString;
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, ODOWConstants.AddressType.MAILING3))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    hfMailingAdd3.Value = StatusString;
                }
                else if (StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }) ||
                    StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }) ||
                    StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[] { "E", "N" }))
                {
                    hfMailingAdd3.Value = StatusString;
                }

            }
        }
        private void SetBlankAddressDto(AddressDto addressDto, string addressType)
        {
            // A blank baseline makes any entered address count as changed, which forces a lookup
            // on first entry.
            addressDto.TypeInd = addressType;
            addressDto.Line1 = "";
            addressDto.Line2 = "";
            addressDto.JUR = "";
            addressDto.ZIP = "";
            addressDto.CityDesc = "";
            addressDto.Country = "";
            addressDto.CountyCode = "";
        }
        private List<AddressDto> extractPreviousAddressDtos(string preAddressString)
        {
            List<AddressDto> AddressList = new List<AddressDto>();
            // The trailing '\n' leaves an empty last piece, which the length test skips. Each kept
            // piece must have the eight fields written by getAddressStringFromDto, and only
            // MAILING1 to MAILING3 types are kept.
            string[] perCutList = preAddressString.Split('\n');
            for (int i = 0; i < perCutList.Length; i++)
            {
                if (perCutList[i] != null && perCutList[i].Length > 0)
                {
                    string[] item = perCutList[i].Split('\x14');
                    AddressDto dto = null;
                    if (StringUtil.equalsIgnoreCase(item[0], ODOWConstants.AddressType.MAILING1) ||
                        StringUtil.equalsIgnoreCase(item[0], ODOWConstants.AddressType.MAILING2) ||
                        StringUtil.equalsIgnoreCase(item[0], ODOWConstants.AddressType.MAILING3))
                    {
                        dto = new AddressDto();
                        dto.TypeInd = item[0];
                        dto.Line1 = item[1];
                        dto.Line2 = item[2];
                        dto.JUR = item[3];
                        dto.ZIP = item[4];
                        dto.CityDesc = item[5];
                        dto.Country = item[6];
                        dto.CountyCode = item[7];
                        AddressList.Add(dto);
                    }
                }
            }
            return AddressList;
        }

        protected void btnOverride_Click(object sender, EventArgs e)
        {
            // Reports why an override cannot apply: the status is "V" (GEN4037), empty (GEN4038)
            // or "N" (GEN4039). SetValueToHiddenFields then moves an "E" status to "O", and a
            // resulting "O" is reported with GEN4040.
            SessionContext context = UtilSettings.SessionContext;
            AppErrors errors = new AppErrors();
            ReportingServiceVo reportingAdd = null;

            string AddressType = ddlAddressType.SelectedValue;
            Dictionary<String, String> codeTableCdList = ServiceUtil.getCdListByTableName("OADDRTYP");
            reportingAdd = fillAddress(context, AddressType);
            string previousStatus = "";
            if (reportingAdd != null)
            {
                // reportingAdd.AddressType holds the selected type code, set by fillAddress, so it
                // can be compared with the mailing constants.
                if (StringUtil.equalsIgnoreCase(reportingAdd.AddressType, ODOWConstants.AddressType.MAILING1))
                {
                    if (hfMailingAdd1.Value == "V")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4037", new string[] { codeTableCdList[AddressType] }));
                    }
                    else if (hfMailingAdd1.Value == "")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4038", new string[] { codeTableCdList[AddressType] }));
                    }
                    else if (hfMailingAdd1.Value == "N")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4039", new string[] { codeTableCdList[AddressType] }));
                    }
                    previousStatus = hfMailingAdd1.Value;
                }
                else if (StringUtil.equalsIgnoreCase(reportingAdd.AddressType, ODOWConstants.AddressType.MAILING2))
                {
                    if (hfMailingAdd2.Value == "V")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4037", new string[] { codeTableCdList[AddressType] }));
                    }
                    else if (hfMailingAdd2.Value == "")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4038", new string[] { codeTableCdList[AddressType] }));
                    }
                    else if (hfMailingAdd2.Value == "N")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4039", new string[] { codeTableCdList[AddressType] }));
                    }
                    previousStatus = hfMailingAdd2.Value;
                }
                else if (StringUtil.equalsIgnoreCase(reportingAdd.AddressType, ODOWConstants.AddressType.MAILING3))
                {
                    if (hfMailingAdd3.Value == "V")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4037", new string[] { codeTableCdList[AddressType] }));
                    }
                    else if (hfMailingAdd3.Value == "")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4038", new string[] { codeTableCdList[AddressType] }));
                    }
                    else if (hfMailingAdd3.Value == "N")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4039", new string[] { codeTableCdList[AddressType] }));
                    }
                    previousStatus = hfMailingAdd3.Value;
                }

                SetValueToHiddenFields(reportingAdd.AddressType, "O", new string[] { previousStatus });
                if (StringUtil.equalsIgnoreCase(reportingAdd.AddressType, ODOWConstants.AddressType.MAILING1))
                {
                    if (hfMailingAdd1.Value == "O")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4040", new string[] { codeTableCdList[AddressType] }));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(reportingAdd.AddressType, ODOWConstants.AddressType.MAILING2))
                {
                    if (hfMailingAdd2.Value == "O")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4040", new string[] { codeTableCdList[AddressType] }));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(reportingAdd.AddressType, ODOWConstants.AddressType.MAILING3))
                {
                    if (hfMailingAdd3.Value == "O")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4040", new string[] { codeTableCdList[AddressType] }));
                    }
                }
            }

            if (AppUtil.extractErrors(errors) != null || AppUtil.extractMessages(errors) != null)
            {
                // Errors are shown only when getIrpError returns at least one entry.
                if (errors.getIrpError().Length != 0)
                {
                    CustValAccountDetails.ErrorMessage = AppUtil.extractString(errors);
                    CustValAccountDetails.IsValid = false;
                }
            }

        }

        private ReportingServiceVo fillAddress(SessionContext Context, string addressType)
        {
            ReportingServiceVo reportingAdd = null;

            if (txtMailAdd1.Text.Trim() != "")
            {
                reportingAdd = new ReportingServiceVo();
                reportingAdd.AddLine1 = txtMailAdd1.Text.Trim();
                reportingAdd.AddLine2 = txtMailAdd2.Text.Trim();
                reportingAdd.Jur = ddlMailJur.SelectedValue;

                string jur = ddlMailJur.SelectedValue;

                // The listed codes give "CA", any other non-blank code gives "US", and a blank
                // code gives a blank country; for example, "ON" gives "CA".
                if (jur == "AB" || jur == "BC" || jur == "MB" ||
                   jur == "NB" || jur == "NL" || jur == "NS" ||
                     jur == "ON" || jur == "PE")
                {
                    reportingAdd.Country = "CA";
                }
                else if (jur != "")
                {
                    reportingAdd.Country = "US";
                }
                else
                {
                    reportingAdd.Country = "";
                }
                reportingAdd.City = txtMailCity.Text.Trim();
                reportingAdd.PostZip = txtMailPostalZipCode.Text.Trim();
                reportingAdd.OfficeId = Context.OfficeId;
                reportingAdd.AddressType = addressType;

                if (addressType == ODOWConstants.AddressType.MAILING1)
                {
                    reportingAdd.Validate = hfMailingAdd1.Value;
                }
                if (addressType == ODOWConstants.AddressType.MAILING2)
                {
                    reportingAdd.Validate = hfMailingAdd2.Value;
                }
                if (addressType == ODOWConstants.AddressType.MAILING3)
                {
                    reportingAdd.Validate = hfMailingAdd3.Value;
                }
            }
            return reportingAdd;
        }
        private List<AddressDto> getGenAddressDtos(List<ReportingServiceVo> reportingServiceVos)
        {
            AddressDto addressDto = null;
            List<AddressDto> retAddressDtos = new List<AddressDto>();
            // Converts grid rows to lookup DTOs with trimmed fields and blank county and city
            // codes.
            foreach (ReportingServiceVo reportingVO in reportingServiceVos)
            {
                addressDto = new AddressDto();
                addressDto.Line1 = reportingVO.AddLine1.Trim();
                addressDto.Line2 = reportingVO.AddLine2.Trim();
                // Row jurisdictions are stored as "code-name", for example "ON-Elreria". Only the
                // code before the first '-' is sent.
                addressDto.JUR = reportingVO.Jur.Trim().Split('-')[0];
                addressDto.ZIP = reportingVO.PostZip.Trim();
                addressDto.CityDesc = reportingVO.City.Trim();
                addressDto.Country = reportingVO.Country.Trim();
                addressDto.CountyDesc = "";
                addressDto.CityCd = "";
                addressDto.CountyCode = "";
                addressDto.TypeInd = reportingVO.AddressTypeCode.Trim();
                addressDto.AddressTypeDesc = reportingVO.AddressType.Trim();

                // Addresses whose trimmed country is exactly "US" are left out, so the returned
                // list can be shorter than the input. Lookup results must therefore be indexed
                // against this list, not the input.
                if (!(addressDto.Country.Trim().Equals("US")))
                {
                    retAddressDtos.Add(addressDto);
                }
            }
            return retAddressDtos;

        }
        protected void chkCertifiedCheque_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the flag enables the date box and proposes a date ten years from today in
            // dd/MM/yyyy. Unchecking clears and disables the box, and the validator then skips the
            // date.
            if (chkCertifiedCheque.Checked)
            {
                txtcertifiedcheckDate.Enabled = true;
                DateTime dt = System.DateTime.Now;
                dt = dt.Date;
                txtcertifiedcheckDate.Text = dt.AddYears(10).ToString("dd/MM/yyyy");
            }
            else
            {
                txtcertifiedcheckDate.Text = "";
                txtcertifiedcheckDate.Enabled = false;
            }
        }

        protected void ddlMailJur_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The country box follows the chosen jurisdiction through AppUtil.getCountryCode.
            txtMailCountry.Text = AppUtil.getCountryCode(ddlMailJur.SelectedValue);
        }

        private void bindDocumentDropdowns()
        {
            // One DOCSTAT list fills all three document status dropdowns with the same options; if
            // the table is empty, they stay unfilled.
            List<CodeTableDto> codeTableDtoList = GenServiceFactory.getCodeTableService().getAllCodeTable("DOCSTAT");
            if (codeTableDtoList.Count > 0)
            {
                AppUtil.fillDropdownlistWithoutCode(ddlNationalSafetyCertificate, codeTableDtoList, false, "O", true);
                AppUtil.fillDropdownlistWithoutCode(ddlOOAccountApplicationform, codeTableDtoList, false, "O", true);
                AppUtil.fillDropdownlistWithoutCode(ddlPermitapplicationform, codeTableDtoList, false, "O", true);
            }
        }

        protected string getViewUrl(string documentNbr)
        {
            SessionContext context = UtilSettings.SessionContext;
            Base64Encoder base64Encoder = new Base64Encoder();
            // The view URL carries the encrypted user ID and a start and end time RequestTimeOut
            // seconds before and after AppUtil.getCanadianTime, in ddMMyyyyHHmmss. It also carries
            // a token and the Base64 document number, operation "view" and location ID. With
            // RequestTimeOut 300, the window spans ten minutes. Encrypted values are URL-encoded.
            string url = UtilSettings.DMSUrl + "?fromWeb=Y&uId=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(context.UserId.ToUpper().Trim())) + "&startTime=" +
                HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(AppUtil.getCanadianTime().AddSeconds((UtilSettings.RequestTimeOut * -1)).ToString("ddMMyyyyHHmmss"))) + "&endTime=" +
                HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(AppUtil.getCanadianTime().AddSeconds((UtilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss"))) + "&tokenId=" +
                HttpContext.Current.Server.UrlEncode(ServiceUtil.getTokenId()) + "&documentNbr=" + base64Encoder.getEncoded(documentNbr) + "&opr=" +
                base64Encoder.getEncoded("view") + "&userLocationId=" + base64Encoder.getEncoded(UtilSettings.SessionContext.LocId.ToString());
            return url;
        }

        private void showDocument()
        {
            SessionContext context = UtilSettings.SessionContext;
            Base64Encoder encoder = new Base64Encoder();

            // Keys of the session's document-name map are document types and values are names.
            // Each known type makes its link and button visible, with the name as text and
            // argument, and sets its status to "C".
            for (int i = 0; i < context.getDocumentNameArray().Count; i++)
            {
                var item = context.getDocumentNameArray().ElementAt(i);
                string docType = item.Key;
                if (docType == Constants.DocumentTypes.NationalSafetyCertificate)
                {
                    lbnNationalSafetyCertificate.Visible = true;
                    ibnNationalSafetyCertificate.Visible = true;
                    lbnNationalSafetyCertificate.Text = item.Value;
                    ibnNationalSafetyCertificate.CommandArgument = item.Value;
                    ddlNationalSafetyCertificate.SelectedValue = "C";
                }
                else if (docType == Constants.DocumentTypes.OOAccountApplicationform)
                {
                    lbnOOAccountApplicationform.Visible = true;
                    ibnOOAccountApplicationform.Visible = true;
                    lbnOOAccountApplicationform.Text = item.Value;
                    ibnOOAccountApplicationform.CommandArgument = item.Value;
                    ddlOOAccountApplicationform.SelectedValue = "C";
                }
                else if (docType == Constants.DocumentTypes.Permitapplicationform)
                {
                    lbnPermitapplicationform.Visible = true;
                    ibnPermitapplicationform.Visible = true;
                    lbnPermitapplicationform.Text = item.Value;
                    ibnPermitapplicationform.CommandArgument = item.Value;
                    ddlPermitapplicationform.SelectedValue = "C";
                }
            }
        }


        private void FillDocumentSection(List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList)
        {
            // For each stored "APR" relation, the document's status is selected. When the document
            // has a non-zero reference number, the view link is shown and the document number is
            // kept in a hidden field, so the save can update that document.
            foreach (McsDocumentRelCparsDto mcsDocumentRelCparsDto in mcsDocumentRelCparsDtoList)
            {
                McsDocumentDto mcsDocumentDto = odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(mcsDocumentRelCparsDto.DocNbr);
                if (mcsDocumentRelCparsDto.DocType.Equals(Constants.DocumentTypes.NationalSafetyCertificate))
                {
                    ddlNationalSafetyCertificate.SelectedValue = mcsDocumentDto.DocStatInd;
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        lbnNationalSafetyCertificate.Visible = true;
                        lbnNationalSafetyCertificate.Text = mcsDocumentDto.DocRefNbr.ToString();
                        ibnNationalSafetyCertificate.Visible = true;
                        ibnNationalSafetyCertificate.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        hfNationalSafetyCertificate.Value = mcsDocumentDto.DocNbr.ToString();
                    }
                }
                if (mcsDocumentRelCparsDto.DocType.Equals(Constants.DocumentTypes.OOAccountApplicationform))
                {
                    ddlOOAccountApplicationform.SelectedValue = mcsDocumentDto.DocStatInd;
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        lbnOOAccountApplicationform.Visible = true;
                        lbnOOAccountApplicationform.Text = mcsDocumentDto.DocRefNbr.ToString();
                        ibnOOAccountApplicationform.Visible = true;
                        ibnOOAccountApplicationform.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        hfOOAccountApplicationform.Value = mcsDocumentDto.DocNbr.ToString();
                    }
                }
                if (mcsDocumentRelCparsDto.DocType.Equals(Constants.DocumentTypes.Permitapplicationform))
                {
                    ddlPermitapplicationform.SelectedValue = mcsDocumentDto.DocStatInd;
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        lbnPermitapplicationform.Visible = true;
                        lbnPermitapplicationform.Text = mcsDocumentDto.DocRefNbr.ToString();
                        ibnPermitapplicationform.Visible = true;
                        ibnPermitapplicationform.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        hfPermitapplicationform.Value = mcsDocumentDto.DocNbr.ToString();
                    }
                }
            }
        }

        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(SessionContext context)
        {
            List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
            // Always three DTOs, in a fixed order: national safety certificate, account
            // application form, permit application form. This matches the order of
            // FillDocumentDtoRelCparsDtosFromMainPnl.
            mcsDocumentDtoList.Add(getMcsDocumentDto(lbnNationalSafetyCertificate.Text, hfNationalSafetyCertificate.Value, ddlNationalSafetyCertificate.SelectedValue));
            mcsDocumentDtoList.Add(getMcsDocumentDto(lbnOOAccountApplicationform.Text, hfOOAccountApplicationform.Value, ddlOOAccountApplicationform.SelectedValue));
            mcsDocumentDtoList.Add(getMcsDocumentDto(lbnPermitapplicationform.Text, hfPermitapplicationform.Value, ddlPermitapplicationform.SelectedValue));
            return mcsDocumentDtoList;

        }

        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd)
        {
            SessionContext context = UtilSettings.SessionContext;
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = context.getCan();
            mcsDocumentDto.ApplicationType = "O/O";
            // The reference number comes from the link text and the document number from the
            // hidden field; a blank hidden field gives DocNbr 0.
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToInt(docRefNbr);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = context.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = context.getUserId();
            mcsDocumentDto.DocNbr = StringUtil.isNotBlank(hfValue) ? StringUtil.ConvertToInt(hfValue) : 0;
            return mcsDocumentDto;
        }

        private List<McsDocumentRelCparsDto> FillDocumentDtoRelCparsDtosFromMainPnl(SessionContext sessionContext)
        {
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();
            // The three relations share the same permit keys from the session and differ only in
            // DocType. ModuleName is "APR" in both modes, which is also the module that
            // SetFieldColor and Page_Load query.
            McsDocumentRelCparsDto mcsDocumentRelCparsDto = new McsDocumentRelCparsDto();
            mcsDocumentRelCparsDto.AccountNbr = sessionContext.getCan();
            mcsDocumentRelCparsDto.DocType = Constants.DocumentTypes.NationalSafetyCertificate;
            mcsDocumentRelCparsDto.ModuleName = "APR";
            mcsDocumentRelCparsDto.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelCparsDto.PermitCcyy = sessionContext.PermitCcYy;
            mcsDocumentRelCparsDto.PermitMm = sessionContext.PermitMm;
            mcsDocumentRelCparsDto.PermitCd = sessionContext.PermitCd;
            mcsDocumentRelCparsDto.PermitNbr = sessionContext.PermitNo;
            mcsDocumentRelCparsDto.SeqNbr = sessionContext.PermitSupSeqNo;
            mcsDocumentRelCparsDto.SupNbr = sessionContext.getSupplementNbr();
            // Convert.ToString returns an empty string rather than null for a missing session
            // entry, so a missing VehId does not cause a null reference here.
            mcsDocumentRelCparsDto.VehId = StringUtil.ConvertToInt(Convert.ToString(Session["VehId"]));
            mcsDocumentRelCparsDto.LastUpdTs = DateTime.Now;
            mcsDocumentRelCparsDto.LastUpdUserid = sessionContext.getUserId();

            mcsDocumentRelCparsDtoList.Add(mcsDocumentRelCparsDto);

            McsDocumentRelCparsDto mcsDocumentRelCparsDto1 = new McsDocumentRelCparsDto();
            mcsDocumentRelCparsDto1.AccountNbr = sessionContext.getCan();
            mcsDocumentRelCparsDto1.DocType = Constants.DocumentTypes.OOAccountApplicationform;
            mcsDocumentRelCparsDto1.ModuleName = "APR";
            mcsDocumentRelCparsDto1.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelCparsDto1.PermitCcyy = sessionContext.PermitCcYy;
            mcsDocumentRelCparsDto1.PermitMm = sessionContext.PermitMm;
            mcsDocumentRelCparsDto1.PermitCd = sessionContext.PermitCd;
            mcsDocumentRelCparsDto1.PermitNbr = sessionContext.PermitNo;
            mcsDocumentRelCparsDto1.SeqNbr = sessionContext.PermitSupSeqNo;
            mcsDocumentRelCparsDto1.SupNbr = sessionContext.getSupplementNbr();
            mcsDocumentRelCparsDto1.VehId = StringUtil.ConvertToInt(Convert.ToString(Session["VehId"]));
            mcsDocumentRelCparsDto1.LastUpdTs = DateTime.Now;
            mcsDocumentRelCparsDto1.LastUpdUserid = sessionContext.getUserId();

            mcsDocumentRelCparsDtoList.Add(mcsDocumentRelCparsDto1);

            McsDocumentRelCparsDto mcsDocumentRelCparsDto2 = new McsDocumentRelCparsDto();
            mcsDocumentRelCparsDto2.AccountNbr = sessionContext.getCan();
            mcsDocumentRelCparsDto2.DocType = Constants.DocumentTypes.Permitapplicationform;
            mcsDocumentRelCparsDto2.ModuleName = "APR";
            mcsDocumentRelCparsDto2.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelCparsDto2.PermitCcyy = sessionContext.PermitCcYy;
            mcsDocumentRelCparsDto2.PermitMm = sessionContext.PermitMm;
            mcsDocumentRelCparsDto2.PermitCd = sessionContext.PermitCd;
            mcsDocumentRelCparsDto2.PermitNbr = sessionContext.PermitNo;
            mcsDocumentRelCparsDto2.SeqNbr = sessionContext.PermitSupSeqNo;
            mcsDocumentRelCparsDto2.SupNbr = sessionContext.getSupplementNbr();
            mcsDocumentRelCparsDto2.VehId = StringUtil.ConvertToInt(Convert.ToString(Session["VehId"]));
            mcsDocumentRelCparsDto2.LastUpdTs = DateTime.Now;
            mcsDocumentRelCparsDto2.LastUpdUserid = sessionContext.getUserId();

            mcsDocumentRelCparsDtoList.Add(mcsDocumentRelCparsDto2);
            return mcsDocumentRelCparsDtoList;
        }
        protected void lbnNationalSafetyCertificate_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            // Link buttons pass their text, which holds the document reference number or the
            // session name shown. The script opens the viewer in a full-screen window after 500
            // ms.
            string url = getViewUrl((sender as LinkButton).Text);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            // Every view handler registers under the key "NewScript", and a block whose key is
            // already registered in the response is not added again.
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void lbnOOAccountApplicationform_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as LinkButton).Text);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void lbnPermitapplicationform_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as LinkButton).Text);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void ibnNationalSafetyCertificate_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            // Image buttons pass their CommandArgument, which is set alongside the link text, so
            // both controls open the same document.
            string url = getViewUrl((sender as ImageButton).CommandArgument);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void ibnOOAccountApplicationform_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as ImageButton).CommandArgument);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void ibnPermitapplicationform_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as ImageButton).CommandArgument);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void lbnCNationalSafetyCertificate_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            // The confirmation-panel handlers work like the main-panel ones; their text and
            // arguments were copied by FillConfirmPnl.
            string url = getViewUrl((sender as LinkButton).Text);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);

        }
        protected void lbnCOOAccountApplicationform_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as LinkButton).Text);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void lbnCPermitapplicationform_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as LinkButton).Text);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void ibnCNationalSafetyCertificate_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as ImageButton).CommandArgument);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void ibnCOOAccountApplicationform_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as ImageButton).CommandArgument);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void ibnCPermitapplicationform_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            string url = getViewUrl((sender as ImageButton).CommandArgument);
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", script, true);
        }
        protected void gvMailingAddress_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // For the physical row, the type link is replaced by a plain label and the delete
                // box is cleared and disabled, so that row can be neither loaded for editing nor
                // removed.
                e.Row.Cells[0].Width = Unit.Pixel(80);
                string[] arrType = (e.Row.FindControl("lblType") as Label).Text.Trim().Split('-');
                if (arrType[0] == ODOWConstants.AddressType.PHYSICAL)
                {
                    (e.Row.FindControl("btnType") as LinkButton).Visible = false;
                    (e.Row.FindControl("lblPhyType") as Label).Visible = true;
                    (e.Row.FindControl("ChkDelete") as CheckBox).Checked = false;
                    (e.Row.FindControl("ChkDelete") as CheckBox).Enabled = false;
                }
            }
        }
        protected void lbMailZipCode_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isNotBlank(txtMailPostalZipCode.Text))
            {
                // The postal code plus "#M" is encrypted and URL-encoded into the suggestion URL.
                // RegisterStartupScript runs the popup script after the page loads.
                string argu = txtMailPostalZipCode.Text + "#M";
                string url = "/AddressSuggestion/ProcessRequest/AddressSuggestion?Arguments=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(argu));

                string applicationUrl = UtilSettings.ApplicationUrl;
                string script = "setTimeout(function(){window.open" +
                            "('" + applicationUrl + "" + url + "'," +
                            "'_blank'," +
                            "'height='+(300)+',width='+(1000)+',scrollbars=yes,status=yes,left=0,top=0, " +
                            "toolbar=no,menubar=no,location=center,resizable=yes')." +
                            "focus();},500);";

                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "AddressPopup", script, true);
            }
            else
            {
                // A blank postal code raises GEN4223, naming the zip label, instead of opening the
                // popup.
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", new string[] { lblMailPostalZipCode.Text }));
                CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                CustValAccountDetails.IsValid = false;
            }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();

            string mailingAdd1 = txtMailAdd1.Text.Trim();
            string mailCity = txtMailCity.Text.Trim();
            string mailJur = ddlMailJur.SelectedItem.Text;
            string mailPostZip = txtMailPostalZipCode.Text.Trim();
            string addrType = ddlAddressType.SelectedItem.Text;

            bool isOverrideCleared = true;

            // Same validation, lookup and override flow as btnMailAdd_Click, with two differences:
            // only a row already holding the selected type is changed, nothing is appended, and a
            // non-overridable error returns at once.
            appErrors = validateMailingAddress(mailingAdd1, mailCity, mailJur, mailPostZip, addrType, ref isOverrideCleared);

            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustValAccountDetails.IsValid = false;
                CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }

            if (txtMailAdd1.Text.Trim() != "" &&
               txtMailCity.Text.Trim() != "" &&
               ddlMailJur.SelectedItem.Text != "" &&
               txtMailPostalZipCode.Text.Trim() != "" &&
               ddlAddressType.SelectedValue != "")
            {
                // Built from the form but not added to the list; the update goes through the
                // matching grid row.
                ReportingServiceVo reportingServiceVo = new ReportingServiceVo();
                reportingServiceVo.AddressTypeCode = ddlAddressType.SelectedValue;
                reportingServiceVo.AddressType = ddlAddressType.SelectedItem.Text;
                reportingServiceVo.AddLine1 = txtMailAdd1.Text.Trim();
                reportingServiceVo.AddLine2 = txtMailAdd2.Text.Trim();
                reportingServiceVo.City = txtMailCity.Text.Trim();
                reportingServiceVo.Jur = ddlMailJur.SelectedItem.Text;
                reportingServiceVo.PostZip = txtMailPostalZipCode.Text.Trim();
                reportingServiceVo.Country = txtMailCountry.Text.Trim();

                reportingServiceVoList = getList(false);

                List<ReportingServiceVo> addressList = new List<ReportingServiceVo>();

                foreach (ReportingServiceVo reportingServiceVo1 in reportingServiceVoList)
                {
                    if (reportingServiceVo1.AddressTypeCode.Trim() == ddlAddressType.SelectedValue)
                    {
                        reportingServiceVo1.AddressTypeCode = ddlAddressType.SelectedValue;
                        reportingServiceVo1.AddressType = ddlAddressType.SelectedItem.Text;
                        reportingServiceVo1.AddLine1 = txtMailAdd1.Text.Trim();
                        reportingServiceVo1.AddLine2 = txtMailAdd2.Text.Trim();
                        reportingServiceVo1.City = txtMailCity.Text.Trim();
                        reportingServiceVo1.Jur = ddlMailJur.SelectedItem.Text;
                        reportingServiceVo1.PostZip = txtMailPostalZipCode.Text.Trim();
                        reportingServiceVo1.Country = txtMailCountry.Text.Trim();
                    }

                    addressList.Add(reportingServiceVo1);
                }


                //Address Validation

                if (StringUtil.equalsIgnoreCase(ODOWSettings.PCLookUp, "Y"))
                {
                    List<ReportingServiceVo> validateReportingServiceVoList = addressList.Where(a => a.AddressType == ddlAddressType.SelectedItem.Text).ToList();
                    AppErrors appError = validateAddresses(validateReportingServiceVoList);
                    appErrors.addAppErrors(appError);
                }


                if (AppUtil.extractOverridableErrors(appErrors) != null)
                {
                    OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(appErrors);
                    if (OverrideAuthenticator1.IsAuthenticated)
                    {
                        OverrideAuthenticator1.Visible = false;
                        isOverrideCleared = true;
                    }
                    else
                    {
                        OverrideAuthenticator1.Visible = true;
                        isOverrideCleared = false;
                        CustValAccountDetails.ErrorMessage = AppUtil.extractString(appErrors);
                        CustValAccountDetails.IsValid = false;
                    }
                }
                if (isOverrideCleared)
                {
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        CustValAccountDetails.ErrorMessage = AppUtil.extractStringNonOverridable(appErrors);
                        CustValAccountDetails.IsValid = false;
                        return;
                    }
                    else 
                    {
                        if (AppUtil.extractMessages(appErrors) != null)
                        {
                            CustValAccountDetails.ErrorMessage = AppUtil.extractStringNonOverridable(appErrors);
                            CustValAccountDetails.IsValid = false;
                        }


                        fillList(addressList);

                        ClearMailingAddressList();
                        HiddenAddressString.Value = "";
                    }
                }
            }
        }

    }
}

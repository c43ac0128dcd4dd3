using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebApp.UserControl;
using GenOutBound.VELLENO.service;
using GenServiceLayer.Util;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.LCS;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitWebApp.Account
{
    /// <summary>
    /// This screen shall allow the user to search existing accounts or to create new accounts.
    /// (New Accounts are created by searching Business Name in VELLENO DB)
    /// </summary>
    public partial class AccountSearch : McsPage
    {
        /// <summary>
        /// The logger
        /// </summary>
        public new static AppLogger logger = new AppLogger(typeof(AccountSearch));

        /// <summary>
        ///  Set filter for gridview pages.
        ///  <para>Checks the condition for each button whether Ou or AP is selected and set related attribute</para>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>

        protected void Page_Load(object sender, EventArgs e)
        {
            // Page sizes are set on every request, postbacks included, so paging stays consistent
            // with the configured block size after the grids are rebound.
            gvNewAccount.PageSize = ODOWSettings.BlockSize;
            gvUpdateAcc.PageSize = ODOWSettings.BlockSize;
            if (!Page.IsPostBack)
            {
                logger.debug("Entering in Permit_AccountSearch.Page_Load()");

                // Range validator messages are only assigned on first load; they are kept in view
                // state across postbacks.
                RangeValClientId.ErrorMessage = UtilSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblOOAccountNo }).getMessage();
                RangeValCVOR.ErrorMessage = UtilSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblCVOR }).getMessage();
                RangeValUCVOR.ErrorMessage = UtilSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblCVOR }).getMessage();
                RangeValUOOAccountNumber.ErrorMessage = UtilSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblOOAccountNo }).getMessage();
                
                // Both panels start hidden, so a function other than the two handled below shows
                // no search panel at all.
                NewSearchPnl.Visible = false;
                UpdateSearchPnl.Visible = false;

                var sessionContext = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "AccountSearch");

                //LF602 - Recreate search page based on action selected
                if (sessionContext.IrpFunction == "UpdateAccSearch")
                {
                    NewSearchPnl.Visible = false;
                    UpdateSearchPnl.Visible = true;
                }
                else if (sessionContext.IrpFunction == "APR")
                {
                    NewSearchPnl.Visible = true;
                    UpdateSearchPnl.Visible = false;
                    // For a new account search, internal staff get the highest account number for
                    // this user prefilled, but only when that client exists and has no account
                    // record yet.
                    int accNo = PermitUICFactory.getEntCustomerService().getMaxCan(sessionContext.UserId);
                    EntClientDto entClientDtoTemp = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accNo);

                    ODAccountDto account = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accNo);
                    if (sessionContext.IsInternal && account == null && entClientDtoTemp != null) { 
                            
                            txtClientId.Text = entClientDtoTemp.can.ToString();
                    }
                }

                // Both panels use Proceed as the default button, so Enter submits the search from
                // whichever panel is visible.
                AppUtil.setDefaultButton(NewSearchPnl, btnProceed);
                AppUtil.setDefaultButton(UpdateSearchPnl, btnProceed);
                AppUtil.DoWebProLogicForIrpOO(false, true, txtUOOAccountNo);
                AppUtil.DoWebProLogicForIrpOO(false, true, txtClientId);
                logger.debug("Ending Permit_AccountSearch.Page_Load()");
            }
        }

        /// <summary>
        /// Click event for Proceed button
        /// <para>A new account may be created. If new account then user may or may not select new business name.</para>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            // Both grids are hidden before validation, so a failed or single-result search never
            // leaves an older result list on screen.
            gvUpdateAcc.Visible = false;
            gvNewAccount.Visible = false;
            // Page.IsValid already includes the custom server validators, which check that exactly
            // one search field is filled in.
            if (Page.IsValid)
            {
                base.setPageTitle(Resources.Text.ttlAccountSearch);
                SessionContext s = UtilSettings.SessionContext;
                logger.debug("Entering in Permit_AccountSearch.ProceedBtn_Click()");
                AppErrors errors = new AppErrors();

                if (s.IrpFunction == "UpdateAccSearch")
                {
                    //LF602 replaced for FD1A
                    List<EntClientDto> entClientDtoTempList = new List<EntClientDto>();

                    // Blank numeric fields are passed through ConvertToInt, and the service
                    // receives whatever that returns for an empty box; at most one criterion is
                    // non-blank here.
                    entClientDtoTempList = odowServiceLocator.getAccountService().getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(
                        StringUtil.ConvertToInt(txtUOOAccountNo.Text.Trim()), txtUNscNumber.Text.Trim(),
                            StringUtil.ConvertToInt(txtUCVOR.Text.Trim()), txtULegalName.Text.Trim());

                    if (entClientDtoTempList.Count > 0)
                    {
                        // A single match skips the grid and opens the account directly once it
                        // passes validation; several matches are listed for the user to pick from.
                        if (entClientDtoTempList.Count == 1)
                        {
                            int entClientcanNo = entClientDtoTempList[0].can;
                            // The errors returned by CheckStatus and by ValidateEntClient both
                            // decide whether the redirect happens.
                            errors = CheckStatus(entClientcanNo);
                            errors.addAppErrors(ValidateEntClient(entClientDtoTempList[0]));
                            if (AppUtil.extractErrors(errors) == null)
                            {
                                // The selected account number is stored in the session before
                                // redirecting, because the details page reads it from there.
                                s.setCan(entClientcanNo);
                                this.Response.Redirect("~/Account/AccountDetails.aspx");
                            }

                        }
                        else
                        {
                            gvUpdateAcc.DataSource = entClientDtoTempList;
                            gvUpdateAcc.DataBind();
                            gvUpdateAcc.Visible = true;
                        }
                    }
                    else
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                    }

                    // Errors are shown through the custom validator, so they appear in the
                    // validation summary with the other messages.
                    if (AppUtil.extractErrors(errors) != null)
                    {
                        CustValForUpdateAccount.IsValid = false;
                        CustValForUpdateAccount.ErrorMessage = AppUtil.extractString(errors);
                        return;
                    }
                }
                else if (s.IrpFunction == "APR")
                {
                    //LF602 replaced for FD1A
                    List<EntClientDto> entClientDtoTempList = new List<EntClientDto>();

                    entClientDtoTempList = odowServiceLocator.getAccountService().getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(
                        StringUtil.ConvertToInt(txtClientId.Text.Trim()), txtNscNumber.Text.Trim(),
                            StringUtil.ConvertToInt(txtCVOR.Text.Trim()), txtLegalName.Text.Trim());


                    if (entClientDtoTempList.Count > 0)
                    {
                        if (entClientDtoTempList.Count == 1)
                        {
                            // Unlike the update path, no status lookup is made here;
                            // ValidateEntClient also rejects clients that already have an account
                            // record when the function is APR.
                            errors = ValidateEntClient(entClientDtoTempList[0]);
                            if (AppUtil.extractErrors(errors) == null)
                            {
                                s.setCan(entClientDtoTempList[0].can);
                                Response.Redirect("~/Account/AccountDetails.aspx");
                            }
                        }
                        else
                        {
                            gvNewAccount.Visible = true;
                            gvNewAccount.DataSource = entClientDtoTempList;
                            gvNewAccount.DataBind();
                        }
                    }
                    else
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("PERMITACC67"));
                    }
                    if (AppUtil.extractErrors(errors) != null)
                    {
                        CustValForNewAccount.IsValid = false;
                        CustValForNewAccount.ErrorMessage = AppUtil.extractString(errors);
                        return;
                    }
                }

                logger.debug("Ending in Permit_AccountSearch.ProceedBtn_Click()");
            }
        }

        /// <summary>
        /// Refresh Button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL discards view state, clearing all inputs and result
            // grids.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Quit Button
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Validates for user's data to be according to given Account Search Criterias
        /// <para>If values are provided except Account number then search in VELLENO Db.</para>
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="args">The <see cref="ServerValidateEventArgs"/> instance containing the event data.</param>
        protected void CustValForNewAccount_ServerValidate(object source, ServerValidateEventArgs args)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            // This validator runs only for new account searches and only when earlier validators
            // passed, so range errors are not reported twice.
            if (Page.IsValid && sessionContext.IrpFunction == "APR")
            {
                logger.debug("Entering in Permit_AccountSearch.NewTinValidator_ServerValidate()");
                AppErrors errors = new AppErrors();
                string tinNo = "";
                string nscNo = "";
                string cVor = "";
                string legalName = "";

                tinNo = txtClientId.Text.Trim();
                nscNo = txtNscNumber.Text.Trim();
                cVor = txtCVOR.Text.Trim();
                legalName = txtLegalName.Text.Trim();

                // Every field is empty, so GEN4001 is raised; otherwise the search may hold one
                // criterion only.
                if (StringUtil.isBlank(tinNo.Trim()) && StringUtil.isBlank(nscNo.Trim()) &&
                                        StringUtil.isBlank(cVor.Trim()) && StringUtil.isBlank(legalName.Trim()))
                {
                    errors.addAppError(IrpSettings.ApplicationMessages("GEN4001"));
                }             
                else
                {
                    //LF824
                    AppErrors error = validateSearchCriteria(tinNo, nscNo, cVor, legalName);
                    errors.addAppErrors(error);
                }

                if (AppUtil.extractErrors(errors) != null)
                {
                    args.IsValid = false;
                    CustValForNewAccount.ErrorMessage = AppUtil.extractString(errors);
                    return;
                }
            }
            logger.debug("Ending in Permit_AccountSearch.NewTinValidator_ServerValidate()");
        }

        /// <summary>
        /// Validates that no more than one search criteria is provided.
        /// </summary>
        /// <param name="accountNo">The account number.</param>
        /// <param name="nscNo">The NSC number.</param>
        /// <param name="cVor">The CVOR.</param>
        /// <param name="legalName">The legal name.</param>
        /// <returns>Returns AppErrors based on user input</returns>
        private AppErrors validateSearchCriteria(string accountNo, string nscNo, string cVor, string legalName)
        {
            AppErrors errors = new AppErrors();
            int noOfSelectionCriterias = 0;
            if ((!"".Equals(accountNo)))
            {
                noOfSelectionCriterias++;
            }
            if ((!"".Equals(nscNo)))
            {
                noOfSelectionCriterias++;
            }
            if ((!"".Equals(cVor)))
            {
                noOfSelectionCriterias++;
            }
            if ((!"".Equals(legalName)))
            {
                noOfSelectionCriterias++;
            }
            // Two or more filled fields is an error; none filled is not caught here and is handled
            // by the callers.
            if (noOfSelectionCriterias >= 2)
            {
                errors.addAppError(UtilSettings.ApplicationMessages("PERMITACC00"));
            }
            return errors;
        }

        /// <summary>
        /// Validates for user entered data. TIN cannot be left blank in an Update search.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="args">The <see cref="ServerValidateEventArgs"/> instance containing the event data.</param>
        protected void CustValForUpdateAccount_ServerValidate(object source, ServerValidateEventArgs args)
        {
            var SessionContext = UtilSettings.SessionContext;
            logger.debug("Entering in Permit_Account_AccountSearch.UpdTinVal_ServerValidate()");

            if (Page.IsValid && SessionContext.IrpFunction == "UpdateAccSearch")
            {
                AppErrors errors = new AppErrors();
                if (StringUtil.isBlank(txtUOOAccountNo.Text.Trim()) && StringUtil.isBlank(txtUNscNumber.Text.Trim()) 
                                        && StringUtil.isBlank(txtUCVOR.Text.Trim()) && StringUtil.isBlank(txtULegalName.Text.Trim()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4001"));
                }
                else
                {
                    errors.addAppErrors(validateSearchCriteria(txtUOOAccountNo.Text.Trim(), txtUNscNumber.Text.Trim(), txtUCVOR.Text.Trim(), txtULegalName.Text.Trim()));
                }

                if (AppUtil.extractErrors(errors) != null)
                {
                    // A literal 0 in the account or CVOR field adds a range message, but only when
                    // another error is already present.
                    if (txtUOOAccountNo.Text.Trim() == "0")
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblOOAccountNo }));
                    if (txtUCVOR.Text.Trim() == "0")
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblCVOR }));
                }

                if (AppUtil.extractErrors(errors) != null)
                {
                    args.IsValid = false;
                    CustValForUpdateAccount.ErrorMessage = AppUtil.extractString(errors);
                    return;
                }
            }
            logger.debug("Ending in Permit_Account_AccountSearch.UpdTinVal_ServerValidate()");
        }

        /// <summary>
        /// Index Change event for Update Account Grid View when more than one entries are fetched after searching criterias.
        /// <para>If entries are more than 1 then Grid View is loaded with entries.</para>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void UpAccGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppErrors errors = new AppErrors();
            SessionContext SessionContext = UtilSettings.SessionContext;
            // The row index refers to the rows currently bound, meaning the current grid page
            // only.
            int selectedRow = gvUpdateAcc.SelectedIndex;
            Label accountNo = (Label)gvUpdateAcc.Rows[selectedRow].FindControl("lblCan");
            // The account number is stored in the session before validation, so it stays set even
            // when an error keeps the user on this page.
            SessionContext.setCan(Convert.ToInt32(accountNo.Text));

            // Only CVOR clients are checked for status and business name; any other client, or a
            // null lookup result, goes straight to the details page.
            EntClientDto entClientDtoValue = PermitUICFactory.getEntCustomerService().getSearchClientBYAccountNoOrNscNoOrCVOR(SessionContext.getCan(), "", 0);

            if (entClientDtoValue != null)
            {
                if (StringUtil.equalsIgnoreCase(entClientDtoValue.RinCoveInd, Constants.RinCvorInd.CVOR))
                {
                    errors = CheckStatus(StringUtil.ConvertToInt(accountNo.Text.Trim()));
                    // A ParentRin of 0 means there is no registrant to compare against, so the
                    // business name check is skipped.
                    if (entClientDtoValue.ParentRin != 0)
                    {
                        //Get Registrant Info
                        LcsRegDto regDto = VELLENOServiceFactory.getVELLENOService().getRegistrantInfo(entClientDtoValue.ParentRin, null, new AppErrors(), Constants.MessageType.Error);

                        if (regDto == null)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN4230", 
                                new string[] { Resources.Text.lblCVOR }));
                        }
                        else if (!VELLENOServiceFactory.getVELLENOService().checkingwithLcssystemForBusinessName(entClientDtoValue, regDto))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN4033",
                                new string[] { entClientDtoValue.bussClient.BussName, regDto.Name }));
                        }
                    }
                }
                //LF602 - Return error if exist
                if (AppUtil.extractErrors(errors) != null)
                {
                    CustValForUpdateAccount.IsValid = false;
                    CustValForUpdateAccount.ErrorMessage = AppUtil.extractString(errors);
                    return;
                }
            }

            this.Response.Redirect("~/Account/AccountDetails.aspx");
        }

        /// <summary>
        /// Page Index Changed event for New Account Grid View. User may navigate through available pages.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void gvNewAccount_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Only the index is set here; the grid is rebound in the matching PageIndexChanged
            // handler.
            gvNewAccount.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// Page Index Changed event for Update Account Grid View. User may navigate through available pages.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void UpAccGV_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvUpdateAcc.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// Refreshes Update Account Grid View after page changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void UpAccGV_PageIndexChanged(object sender, EventArgs e)
        {
            Fillgridview();
        }

        /// <summary>
        /// Refreshes New Account Grid View after page changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void gvNewAccount_PageIndexChanged(object sender, EventArgs e)
        {
            // The search runs again from the current text boxes, so changing a field before paging
            // changes the results shown.
            List<EntClientDto> entClientDtoTempList = odowServiceLocator.getAccountService().getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(
                        StringUtil.ConvertToInt(txtClientId.Text.Trim()), txtNscNumber.Text.Trim(),
                            StringUtil.ConvertToInt(txtCVOR.Text.Trim()), txtLegalName.Text.Trim());

            gvNewAccount.DataSource = entClientDtoTempList;
            gvNewAccount.DataBind();
        }

        protected void Fillgridview()
        {
            // Like the first update search, this rebind calls the account service.
            List<EntClientDto> entClientDtoTempList = odowServiceLocator.getAccountService().getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(
                        StringUtil.ConvertToInt(txtUOOAccountNo.Text.Trim()), txtUNscNumber.Text.Trim(),
                            StringUtil.ConvertToInt(txtUCVOR.Text.Trim()), txtULegalName.Text.Trim());

            gvUpdateAcc.DataSource = entClientDtoTempList;
            gvUpdateAcc.DataBind();
            gvUpdateAcc.Visible = true;
        }

        /// <summary>
        /// Checks the status.
        /// </summary>
        /// <param name="accountNo">The account no.</param>
        /// <returns>Returns AppErrors based on user input</returns>
        private AppErrors CheckStatus(int accountNo)
        {
            AppErrors errors = new AppErrors();
            string clientStatus = null;
            // The status lookup adds any of its own errors to the collection returned; the
            // description it looks up is not used.
            clientStatus = PermitUICFactory.getEntCustomerService().getClientStatus(accountNo, errors);
            CodeTableDto codeTableStatus = GenServiceFactory.getCodeTableService().getCodeTableDesc("ENTCLSTS", clientStatus);
            if (codeTableStatus != null)
            {
                string clientStatusDesc = codeTableStatus.getTableE();
            }

            return errors;
        }

        /// <summary>
        /// Help button to view Permit help document 
        /// <para>Permits/Help/AccountSearch.htm</para>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnHelp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Validates the ent client.
        /// </summary>
        /// <param name="entClientDtoTemp">The client.</param>
        private AppErrors ValidateEntClient(EntClientDto entClientDtoTemp)
        {
            SessionContext SessionContext = UtilSettings.SessionContext;
            AppErrors errors = new AppErrors();
            if (entClientDtoTemp == null)
            {
                errors.addAppError(IrpSettings.ApplicationMessages("PERMITACC01", new string[] { Resources.Text.lblOOAccountNo }));
            }
            else
            {
                // Can1 being 0 is reported as a missing account number, yet validation continues
                // and may add further errors.
                if (entClientDtoTemp.Can1 == 0)
                    errors.addAppError(IrpSettings.ApplicationMessages("PERMITACC01", new string[] { Resources.Text.lblOOAccountNo }));
            }
            //Check if CVOR doe not have a RIN and NscNo and NscExempCode = 'N'
            if (entClientDtoTemp != null)
            {
                // A client that is not a CVOR, or a CVOR with no parent registrant, needs either
                // an NSC number or exemption code Y; when that is missing, this error is returned
                // alone.
                if (entClientDtoTemp.RinCoveInd != Constants.RinCvorInd.CVOR ||
                    (entClientDtoTemp.RinCoveInd == Constants.RinCvorInd.CVOR && entClientDtoTemp.ParentRin == 0))
                {
                    if ((StringUtil.isBlank(entClientDtoTemp.NscNo)) && entClientDtoTemp.NscExempCode != "Y")
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("PERMITACC30", new string[] { Resources.Text.lblCVOR, Resources.Text.lblNSCNumber, Resources.Text.lblExemptionCode }));
                        return errors;
                    }
                }

                // Only active status A is accepted; the message shows the description of the
                // status from the code table.
                if (!StringUtil.equalsIgnoreCase(entClientDtoTemp.getClientStatus(), "A"))
                {
                    errors.addAppError(IrpSettings.ApplicationMessages("PERMITACC02", new string[] { entClientDtoTemp.Can1.ToString(), GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClientDtoTemp.clientStatus) }));
                }
                //If CVOR, check for Business Name
                if (StringUtil.equalsIgnoreCase(entClientDtoTemp.RinCoveInd, Constants.RinCvorInd.CVOR) && entClientDtoTemp.ParentRin != 0)
                {
                    //Get Registrant Info
                    LcsRegDto regDto = VELLENOServiceFactory.getVELLENOService().getRegistrantInfo(entClientDtoTemp.ParentRin, null, new AppErrors(), Constants.MessageType.Error);

                    if (regDto == null)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("GEN4230", 
                            new string[] { Resources.Text.lblCVOR }));
                    }
                    else if (!VELLENOServiceFactory.getVELLENOService().checkingwithLcssystemForBusinessName(entClientDtoTemp, regDto))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("GEN4033",
                            new string[] { entClientDtoTemp.bussClient.BussName, regDto.Name }));
                    }
                }

                //Check if account exist on account table
                if (odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(entClientDtoTemp.can) != null && SessionContext.IrpFunction == "APR")
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("PERMITACC04"));
                }
            }
            return errors;
        }

        protected void gvNewAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppErrors errors = new AppErrors();
            SessionContext SessionContext = UtilSettings.SessionContext;

            int selectedRow = gvNewAccount.SelectedIndex;
            Label accountNo = (Label)gvNewAccount.Rows[selectedRow].FindControl("lblCan");

            // The client is loaded by account number again rather than taken from the grid's data,
            // so validation uses current data.
            EntClientDto entClientDtoTemp = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(accountNo.Text));
            errors = ValidateEntClient(entClientDtoTemp);
            if (AppUtil.extractErrors(errors) == null)
            {
                // The account number is stored in the session only after validation passes, unlike
                // in the update grid handler.
                SessionContext.setCan(Convert.ToInt32(accountNo.Text));
                
                this.Response.Redirect("~/Account/AccountDetails.aspx");
            }
            else
            {
                CustValForNewAccount.IsValid = false;
                CustValForNewAccount.ErrorMessage = AppUtil.extractString(errors);
                return;
            }
        }
    }

    
}

/*
 * Code-behind for a permit search page where a user finds a client account, either to start a new
 * permit (Proceed) or to copy an earlier one (Copy From), and is then sent to PermitDetails.aspx.
 * Page_Load adapts labels, visible cells and buttons to the permit type held in the session
 * context, and queues access messages for external users. Each search path first checks the
 * criteria and then runs a paged service query. Exactly one match validates the account and
 * redirects. Several matches bind a grid through a GridPager, and a row pick there re-runs the
 * same validation before redirecting. Errors collect in AppErrors and reach the ValidateAll
 * validator through SetValidateMessage, whose true result means continue; the session context
 * carries PermitCd, PermitCategory and PermitSeqNbr from first load into later postbacks, and the
 * redirects write the chosen account and copy-from keys into it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Resources;

using WebApp.UserControl;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.LCS;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenUtil.Util.OO;
using PermitUICOutbound.Service;
using GenOutBound.VELLENO.service;
using GenServiceLayer.service;
namespace WebApp.Permit
{
	public class PermitSearchPage : McsPage
	{
        private static AppLogger logger = new AppLogger(typeof(PermitSearchPage));
        private const string ASCENDING = " ASC";
        private const string DESCENDING = " DESC";
        #region "WebControls"
        protected ValidationSummary ValidationSummary1;
        protected Panel PermitSearchPnl;
        protected Label NewPermitLbl;
        protected Label SearchPermitLbl;
        protected Label lblAccNo;
        protected TextBox txtAccNo;
        protected RangeValidator RangeValUOOAccountNumber;
        protected AjaxControlToolkit.FilteredTextBoxExtender fteAccNo;
        protected Label lblLegalName;
        protected TextBox txtLegalName;
        protected HtmlTableCell tdPermitNoLbl;
        protected Label lblPermitNo;
        protected HtmlTableCell tdPermitNoSep;
        protected HtmlTableCell tdPermitNoTxt;
        protected TextBox txtPermitNo;
        protected Button btnProceed;
        protected HtmlTableCell tdCpyFrm;
        protected Button btnCopyFrom;
        protected Button btnRefresh;
        protected Button btnQuit;
        protected HtmlTableCell tdHelp;
        protected Button btnHelp;
        #endregion
        
        /// <summary>
        /// GridPager1 drives grvPermitDetails, the client account list fed by a List of
        /// EntClientDto. GridPager2 drives grvPermitDetailsCF, the permit list for Copy From fed by
        /// a DataSet. Each handler shows one pair and hides the other.
        /// </summary>
        protected GridPager GridPager1;
        protected GridView grvPermitDetails;
        protected GridPager GridPager2;
        protected GridView grvPermitDetailsCF;        
        protected CustomValidator ValidateAll;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitSearchPage.Page_Load()");
            // Page size is set on every request, postbacks included, so the grids page in the same
            // ODOWSettings.BlockSize steps that the service queries use.
            grvPermitDetails.PageSize = ODOWSettings.BlockSize;
            grvPermitDetailsCF.PageSize = ODOWSettings.BlockSize;
            // The rest runs only on the first GET; label text, visibility, read-only state and
            // validator text set here persist across postbacks through view state.
            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.Text.ttlPermitSearch);
                // The range validator's message is built from GEN4031 with the account number
                // label's text filled in, so it follows that label's wording.
                RangeValUOOAccountNumber.ErrorMessage = GenUtil.Util.UtilSettings.ApplicationMessages("GEN4031", new string[] {lblAccNo.Text}).getMessage();
                SessionContext sessionContext = ODOWSettings.SessionContext;
                string irpFunction = string.Empty;
                // Self-issuing single-trip functions get separate help topics for internal and
                // external users; every other function uses the PermitSearch topic.
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    if (sessionContext.IsInternal)
                    {
                        irpFunction = "PermitSearchInternal";
                    }
                    else
                    {
                        irpFunction = "PermitSearchExternal";
                    }
                }
                else
                {
                    irpFunction = "PermitSearch";
                }
                GenUtil.Util.HelpUtil.setHelpLink(btnHelp, sessionContext, irpFunction);
                // PermitCd is the current function in upper case, and the permit category and the
                // current permit type record are looked up from it; the search handlers and
                // ValidateEntClient read these session values on later postbacks.
                sessionContext.PermitCd = sessionContext.getIrpFunction().ToString().ToUpper();
                sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(sessionContext.getPermitCd());
               CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatusInCurrentDate(ODOWSettings.BaseJuris, sessionContext.PermitCd);
                SearchPermitLbl.Text = PermitServiceUtil.getPageHeader(sessionContext.getIrpFunction().Trim(), cdPermitTypesDto.PermitSeqNbr);
                // The permit type's sequence number is kept in the session for the permit
                // definition lookups made below and in the Proceed and Copy From handlers.
                sessionContext.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
                // Check whether the user eligible to access the permit if not display the message.
                AppErrors appErrors = new AppErrors();
                // VCE permits relabel the permit number field with the VCE number wording.
                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    lblPermitNo.Text = Resources.Text.lblVceNo;
                }
                // Certificate types whose code is not in the comma-separated
                // SingleTripBatchCertificates setting hide the Copy From cell and all permit
                // number cells; codes in that list keep them and get certificate wording at the
                // next check. The split does not trim, so an entry must equal PermitCd exactly:
                // with the setting "AB, CD", the code "CD" does not match because the entry is "
                // CD".
                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && !ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(sessionContext.PermitCd))
                {
                    tdCpyFrm.Visible = false;
                    tdPermitNoLbl.Visible = false;
                    tdPermitNoSep.Visible = false;
                    tdPermitNoTxt.Visible = false;
                }

                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(sessionContext.PermitCd))
                {
                    lblPermitNo.Text = Resources.Text.lblCertificateNo;
                    // Column index 2 of the copy-from grid is taken to be the permit number
                    // column, so reordering the grid's columns in markup would relabel a different
                    // one.
                    grvPermitDetailsCF.Columns[2].HeaderText = Resources.Text.lblCertificateNo;
                }

                // Annual types in the no-copy list disable Copy From and make the permit number
                // box read-only, leaving search by account number or legal name.
                if ((StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.ANNUAL_TYPES_DISABLE_COPY_FROM )))
                {
                    btnCopyFrom.Enabled = false;
                    txtPermitNo.ReadOnly = true;
                }

                // External users always get PERMITWEB09, plus GEN4177 and GEN4178 for self-issuing
                // single-trip codes or for annual types whose permit definition property 120 is
                // YES. ValidateAll is then marked invalid so these messages show on first display.
                // Internal users get no messages here.
                if (!sessionContext.IsInternal)
                {
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("PERMITWEB09"));
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4177"));
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4178"));
                    }
                    if (StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
                    {
						CdPermitDefinitionDto cdPermitDefinitionDto=odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,sessionContext.getPermitCd(),
							120,sessionContext.PermitSeqNbr);
					// A missing permit definition row skips the two extra annual messages.
					if(cdPermitDefinitionDto!=null && StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.getPropertyValue(),Constants.YES ) )
                        {						
						appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4177"));
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4178"));						
						}
                    }
                    ValidateAll.IsValid = false;
                }
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);

                AppUtil.DoWebProLogicForIrpOO(false, true, txtAccNo);
            }
            logger.debug("Ending of PermitSearchPage.Page_Load()");
        }

        /// <summary>
        /// Searches client accounts by account number and/or legal name. The steps are gated in
        /// order by SetValidateMessage: the external permission check, then the empty-criteria
        /// check, then the search. The first step that records an error stops the chain and its
        /// messages are shown through ValidateAll.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitSearchPage.btnProceed_Click()");
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;
            grvPermitDetailsCF.Visible = false;
            grvPermitDetails.Visible = true;
            AppErrors appErrors = new AppErrors();

            // External users need a permit definition row for property 119 of this permit type and
            // sequence; when it is missing they get GEN4282 and no search runs. Internal users
            // skip this lookup.
            if (!sessionContext.IsInternal && odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.getPermitCd().Trim(),
                119, sessionContext.PermitSeqNbr) == null)
            {
                appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4282"));
            }

            if (SetValidateMessage(appErrors))
            {
                // The empty-criteria error is added here but only takes effect at the next
                // SetValidateMessage call. The grid and both pagers are cleared either way, so
                // results from an earlier search do not stay on screen.
                if (txtAccNo.Text.Trim() == "" &&
                    txtLegalName.Text.Trim() == "")
                {
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4054", new string[] { lblAccNo.Text, lblLegalName.Text }));
                }
                grvPermitDetails.DataSource = null;
                GridPager1.Visible = false;
                GridPager2.Visible = false;
                grvPermitDetails.DataBind();
            }

            // Reaching this block means the permission check passed and at least one criterion was
            // typed.
            if (SetValidateMessage(appErrors))
            {
                List<EntClientDto> entclientDto = new List<EntClientDto>();
                int currentIndex = 1;
                int totalCount = -1;
                int blockSize = ODOWSettings.BlockSize;
                string sortExpression = "CAN";
                // The search starts at index 1, sorted by CAN ascending; totalCount is filled by
                // the service through ref and is handed to the pager below.
                entclientDto = odowServiceLocator.getAccountService().getClientDetails(StringUtil.ConvertToInt(txtAccNo.Text.Trim()), "", 0,
                   txtLegalName.Text, currentIndex, sortExpression, ref totalCount, blockSize, SortDirection.Ascending);
                if (entclientDto.Count > 0)
                {
                    // Exactly one match skips the grid and goes straight to validation and
                    // redirect.
                    if (entclientDto.Count == 1)
                    {
                        int accountno=entclientDto[0].can;
                        // checkAccountStatus adds to appErrors in place, so its return value is
                        // not needed here.
                        checkAccountStatus(accountno.ToString(), appErrors);
                        if (!SetValidateMessage(appErrors))
                        {
                            return;
                        }

                        // appErrors is replaced by the client validation result; nothing is lost
                        // because the status check above returned on any error. The service
                        // provider errors are then appended to this new collection.
                        appErrors = ValidateEntClient(entclientDto[0]);

                        //Validate the Can of the Service Provider
                        appErrors.addAppErrors(odowServiceLocator.getAccountService().validateServiceProvider(sessionContext.Can, sessionContext.SrvcProviderCan));

                        if (SetValidateMessage(appErrors))
                        {
                            ODAccountDto odAccountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountno);
                            // A violation flag of Y does not block the redirect: the GEN4111
                            // message goes into a new collection left in sessionContext.AppErrors,
                            // outside the local validation chain.
                            if (odAccountDto != null && odAccountDto.ViolationF == "Y")
                            {
                                appErrors = new AppErrors();
                                appErrors.addAppError(new AppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4111").getMessage(), false));
                                sessionContext.AppErrors = appErrors;
                            }
                            sessionContext.setCan(Convert.ToInt32(accountno));
                            sessionContext.setPermitAccountNo(Convert.ToInt32(accountno));
                            sessionContext.PermitCd = sessionContext.getIrpFunction();
                           // Response.Redirect with one argument ends the request by throwing
                           // ThreadAbortException, so nothing after it in this handler runs.
                           Response.Redirect("~/Permit/PermitDetails.aspx");
                        }
                    }
                    else
                    {
                        // Several matches are bound through GridPager1 as page 1 sorted by CAN
                        // ascending, matching the query, and the copy-from grid and its pager are
                        // hidden.
                        grvPermitDetails.DataSource = (object)entclientDto;
                        GridPager1.Execute((entclientDto), totalCount, 1, SortDirection.Ascending, "CAN");
                        grvPermitDetailsCF.Visible = false;
                        GridPager1.Visible = true;
                        GridPager2.Visible = false;
                    }
                }
                else
                {
                    // No match gives GEN4032, which the following SetValidateMessage displays.
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4032"));
                }
                if (SetValidateMessage(appErrors))
                {
                    return;
                }
            }
            logger.debug("Ending in PermitSearchPage.btnProceed_Click()");
        }

        /// <summary>
        /// Looks up the account by number and appends GEN4057 when its status indicator is S or I,
        /// compared without case. The collection it receives is changed and also returned. An
        /// account that is not found adds nothing.
        /// </summary>
        public AppErrors checkAccountStatus(string accountNo, AppErrors appErrors)
        {
           
            ODAccountDto odAccountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(StringUtil.ConvertToInt(accountNo));
            if (odAccountDto != null && StringUtil.equalsIgnoreCaseOr(odAccountDto.getAcStatusInd(), new string[] { "S", "I" }))
            {
                appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4057").getMessage());
            }
            return appErrors;
        }

        /// <summary>
        /// Searches earlier permits by account number, legal name and/or permit number, so that one
        /// can serve as the template for a new permit. Results come back as a DataSet. On a single
        /// hit, that permit's copy-from key is stored in the session context before the redirect.
        /// </summary>
        protected void btnCopyFrom_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitSearchPage.btnCopyFrom_Click()");
            grvPermitDetailsCF.Visible = true;
            grvPermitDetails.Visible = false;
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;

            AppErrors appErrors = new AppErrors();
            if (!sessionContext.IsInternal && odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.getPermitCd().Trim(),
                119, sessionContext.PermitSeqNbr) == null)
            {
                appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4282"));
            }
            
            if (SetValidateMessage(appErrors))
            {
                // All three boxes must be blank to fail. The third label in GEN4055 is the VCE
                // number wording for VCE permits and the page's permit number label otherwise.
                if (txtAccNo.Text.Trim() == "" &&
                    txtLegalName.Text.Trim() == "" && txtPermitNo.Text.Trim() == "")
                {
                    if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4055",
                            new string[] { Resources.Text.lblAccNo, Resources.Text.lblLegalName, Resources.Text.lblVceNo }));
                    }
                    else
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4055",
                            new string[] { Resources.Text.lblAccNo, Resources.Text.lblLegalName, lblPermitNo.Text }));
                    }
                }

                grvPermitDetailsCF.DataSource = null;
                grvPermitDetailsCF.DataBind();
                GridPager1.Visible = false;
                GridPager2.Visible = false;
            }

            // The NSC exemption check uses the typed account number whether or not the criteria
            // check failed. Its error joins the same collection, so the next SetValidateMessage
            // shows all collected messages together. Internal and external users get different
            // messages.
            EntClientDto entClientDtoTemp = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(StringUtil.ConvertToInt(txtAccNo.Text));
            //validation for NSC Exemption
            if (entClientDtoTemp != null && StringUtil.equalsIgnoreCase(entClientDtoTemp.NscExempCode, GenUtil.Util.Constants.YES) && StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.EXCEMPTION_CODE_NOT_ALLOW_PERMITS))
            {
                if (sessionContext.IsInternal)
                {
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("PERMITWEB11"));
                }
                else
                {
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4176"));
                }
            }

            if (SetValidateMessage(appErrors))
            {
                // A blank account box sends 0 to the query. Otherwise Convert.ToInt32 parses the
                // text and throws FormatException on text that is not an integer.
                int accountNumber = 0;
                if (txtAccNo.Text.Trim() != "")
                {
                    accountNumber = Convert.ToInt32(txtAccNo.Text);
                }
                DataSet dvPermitYear = new DataSet();
                string legalName = txtLegalName.Text.Trim();
                int blockSize = ODOWSettings.BlockSize;
                string permitNo = txtPermitNo.Text.Trim();
                int currentIndex = 1;
                int totalCount = -1;
                string permitCd = sessionContext.PermitCd;
                string sortExpression = "";
                if (sortExpression == "")
                {
                    sortExpression = "permit_exp_dt";
                }

                // The query starts at index 1 sorted by permit_exp_dt ascending, restricted to the
                // session PermitCd; totalCount is filled through ref.
                dvPermitYear = odowServiceLocator.getPermitService().getPermitDsForAnnualOverDimension(accountNumber, permitNo, legalName, currentIndex,
                        sortExpression, ref totalCount, permitCd, 0, blockSize, SortDirection.Ascending);
                // Only the first table is read. One row redirects, several rows go to the grid,
                // and none gives GEN4032.
                if (dvPermitYear.Tables[0] != null)
                {
                    if (dvPermitYear.Tables[0].Rows.Count == 1)
                    {
                        // Account number, year, sequence, supplement, month and permit code are
                        // all read from this single row, so the result must contain ACCOUNT_NBR,
                        // PERMIT_CCYY, SEQ_NBR, SUP_NBR, PERMIT_MM and PERMIT_CD.
                        checkAccountStatus(dvPermitYear.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString(), appErrors);
                        if (!SetValidateMessage(appErrors))
                        {
                            return;
                        }
                        EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(dvPermitYear.Tables[0].Rows[0]["ACCOUNT_NBR"]));
                        //validation for rin coveind ind must be cvor and rinpar for reg not be zero
                        if (StringUtil.equalsIgnoreCase(entClientDto.RinCoveInd, Constants.RinCvorInd.CVOR) && entClientDto.ParentRin != 0)
                        {
                            // For a CVOR client with a non-zero parent RIN, the registrant record
                            // is fetched and its name compared with the client's business name; a
                            // mismatch adds GEN4033 naming both. A null registrant skips the
                            // comparison.
                            LcsRegDto lcsRegDto = VELLENOServiceFactory.getVELLENOService().getRegistrantInfo(entClientDto.ParentRin, null, appErrors, Constants.MessageType.EROORMESSAGE);
                            if (lcsRegDto != null && !VELLENOServiceFactory.getVELLENOService().checkingwithLcssystemForBusinessName(entClientDto, lcsRegDto))
                            {
                                appErrors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages("GEN4033", new string[] { entClientDto.bussClient.BussName, lcsRegDto.Name }));
                            }
                        }
                        if (SetValidateMessage(appErrors))
                        {
                            //for violation flag
                            if (odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(Convert.ToInt32(dvPermitYear.Tables[0].Rows[0]["ACCOUNT_NBR"])).ViolationF == "Y")
                            {
                                // The violation message replaces the collection and is kept in the
                                // session context; it does not stop the redirect.
                                appErrors = new AppErrors();
                                appErrors.addAppError(new AppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4111").getMessage(), false));
                                sessionContext.AppErrors = appErrors;
                            }

                            sessionContext.setCan(Convert.ToInt32(dvPermitYear.Tables[0].Rows[0]["ACCOUNT_NBR"]));
                            sessionContext.setPermitAccountNo(Convert.ToInt32(dvPermitYear.Tables[0].Rows[0]["ACCOUNT_NBR"]));
                            sessionContext.PermitCd = sessionContext.getIrpFunction();
                            // The (short) cast unboxes the cell directly, so it succeeds only if
                            // PERMIT_CCYY arrives as a 16-bit integer. The other fields go through
                            // Convert and accept any convertible value.
                            sessionContext.CopyFrmPermitYear = (short)dvPermitYear.Tables[0].Rows[0]["PERMIT_CCYY"];
                            sessionContext.CopyFrmPermitSupSeqNbr
                                 = Convert.ToInt32(dvPermitYear.Tables[0].Rows[0]["SEQ_NBR"]);
                            sessionContext.CopyFrmPermitSupNbr
                                 = Convert.ToInt16(dvPermitYear.Tables[0].Rows[0]["SUP_NBR"]);
                            sessionContext.CopyFrmPermitMm
                                 = Convert.ToInt16(dvPermitYear.Tables[0].Rows[0]["PERMIT_MM"]);
                            sessionContext.CopyFrmPermitCd = dvPermitYear.Tables[0].Rows[0]["PERMIT_CD"].ToString();

                          Response.Redirect("~/Permit/PermitDetails.aspx");
                        }
                    }
                    else if (dvPermitYear.Tables[0].Rows.Count > 1)
                    {
                        grvPermitDetailsCF.DataSource = (object)dvPermitYear;
                        // Several rows are bound through GridPager2 and shown, and the account
                        // grid's pager is hidden.
                        GridPager2.Execute(dvPermitYear, totalCount, 1, SortDirection.Ascending, "APPLICATION_NBR");
                        grvPermitDetailsCF.Visible = true;
                        GridPager2.Visible = true;
                        GridPager1.Visible = false;
                    }
                    else
                    {
                        // The empty result is still bound so the grid drops earlier rows before it
                        // is hidden.
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4032"));
                        grvPermitDetailsCF.DataSource = (object)dvPermitYear;
                        grvPermitDetailsCF.DataBind();
                        grvPermitDetailsCF.Visible = false;
                        GridPager2.Visible = false;
                        GridPager1.Visible = false;
                    }
                }
                // Shows whatever was collected; with an empty collection ValidateAll is left as it
                // was.
                SetValidateMessage(appErrors);
            }
            logger.debug("Ending in PermitSearchPage.btnCopyFrom_Click()");
        }

        /// <summary>
        /// Redirecting to the same URL turns the postback into a fresh GET, so Page_Load runs its
        /// first-load branch again and the typed criteria and grid results are dropped.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // The shared session context's CurrentAction is cleared before control moves to the
            // main menu page.
            ODOWSettings.SessionContext.CurrentAction = "";
            GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("MainMenu"),false,false,true);
        }

        protected void btnHelp_Click(object sender, EventArgs e)
        {
        }

        protected void ValidateAll_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }

        /// <summary>
        /// Handles a pick from the account grid. The row's lblAccNo label carries the account
        /// number, which then goes through the same status check, client validation, violation flag
        /// and redirect as a single Proceed match. The label text is parsed with Convert.ToInt32,
        /// so the template must render a plain integer.
        /// </summary>
        protected void grvPermitDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;

            Label selectedAccLbl = (Label)grvPermitDetails.SelectedRow.FindControl("lblAccNo");
           
            checkAccountStatus(selectedAccLbl.Text.Trim(), appErrors);
            if (!SetValidateMessage(appErrors))
            {
                return;
            }
            EntClientDto entClientDtoTemp = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(selectedAccLbl.Text));

            appErrors = ValidateEntClient(entClientDtoTemp);

            if (SetValidateMessage(appErrors))
            {
                if (odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(Convert.ToInt32(selectedAccLbl.Text)).ViolationF == "Y")
                {
                    appErrors = new AppErrors();
                    appErrors.addAppError(new AppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4111").getMessage(), false));
                    sessionContext.AppErrors = appErrors;
                }
                sessionContext.setCan(Convert.ToInt32(selectedAccLbl.Text));
                sessionContext.setPermitAccountNo(Convert.ToInt32(selectedAccLbl.Text));
                sessionContext.PermitCd = sessionContext.getIrpFunction();

               Response.Redirect("~/Permit/PermitDetails.aspx");
            }
        }

        /// <summary>
        /// Re-runs the account search with the current criteria and rebinds the grid after
        /// PageIndexChanging has set the new page index.
        /// </summary>
        protected void grvPermitDetails_PageIndexChanged(object sender, EventArgs e)
        {
            List<EntClientDto> entclientDto = new List<EntClientDto>();
            int blockSize = ODOWSettings.BlockSize;
            int currentIndex = 1;
            int totalCount = -1;
            string sortExpression = "CAN";
            entclientDto = odowServiceLocator.getAccountService().getClientDetails(StringUtil.ConvertToInt(txtAccNo.Text.Trim()), "", 0,
               txtLegalName.Text, currentIndex, sortExpression, ref totalCount, blockSize, SortDirection.Ascending);
            grvPermitDetails.DataSource = (object)entclientDto;
            grvPermitDetails.DataBind();
        }

        protected void grvPermitDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Only the new page index is recorded here; the data reload happens in
            // PageIndexChanged.
            grvPermitDetails.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// Collects every client-level error in one pass instead of stopping at the first. The
        /// checks are: client status other than A, suspended status S for external users, a CVOR
        /// business name mismatch with the registrant system, and NSC exemption on permit types
        /// that do not allow it. A null client returns an empty collection, which
        /// SetValidateMessage treats as passing.
        /// </summary>
        private AppErrors ValidateEntClient(EntClientDto entClientDtoTemp)
        {
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // Prepare the message for the account which is not active status, should not allow to continue with permits.	

           
            ODAccountDto accStatusDto = entClientDtoTemp != null ? odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(entClientDtoTemp.can) : null;
            if (entClientDtoTemp != null)
            {
                // The status comparison ignores case, so "a" counts as active. The message
                // includes the account and the ENTCLSTS code-table description of the status.
                if (!StringUtil.equalsIgnoreCase(entClientDtoTemp.getClientStatus(), "A"))
                {
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("PERMITACC02", new string[] { entClientDtoTemp.Can1.ToString(), GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClientDtoTemp.clientStatus) }));
                }
                if ( !sessionContext.IsInternal && accStatusDto != null && accStatusDto.AcStatusInd == "S")
                {
                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4057"));
                }

                if (StringUtil.equalsIgnoreCase(entClientDtoTemp.RinCoveInd, Constants.RinCvorInd.CVOR) && entClientDtoTemp.ParentRin != 0)
                {
                    // getRegistrantInfo is passed this same collection together with an error
                    // message type.
                    LcsRegDto lcsRegDto = VELLENOServiceFactory.getVELLENOService().getRegistrantInfo(entClientDtoTemp.ParentRin, null, appErrors, Constants.MessageType.EROORMESSAGE);
                    if (lcsRegDto != null && !VELLENOServiceFactory.getVELLENOService().checkingwithLcssystemForBusinessName(entClientDtoTemp, lcsRegDto))
                    {
                        appErrors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages("GEN4033", new string[] { entClientDtoTemp.bussClient.BussName, lcsRegDto.Name }));
                    }
                }

                //validation for NSC Exemption
                if (StringUtil.equalsIgnoreCase(entClientDtoTemp.NscExempCode, GenUtil.Util.Constants.YES) && StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.EXCEMPTION_CODE_NOT_ALLOW_PERMITS))
                {
                    // Internal and external users get different messages for the same exemption
                    // case.
                    if (sessionContext.IsInternal)
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("PERMITWEB11"));
                    }
                    else
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4176"));
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Handles a pick from the copy-from grid. The copy-from key comes from hidden fields in
        /// the row template (hfCurYear, hfSeqNbr, hdfSupNbr, hdfPermitMm, hdfPermitCd), so those
        /// IDs must match the markup. FindControl returns null for a missing ID, and reading Value
        /// then throws NullReferenceException.
        /// </summary>
        protected void grvPermitDetailsCF_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;
            GridViewRow gr = grvPermitDetailsCF.SelectedRow;
            Label selectedAccLbl = (Label)gr.FindControl("lblAccNo");
            HiddenField curYear = (HiddenField)gr.FindControl("hfCurYear");
            HiddenField seqNbr = (HiddenField)gr.FindControl("hfSeqNbr");
            HiddenField supNbr = (HiddenField)gr.FindControl("hdfSupNbr");
            HiddenField permitMm = (HiddenField)gr.FindControl("hdfPermitMm");
            HiddenField permitCd = (HiddenField)gr.FindControl("hdfPermitCd");

           
            // As in the account grid, the status check runs first and returns on any error; client
            // validation then starts from a new collection.
            checkAccountStatus(selectedAccLbl.Text.Trim(), appErrors);
            if (!SetValidateMessage(appErrors))
            {
                return;
            }

            EntClientDto entClientDtoTemp = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(selectedAccLbl.Text));

            appErrors = ValidateEntClient(entClientDtoTemp);

            if (SetValidateMessage(appErrors))
            {
                //for violation flag
                if (odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(Convert.ToInt32(selectedAccLbl.Text)).ViolationF == "Y")
                {
                    appErrors = new AppErrors();
                    appErrors.addAppError(new AppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4111").getMessage(), false));
                    sessionContext.AppErrors = appErrors;
                }

                sessionContext.setCan(Convert.ToInt32(selectedAccLbl.Text));
                sessionContext.PermitCd = sessionContext.getIrpFunction();
                sessionContext.setPermitAccountNo(Convert.ToInt32(selectedAccLbl.Text));
                // The year is parsed as a 32-bit integer and then narrowed to short without a
                // range check.
                sessionContext.CopyFrmPermitYear = (short)Convert.ToInt32(curYear.Value);
                sessionContext.CopyFrmPermitSupSeqNbr = Convert.ToInt32(seqNbr.Value);
                sessionContext.CopyFrmPermitSupNbr = Convert.ToInt16(supNbr.Value);
                sessionContext.CopyFrmPermitMm = Convert.ToInt16(permitMm.Value);
                sessionContext.CopyFrmPermitCd = permitCd.Value;

                Response.Redirect("~/Permit/PermitDetails.aspx");
            }
        }

        protected void grvPermitDetailsCF_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grvPermitDetailsCF.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// Returns true when the collection holds neither errors nor messages, meaning the caller
        /// may continue. Otherwise it marks ValidateAll invalid and replaces its text with all
        /// entries, so a later call with a larger collection shows the full list. It never sets
        /// IsValid back to true.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool retFlag = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                retFlag = false;
                ValidateAll.IsValid = false;
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return retFlag;
        }

        /// <summary>
        /// Keeps a sort direction in view state across postbacks, storing Ascending on first read
        /// so the cast never meets null.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sortDirection"] == null)
                {
                    ViewState["sortDirection"] = SortDirection.Ascending;
                }
                return (SortDirection)ViewState["sortDirection"];
            }
            set { ViewState["sortDirection"] = value; }
        }

        protected void grvPermitDetails_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the column that is already sorted flips the direction held by GridPager1. A
            // different column becomes the new sort expression. Either way, the grid then reloads
            // from page 1 through OnNavigate_grvPermitDetails.
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = GridPager1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                GridPager1.ControlSortDirection = GridPager1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            OnNavigate_grvPermitDetails(GridPager1, 1);
        }

        /// <summary>
        /// Runs the account query for the requested page using the sort expression and direction
        /// held by the pager. Execute is skipped when getPermitSearch has flagged blank criteria
        /// through ValidateAll, so the cleared grid stays empty.
        /// </summary>
        protected void OnNavigate_grvPermitDetails(UserControl.GridPager sender, int navigateTo)
        {
            int numRows = -1;
            String SortExpression = sender.ControlSortExpression;
            SortDirection SortDirection = sender.ControlSortDirection;
           
            List<EntClientDto> fullPermitInfo = getPermitSearch(ref numRows, navigateTo, SortExpression, SortDirection);
            if (ValidateAll.IsValid)
            {
                GridPager1.Execute(fullPermitInfo, numRows, navigateTo, SortDirection, SortExpression);
            }
        }

        /// <summary>
        /// Returns one page of client accounts for the typed criteria, with totalCount filled by
        /// the service through ref; a blank sort expression falls back to CAN. With both boxes
        /// blank it returns an empty list. It then also clears the grid, hides both pagers and
        /// shows GEN4055.
        /// </summary>
        private List<EntClientDto> getPermitSearch(ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection)
        {
            GenUtil.Util.SessionContext oSessionContext = ODOWSettings.SessionContext;

            List<EntClientDto> entclientDto = new List<EntClientDto>();

            if (SortExpression == "")
            {
                SortExpression = "CAN";
            }
            int blockSize = ODOWSettings.BlockSize;

            AppErrors appErrors = new AppErrors();

            if (txtAccNo.Text.Trim() == "" &&
                    txtLegalName.Text.Trim() == "")
            {
                appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4055", new string[] {
					    Resources.Text.lblAccNo, Resources.Text.lblLegalName,
                        lblPermitNo.Text}));
                {
                    grvPermitDetails.DataSource = null;
                    grvPermitDetails.DataBind();
                    GridPager1.Visible = false;
                    GridPager2.Visible = false;
                    this.ValidateAll.IsValid = false;
                    SetValidateMessage(appErrors);
                }
            }
            else
            {
                entclientDto = odowServiceLocator.getAccountService().getClientDetails(StringUtil.ConvertToInt(txtAccNo.Text.Trim()), "", 0,
                  txtLegalName.Text, CurrentIndex, SortExpression, ref totalCount, blockSize, sortDirection);
            }

            return entclientDto;
        }

        protected void grvPermitDetailsCF_sorting(object sender, GridViewSortEventArgs e)
        {
            // Same toggle rule as the account grid, applied to GridPager2, followed by a reload of
            // page 1 through OnNavigate_grvPermitDetailsCF.
            if (GridPager2.ControlSortExpression == e.SortExpression)
            {
                GridPager2.ControlSortDirection = GridPager2.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager2.ControlSortExpression = e.SortExpression;
                GridPager2.ControlSortDirection = GridPager2.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            OnNavigate_grvPermitDetailsCF(GridPager2, 1);
        }

        /// <summary>
        /// Copy-from counterpart of getPermitSearch. It queries permits for the typed account,
        /// permit number and legal name under the session PermitCd, falling back to permit_exp_dt
        /// when no sort is given. With all three boxes blank it returns a DataSet with no tables,
        /// clears the copy-from grid, hides both pagers and shows GEN4055.
        /// </summary>
        private DataSet getPermitSearchDs(ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection)
        {
            GenUtil.Util.SessionContext oSessionContext = ODOWSettings.SessionContext;

            DataSet dvPermitYear = new DataSet();

            int intAccNo = StringUtil.ConvertToInt(txtAccNo.Text.Trim());
            string strPermitNo = txtPermitNo.Text.Trim();
            string strLegalName = txtLegalName.Text.Trim();
            string strPermitCD = oSessionContext.PermitCd;
            if (SortExpression == "")
            {
                SortExpression = "permit_exp_dt";
            }
            int blockSize = ODOWSettings.BlockSize;
            AppErrors appErrors = new AppErrors();

            if (txtAccNo.Text.Trim() == "" &&
                   txtLegalName.Text.Trim() == "" && txtPermitNo.Text.Trim() == "")
            {
                appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4055", new string[] {
					    Resources.Text.lblAccNo, Resources.Text.lblLegalName,
                        lblPermitNo.Text}));
                {
                    grvPermitDetailsCF.DataSource = null;
                    grvPermitDetailsCF.DataBind();
                    GridPager1.Visible = false;
                    GridPager2.Visible = false;
                    this.ValidateAll.IsValid = false;
                    SetValidateMessage(appErrors);
                }
            }
            else
            {
                dvPermitYear = odowServiceLocator.getPermitService().getPermitDsForAnnualOverDimension(intAccNo, strPermitNo, strLegalName, CurrentIndex,
                        SortExpression, ref totalCount, strPermitCD, 0, blockSize, sortDirection);
            }
            return dvPermitYear;
        }

        protected void OnNavigate_grvPermitDetailsCF(UserControl.GridPager sender, int navigateTo)
        {
            int numRows = -1;
            String SortExpression = sender.ControlSortExpression;
            SortDirection SortDirection = sender.ControlSortDirection;

            // Before querying, the pager's sort expression and this list of accepted column names
            // go to GridPager2.getSortExpressionsForGrid. The result is the sort used by both the
            // query and Execute.
            string[] sortExpressions = { "ACCOUNT_NBR", "CAN", "PERMIT_APP_STATUS", "BUS_NAME", "NSC", "PARENT_RIN", "PERMIT_CD", "PERMIT_NAME", "PERMIT_NBR", "PERMIT_STATUS", "PERMIT_CCYY", "PERMIT_EFF_DT", "PERMIT_EXP_DT3", "PERMIT_EXP_DT2", "PERMIT_EXP_DT1", "PERMIT_EXP_DT", "PERMIT_ISSUE_TS", "SRVC_LOCATION", "SUP_TYPE_IND" };
            SortExpression = GridPager2.getSortExpressionsForGrid(SortExpression, sortExpressions);

            DataSet fullPermitInfo = getPermitSearchDs(ref numRows, navigateTo, SortExpression, SortDirection);
            // As with the account grid, Execute runs only while ValidateAll is still valid, so a
            // blank-criteria result is never handed to the pager.
            if (ValidateAll.IsValid)
            {
                GridPager2.Execute(fullPermitInfo, numRows, navigateTo, SortDirection, SortExpression);
            }
        }
    }
}

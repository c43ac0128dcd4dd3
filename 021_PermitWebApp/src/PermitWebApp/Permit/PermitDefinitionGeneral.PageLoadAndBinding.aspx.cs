/*
 * Builds the general permit definition page on load and saves what the user entered. Page_Load
 * attaches browser onclick scripts to groups of checkboxes and re-applies the same enable rules on
 * the server after every postback. On first load it fills dropdowns and checkbox lists from code
 * tables, role and permit type services and the report template folder, mostly through
 * initializeComponent and the bind methods. A permit code held in the session preselects category
 * and type. btnProceed_Click validates the page, lets proceedPermit gather DTOs and grid rows into
 * one insert call, stores an uploaded PDF and redirects to the fee logic page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GenUtil.Util;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using AjaxControlToolkit;
using System.Linq;
using GenUtil.Dto.OO.Vo;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;
using GenUtil.Dto.Enterprise;


namespace PermitWebApp.Permit
{

    /// <summary>
	/// Class Name:PermitDefinitionGeneral.aspx.cs
	/// 
	/// This screen is used to Define Genral Information of Permit.
	/// </summary>
    public partial class PermitDefinitionGeneral : McsPage
    {
        #region Event Handlers

        /// <summary>
        /// Loads the UI page before it is rendered on screen/browser.
        /// </summary>
        ///
        /// <param name="sender">The object that fires the event.</param>
        /// <param name="e">represents the parameter being passed when calling this method.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering btnUpload makes it cause a full postback instead of an asynchronous one,
            // which a file upload needs. The same manager is reused at the end of Page_Load for
            // btnProceed and btnDone.
            AjaxControlToolkit.ToolkitScriptManager toolkitScriptManager = Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager;
            toolkitScriptManager.RegisterPostBackControl(this.btnUpload);
            setPageTitle(Resources.Text.ttlPermitDefinitionGeneral);

            string strEnableControls;

            // Each group is a comma-joined list of ClientIDs passed as one string to the browser
            // script. The postback block further down mirrors these same groupings, so a control
            // added to or removed from a group here must be changed there too.
            strEnableControls = this.txtNoOfAmendments.ClientID + "," + this.txtNoOfElementsForAutoIss.ClientID;
            chkAllowAmendment.Attributes.Add("OnClick", "setEnableDisable(this,'" + strEnableControls + "')");

            strEnableControls = this.txtHoldDuration.ClientID + "," + this.ddlHoldDuration.ClientID + "," + this.txtNoOftimesHold.ClientID;
            chkAllowHold.Attributes.Add("OnClick", "setEnableDisable(this,'" + strEnableControls + "')");

            strEnableControls = this.txtNoOfReplace.ClientID;
            chkAllowReplace.Attributes.Add("OnClick", "setEnableDisable(this,'" + strEnableControls + "')");

            strEnableControls = this.txtNoOfidenticalPermit.ClientID;
            chkAllowIdenticalPermits.Attributes.Add("OnClick", "setEnableDisable(this,'" + strEnableControls + "')");

            strEnableControls = this.txtTwoLane.ClientID + "," + this.txtMultiLane.ClientID;
            // Width, height and length each have a pair of checkboxes (Fillable and Hta). Each box
            // of a pair passes the other box's ClientID to setOnlyOneChacked and shares the same
            // target text boxes.
            chkWidthFillable.Attributes.Add("onclick", "setDisableEnable(this,'" + strEnableControls + "'); setOnlyOneChacked(this,'" + chkHtaWidth.ClientID + "')");
            chkHtaWidth.Attributes.Add("OnClick", "setDisableEnable(this,'" + strEnableControls + "'); setOnlyOneChacked(this,'" + chkWidthFillable.ClientID + "');");

            strEnableControls = this.txtMaxHeight.ClientID;
            chkHeightFillable.Attributes.Add("onclick", "setDisableEnable(this,'" + strEnableControls + "'); setOnlyOneChacked(this,'" + chkHtaHeight.ClientID + "')");
            chkHtaHeight.Attributes.Add("OnClick", "setDisableEnable(this,'" + strEnableControls + "'); setOnlyOneChacked(this,'" + chkHeightFillable.ClientID + "');");

            strEnableControls = this.txtMaxLoadLength.ClientID;
            chkLengthFillable.Attributes.Add("onclick", "setDisableEnable(this,'" + strEnableControls + "'); setOnlyOneChacked(this,'" + chkHtaLength.ClientID + "')");
            chkHtaLength.Attributes.Add("OnClick", "setDisableEnable(this,'" + strEnableControls + "'); setOnlyOneChacked(this,'" + chkLengthFillable.ClientID + "')");

            // chkAutoIssuance drives the two forwarding checkboxes. Each forwarding checkbox in
            // turn passes the other's ClientID to setUnCheckCheckbox.
            strEnableControls = chkForwardToHeadOffice.ClientID + "," + chkForwToThunderBay.ClientID;
            chkAutoIssuance.Attributes.Add("OnClick", "setDisableEnableCheckbox(this,'" + strEnableControls + "')");
            strEnableControls = chkForwToThunderBay.ClientID;
            chkForwardToHeadOffice.Attributes.Add("OnClick", "setUnCheckCheckbox(this,'" + strEnableControls + "')");
            strEnableControls = chkForwardToHeadOffice.ClientID;
            chkForwToThunderBay.Attributes.Add("OnClick", "setUnCheckCheckbox(this,'" + strEnableControls + "')");

            // A char is concatenated here instead of a string; the result is the same
            // comma-separated ID list.
            strEnableControls = this.txtPercentageValue.ClientID + ',' + this.txtAllowNoOfPermit.ClientID;
            chkAllowPercentageRule.Attributes.Add("OnClick", "setEnableDisable(this,'" + strEnableControls + "')");

            // Event subscriptions are not kept between requests, so the tab click handler is
            // attached on every request, postbacks included.
            this.ODOWPermitDefTab.TabClick += new ODOWPermitDefTab.TabClickDelegate(ODOWPermitDefTab_TabClick);

            logger.debug("Entering in PermitDefinitionGeneral.Page_Load()");

            // Runs on every request, postbacks included, but only while both the minimum and
            // maximum value boxes are editable.
            if (!this.txtMinValue.ReadOnly && !this.txtMaxValue.ReadOnly)
            {
                doFieldDataTypeChangeEvent();
            }
            // The scripts above only change enabling in the browser. This block sets Enabled on
            // the server from the posted checkbox states so the page comes back the way the user
            // left it. For the Fillable/Hta pairs the text boxes are enabled only when neither box
            // is checked. For example, with chkHtaWidth checked, txtTwoLane and txtMultiLane are
            // disabled.
            if (IsPostBack)
            {
                txtNoOfAmendments.Enabled = txtNoOfElementsForAutoIss.Enabled = chkAllowAmendment.Checked;
                txtHoldDuration.Enabled = ddlHoldDuration.Enabled = txtNoOftimesHold.Enabled = chkAllowHold.Checked;
                txtNoOfReplace.Enabled = chkAllowReplace.Checked;
                txtNoOfidenticalPermit.Enabled = chkAllowIdenticalPermits.Checked;
                txtPercentageValue.Enabled = txtAllowNoOfPermit.Enabled = chkAllowPercentageRule.Checked;
                chkForwardToHeadOffice.Enabled = chkForwToThunderBay.Enabled = chkAutoIssuance.Checked;
                txtTwoLane.Enabled = txtMultiLane.Enabled = !chkWidthFillable.Checked && !chkHtaWidth.Checked;
                txtMaxHeight.Enabled = !chkHeightFillable.Checked && !chkHtaHeight.Checked;
                txtMaxLoadLength.Enabled = !chkLengthFillable.Checked && !chkHtaLength.Checked;
            }
            if (!IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;

                HelpUtil.setHelpLink(btnHelp, sessionContext, "DefinitionGeneral");
                // Every file in the template folder becomes one item whose text and value are both
                // the trimmed, upper-cased file name. This runs only on first load, so items are
                // not added twice.
                foreach (string path in Directory.GetFiles(PermitServiceUtil.getReportTemplatePathForOO()))
                {
                    String filename = Path.GetFileName(path);
                    ddlPermitTemplate.Items.Add(new ListItem(filename.Trim().ToUpper(), filename.Trim().ToUpper()));
                }

                AppUtil.setDefaultButton(this.PermitDefPnl, this.btnProceed);

                SessionContext session = UtilSettings.SessionContext;

                // initialize...
                initializeComponent();

                // drop down
                List<ListItem> ListItemForall = GenServiceFactory.getCodeTableService().getCodeTableListItems("SLOADTYP");
                List<ListItem> ListItemForOnlyCarry = new List<ListItem>();
                List<ListItem> ListItemForOnlyOperate = new List<ListItem>();

                foreach(var item in ListItemForall)
                {
                    ListItem li = new ListItem();
                    li.Text = item.Text;
                    li.Value = item.Value;
                    ListItemForOnlyCarry.Add(li);

                    li = new ListItem();
                    li.Text = item.Text;
                    li.Value = item.Value;
                    ListItemForOnlyOperate.Add(li);
                }
                chklistSinglLoads.Items.Clear();
                chklistSinglLoads.Items.AddRange(ListItemForall.ToArray());

                chklistSinglLoadsCarry.Items.Clear();
                chklistSinglLoadsCarry.Items.AddRange(ListItemForOnlyCarry.ToArray());

                chklistSinglLoadsOperate.Items.Clear();
                chklistSinglLoadsOperate.Items.AddRange(ListItemForOnlyOperate.ToArray());
                // Set/Unset Max length
                if (ddlDuration.SelectedValue.Trim().Equals("D"))
                {
                    txtDuration.Text = "";
                    txtDuration.MaxLength = 3;
                    chkAllowRenewal.Enabled = true;
                }
                else if (ddlDuration.SelectedValue.Trim().Equals("N"))
                {
                    chkAllowRenewal.Enabled = false;
                }
                else
                {
                    txtDuration.Text = "";
                    txtDuration.MaxLength = 4;
                    chkAllowRenewal.Enabled = true;
                }

                // When the session carries a permit code, that type is preselected. Its change
                // handler is then called directly with a placeholder sender and null args, so that
                // handler must not rely on either.
                if (session.getPermitCd().ToString() != "")
                {
                    ddlPermitType.SelectedValue = session.getPermitCd();
                    PermitTypeDdl_SelectedIndexChanged(new object(), null);
                }
                // The tab is selected first. The tab action calls then run in this order with the
                // same session.
                OdowPermitDefTabAction OdowPermitDefTabAction = new OdowPermitDefTabAction();
                this.ODOWPermitDefTab.Select("PermitDefGeneral", session.IrpFunction);
                var pageName = "PermitDefGeneral";
                OdowPermitDefTabAction.GetNextLocation(session, pageName);
                OdowPermitDefTabAction.setTabAction(session);
                OdowPermitDefTabAction.DoShowHide(this.ODOWPermitDefTab, session);
            }
            // Runs on every request, so focus returns to the category dropdown after each
            // postback.
            ddlPermitCategory.Focus();
            
            // btnProceed must cause a full postback because its click handler reads the fuAppForm
            // upload.
            toolkitScriptManager.RegisterPostBackControl(this.btnProceed);
            toolkitScriptManager.RegisterPostBackControl(this.btnDone);

            // Registered through ScriptManager, so the script is also emitted on asynchronous
            // postbacks and runs once the document is ready.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForDDL", "$(document).ready(function () {badFixSelectBoxDataWidthIE();});", true);
            logger.debug("Ending of PermitDefinitionGeneral.Page_Load()");
        }
        protected void Page_PreRender(object sender, EventArgs e)
        {
        }
        #endregion

        #region Other Private Methods

        private void ODOWPermitDefTab_TabClick(object LinkButton, string CommandName)
        {
        }

        private void initializeComponent()
        {
            // The category change handler runs with null arguments right after category binding.
            // bindPermitTypeDdl must come after both, because it looks up types by the selected
            // category.
            this.bindPermitCategoryDdl();
            this.PermitCategoryDdl_SelectedIndexChanged(null, null);
            this.bindPermitTypeDdl();
            this.bindFieldTypeDdl();
            this.bindFieldStatusDdl();
            this.bindFieldDataTypeDdl();
            this.bindPermitStatusDdl();

            this.FillScreens();
            this.FillSections();

            // These inputs start disabled. Their checkbox-driven state is restored on postbacks by
            // the block in Page_Load.
            this.txtNoOfAmendments.Enabled = false;
            this.txtNoOfElementsForAutoIss.Enabled = false;
            this.txtHoldDuration.Enabled = false;
            this.ddlHoldDuration.Enabled = false;
            this.txtNoOftimesHold.Enabled = false;
            this.txtNoOfReplace.Enabled = false;
            this.txtNoOfCertificate.Enabled = false;
            chkPayment.Enabled = false;
            this.txtNoOfidenticalPermit.Enabled = false;
            this.txtPercentageValue.Enabled = false;
            this.txtAllowNoOfPermit.Enabled = false;
            this.btnUpdateField.Enabled = false;
            this.BindSpecialField(null);
            this.ClearSpecialField();
            this.BindDocCollectionGridAll(null);
            this.bindDocType();
            this.bindRoles();

            this.bindGenSvcPermitName();
            tdGenSvcPermitName1.Visible = false;
            tdGenSvcPermitName2.Visible = false;
            tdGenSvcPermitName3.Visible = false;
            // Hides column index 2 of gvDocuments and column 3 of gvAuthMvrOf. These indexes
            // follow the grids' column order in the markup.
            gvDocuments.Columns[2].Visible = false;
            gvAuthMvrOf.Columns[3].Visible = false;
            trPermitNameAuthMvrOf.Visible = false;
        }

        /// <summary>
        /// Splits the code table into entries whose TableCode appears in OTHER_GEN_SVC_PERMIT_NAME
        /// and the rest. Each of the two dropdowns is filled with the regular entries first (last
        /// flag true) and then the other entries (last flag false).
        /// </summary>
        private void bindGenSvcPermitName()
        {
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("GENPMTNM");
            List<CodeTableDto> otherList = sorted.Where(a => ODOWConstants.OTHER_GEN_SVC_PERMIT_NAME.Any(b => b == a.TableCode)).ToList();
            sorted = sorted.Where(a => !ODOWConstants.OTHER_GEN_SVC_PERMIT_NAME.Any(b => b == a.TableCode)).ToList();
            AppUtil.fillDropdownlistWithoutCode(ddlPermitName, sorted, false, true);
            AppUtil.fillDropdownlistWithoutCode(ddlPermitName, otherList, false, false);
            AppUtil.fillDropdownlistWithoutCode(ddlPermitNameAuthMvtOf, sorted, false, true);
            AppUtil.fillDropdownlistWithoutCode(ddlPermitNameAuthMvtOf, otherList, false, false);
        }

        /// <summary>
        /// Same split as bindGenSvcPermitName, using OTHER_Document. The listed document types are
        /// filled into ddlDocType after the regular ones.
        /// </summary>
        private void bindDocType()
        {
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OODOCTYP");
            List<CodeTableDto> otherList = sorted.Where(a => ODOWConstants.OTHER_Document.Any(b => b == a.TableCode)).ToList();
            sorted = sorted.Where(a => !ODOWConstants.OTHER_Document.Any(b => b == a.TableCode)).ToList();
            AppUtil.fillDropdownlistWithoutCode(ddlDocType, sorted, false, true);
            AppUtil.fillDropdownlistWithoutCode(ddlDocType, otherList, false, false);
        }

        private void bindRoles()
        {
            // Empty strings are passed as both inquiry arguments. Each role becomes one item with
            // its RoleName as both text and value, and duplicate names are kept.
            List<MvRoleDto> mvRolesList = GenServiceFactory.getMvRoleService().getMvRoleDtoListForInquiry("", "");
            ddlRoles.Items.Clear();
            ddlRoles.Items.Add(""); // Inserting a blank dropdown value
            foreach (MvRoleDto vo in mvRolesList)
            {
                ddlRoles.Items.Add(new ListItem(vo.RoleName, vo.RoleName));
            }
        }

        private void bindPermitTypeDdl()
        {
            SessionContext session = UtilSettings.SessionContext;
            ddlPermitType.Items.Clear();
            // After Items.Clear, the "N" (new) entry added first becomes the selection. This is
            // why the status check below forces ACTIVATE and locks the dropdown.
            ddlPermitType.Items.Add(new ListItem(Resources.Text.lblNew, "N"));
            // The category's code table entry provides the value from getTableE that filters the
            // permit type list.
            CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("OOPMTCAT", ddlPermitCategory.SelectedValue.Trim());
            List<CdPermitTypesDto> PermitTypesDtoList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoListCategory(ODOWSettings.BaseJuris, codeTableDto.getTableE(), 101);            
            if (PermitTypesDtoList != null)
            {
                foreach (CdPermitTypesDto dto in PermitTypesDtoList)
                {
                    // French preference shows the French name
                    ddlPermitType.Items.Add(new ListItem(session.UserLanguagePref.Equals(GenUtil.Util.Constants.LanguagePreferences.FRENCH) ? dto.PermitNameFr : dto.getPermitName().Trim(), dto.getPermitCd().Trim()));
                }                
            }
            if (ddlPermitType.SelectedValue.Trim().Equals("N"))
            {
                ddlPermitStatus.SelectedValue = ODOWConstants.Status.ACTIVATE;
                ddlPermitStatus.Enabled = false;
            }
            PermitTypeDdl_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// When the session holds a permit code, the category is taken as its first two characters.
        /// For example, a code starting "SV" selects category "SV".
        /// </summary>
        private void bindPermitCategoryDdl()
        {
            SessionContext session = UtilSettings.SessionContext;
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTCAT");
            AppUtil.fillDropdownlistWithoutCode(ddlPermitCategory, sorted, false, true);
            if (StringUtil.isNotBlank(session.getPermitCd()))
            {
                string perCat = session.getPermitCd().Substring(0, 2);
                ddlPermitCategory.SelectedValue = perCat;
            }
            setPermitCDFromPermitCategory(ddlPermitCategory.SelectedValue.Trim());
        }

        private void bindFieldTypeDdl()
        {
           
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OSPFTYPE");
            AppUtil.fillDropdownlistWithoutCode(ddlFieldType, sorted, false, true);
        }

        private void bindFieldStatusDdl()
        {
            
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OSPFSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlFieldStatus, sorted, false, true);
        }

        private void bindFieldDataTypeDdl()
        {
            
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OSPFDTYP");
            // Unlike the other field dropdowns, this one passes true as the third argument of
            // fillDropdownlistWithoutCode.
            AppUtil.fillDropdownlistWithoutCode(ddlFieldDataType, sorted, true, true);
        }

        private void bindDurationDdl()
        {
            
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OPDDUR");
            // Code "A" and btnAdvanceDuration are only available for category "SV". For any other
            // category, "A" is removed from the list and the button is hidden.
            if (ddlPermitCategory.SelectedValue != "SV")
            {
                sorted = sorted.Where(a => a.TableCode != "A").ToList();
                btnAdvanceDuration.Visible = false;
            }
            else
            {
                btnAdvanceDuration.Visible = true;
            }
            AppUtil.fillDropdownlistWithoutCode(ddlDuration, sorted, false, true);
            ddlDuration.SelectedIndex = 0;
            // Remove the Specific and Advanced options from the hold duration dropdown box
            sorted = sorted.Where(a => a.TableCode != "M" 
            && a.TableCode != "N" 
            && a.TableCode != "T" 
            && a.TableCode != "A").ToList();

            AppUtil.fillDropdownlistWithoutCode(ddlHoldDuration, sorted, false, true);
        }

        private void bindPermitStatusDdl()
        {
            
            List<CodeTableDto> sorted = GenServiceFactory.getCodeTableService().getAllCodeTable("OPMTSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlPermitStatus, sorted, false, true);
        }
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDefinitionGeneral.btnProceed_Click()");

            // Errors from validateAll and from validateCheck are collected into one AppErrors
            // before any message is shown.
            AppErrors appErrors = new AppErrors();
            this.validateAll(appErrors, false);
            appErrors.addAppErrors(validateCheck());

            this.SetValidateMessage(appErrors);

            // The save, the upload and the redirect happen only when Page.IsValid holds after
            // SetValidateMessage has run.
            if (Page.IsValid)
            {
                // Passing false marks the definition as not complete. The database insert happens
                // before the file is saved, so a failed SaveAs leaves the definition already
                // stored.
                this.proceedPermit(false);
                SessionContext sessionContext1 = ODOWSettings.SessionContext;
                int screenId = 1;
                sessionContext1.CurrentScreen = screenId;
                string fileName = System.IO.Path.GetFileName(this.fuAppForm.FileName);
                string ext = System.IO.Path.GetExtension(fileName);
                    // Only a non-empty file name with a .pdf extension, in any case, is saved. For
                    // example, "Form.PDF" is stored and "form.docx" is silently ignored.
                    if (fileName != "" && string.Equals(ext, ".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!Directory.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath))
                        {
                            Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath);
                        }
                        // The folder constant and file name are joined without a separator, so the
                        // constant must end with a path separator. A file with the same name is
                        // overwritten.
                        string fileSaveWithPath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + fileName;
                        this.fuAppForm.SaveAs(fileSaveWithPath);
                    }
                // Response.Redirect ends the response, so the closing log line below is reached
                // only when validation fails.
                Response.Redirect("PermitDefinitionFeeLogic.aspx");
            }

            logger.debug("Ending of PermitDefinitionGeneral.btnProceed_Click()");
        }

        private void proceedPermit(bool IscompleteDefinition)
        {

            // The session permit code is updated from the text box before the insert, so later
            // pages see the code just entered.
            SessionContext sessionContext = ODOWSettings.SessionContext;
            sessionContext.setPermitCd(this.txtPermitCode.Text.Trim());
            // Update General Info
            CdPermitTypesDto cdPermitTypesDto = this.getPermitTypesDto();
            List<CdPermitDefinitionDto> cdPermitDefinitionDtoList = this.getPermitDefDtoList();
            // Special field rows with a blank field name, screen ID or user control ID are dropped
            // before saving.
            List<SpecialFieldDtoVO> specialFieldList = GetRowsFromSpecialFieldGrid(false).Where(b => b.FieldName.Trim() != string.Empty 
                && b.ScreenIdString.Trim() != string.Empty 
                && b.UserControlIdString.Trim() != string.Empty).ToList();
            List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoList = this.GetRowsFromDocumentCollectionGrid(false);
            List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtvoList = this.GetRowsFromLoadDetailsGrid(false);

            // Both definition rows are added only when both lists are non-null. Each is added at
            // most once, however many load chart rows carry the flag, and the "Yes" check ignores
            // case.
            if (cdPermitDefinitionDtoList != null && mcsPermitLoadChartDtvoList != null)
            {
                // A007	Permit Stackable	Yes	Stackable Permit	154
                if (mcsPermitLoadChartDtvoList.Any(a => StringUtil.equalsIgnoreCase(a.WeightSpcOnly, GenUtil.Util.Constants.YES)))
                {
                    cdPermitDefinitionDtoList.Add(getCdPermitDefinitionDto(154, "Y"));
                }
                // A004	Special Carry Weight For Enhanced Plate Only	Yes	Special Carry Weight Enhanced Plate Only	147
                if (mcsPermitLoadChartDtvoList.Any(a => StringUtil.equalsIgnoreCase(a.WeightEnhOnly, GenUtil.Util.Constants.YES)))
                {
                    cdPermitDefinitionDtoList.Add(getCdPermitDefinitionDto(147, "Y"));
                }
            }          
            
            // General info, definition rows, special fields, documents and load chart rows all go
            // to the service in a single insert call, with the completeness flag passed through
            // unchanged.
            PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().insertCdPermitDefinition(
                sessionContext, cdPermitTypesDto, cdPermitDefinitionDtoList
                , specialFieldList
                , mcsPermitDefDocDtoList, mcsPermitLoadChartDtvoList, IscompleteDefinition);
        }

        private CdPermitTypesDto getPermitTypesDto()
        {
            // Set up permit type dto: New
            CdPermitTypesDto cdPermitTypesDto = new CdPermitTypesDto();
            cdPermitTypesDto.setPermitCd(this.txtPermitCode.Text.Trim());
            cdPermitTypesDto.setPermitName(this.txtPermitNameEn.Text.Trim());
            cdPermitTypesDto.PermitNameFr = this.txtPermitNameFr.Text.Trim();
            cdPermitTypesDto.setPermitDesc(this.txtPermitDesc.Text.Trim());
            // Blank effective or expiry dates become DateTime.MinValue; other text goes through
            // StringUtil.ConvertToDateTime. All text values are trimmed before they are stored.
            cdPermitTypesDto.setPermitEffDt(this.txtEffDate.Text.Trim() == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtEffDate.Text.Trim()));
            cdPermitTypesDto.setPermitExpDt(this.txtExpDate.Text.Trim() == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtExpDate.Text.Trim()));
            cdPermitTypesDto.setPermitStatInd(this.ddlPermitStatus.SelectedValue.Trim());
            return cdPermitTypesDto;
        }
        #endregion Event Handlers
    }
}

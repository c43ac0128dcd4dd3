/*
 * Shows a read-only view of a permit type's general definition inside a web user control. On the
 * first request it fills the load-type check lists, runs the category handler to lay out panels
 * and grid columns, and, when PermitCode is set, calls GetPermitDetails. GetPermitDetails clears
 * every field, then loads the permit type record and its list of definition properties.
 * FillAllDetails maps each property row onto a control by property id, then binds the document,
 * load chart, special field, exempt authorization and role grids. The lazily loaded LoadPanelType
 * decides which load panels, column headers and code tables apply, and it reads PermitCode and
 * PermitSeqNbr, so those must be set before its first read.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using Resources;
#endregion

namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionGeneralView : System.Web.UI.UserControl
    {
        #region Variable Declaration

        /// <summary>
        /// A single logger shared by every instance of the control; in this control it is used only
        /// for the entry and exit traces in Page_Load.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDefinitionGeneralView));
        /// <summary>
        /// Per-instance cache behind LoadPanelType. An empty string means not loaded yet, so when
        /// the service returns no row or an empty value the lookup runs again on every read.
        /// </summary>
        private string _loadPanelType = string.Empty;

        #endregion

        #region Property

        /// <summary>
        /// Backing store for StatusList, keyed by the code-table value with the display text as the
        /// dictionary value. It is filled lazily by the StatusList getter, not here.
        /// </summary>
        private static readonly Dictionary<string, string> StatusDictionary = new Dictionary<string, string>();
        /// <summary>
        /// This static member provides access to the list of popularly used status codes. It could be used by callers from
        /// different assemblies.
        /// </summary>
        public static Dictionary<string, string> StatusList
        {
            get
            {
                // The dictionary is static and filled once on the first read, then shared by all
                // requests and callers. It is not refilled if the code table changes. It is filled
                // under a lock, so two threads reading it while it is still empty fill it once.
                lock (StatusDictionary)
                {
                if (StatusDictionary.Count == 0)
                {
                    // A DropDownList that is never rendered lets the shared fill helper turn the
                    // OSPFSTS code-table rows into value and text pairs, which are then copied
                    // into the dictionary. A value that appeared twice among the items would make
                    // Dictionary.Add throw.
                    DropDownList ddlStatus = new DropDownList();
                    List<CodeTableDto> statusCdTbldtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.OSPFSTS);
                    AppUtil.fillDropdownlistWithoutCode(ddlStatus, statusCdTbldtoList, false, true);
                    foreach (ListItem li in ddlStatus.Items)
                        StatusDictionary.Add(li.Value, li.Text);
                }
                }

                return StatusDictionary;
            }
        }

        private static readonly string OtherLoadCode = "OTR";

        /// <summary>
        /// PermitCode and PermitSeqNbr identify the permit type this control shows. Set them before
        /// LoadPanelType is first read, because its cached value is not refreshed when they change
        /// later.
        /// </summary>
        public string PermitCode { get; set; }
        public int PermitSeqNbr { get; set; }

        /// <summary>
        /// Fetches the Perm_LoadDim_Panel_Type definition property for PermitCode and PermitSeqNbr
        /// under the base jurisdiction and keeps its value. A missing row gives an empty string.
        /// The result is compared with the LoadPanel1, LoadPanel2 and LoadPanel3 constants
        /// throughout the control.
        /// </summary>
        public string LoadPanelType
        {
            get
            {
                if (StringUtil.isEmpty(_loadPanelType))
                {
                    CdPermitDefinitionDto cdPermitDefinitonDto = odowServiceLocator
                        .getCdPermitDefinitionService()
                        .getCdPermitDefinitionDto(ODOWSettings.BaseJuris
                                                 , PermitCode
                                                 , (int) ODOWConstants.OdowSYSCOP.Perm_LoadDim_Panel_Type
                                                 , PermitSeqNbr);
                    _loadPanelType = cdPermitDefinitonDto == null ? string.Empty : cdPermitDefinitonDto.PropertyValue;
                }

                return _loadPanelType;
            }
        }
        #endregion

        /// <summary>
        /// Setup runs only on the first request. On postbacks the only work done here is
        /// registering the client startup script again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDefinitionGeneral.Page_Load()");
            if (!IsPostBack)
            {
                SessionContext sc = UtilSettings.SessionContext;
                initializeComponent();                
                // The SLOADTYP code table supplies the items for all three single-load check
                // lists.
                List<ListItem> listItems = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItems(CodeTableConstant.SLOADTYP);
                List<ListItem> towLoadList = new List<ListItem>();
                List<ListItem> operateLoadList = new List<ListItem>();
                //trying to prevent single items being associated with all load panel types
                //or all load panels showing the same item list.
                foreach (ListItem listItem in listItems)
                {
                    // Separate ListItem objects are needed because Selected is stored on the item
                    // itself. If one instance were added to several lists, ticking it in one list
                    // from FillAllDetails would tick it in all of them.
                    ListItem ccLoadListItem = new ListItem();
                    ccLoadListItem.Text = listItem.Text;
                    ccLoadListItem.Value = listItem.Value;
                    towLoadList.Add(ccLoadListItem);
                    ListItem cvLoadListItem = new ListItem();
                    cvLoadListItem.Text = listItem.Text;
                    cvLoadListItem.Value = listItem.Value;
                    operateLoadList.Add(cvLoadListItem);
                }

                // Clearing before AddRange leaves each list holding exactly the code-table items.
                // The original items go into chklistSinglLoads and the copies go into the carry
                // and operate lists.
                chklistSinglLoads.Items.Clear();
                chklistSinglLoads.Items.AddRange(listItems.ToArray());

                chklistSinglLoadsCarry.Items.Clear();
                chklistSinglLoadsCarry.Items.AddRange(towLoadList.ToArray());

                chklistSinglLoadsOperate.Items.Clear();
                chklistSinglLoadsOperate.Items.AddRange(operateLoadList.ToArray());

                // The D branch and the final else branch do the same thing: they clear the
                // duration count and enable renewal. Unit N, marked Season, keeps the count and
                // disables renewal.
                if (ddlDuration.Value.Trim().Equals("D"))
                {
                    txtDuration.Text = "";
                    chkAllowRenewal.Enabled = true;
                }
                else if (ddlDuration.Value.Trim().Equals("N")) // Season
                {
                    chkAllowRenewal.Enabled = false;
                }
                else
                {
                    txtDuration.Text = "";
                    chkAllowRenewal.Enabled = true;
                }

                //Refecting permit's Extending Screen
                if (StringUtil.isNotBlank(PermitCode))
                {
                    // GetPermitDetails clears the fields first, so it overwrites the duration text
                    // set above. It does not change the enabled state of chkAllowRenewal.
                    GetPermitDetails(PermitCode, PermitSeqNbr);
                }
            }

            // Registered on every request, postbacks included, so the select-width script runs
            // after each page render. The fixed key stops the same script from being added twice
            // to one page.
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScriptForDDL",
                "$(document).ready(function () {badFixSelectBoxDataWidthIE();});", true);

            logger.debug("Ending of PermitDefinitionGeneral.Page_Load()");
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
        }

        #region for Permit Duplication mode
        /// <summary>
        ///  Fills all details of the given permit.
        /// </summary>
        /// <param name="permitCode"></param>
        /// <param name="permitSeqNbr"></param>
        public void fillAllDetails(string permitCode, int permitSeqNbr)
        {
            // The properties are set first so that LoadPanelType, which the category handler
            // reads, can use this permit when no panel type has been cached yet.
            PermitCode = permitCode;
            PermitSeqNbr = permitSeqNbr;
            ddlPermitType.Text = permitCode;
            // The category is the first two characters of the permit code; for example, AN05 gives
            // AN. A code shorter than two characters makes Substring throw.
            string categoryCode_Temp = permitCode.Substring(0, 2);
            ddlPermitCategory.Value = categoryCode_Temp;
            // The category handler lays out panels and columns for the new category and writes a
            // proposed next code into txtPermitCode. GetPermitDetails then replaces that code with
            // the loaded permit's own code.
            PermitCategoryDdl_SelectedIndexChanged(null, null);
            GetPermitDetails(permitCode, permitSeqNbr);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the first-load state. It runs the category handler for the category currently
        /// selected, disables the count boxes and the payment flag, and binds the special field,
        /// document and load grids with nothing. It also hides the TC-only columns, which
        /// GetPermitDetails shows again for codes listed in GenericSVC.
        /// </summary>
        private void initializeComponent()
        {
            PermitCategoryDdl_SelectedIndexChanged(null, null);
            txtNoOfAmendments.Enabled = false;
            txtNoOfElementsForAutoIss.Enabled = false;
            txtHoldDuration.Enabled = false;
            txtNoOftimesHold.Enabled = false;
            txtNoOfReplace.Enabled = false;
            txtNoOfCertificate.Enabled = false;
            chkPayment.Enabled = false;

            txtNoOfidenticalPermit.Enabled = false;
            txtPercentageValue.Enabled = false;
            txtAllowNoOfPermit.Enabled = false;

            BindSpecialField(null);
            BindDocCollectionGridAll(null);
            BindLoadDetailsGridAll(null);
            //Make visible only for SV permits i.e for TC permits
            gvDocuments.Columns[1].Visible = false;
            gvAuthMvrOf.Columns[2].Visible = false;
        }

        private CdPermitDefinitionDto getCdPermitDefinitionDto(int propID, string propValue)
        {
            return new CdPermitDefinitionDto()
            {
                PropertyId = propID,
                PropertyValue = propValue
            };
        }

        /// <summary>
        /// Resets the view and refills it for one permit code and sequence number. When no permit
        /// type record is found, only the category, the code, the English name box and the TC
        /// column visibility are set, and everything else stays cleared.
        /// </summary>
        protected void GetPermitDetails(string permitCode, int permitSeqNbr)
        {
            // Clearing first keeps most values from a previously shown permit out of the new one.
            // FillAllDetails writes only the fields that have a matching property row, so anything
            // it does not write stays at its cleared state.
            doClearAllDetails();

            string categoryCode_Temp = permitCode.Substring(0, 2);
            ddlPermitCategory.Value = categoryCode_Temp;
            // The English name box gets the code here. FillAllDetails replaces it with the
            // record's own name when the record exists.
            txtPermitNameEn.Text = permitCode;
            txtPermitCode.Text = permitCode;
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator
                .getCdPermitTypesService()
                .getCdPermitTypesDto(ODOWSettings.BaseJuris
                                    , txtPermitCode.Text
                                    , permitSeqNbr
                                    );
            // The French name is blank when no record exists; when one does, FillAllDetails sets
            // it again from the same record.
            txtPermitNameFr.Text = cdPermitTypesDto != null ? cdPermitTypesDto.PermitNameFr : "";

            if (cdPermitTypesDto != null)
            {
                if (cdPermitTypesDto.TransStatusInd == ODOWConstants.Status.PENDING)
                {
                    AppErrors appErrors = new AppErrors();
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4045"));
                }
                FillAllDetails(cdPermitTypesDto);
            }

            //set Document & ExemptAuthorization grid to visible if it is TC permit

            if (ODOWSettings.GenericSVC.Split(',').Contains(txtPermitCode.Text.Trim()))
            {
                gvDocuments.Columns[1].Visible = true;
                gvAuthMvrOf.Columns[2].Visible = true;
            }
        }

        private void setPermitCDFromPermitCategory(string permitCategory)
        {
            // Proposes the next code in a category from the highest existing code. The two
            // characters at positions 2 and 3 are read as a number and incremented. For example, a
            // maximum of AN07 gives AN08, and AN99 gives AN100, because the 00 format only sets a
            // minimum width.
            string maxPermitCdString = odowServiceLocator.getCdPermitTypesService().getMaxPermitCode(ODOWSettings.BaseJuris, permitCategory);

            string permitCdNewString = "";
            if (StringUtil.isNotBlank(maxPermitCdString))
            {
                //Permit Code and Permit Code numeric part are different
                permitCdNewString = permitCategory + (Convert.ToInt32(maxPermitCdString.Substring(2, 2)) + 1).ToString("00");
            }
            else
            {
                //In case of NONE, though not required, add first permit starting 
                permitCdNewString = permitCategory + "01";
            }

            // The proposed code is only shown. Nothing in this control saves it.
            txtPermitCode.Text = permitCdNewString;
        }

        /// <summary>
        /// Returns the view to an empty state. Text fields go blank, yes/no fields go to NO, the
        /// count boxes are disabled, the grids are bound empty, the load items are deselected, and
        /// the TC-only columns and the authorization and role panels are hidden. GetPermitDetails
        /// calls this before every load.
        /// </summary>
        private void doClearAllDetails()
        {
            txtPermitNameEn.Text = "";
            txtPermitNameFr.Text = "";
            txtPermitDesc.Text = "";
            txtEffDate.Text = "";
            txtExpDate.Text = "";
            ddlPermitStatus.Text = "";
            ddlPermitCategory.Value = "";
            txtDuration.Text = "";
            ddlDuration.Value = "";
            txtStaleDatedApplications.Text = "";
            ddlPermitTemplate.Text = "";
            chkPrintOnSecurePaper.Text = Constants.NO;
            chkPrintOnSecurePaperForAmend.Text = Constants.NO;
            chkAllowRenewal.Text = Constants.NO;
            chkAllowAmendment.Text = Constants.NO;

            txtNoOfAmendments.Text = "";
            txtNoOfElementsForAutoIss.Text = "";
            chkAllowReplace.Text = Constants.NO;
            txtNoOfReplace.Text = "";
            chkAllowCancellation.Text = Constants.NO;
            chkAllowHold.Text = Constants.NO;
            txtHoldDuration.Text = "";
            ddlHoldDuration.Text = "";
            txtNoOftimesHold.Text = "";
            chkAllowIdenticalPermits.Text = Constants.NO;
            txtNoOfidenticalPermit.Text = string.Empty;
            chkAllowPercentageRule.Text = "";
            txtPercentageValue.Text = string.Empty;
            txtAllowNoOfPermit.Text = string.Empty;
            chkAllowVehEvlConfNo.Text = Constants.NO;
            chkRunBridgeFormula.Text = Constants.NO;
            chkSVC.Text = Constants.NO;
            chkRouting.Text = Constants.NO;
            chkSelfIssuance.Text = Constants.NO;
            chkAutoIssuance.Text = Constants.NO;
            chkForwardToHeadOffice.Text = Constants.NO;
            chkForwToThunderBay.Text = Constants.NO;
            chkAutoIssuanceRenwl.Text = Constants.NO;
            chkAutoIssuanceRepl.Text = Constants.NO;
            chkAllowFleetPermit.Text = Constants.NO;
            txtNoOfCertificate.Text = "";
            chkPayment.Text = Constants.NO;
            // These count boxes are disabled again because the view only displays values and does
            // not let them be edited.
            txtNoOfAmendments.Enabled = false;
            txtNoOfElementsForAutoIss.Enabled = false;
            txtHoldDuration.Enabled = false;
            txtNoOftimesHold.Enabled = false;
            txtNoOfReplace.Enabled = false;
            txtNoOfCertificate.Enabled = false;
            BindSpecialField(null);
            BindDocCollectionGridAll(null);
            BindLoadDetailsGridAll(null);
            // The load items are deselected rather than removed, because the lists are filled once
            // on the first request and reused for every permit shown afterwards.
            foreach (ListItem item in chklistSinglLoads.Items)
            {
                item.Selected = false;
            }
            foreach (ListItem item in chklistSinglLoadsCarry.Items)
            {
                item.Selected = false;
            }
            foreach (ListItem item in chklistSinglLoadsOperate.Items)
            {
                item.Selected = false;
            }
            // Binding a null data source empties the grid. Column 1 of gvDocuments and column 2 of
            // gvAuthMvrOf are hidden again until GetPermitDetails finds a TC code.
            gvDocuments.DataSource = null;
            gvDocuments.DataBind();
            gvDocuments.Columns[1].Visible = false;
            gvAuthMvrOf.DataSource = null;
            gvAuthMvrOf.DataBind();
            gvAuthMvrOf.Columns[2].Visible = false;
            pnlAuthMvtOfGrid.Visible = false;
            chkAllowNoOfLoads.Text = Constants.NO;
            gvUserRoles.DataSource = null;
            gvUserRoles.DataBind();
            pnlRolesMvtOfGrid.Visible = false;
        }

        /// <summary>
        /// Copies one permit type record and its definition properties into the controls. Names,
        /// code, description and dates come straight from the record. Every other field comes from
        /// the property list, matched on property id. The related grids are then bound from their
        /// own services.
        /// </summary>
        private void FillAllDetails(CdPermitTypesDto cdPermitTypesDto)
        {
            SessionContext sc = UtilSettings.SessionContext;
            // Section-One : Permit-Information
            // =============================================================================================================
            // permit-name permit-name-fr permit-cd are primary-keys
            txtPermitNameEn.Text = cdPermitTypesDto.getPermitName();
            txtPermitNameFr.Text = cdPermitTypesDto.PermitNameFr;
            txtPermitCode.Text = cdPermitTypesDto.getPermitCd();
            txtPermitDesc.Text = cdPermitTypesDto.getPermitDesc();
            // DateTime.MinValue marks an unset date and is shown as blank; any other date goes
            // through StringUtil.DateToString.
            txtEffDate.Text = cdPermitTypesDto.getPermitEffDt() == DateTime.MinValue ? "" : StringUtil.DateToString(cdPermitTypesDto.getPermitEffDt());
            txtExpDate.Text = cdPermitTypesDto.getPermitExpDt() == DateTime.MinValue ? "" : StringUtil.DateToString(cdPermitTypesDto.getPermitExpDt());
            List<CodeTableDto> durationCdList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.OPDDUR);
            List<CodeTableDto> permitStatusCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.OPMTSTS);
            // A language preference of F selects the French column TableF of a code table, and any
            // other preference selects the English TableE. The same rule is used for every
            // localized lookup in this control.
            if (sc.UserLanguagePref.Equals("F"))
            {
                ddlPermitStatus.Text = permitStatusCdTableDtoList.Where(t => StringUtil.equalsIgnoreCase(t.TableCode, cdPermitTypesDto.getPermitStatInd())).FirstOrDefault().TableF;
                //According to the Jira Ticket-514, we need to remove permit code from permit type drop down before that it was adding both code and type in the drop down
                ddlPermitType.Text = cdPermitTypesDto.PermitNameFr;
            }
            else
            {
                ddlPermitStatus.Text = permitStatusCdTableDtoList.Where(t => StringUtil.equalsIgnoreCase(t.TableCode, cdPermitTypesDto.getPermitStatInd())).FirstOrDefault().TableE;
                //According to the Jira Ticket-514, we need to remove permit code from permit type drop down before that it was adding both code and type in the drop down
                ddlPermitType.Text = cdPermitTypesDto.PermitName;
            }

            // Property rows for the record's jurisdiction, code and sequence number. Each row
            // carries one property id and a string value.
            List<CdPermitDefinitionDto> cdPermitDefinitionDtoList = odowServiceLocator
                .getCdPermitDefinitionService()
                .getCdPermitDefinitionDtoList(cdPermitTypesDto.getBaseJur()
                                             , cdPermitTypesDto.getPermitCd()
                                             , cdPermitTypesDto.getPermitSeqNbr());
            // Each row sets at most one control, and rows whose id matches no branch are ignored
            // in this loop. For single-value properties, a later row with the same id overwrites
            // an earlier one. For the three single-load lists, each row ticks one more item, which
            // is how several loads end up selected.
            for (int i = 0; i < cdPermitDefinitionDtoList.Count; i++)
            {
                if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Category)) // Perm-Category
                {
                    //Fix for Defect # 253
                    //Any codetable table value needs to added to cd database table for the list of permitTypsDropDown working,because its check by vlaue
                    CodeTableDto tableDto = new CodeTableDto();

                    // The category value is looked up in OOPMTCAT, so both the drop-down value and
                    // the shown text come from the code table entry.
                    tableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd(CodeTableConstant.OOPMTCAT, cdPermitDefinitionDtoList[i].getPropertyValue());

                    ddlPermitCategory.Value = tableDto.TableCode;
                    if (sc.UserLanguagePref.Equals("F"))
                    {
                        ddlPermitCategoryValue.Text = tableDto.TableF;
                    }
                    else
                    {
                        ddlPermitCategoryValue.Text = tableDto.TableE;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Duration)) // Perm-Duration
                {
                    String[] durations = new String[] { };
                    // Three value shapes are handled. A value that starts with the season constant
                    // keeps only its first character. A one-character value is a unit with no
                    // count, such as D. A longer value is a count and a unit separated by a space;
                    // for example, 3 MO gives count 3 and unit M.
                    string duration = cdPermitDefinitionDtoList[i].getPropertyValue().Trim();
                    //The reason for updating this logic is Issue #2186.
                    if (duration.StartsWith(ODOWConstants.Permit.SEASON))
                    {
                        //Example : if duration is N QP, then we need to take liteal from N
                        ddlDuration.Value = duration.Split(' ')[0].Substring(0, 1);
                    }
                    else if (duration.Length == 1)
                    {
                        //Example : -- 1 N
                        //             00 or 0 Y
                        //It is the format of duration; So It should always be one. So we are taking that one as a duration
                        //At Hidden filed
                        txtDuration.Text = string.Empty;
                        ddlDuration.Value = duration;
                    }
                    else if (duration.Length > 1)
                    {
                        //Example : -- 1 M
                        //            00 M Y
                        //            1 MO
                        //It is the format of duration; So It should always be two characters. So we are takint the bellow characters as a duration.
                        txtDuration.Text = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[0];
                        ddlDuration.Value = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[1].Substring(0, 1);
                    }

                    // The shown text comes from OPDDUR, looked up by the unit now in
                    // ddlDuration.Value. The hold-duration branch below can narrow this list
                    // before the lookup runs.
                    if (sc.UserLanguagePref.Equals("F"))
                    {
                        ddlDurationValue.Text = durationCdList.Where(t => StringUtil.equalsIgnoreCase(t.TableCode, ddlDuration.Value)).FirstOrDefault().TableF;
                    }
                    else
                    {
                        ddlDurationValue.Text = durationCdList.Where(t => StringUtil.equalsIgnoreCase(t.TableCode, ddlDuration.Value)).FirstOrDefault().TableE;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_DurationEditor)) // Perm-DurationEditor
                {
                    string durationEditorLogic = cdPermitDefinitionDtoList[i].getPropertyValue().Trim();
                    // The duration editor logic and its parameter are only trimmed and stored in
                    // hidden fields for the page to use.
                    hdfDurationEditLogic.Value = durationEditorLogic;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_DurationEditorParam)) // Perm-DurationEditorParam
                {
                    string durationEditorLogicParam = cdPermitDefinitionDtoList[i].getPropertyValue().Trim();
                    hdfDurationEditLogicParam.Value = durationEditorLogicParam;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Template)) // Perm-Template
                {
                    ddlPermitTemplate.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_PrintOnSecurePaper)) // Perm-PrintOnSecurePaper
                {
                    // Yes/no properties are compared with YES, ignoring case. Any other value,
                    // blank included, is shown as NO. Every yes/no branch below follows the same
                    // pattern.
                    chkPrintOnSecurePaper.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Print_On_Secure_Paper_For_Amend)) // Perm-Print-On-Secure-Paper-For-Amend
                {
                    chkPrintOnSecurePaperForAmend.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Renewable)) // Perm-Renewable
                {
                    chkAllowRenewal.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Amendable)) // Perm-Amendable
                {
                    chkAllowAmendment.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Amendable_Limit)) // Perm-Amendable-Limit
                {
                    // Limit and count properties are copied into their text boxes as stored, with
                    // no parsing or range check.
                    txtNoOfAmendments.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_ElementsForAutoIss)) // Perm-ElementsForAutoIss
                {
                    txtNoOfElementsForAutoIss.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Repl)) // Perm-Repl
                {
                    chkAllowReplace.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Repl_Limit)) // Perm-Repl-Limit
                {
                    txtNoOfReplace.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Cancell)) // Perm-Cancell
                {
                    chkAllowCancellation.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Hold)) // Perm-Hold
                {
                    chkAllowHold.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Hold_Duration)) // Perm-Hold-Duration
                {
                    // The hold value is a count and a unit separated by a space; for example, 5 D
                    // gives 5 and D. Only the first letter of the unit is used in the lookup.
                    txtHoldDuration.Text = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[0];
                    string holdDuration = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[1].Substring(0, 1);
                    // Hold units leave out codes M, N, T and A. The narrowed list replaces
                    // durationCdList, so a Perm_Duration row that comes after this row in the list
                    // is looked up among the remaining codes only.
                    durationCdList = durationCdList.Where(a => (a.TableCode != "M" && a.TableCode != "N" && a.TableCode != "T" && a.TableCode != "A")).ToList();


                    if (sc.UserLanguagePref.Equals("F"))
                    {
                        ddlHoldDuration.Text = durationCdList.Where(t => StringUtil.equalsIgnoreCase(t.TableCode, holdDuration)).FirstOrDefault().TableF;
                    }
                    else
                    {
                        ddlHoldDuration.Text = durationCdList.Where(t => StringUtil.equalsIgnoreCase(t.TableCode, holdDuration)).FirstOrDefault().TableE;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Hold_Limit)) // Perm-Hold-Limit
                {
                    txtNoOftimesHold.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Identical)) // Perm-Identical
                {
                    chkAllowIdenticalPermits.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Identical_Number)) // Perm-Identical-Number
                {
                    txtNoOfidenticalPermit.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_CheckVehicleConfInd)) // Perm-CheckVehicleConfInd
                {
                    chkAllowVehEvlConfNo.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Calc_StructureInd)) // Calc-StructureInd
                {
                    chkRunBridgeFormula.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Char_Load_DimensionInd)) // Char-Load-DimensionInd
                {
                    chkLoadAndDimention.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_SVCInd)) // Perm-SVCInd
                {
                    chkSVC.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_AssgnRouteInd)) // Perm-AssgnRouteInd
                {
                    chkRouting.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_SelfIss)) // Perm-SelfIss
                {
                    chkSelfIssuance.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_AutoIss)) // Perm-AutoIss
                {
                    chkAutoIssuance.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_FWDtoHeadOffice)) // Perm-FWDtoHeadOffice
                {
                    chkForwardToHeadOffice.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_FWDtoThunderBay)) // Perm-FWDtoThunderBay
                {
                    chkForwToThunderBay.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_AuotIssueRenew)) // Perm-AuotIssueRenew
                {
                    chkAutoIssuanceRenwl.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_AuotIssueRepl)) // Perm-AuotIssueRepl
                {
                    chkAutoIssuanceRepl.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_FleetInd)) // Perm-FleetInd
                {
                    chkAllowFleetPermit.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_CertToPrinLimit)) // Perm-CertToPrinLimit
                {
                    txtNoOfCertificate.Text = cdPermitDefinitionDtoList[i].getPropertyValue().ToString();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_PaymentInd)) // Perm-PaymentInd
                {
                    chkPayment.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Tow_SingLoad)) // Tow-SingLoad
                {
                    // Ticks the first item whose trimmed value equals the trimmed property value.
                    // A value that is not in the SLOADTYP list ticks nothing.
                    foreach (ListItem listItem in chklistSinglLoads.Items)
                    {
                        if (listItem.Value.Trim() == cdPermitDefinitionDtoList[i].PropertyValue.Trim())
                        {
                            listItem.Selected = true;
                            break;
                        }
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Car_SingLoad)) // Car-SingLoad
                {
                    foreach (ListItem listItem in chklistSinglLoadsCarry.Items)
                    {
                        if (listItem.Value.Trim() == cdPermitDefinitionDtoList[i].PropertyValue.Trim())
                        {
                            listItem.Selected = true;
                            break;
                        }
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Cop_SingLoad)) // Cop-SingLoad
                {
                    foreach (ListItem listItem in chklistSinglLoadsOperate.Items)
                    {
                        if (listItem.Value.Trim() == cdPermitDefinitionDtoList[i].PropertyValue.Trim())
                        {
                            listItem.Selected = true;
                            break;
                        }
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Stale_Dated_Application)) // Perm-Stale-Dated-Application
                {
                    // The number of days or other stale-dated limit is shown trimmed; its unit is
                    // not part of the stored value here.
                    txtStaleDatedApplications.Text = cdPermitDefinitionDtoList[i].PropertyValue.Trim();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_PromptNoOfLoads)) // Perm-PerNoOfLoadsPrompt
                {
                    chkAllowNoOfLoads.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_PercentageRule)) // Perm-PercentageRule
                {
                    chkAllowPercentageRule.Text = StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.YES) ? Constants.YES : Constants.NO;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_Percentage)) // Perm-Percentage
                {
                    txtPercentageValue.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_AllowNoOfPermit)) // Perm-AllowNoOfPermit
                {
                    txtAllowNoOfPermit.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.App_Form)) // App-Form
                {
                    string appForm = cdPermitDefinitionDtoList[i].PropertyValue;
                    // The application form value is shown as stored, without any code-table
                    // translation.
                    lblAppFormValue.Text = appForm;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals((int)ODOWConstants.OdowSYSCOP.Perm_LoadDim_Panel_Type)) // Perm-LoadDim-Panel-Type 
                {
                    // The stored panel constant is shown as its resource text. A value that
                    // matches none of the three constants leaves the label as it was.
                    string loadPanelType = cdPermitDefinitionDtoList[i].PropertyValue;

                    //instead of displaying "OPT-1", display the associated text as read from the resource files
                    if (StringUtil.equalsIgnoreCase(loadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel1))
                    {
                        lblLoadPanelTypeValue.Text = Resources.Text.lblLoadPanel1;
                    }
                    else if (StringUtil.equalsIgnoreCase(loadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
                    {
                        lblLoadPanelTypeValue.Text = Resources.Text.lblLoadPanel2;
                    }
                    else if (StringUtil.equalsIgnoreCase(loadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel3))
                    {
                        lblLoadPanelTypeValue.Text = Resources.Text.lblLoadPanel3;
                    }
                }
            }
            // Document rows are bound only when there are any. Otherwise gvDocuments keeps the
            // empty binding from doClearAllDetails.
            List<CdPermitDefinitionDto> documentsCdPermitDefinitionDtoList = cdPermitDefinitionDtoList.Where(a => a.PropertyId == (int)ODOWConstants.OdowSYSCOP.Perm_Document).ToList();

            if (documentsCdPermitDefinitionDtoList.Count > 0)
            {
                gvDocuments.DataSource = documentsCdPermitDefinitionDtoList;
                gvDocuments.DataBind();
            }

            // Exempt authorization code rows and last-update date rows are paired through
            // DefinitionSeqNbr.
            List<CdPermitDefinitionDto> cdPermitDefinitionDtoResultList = cdPermitDefinitionDtoList.Where(a => a.PropertyId == (int)ODOWConstants.OdowSYSCOP.Perm_ExmAuth_cd
                                                                                               || a.PropertyId == (int)ODOWConstants.OdowSYSCOP.Perm_ExmAuth_LU_dt).ToList();
            if (cdPermitDefinitionDtoResultList.Count > 0)
            {
                List<SvcAuthMvtOfDto> list = new List<SvcAuthMvtOfDto>();

                foreach (CdPermitDefinitionDto itemCdPermitDefinitionDto in cdPermitDefinitionDtoResultList)
                {
                    // One SvcAuthMvtOfDto is built per sequence number, from all rows that share
                    // it, and only when that number has a code row. For example, sequence 1 with a
                    // code row and a date row gives one entry holding both, while sequence 2 with
                    // only a date row gives none.
                    if (list.Where(a => a.SeqNbr == itemCdPermitDefinitionDto.DefinitionSeqNbr).Count() <= 0 && itemCdPermitDefinitionDto.PropertyId == (int)ODOWConstants.OdowSYSCOP.Perm_ExmAuth_cd)
                    {
                        SvcAuthMvtOfDto svcAuthMvtOfDto = new SvcAuthMvtOfDto(cdPermitDefinitionDtoResultList.Where(a => a.DefinitionSeqNbr == itemCdPermitDefinitionDto.DefinitionSeqNbr).ToList());
                        list.Add(svcAuthMvtOfDto);
                    }
                }

                bindGvAuthMvtOf(list);
            }

            //Disable forwarding for SV permits if auto issue is checked.
            if (StringUtil.equalsIgnoreCase(chkAutoIssuance.Text, Constants.YES)
                && ddlPermitCategory.Value.Trim().Equals(ODOWConstants.Tablecode.SINGLE_VEHICLE))
            {
                // This runs after the loop, so it overrides any forwarding flags that were read
                // from the property rows.
                chkForwardToHeadOffice.Text = Constants.NO;
                chkForwToThunderBay.Text = Constants.NO;
            }
            // Attachment Section for General , Load & Dim and Traffic movement Section
            //fill Document Attachment upload & display grid
            BindDocCollectionGrid(cdPermitTypesDto);
            // The load chart, document and special field grids each fetch their own rows by the
            // record's jurisdiction, code and sequence number, so they do not depend on the
            // property list above.
            BindLoadDetailsGrid(cdPermitTypesDto);

            BindSpecialFieldGrid(cdPermitTypesDto);

            // Each applicant role row becomes one grid row, with the role name from PropertyValue
            // and the row's PermitSeqNbr as RowIndex.
            List<CdPermitDefinitionDto> CdPermitDefinitionDtoApplicantRoleResultList = cdPermitDefinitionDtoList.Where(a => a.PropertyId == (int)ODOWConstants.OdowSYSCOP.Perm_Appl_User_Role).ToList();

            if (CdPermitDefinitionDtoApplicantRoleResultList != null && CdPermitDefinitionDtoApplicantRoleResultList.Any())
            {
                var roleAssignedDtos = CdPermitDefinitionDtoApplicantRoleResultList.Select(x => new RoleAssignedDto
                {
                    RoleName = x.PropertyValue,
                    RowIndex = x.PermitSeqNbr
                }).ToList();
                bindGvRolesOf(roleAssignedDtos);
            }
        }

        /// <summary>
        /// Lays out the panels and the load grid for the category in ddlPermitCategory and proposes
        /// a new permit code for it. It runs from the drop-down's change event and is also called
        /// directly by initializeComponent and fillAllDetails; the null sender and arguments they
        /// pass are not read.
        /// </summary>
        protected void PermitCategoryDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set for amend and renew before rebind
            txtNoOfCertificate.Enabled = false;
            // Every panel this handler can show is hidden first, so panels from a previous
            // category do not stay visible. Grid column visibility and headers are not reset here,
            // so they keep whatever an earlier call set.
            pnlLoadGroup.Visible = false;
            pnlAnnualLoadDtl.Visible = false;
            pnlSingleLoadDtl.Visible = false;
            pnlOtherConfiguration.Visible = false;

            // The load grid is emptied so rows bound for another panel type are not shown under
            // the new layout; BindLoadDetailsGrid rebinds it when a permit is loaded.
            grvLoadDetails.DataSource = null;
            grvLoadDetails.DataBind();

            chkAllowVehEvlConfNo.Text = Constants.NO;
            chkAllowNoOfLoads.Text = Constants.NO;

            // Overwrites txtPermitCode with the next code in the selected category. Callers that
            // load an existing permit write the real code afterwards.
            setPermitCDFromPermitCategory(ddlPermitCategory.Value.Trim());
            // The other configuration panel is shown only for categories AN and PR.
            pnlOtherConfiguration.Visible = StringUtil.equalsIgnoreCaseOr(ddlPermitCategory.Value.Trim(),
                                                                          "AN",
                                                                          "PR");

            //when category is VC, identical permits and vehicle evaluation are switched off
            if (ddlPermitCategory.Value.Trim().Equals("VC"))
            {
                // VC skips all of the load panel branches below, so none of the load panels is
                // shown for it.
                chkAllowIdenticalPermits.Text = Constants.NO;
                txtNoOfidenticalPermit.Text = "";
                chkLoadAndDimention.Text = Constants.YES;
                chkAllowVehEvlConfNo.Text = Constants.NO;
            }
                //this will make sure all load panels on load panel not affected by all
                //load panels showing up if Panel1 is selected as load panel type.
            else if (StringUtil.equalsIgnoreCase(LoadPanelType
                                           , ODOWConstants.OdowPageSrcEntry.LoadPanel2))
            {
                // Column indexes count the grid's declared columns from zero. Reordering the
                // columns would change which column each of these lines touches.
                pnlLoadGroup.Visible = true;
                pnlAnnualLoadDtl.Visible = true;
                grvLoadDetails.Columns[7].Visible = true; //show two lanes only
                grvLoadDetails.Columns[8].HeaderText = Resources.Text.lblTwoLane;
                grvLoadDetails.Columns[15].HeaderText = Resources.Text.lblStdAnnual;
                chkLoadAndDimention.Text = Constants.YES;
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType
                                           , ODOWConstants.OdowPageSrcEntry.LoadPanel1))
            {
                pnlLoadGroup.Visible = true;
                pnlSingleLoadDtl.Visible = true;
                // Within Panel1, category CF turns the load and dimension flag off, and every
                // other category turns it on.
                if (ddlPermitCategory.Value.Trim().Equals("CF"))
                {
                    chkLoadAndDimention.Text = Constants.NO;

                }
                else
                {
                    chkLoadAndDimention.Text = Constants.YES;
                }
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType
                                           , ODOWConstants.OdowPageSrcEntry.LoadPanel3))
            {
                pnlLoadGroup.Visible = true;
                pnlAnnualLoadDtl.Visible = true;
                grvLoadDetails.Columns[6].HeaderText = Resources.Text.lblMaxWidth; //11 for panel2 ; 6 for panel 3
                grvLoadDetails.Columns[15].HeaderText = Resources.Text.lblStdProject;
                chkLoadAndDimention.Text = Constants.YES;
                // Panel3 hides column 7, which Panel2 shows, so switching between these two panel
                // types flips that column.
                grvLoadDetails.Columns[7].Visible = false;
            }

            // For the single vehicle category, the load and dimension flag is blanked, which
            // overrides whatever the panel branches set, and the exempt authorization group is
            // shown.
            if (ddlPermitCategory.Value.Trim().Equals(ODOWConstants.Tablecode.SINGLE_VEHICLE))
            {
                chkLoadAndDimention.Text = "";
                pnlAuthMvtOfGroup.Visible = true;
            }
            else { pnlAuthMvtOfGroup.Visible = false; }

            //determine the appropriate text to show as a column header based on load panel type
            if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
            {
                // This second panel-type check runs for every category, VC included, and sets the
                // header and visibility of columns 1, 2 and 17.
                grvLoadDetails.Columns[1].HeaderText = Resources.Text.lblLoadCategory;
                grvLoadDetails.Columns[2].Visible = true;
                grvLoadDetails.Columns[17].Visible = true;
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel3))
            {
                grvLoadDetails.Columns[1].Visible = false;
                grvLoadDetails.Columns[17].Visible = false;
            }
        }

        /// <summary>
        /// Loads the permit's required documents and replaces each DocDesc with the localized
        /// OODOCTYP text, matched on DocName. It expands the collapsible panel when there are any
        /// documents. First throws if a DocName has no entry in the code table.
        /// </summary>
        private void BindDocCollectionGrid(CdPermitTypesDto cdPermitTypesDto)
        {
            List<McsPermitDefDocDto> mcsPermitDefDocDtoList = odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDto(cdPermitTypesDto.BaseJur
                                                                                    , cdPermitTypesDto.PermitCd
                                                                                    , cdPermitTypesDto.PermitSeqNbr);

            List<CodeTableDto> documentTypeList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.OODOCTYP);
            SessionContext sc = ODOWSettings.SessionContext;

            foreach (McsPermitDefDocDto item in mcsPermitDefDocDtoList)
            {
                CodeTableDto documentType = documentTypeList.Where(a => a.TableCode == item.DocName).First();
                item.DocDesc = sc.UserLanguagePref.Equals("F") ? documentType.TableF.Trim() : documentType.TableE.Trim();
            }

            if (mcsPermitDefDocDtoList.Count > 0)
            {
                // Both the server-side Collapsed flag and the client state string are set, so the
                // panel also opens expanded on the client.
                pnlDocCollectionCollapsible.Collapsed = false;
                pnlDocCollectionCollapsible.ClientState = "false";
            }

            BindDocCollectionGridAll(mcsPermitDefDocDtoList);
        }

        /// <summary>
        /// Shows and binds the document grid for a non-empty list. For null or empty input it only
        /// hides the container and leaves the grid's earlier binding in place.
        /// </summary>
        private void BindDocCollectionGridAll(List<McsPermitDefDocDto> mcsPermitDefDocDtoList)
        {
            if (mcsPermitDefDocDtoList != null && mcsPermitDefDocDtoList.Count > 0)
            {
                pnlDocCollectionGridContainer.Visible = true;
                grvDocCollection.DataSource = mcsPermitDefDocDtoList;
                grvDocCollection.DataBind();
            }
            else
            {
                pnlDocCollectionGridContainer.Visible = false;
            }
        }

        /// <summary>
        /// Fetches the permit's load chart rows and recovers a code and a localized text for each
        /// row's category, sub-category, load type and equipment type. Which code tables are used
        /// depends on LoadPanelType: Panel2 uses the four annual tables and Panel3 the three panel
        /// tables.
        /// </summary>
        private void BindLoadDetailsGrid(CdPermitTypesDto cdPermitTypesDto)
        {
            List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtoVos = odowServiceLocator
                .getMcsPermitLoadChartService()
                .getMcsPermitLoadChartDtoVos(cdPermitTypesDto.BaseJur
                                            , cdPermitTypesDto.PermitCd
                                            , cdPermitTypesDto.PermitSeqNbr);
            if (mcsPermitLoadChartDtoVos.Count > 0)
            {
                List<CodeTableDto> loadCategoryCdTableDtoList = new List<CodeTableDto>();
                List<CodeTableDto> loadSubCategoryCdTableDtoList = new List<CodeTableDto>();
                List<CodeTableDto> loadTypeCdTableDtoList = new List<CodeTableDto>();
                List<CodeTableDto> equipTypeCdTableDtoList = new List<CodeTableDto>();
                List<CodeTableDto> panelLoadCdTableDtoList = new List<CodeTableDto>();
                List<CodeTableDto> panelLoadTypeCdTableDtoList = new List<CodeTableDto>();
                List<CodeTableDto> panelEquipTypeCdTableDtoList = new List<CodeTableDto>();
                SessionContext sc = ODOWSettings.SessionContext;
                if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
                {
                    loadCategoryCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.ALOADCAT);
                    loadSubCategoryCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.ALOADSCT);
                    loadTypeCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.ALOADTYP);
                    equipTypeCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.ALOADETP);
                }
                else if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel3))
                {
                    panelLoadCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.LOADDESC);
                    panelLoadTypeCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.PLOADTYP);
                    panelEquipTypeCdTableDtoList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.PLOADETP);
                }
                foreach (McsPermitLoadChartDtoVo item in mcsPermitLoadChartDtoVos)
                {
                    CodeTableDto LoadCategory = null;
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
                    {
                        // Rows carry English descriptions, so each one is matched against TableE,
                        // with both sides trimmed and upper-cased; for example, a row value of "
                        // flatbed " matches a table entry "FLATBED".
                        LoadCategory = loadCategoryCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.LoadCategoryE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();

                    }
                    else if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel3))
                    {
                        LoadCategory = panelLoadCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.LoadCategoryE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();
                    }
                    item.LoadCategoryCd = LoadCategory.TableCode;
                    if (sc.UserLanguagePref.Equals("F"))
                    {
                        item.LoadCategoryString = LoadCategory.TableF;
                    }
                    else
                    {
                        item.LoadCategoryString = LoadCategory.TableE;
                    }
                    // The sub-category is resolved only for Panel2. For every panel type, a blank
                    // sub-category, load type or equipment type is left unresolved.
                    if (item.LoadSubCategoryE.Trim() != string.Empty && StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
                    {
                        CodeTableDto LoadSubCategory = loadSubCategoryCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.LoadSubCategoryE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();
                        item.LoadSubCategoryCd = LoadSubCategory.TableCode;
                        if (sc.UserLanguagePref.Equals("F"))
                        {
                            item.LoadSubCategoryString = LoadSubCategory.TableF;
                        }
                        else
                        {
                            item.LoadSubCategoryString = LoadSubCategory.TableE;
                        }
                    }
                    if (item.LoadTypeE.Trim() != string.Empty)
                    {
                        CodeTableDto LoadType = null;
                        if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
                        {
                            LoadType = loadTypeCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.LoadTypeE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();

                        }
                        else if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel3))
                        {
                            LoadType = panelLoadTypeCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.LoadTypeE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();
                        }

                        item.LoadTypeCd = LoadType.TableCode;
                        if (sc.UserLanguagePref.Equals("F"))
                        {
                            item.LoadTypeString = LoadType.TableF;
                        }
                        else
                        {
                            item.LoadTypeString = LoadType.TableE;
                        }
                    }
                    if (item.EquipTypeE.Trim() != string.Empty)
                    {
                        CodeTableDto EquipType = null;
                        if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel2))
                        {
                            EquipType = equipTypeCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.EquipTypeE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();

                        }
                        else if (StringUtil.equalsIgnoreCase(LoadPanelType, ODOWConstants.OdowPageSrcEntry.LoadPanel3))
                        {
                            EquipType = panelEquipTypeCdTableDtoList.Where(a => a.TableE.Trim().ToUpper() == item.EquipTypeE.Trim().ToUpper()).FirstOrDefault<CodeTableDto>();
                        }

                        item.EquipTypeCd = EquipType.TableCode;
                        if (sc.UserLanguagePref.Equals("F"))
                        {
                            item.EquipTypeString = EquipType.TableF;
                        }
                        else
                        {
                            item.EquipTypeString = EquipType.TableE;
                        }
                    }
                }

                // The panel is expanded only when there are rows. The grid is bound below in
                // either case.
                pnlLoadDetailsCollapsiblePnl.Collapsed = false;
                pnlLoadDetailsCollapsiblePnl.ClientState = "false";
            }

            BindLoadDetailsGridAll(mcsPermitLoadChartDtoVos);
        }

        /// <summary>
        /// Rebinds grvLoadDetails even for null or empty input, which clears it. The container is
        /// shown only when there are rows.
        /// </summary>
        private void BindLoadDetailsGridAll(List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtoVos)
        {
            //load-category load-type load-desc expanded-description description           
            if (mcsPermitLoadChartDtoVos != null && mcsPermitLoadChartDtoVos.Count > 0)
            {
                //set if Load-details-grid-container panel-load
                pnLoadDetailsGridContainer.Visible = true;
            }
            else
            {
                pnLoadDetailsGridContainer.Visible = false;
            }
            grvLoadDetails.DataSource = mcsPermitLoadChartDtoVos;

            grvLoadDetails.DataBind();
        }

        /// <summary>
        /// Builds one display row per special field defined for the permit. It copies the stored
        /// values and adds readable names for status, section, field type and parent table, then
        /// binds the list. With no fields, an empty list is bound, which hides the container.
        /// </summary>
        private void BindSpecialFieldGrid(CdPermitTypesDto cdPermitTypesDto)
        {
            List<PermitSpecialFieldDto> permitSPFieldDtoList = odowServiceLocator.getPermitSpecialFieldService()
                                                                                  .getPermitSpecialFieldDtoList(cdPermitTypesDto.getBaseJur()
                                                                                             , cdPermitTypesDto.getPermitCd()
                                                                                             , cdPermitTypesDto.getPermitSeqNbr()
                                                                                             , "");
            List<SpecialFieldDtoVO> specialFieldDtoVOs = new List<SpecialFieldDtoVO>();
            if (permitSPFieldDtoList.Count > 0)
            {
                // The special fields panel is expanded only when the permit has fields, using the
                // same server flag and client state pair as the other collapsible panels.
                SpFieldsPnlCollapsiblePnl.Collapsed = false;
                SpFieldsPnlCollapsiblePnl.ClientState = "false";

                List<CodeTableDto> codeTableSFScreenSection = odowServiceLocator.getPermitSpecialFieldService().GetCDCodeSFScreenSection();
                List<CodeTableDto> codeTableOSPFSTSList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(CodeTableConstant.OSPFSTS);
                SessionContext sc = UtilSettings.SessionContext;
                for (int i = 0; i < permitSPFieldDtoList.Count; i++)
                {
                    SpecialFieldDtoVO specialFields = new SpecialFieldDtoVO();

                    specialFields.IsStoredInDB = true;
                    specialFields.ScreenId = permitSPFieldDtoList[i].ScreenId;
                    specialFields.UserControlId = permitSPFieldDtoList[i].UserControlId;

                    specialFields.SpecialFieldId = permitSPFieldDtoList[i].SpecialFieldId;
                    specialFields.FieldName = permitSPFieldDtoList[i].FieldName;
                    specialFields.FieldNameF = permitSPFieldDtoList[i].FieldNameF;
                    specialFields.FieldStatInd = permitSPFieldDtoList[i].FieldStatInd;
                    specialFields.FieldDesc = permitSPFieldDtoList[i].FieldDesc;
                    specialFields.FieldDescF = permitSPFieldDtoList[i].FieldDescF;
                    specialFields.FieldType = permitSPFieldDtoList[i].FieldType;
                    specialFields.FieldValidations = permitSPFieldDtoList[i].FieldValidations;
                    specialFields.FieldOptions = permitSPFieldDtoList[i].FieldOptions;
                    specialFields.LastUpdTs = permitSPFieldDtoList[i].LastUpdTs;
                    specialFields.LastUpdUserid = permitSPFieldDtoList[i].LastUpdUserid;

                    specialFields.EnabledRulesetID = permitSPFieldDtoList[i].EnabledRulesetID;
                    specialFields.VisibleRulesetID = permitSPFieldDtoList[i].VisibleRulesetID;
                    specialFields.RequireRulesetId = permitSPFieldDtoList[i].RequireRulesetId;
                    specialFields.DefaultValue = permitSPFieldDtoList[i].DefaultValue;
                    specialFields.RowID = permitSPFieldDtoList[i].RowID;
                    specialFields.ColumnID = permitSPFieldDtoList[i].ColumnID;
                    specialFields.TableID = permitSPFieldDtoList[i].TableID;

                    // FieldStatInd is replaced by its localized OSPFSTS text, so after this line
                    // the row holds display text rather than the status code. First throws if the
                    // code is not in the table.
                    CodeTableDto fieldStatInd = codeTableOSPFSTSList.Where(a => a.TableCode == specialFields.FieldStatInd).First();
                    specialFields.FieldStatInd = sc.UserLanguagePref.Equals("F") ? fieldStatInd.TableF.Trim() : fieldStatInd.TableE.Trim();

                    // ScreenId and UserControlId are turned back into their string keys by
                    // searching the constant lists by value. First throws when no key has that
                    // value.
                    specialFields.ScreenIdString = ODOWConstants.PermitScreens
                                                                .PermitScreensList
                                                                .Where(a => a.Value == permitSPFieldDtoList[i].ScreenId)
                                                                .Select(a => a.Key)
                                                                .First();
                    CodeTableDto ScreenCodeTableDto = codeTableSFScreenSection.Where(a => a.TableCode == specialFields.ScreenIdString).First();

                    specialFields.UserControlIdString = ODOWConstants.PermitSections
                                                                        .PermitSectionList
                                                                        .Where(a => a.Value == permitSPFieldDtoList[i].UserControlId)
                                                                        .Select(a => a.Key)
                                                                        .First();

                    // The section key is looked up in the screen-section code table to get the
                    // localized section name shown in the grid.
                    CodeTableDto UserControlIdCodeTableDto = codeTableSFScreenSection.Where(a => a.TableCode == specialFields.UserControlIdString).First();

                    specialFields.UserControlName = sc.UserLanguagePref.Equals("F") ? UserControlIdCodeTableDto.TableF.Trim() : UserControlIdCodeTableDto.TableE.Trim();

                    // FieldType is used as the key into PermitDefFieldTypeList to get the type's
                    // display name.
                    specialFields.FieldTypeName = ODOWConstants.PermitDefFieldType
                                                                    .PermitDefFieldTypeList[permitSPFieldDtoList[i].FieldType];
                    // A non-zero TableID names a parent table field: its FieldName comes from the
                    // field with that SpecialFieldId on the same screen and section. For example,
                    // TableID 12 shows the name of field 12 in that section. Zero shows a blank.
                    specialFields.TableName = permitSPFieldDtoList[i].TableID == 0 ? "" :
                                                  permitSPFieldDtoList.Where(a => a.SpecialFieldId == permitSPFieldDtoList[i].TableID && a.ScreenId == permitSPFieldDtoList[i].ScreenId && a.UserControlId == permitSPFieldDtoList[i].UserControlId).First().FieldName;
                    specialFieldDtoVOs.Add(specialFields);
                }
            }

            BindSpecialField(specialFieldDtoVOs);
        }

        /// <summary>
        /// Binds even a null list, which empties the grid, and shows the container only when there
        /// are rows. initializeComponent and doClearAllDetails pass null to reset it.
        /// </summary>
        private void BindSpecialField(List<SpecialFieldDtoVO> specialFieldDtoVOs)
        {
            if (specialFieldDtoVOs != null && specialFieldDtoVOs.Count > 0)
            {
                pnlSFGridContainer.Visible = true;
            }
            else
            {
                pnlSFGridContainer.Visible = false;
            }

            SpecialFieldsGrid.DataSource = specialFieldDtoVOs;
            SpecialFieldsGrid.DataBind();
        }

        /// <summary>
        /// Binds the exempt authorization rows and shows their panel only when the list is
        /// non-empty. Its only caller passes a list it has just built, never null.
        /// </summary>
        private void bindGvAuthMvtOf(List<SvcAuthMvtOfDto> SvcAuthMvtOfDto)
        {
            gvAuthMvrOf.DataSource = SvcAuthMvtOfDto;
            gvAuthMvrOf.DataBind();

            if (SvcAuthMvtOfDto.Count > 0)
            {
                pnlAuthMvtOfGrid.Visible = true;
            }
            else
            {
                pnlAuthMvtOfGrid.Visible = false;
            }
        }

        /// <summary>
        /// Binds the applicant role rows and shows their panel only when there are rows. Its only
        /// caller passes a list built from matching property rows.
        /// </summary>
        private void bindGvRolesOf(List<RoleAssignedDto> roleAssignedDtos)
        {
            gvUserRoles.DataSource = roleAssignedDtos;
            gvUserRoles.DataBind();

            if (roleAssignedDtos.Count > 0)
            {
                pnlRolesMvtOfGrid.Visible = true;
            }
            else
            {
                pnlRolesMvtOfGrid.Visible = false;
            }
        }

        #endregion


    }
}

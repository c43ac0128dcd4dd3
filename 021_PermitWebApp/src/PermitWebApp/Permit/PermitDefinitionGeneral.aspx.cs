/*
 * Backs the general permit definition page. Its protected fields give the code-behind typed
 * handles to the labels, inputs, grids, buttons and AjaxControlToolkit extenders declared in the
 * page markup. A static StatusList property serves status codes to any caller. ASP.NET Web Forms
 * assigns each protected field the markup control whose ID matches its name when the page is
 * built, so a field with no matching ID stays null. StatusList fills a process-wide dictionary
 * from the "OSPFSTS" code table whenever it finds that dictionary empty, doing so under a lock.
 * Every caller in the same application domain then shares that dictionary.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using PermitServiceLayer.Service;
using GenUtil.Util;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {
        #region private variable
        /// <summary>
        /// Instance state: Web Forms builds a new page object for each request, so these strings
        /// start null on every postback unless code sets them again during that request.
        /// </summary>
        private string _varDeclarationStringForHelp;
        private string _varDeclarationString;
        #endregion
        #region protected variable

        /// <summary>
        /// The field has the same name as its type. C# allows this and resolves each use from
        /// context, so code here can reach both the control and the type's static members.
        /// </summary>
        protected ODOWPermitDefTab ODOWPermitDefTab;
        /// <summary>
        /// Gathers the messages of validators on the page into one summary, so the validators share
        /// one place to report errors.
        /// </summary>
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// The header panel and its two labels carry page heading text and are separate from the
        /// editable permit panels below.
        /// </summary>
        protected Panel Headerpnl;
        protected Label LeftHdrLbl;
        protected Label RightHdrLbl;

        /// <summary>
        /// The outer panel for the permit definition form. The sub-panels that follow group the
        /// inputs into sections: information, transactions, parameters, issuance, process flow and
        /// other configuration.
        /// </summary>
        protected Panel PermitDefPnl;
        protected Panel PermitInfoPnl;
        protected Label Label7;
        protected Panel pnlPermitInformation;
        /// <summary>
        /// Category and type dropdowns sit beside the code, description, status and English and
        /// French name boxes. Together these make the identifying data of the permit definition.
        /// </summary>
        protected Label lblPermitCategory;
        protected DropDownList ddlPermitCategory;
        protected Label lblPermitType;
        protected DropDownList ddlPermitType;
        protected Label lblPermitCode;
        protected TextBox txtPermitCode;
        protected Label lblPermitDesc;
        protected TextBox txtPermitDesc;
        protected Label lblPermitStatus;
        protected DropDownList ddlPermitStatus;
        protected Label lblPermitName;
        protected TextBox txtPermitNameEn;
        protected Label lblPermitNameFr;
        protected TextBox txtPermitNameFr;
        /// <summary>
        /// An HTML element, not a server WebControl, so it exposes attributes and style but not
        /// WebControl properties such as Text or Enabled.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl spanDurEst;
        protected Label lblDuration;
        /// <summary>
        /// Duration is entered as a number in this box, and the unit is presumably picked in the
        /// following dropdown. The FilteredTextBoxExtender limits typed characters only in the
        /// browser, so server code still receives whatever text is posted.
        /// </summary>
        protected TextBox txtDuration;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtDuration_FilteredTextBoxExtender;
        protected DropDownList ddlDuration;
        /// <summary>
        /// HiddenFields keep their Value in the page and post it back as a string, so these survive
        /// round trips without view state of their own.
        /// </summary>
        protected HiddenField hdfDurationEditLogic;
        protected HiddenField hdfDurationEditLogicParam;
        protected Button btnAdvanceDuration;
        protected Label lblEffDate;
        /// <summary>
        /// Each date box pairs three extenders: a character filter, a pop-up calendar that writes
        /// the chosen date into the box, and a watermark that shows hint text while the box is
        /// empty.
        /// </summary>
        protected TextBox txtEffDate;
        protected AjaxControlToolkit.FilteredTextBoxExtender EffDateFltExt;
        protected AjaxControlToolkit.CalendarExtender EffDateCalExt;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender5;
        protected Label lblExpDate;
        protected TextBox txtExpDate;
        protected AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected AjaxControlToolkit.CalendarExtender ExpDateTxtCalExt;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected Panel pnlTransaction;
        protected Label lblAllowCancellation0;
        /// <summary>
        /// Transaction rules pair an allow checkbox with a count or duration box. The number boxes
        /// are filtered in the browser only, so an empty or non-numeric posted string is still
        /// possible on the server.
        /// </summary>
        protected CheckBox chkAllowCancellation;
        protected Label lblAllowReplace;
        protected CheckBox chkAllowReplace;
        protected Label lblNoOfReplace;
        protected TextBox txtNoOfReplace;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOfReplace0_FilteredTextBoxExtender;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOfReplace_filteredtextboxextender;
        protected Label lblAllowHold;
        protected CheckBox chkAllowHold;
        protected Label lblHoldDuration;
        protected TextBox txtHoldDuration;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtHoldDuration_filteredtextboxextender;
        protected DropDownList ddlHoldDuration;
        protected Label lblNoOftimesHold;
        protected TextBox txtNoOftimesHold;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOftimesHold_filteredtextboxextender;
        protected Label lblAllowRenewal;
        protected CheckBox chkAllowRenewal;
        protected Label lblAllowAmendment;
        protected CheckBox chkAllowAmendment;
        protected Label lblNoOfAmendments;
        protected TextBox txtNoOfAmendments;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOfAmendments_filteredtextboxextender;
        protected Label lblNoElementsAutoIss;
        protected TextBox txtNoOfElementsForAutoIss;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOfElementsForAutoIss_FilteredTextBoxExtender;
        protected Panel pnlPermitParameters;
        /// <summary>
        /// Permit parameters. Each checkbox posts only its checked state, and only the
        /// identical-permit count has a numeric box.
        /// </summary>
        protected Label lblAllowVehEvlConfNo;
        protected CheckBox chkAllowVehEvlConfNo;
        protected Label lblAllowIdenticaPermit;
        protected CheckBox chkAllowIdenticalPermits;
        protected Label lblNoOfIdenticalPermit0;
        protected TextBox txtNoOfidenticalPermit;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOfidenticalPermit_FilteredTextBoxExtender;
        protected Label lblAllowFleetPermit;
        protected CheckBox chkAllowFleetPermit;
        protected Panel pnlIssuanceInformation;
        /// <summary>
        /// Issuance flags are plain independent checkboxes, so nothing in the controls themselves
        /// stops any combination of them from being checked together.
        /// </summary>
        protected Label lblAutoIssuance;
        protected CheckBox chkAutoIssuance;
        protected Label lblForwardToHeadOffice;
        protected CheckBox chkForwardToHeadOffice;
        protected Label lblForwToThunderBay;
        protected CheckBox chkForwToThunderBay;
        protected Label lblAutoIssuanceRenwl;
        protected CheckBox chkAutoIssuanceRenwl;
        protected Label lblSelfIssuance;
        protected CheckBox chkSelfIssuance;
        protected Label lblAutoIssuanceRepl;
        protected CheckBox chkAutoIssuanceRepl;
        protected Panel pnlProcessFlow;
        /// <summary>
        /// Process flow options are each a standalone CheckBox whose Checked value is read
        /// separately.
        /// </summary>
        protected Label lblLoadAndDimension;
        protected CheckBox chkLoadAndDimention;
        protected Label lblRouting;
        protected CheckBox chkRouting;
        protected Label lblSVC;
        protected CheckBox chkSVC;
        protected Label lblRunBridgeFormula;
        protected CheckBox chkRunBridgeFormula;
        protected Panel pnlOtherConfiguration;
        protected Label lblAllowNoOfLoads;
        protected CheckBox chkAllowNoOfLoads;
        protected Panel hdrPercentageRule;
        protected Label lblAllowPercentageRule;
        protected CheckBox chkAllowPercentageRule;
        protected Label lblPercentageValue;
        protected TextBox txtPercentageValue;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtPercentageValue_FilteredTextBoxExtender;
        protected Label lblAllowNoOfPermit;
        protected TextBox txtAllowNoOfPermit;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtAllowNoOfPermit_FilteredTextBoxExtender;
        protected Label lblAppForm;
        /// <summary>
        /// A FileUpload delivers its file only on a full postback with a multipart form. An
        /// asynchronous partial postback does not carry the file content.
        /// </summary>
        protected FileUpload fuAppForm;
        protected Label lblPermitTemplate;
        /// <summary>
        /// The permit template is chosen from a dropdown, unlike the application form, which is
        /// uploaded through fuAppForm.
        /// </summary>
        protected DropDownList ddlPermitTemplate;
        protected Label Label46;
        protected TextBox txtStaleDatedApplications;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtStaleDatedApplications_FilteredTextBoxExtender;
        protected Label lblPrintOnSecurePaper;
        protected CheckBox chkPrintOnSecurePaper;
        protected Label lblPrintOnSecurePaperForAmend;
        protected CheckBox chkPrintOnSecurePaperForAmend;
        protected Label lblNoOfCertificate;
        protected TextBox txtNoOfCertificate;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtNoOfCertificate_filteredtextboxextender;
        protected Label lblPayment;
        protected CheckBox chkPayment;
        /// <summary>
        /// The roles section: a collapsible header, a role dropdown with add, update, delete and
        /// clear buttons, and a grid listing the roles already attached.
        /// </summary>
        protected Panel pnlAddRolesGroup;
        protected Panel pnlAddRoles;
        protected Label Label27;
        protected Image imgRolesArrow;
        protected Panel pnlpmtRolesAdd;
        /// <summary>
        /// CollapsiblePanelExtender expands and collapses its target panel in the browser without a
        /// postback.
        /// </summary>
        protected AjaxControlToolkit.CollapsiblePanelExtender pnlAddRolesapsiblePnl;
        protected Label lblRole;
        protected DropDownList ddlRoles;
        protected Button btnRoleAddDoc;
        protected Button btnRoleUpdate;
        protected Button btnRoleDelete;
        protected Button btnRoleClear;
        protected Panel pnlRolesMvtOfGrid;
        protected GridView gvUserRoles;
        /// <summary>
        /// The document section: choose a type, give it a name and description, add it to the
        /// collection grid, and delete selected rows with btnDeleteDoc.
        /// </summary>
        protected Panel pntDocument;
        protected Label lblDocHeading;
        protected Image imgDocumentArrow;
        protected Panel pnlDocumentDesc;
        protected Label lblDocumentName;
        protected DropDownList ddlDocType;
        protected Button btnAddDoc;
        protected Label lblDocName;
        protected TextBox txtDocName;
        protected Label lblDocDesc;
        protected TextBox txtDocDesc;
        protected Panel pnlDocCollectionGridContainer;
        protected GridView grvDocCollection;
        protected Button btnDeleteDoc;
        protected AjaxControlToolkit.CollapsiblePanelExtender pnlDocCollectionCollapsible;
        /// <summary>
        /// The attachment section: choose a permit name, upload a file through fuPmtAtt and
        /// btnUpload, list uploads in gvDocuments, and remove them with btnDeleteAttachments.
        /// </summary>
        protected Panel pnlAttachmentGroup;
        protected Panel pnlPmtAttUploadHdr;
        protected Label lblPmtAttUpload;
        protected Image imgAttachmentsArrow;
        protected Panel pnlpmtAttUpload;
        protected AjaxControlToolkit.CollapsiblePanelExtender pnlAttachmentCollapsiblePnl;
        /// <summary>
        /// These table cells are HtmlTableCell server controls, so code can show or hide a whole
        /// cell, together with its label and dropdown, as one unit.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableCell tdGenSvcPermitName1;
        protected Label Label4;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdGenSvcPermitName2;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdGenSvcPermitName3;
        protected DropDownList ddlPermitName;
        protected FileUpload fuPmtAtt;
        protected Button btnUpload;
        protected GridView gvDocuments;
        protected Button btnDeleteAttachments;
        /// <summary>
        /// Authorized-movement text in English and French is paired with a permit name row. Entries
        /// are added, updated or cleared, then listed in gvAuthMvrOf.
        /// </summary>
        protected Panel pnlAuthMvtOfGroup;
        protected Panel pnlAuthMvtOfHdr;
        protected Label lblAuthMvtOf;
        protected Image imgAuthMvtOfArrow;
        protected Panel pnlAuthMvtOf;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
        protected Label Label5;
        protected TextBox txtAuthMvtOfESVC;
        protected Label Label6;
        protected TextBox txtAuthMvtOfFSVC;
        /// <summary>
        /// A server-side table row, so the permit-name selector for this section can be hidden as a
        /// whole.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow trPermitNameAuthMvrOf;
        protected Label Label9;
        protected DropDownList ddlPermitNameAuthMvtOf;
        protected Button btnAddAuthMvtOf;
        protected Button btnUpdateAuthMvtOf;
        protected Button btnClearAuthMvtOf;
        protected Panel pnlAuthMvtOfGrid;
        protected GridView gvAuthMvrOf;
        protected Button ibtnDelAuthMvtOf;
        /// <summary>
        /// The load details section is the largest group. It has a load panel type choice, then
        /// annual load inputs or single load checklists, then a grid of saved load rows.
        /// </summary>
        protected Panel pnlLoadGroup;
        protected Panel pnlLoadDetailsHeading;
        protected Label lblLoadDetailsHeading;
        protected Image imgLoadDetailsArrow;
        protected Panel pnlLoadDetails;
        protected AjaxControlToolkit.CollapsiblePanelExtender pnlLoadDetailsCollapsiblePnl;
        protected System.Web.UI.HtmlControls.HtmlTableRow trProjLoad;
        protected Label lblLoadPanelType;
        protected System.Web.UI.HtmlControls.HtmlTableCell rdoLoadPanelType;
        /// <summary>
        /// Four separate RadioButton fields rather than a RadioButtonList, so the selected option
        /// is found by checking each Checked property in turn.
        /// </summary>
        protected RadioButton rdoLoadPanelOpt0;
        protected RadioButton rdoLoadPanelOpt1;
        protected RadioButton rdoLoadPanelOpt2;
        protected RadioButton rdoLoadPanelOpt3;
        /// <summary>
        /// Annual load inputs: category, subcategory, load type and equipment type dropdowns, with
        /// auto-selected and auto-issuance flags in cells that can be hidden one by one.
        /// </summary>
        protected Panel pnlAnnualLoadDtl;
        protected Label lblLoadCategory;
        protected DropDownList ddlLoadCategory;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdSubCat1;
        protected Label lblLoadSubCategory;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdSubCat2;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdSubCat3;
        protected DropDownList ddlSubCategory;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdLoadAutoSelected1;
        protected Label lblAutoSelectedLD;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdLoadAutoSelected2;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdLoadAutoSelected3;
        protected CheckBox chkAutoSelected;
        protected Label lblLoadType;
        protected DropDownList ddlLoadType;
        protected Label lblEquipmentType;
        protected DropDownList ddlEquipmentType;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdLoadAutoIssu1;
        protected Label lblAutoIssuanceLD;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdLoadAutoIssu2;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdLoadAutoIssu3;
        protected CheckBox chkAutoIssuanceLD;
        protected Label lblAuthMvtOfE;
        protected TextBox txtAuthMvtOfE;
        protected Label lblAuthMvtOfF;
        protected TextBox txtAuthMvtOfF;
        /// <summary>
        /// Width limits: a fillable flag, an HTA flag, and two-lane and multi-lane values. Each
        /// numeric box has its own browser-side character filter.
        /// </summary>
        protected Panel pnlWidth;
        protected Label Label43;
        protected CheckBox chkWidthFillable;
        protected Label Label37;
        protected Label lblHtaWidth;
        protected CheckBox chkHtaWidth;
        protected Label Label38;
        protected Label lblTwoLane;
        protected Label lblMultiLane;
        protected Label Label3;
        protected Label lblColon;
        protected TextBox txtTwoLane;
        protected TextBox txtMultiLane;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtTwoLane_FilteredTextBoxExtender;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtMultiLane_FilteredTextBoxExtender;
        /// <summary>
        /// Height limits follow the same pattern as width, with a fillable flag, an HTA flag and
        /// one maximum height value.
        /// </summary>
        protected Panel pnlHeight;
        protected Label Label45;
        protected CheckBox chkHeightFillable;
        protected Label Label42;
        protected Label lblHtaHeight;
        protected CheckBox chkHtaHeight;
        protected Label Label40;
        protected Label lblMaxHeight;
        protected TextBox txtMaxHeight;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtMaxHeight_FilteredTextBoxExtender;
        /// <summary>
        /// Length limits use txtMaxLoadLength, which is separate from txtMaxLength in the special
        /// fields section further down.
        /// </summary>
        protected Panel pnlLength0;
        protected Label Label44;
        protected CheckBox chkLengthFillable;
        protected Label Label41;
        protected Label lblHtaLength;
        protected CheckBox chkHtaLength;
        protected Label Label39;

        protected Label lblMaxLength;
        protected TextBox txtMaxLoadLength;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtMaxLoadLength_FilteredTextBoxExtender;
        /// <summary>
        /// Weight options are four independent checkboxes with no numeric inputs.
        /// </summary>
        protected Panel pnlWeight;
        protected Label lblHtaWeight;
        protected CheckBox chkHtaWeight;
        protected Label Label1;
        protected Label lblStdAnnual;
        protected CheckBox chkStdAnnual;
        protected Label Label2;
        protected Label lblSpecialWts;
        protected CheckBox chkSpecialWts;
        protected Label Label25;
        protected Label lblEnhanceWts;
        protected CheckBox chkEnhancedWgt;
        /// <summary>
        /// Add, update and clear act on the load detail inputs, and saved rows appear in
        /// grvLoadDetails, which has its own delete button.
        /// </summary>
        protected Button btnAddLoadDetails;
        protected Button btnUpdateLoadDetails;
        protected Button btnClearLoadDetails;

        protected Panel pnLoadDetailsGridContainer;
        protected GridView grvLoadDetails;
        protected Button ibtnDeleteLoadDetails;

        /// <summary>
        /// Single load details are split across three AjaxControlToolkit tabs. Each tab holds its
        /// own CheckBoxList, so selections are read per list.
        /// </summary>
        protected Panel pnlSingleLoadDtl;
        protected AjaxControlToolkit.TabContainer TabContainer1;
        protected AjaxControlToolkit.TabPanel tabpnlTow;
        protected CheckBoxList chklistSinglLoads;
        protected AjaxControlToolkit.TabPanel tabpnlCarry;
        protected CheckBoxList chklistSinglLoadsCarry;
        protected AjaxControlToolkit.TabPanel tabpnlOperate;
        protected CheckBoxList chklistSinglLoadsOperate;
        /// <summary>
        /// The special fields section defines extra fields by screen, section, bilingual name and
        /// description, type, data type, table, status, position and limits.
        /// </summary>
        protected Panel SpFieldsPnl;
        protected Label Label8;
        protected Image SpFieldsArrowsImg;
        protected Panel SpecialFieldsGridPnl;
        protected Label Label10;
        protected DropDownList ddlScreen;
        /// <summary>
        /// Hidden values that go to the browser and come back with each postback, carrying state
        /// between the special field editing steps.
        /// </summary>
        protected HiddenField hdfIsStoredInDBEdit;
        protected Label Label11;
        protected DropDownList ddlSection;
        protected HiddenField hdfPermitSeqNbr;
        protected Label Label12;
        protected TextBox txtFieldName;
        protected Label Label30;
        protected TextBox txtFieldNameFr;
        protected Label Label15;
        protected TextBox txtFieldDescription;
        protected Label Label47;
        protected TextBox txtFieldDescriptionFr;
        protected Label Label17;
        protected DropDownList ddlFieldType;
        protected Label Label13;
        protected TextBox txtDropDownValues;
        protected Image HelpImg;
        protected Label Label14;
        protected TextBox txtDefaultValue;
        /// <summary>
        /// A default value can come from the text box or from this checkbox; nothing in the
        /// declarations ties either one to a particular field type.
        /// </summary>
        protected CheckBox chkDefaultValue;
        protected Label Label29;
        protected DropDownList ddlFieldTable;
        protected Label Label16;
        protected DropDownList ddlFieldStatus;
        protected Label Label18;
        protected DropDownList ddlFieldRow;
        protected Label Label28;
        protected DropDownList ddlColumn;
        protected Label Label26;
        protected Label Label19;
        protected CheckBox chkRequired;
        protected Label Label20;
        protected DropDownList ddlFieldDataType;
        protected Label Label21;
        protected CheckBox chkIsMultiline;
        protected Label Label23;
        /// <summary>
        /// Min and max boxes each carry a filter, a calendar and a watermark. The same boxes can
        /// therefore take typed characters or a picked date, depending on how the filters are set
        /// up.
        /// </summary>
        protected TextBox txtMinValue;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtMinValue_FilteredTextBoxExtender;
        protected AjaxControlToolkit.CalendarExtender txtMinValue_CalendarExtender;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected Label Label22;
        protected TextBox txtMaxValue;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtMaxValue_FilteredTextBoxExtender;
        protected AjaxControlToolkit.CalendarExtender txtMaxValue_CalendarExtender;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender4;
        protected Label Label24;
        /// <summary>
        /// The maximum text length of a special field. This is separate from txtMaxLoadLength in
        /// the load section.
        /// </summary>
        protected TextBox txtMaxLength;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtMaxLength_FilteredTextBoxExtender;
        protected HiddenField hdfDSFW;
        protected HiddenField hdfUSFW;
        protected TextBox txttemp;
        /// <summary>
        /// btnAddField adds a special field and btnUpdateField updates one, while btnReset clears
        /// the inputs. Saved fields are listed in SpecialFieldsGrid and removed with ibtnDeleteSF.
        /// </summary>
        protected Button btnAddField;
        protected Button btnUpdateField;
        protected Button btnReset;
        protected Panel pnlSFGridContainer;
        protected GridView SpecialFieldsGrid;
        protected Button ibtnDeleteSF;
        protected AjaxControlToolkit.CollapsiblePanelExtender SpFieldsPnlCollapsiblePnl;

        /// <summary>
        /// Page-level action buttons kept apart from the section buttons above.
        /// </summary>
        protected Button btnProceed;
        protected Button btnDone;
        protected Button btnRefresh;
        protected Button btnCancel;
        protected Button btnQuitBtn;
        protected Button btnHelp;
        
        /// <summary>
        /// Named after its own type like ODOWPermitDefTab. The second validator below uses a
        /// numbered name to avoid a clash.
        /// </summary>
        protected CustomValidator CustomValidator;
                                         
        protected CustomValidator CustomValidator1;
        //modalpop up for Advance duration
        protected AjaxControlToolkit.ModalPopupExtender AdvanceDurationModalPopup;
        /// <summary>
        /// A ModalPopupExtender needs a target control ID; this button is declared alongside the
        /// popup and its panels.
        /// </summary>
        protected Button hiddenTargetControlForModalPopup;
        protected Panel pnlAdvanceDuration;
        protected Panel pnlAdvanceDurationDragHandle;
        protected ValidationSummary ValidationSummary2;
        /// <summary>
        /// The advanced duration popup: a parameter dropdown, an add-variable button, an enabled
        /// flag, a code box and verify, save, clear and cancel buttons.
        /// </summary>
        protected Label lblDynamicRule;
        protected DropDownList ddlParameters;
        protected Button btnAddVariable;
        protected CheckBox chkIsEnabled;
        protected Image imgDynamicRuleHelp;
        protected TextBox txtDynamicCode;
        protected Button btnVerifyDE;
        protected Button btnSaveDE;
        protected Button btnClearDE;
        protected Button btnCancelDE;

        #endregion

        /// <summary>
        /// Static, so one status map is shared by all requests and pages in the application domain
        /// rather than built per request.
        /// </summary>
        public static Dictionary<string, string> StatusList
        {
            // Fills the map on first use so that the code table service is called only when the
            // map is needed.
            get
            {
                // Locking the shared dictionary lets only one thread fill it, so two first callers
                // cannot both add the same keys.
                lock (StatusDictionary)
                {
                // Checked inside the lock, so a thread that waited finds the map already filled
                // and skips reloading. If the code table yields no items the count stays zero, and
                // every later call asks the service again.
                if (StatusDictionary.Count == 0)
                {
                    // A throwaway dropdown, used only so the shared AppUtil fill routine can turn
                    // code table rows into ListItems that are then copied out.
                    DropDownList ddlStatus = new DropDownList();
                    var landUseCd1 = GenServiceLayer.service.GenServiceFactory.getCodeTableService()
                        .getAllCodeTable("OSPFSTS");
                    AppUtil.fillDropdownlistWithoutCode(ddlStatus, landUseCd1,false, true);

                    // Each ListItem becomes one entry, with its Value as the key and its Text as
                    // the value.
                    foreach (ListItem li in ddlStatus.Items)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated key. Items added
                        // before that point stay in the map, and the count is then non-zero.
                        StatusDictionary.Add(li.Value, li.Text);
                    }
                }
                }
                
                // Returns the shared dictionary itself rather than a copy, and outside the lock,
                // so callers read the same object that later first-fill calls would lock on.
                return StatusDictionary;
            }
        }

        /// <summary>
        /// Created once when the class is first used and never reassigned, which makes it a stable
        /// lock target and the single backing store for StatusList.
        /// </summary>
        private static readonly Dictionary<string, string> StatusDictionary = new Dictionary<string, string>();
    }

}

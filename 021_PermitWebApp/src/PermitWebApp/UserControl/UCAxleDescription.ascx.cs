/*
 * Edits and displays a per-axle grid for a permit, holding equipment type, tire count, ratings,
 * requested, reduced and exceptional weights and the spacing to the next axle, in edit, view or
 * combined mode. Rows come in through Data and DataBind, which pads the edit grid to NoOfRows with
 * placeholder rows where -1 means blank, binds the ListViews and then drops Data. Rows go out by
 * reading the posted edit-grid controls back through getPermitAxleWgtDtoVos and its filtering
 * Confirm variant. Settings live in ViewState so they survive postbacks, while Data and the
 * equipment list exist for one request only. Button handlers resize, fill down, clear, reload,
 * validate or draw the axles, and registered client scripts keep per-column totals and the
 * free-text equipment boxes in step in the browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using Resources;

namespace PermitWebApp.UserControl
{
    public partial class UCAxleDescription : System.Web.UI.UserControl
    {
        /// <summary>
        /// Becomes true only in a request whose Page_Load registered the shared script block;
        /// otherwise it keeps the default false.
        /// </summary>
        protected bool IsScriptRegistered;

        /// <summary>
        /// Set to Data.Count by BindEditMode and BindViewMode just before each ListView is bound,
        /// so lsvAxleDtlEdit_ItemDataBound can spot the last row by DataItemIndex == DataCount - 1.
        /// Setting it after the bind would hide the spacing field on the wrong row or on none.
        /// </summary>
        private int DataCount;
        /// <summary>
        /// Assigned by the hosting page; its GrossWeightHtaF value switches validation, read-only
        /// state and default tire counts. validatePermitAxleWgtDtoVo reads it without a null check,
        /// so it has to be assigned before that method runs.
        /// </summary>
        public UCSingleDimensionDetails UCSingleDimensionDetailsEdit;
        /// <summary>
        /// Assigned by the hosting page; GetAxlesDescription reads SLoadType and btnNoOfAxles_Click
        /// reads LdDesc, each only after the permit property has matched "OPT-1", because the
        /// &amp;&amp; stops the evaluation earlier.
        /// </summary>
        public UCSingleLoadDetails UCSingleLoadDetailsEdit;


        /// <summary>
        /// Backing list for Data, kept only for the current request and not put into ViewState. On
        /// a postback it starts empty, which is why handlers read the current rows back from the
        /// grid controls instead of from here.
        /// </summary>
        private List<PermitAxleWgtDtoVo> _data;
        /// <summary>
        /// Rows of the previous supplement loaded by SetFieldColor and compared against the
        /// confirm-grid labels to colour changed values.
        /// </summary>
        private List<PermitAxleWgtDtoVo> _previousdata;

        /// <summary>
        /// Per-request cache filled by the EquipmentType getter the first time it is read while the
        /// list is empty.
        /// </summary>
        private List<CodeTableDto> _equipmenttype = new List<CodeTableDto>();

        /// <summary>
        /// Raised by btnBridgeFormula_Click with the original button sender and arguments; the host
        /// does the bridge-formula work itself.
        /// </summary>
        public delegate void BridgeFormulaClickedDelegate(object sender, EventArgs e);
        public event BridgeFormulaClickedDelegate BridgeFormulaClicked;

        /// <summary>
        /// Raised by ClearBtn_Click only after the grid has been reset and rebound, so a handler
        /// sees the cleared state.
        /// </summary>
        public delegate void ClearBtnClickedDelegate(object sender, EventArgs e);
        public event ClearBtnClickedDelegate ClearBtnClicked;

        /// <summary>
        /// Controls only the bridge-formula button in the edit grid layout, applied in
        /// BindEditMode; the confirm grid's button follows isFromEnquiry and the internal-user flag
        /// instead. The first read stores the default false into ViewState.
        /// </summary>
        public bool AllowBridgeFormula
        {
            get
            {
                if (ViewState["AllowBridgeFormula"] == null)
                {
                    ViewState["AllowBridgeFormula"] = false;
                }
                return (bool)ViewState["AllowBridgeFormula"];
            }
            set { ViewState["AllowBridgeFormula"] = value; }
        }
        /// <summary>
        /// Passed as the first argument of the GEN4078 and GEN4080 messages, so validation text can
        /// name which axle grid failed when a page holds several of these controls.
        /// </summary>
        public string AxleDescriptionLabel
        {
            get
            {
                if (ViewState["AxleDescriptionLabel"] == null)
                {
                    ViewState["AxleDescriptionLabel"] = string.Empty;
                }
                return (string)ViewState["AxleDescriptionLabel"];
            }
            set { ViewState["AxleDescriptionLabel"] = value; }
        }

        /// <summary>
        /// Holds "Y" or "N" and is written into every axle entry built by GetAxlesDescription.
        /// Defaults to "N" on first read.
        /// </summary>
        public string IsMobileCrane
        {
            get
            {
                if (ViewState["IsMobileCrane"] == null)
                {
                    ViewState["IsMobileCrane"] = "N";
                }
                return (string)ViewState["IsMobileCrane"];
            }
            set { ViewState["IsMobileCrane"] = value; }
        }
        /// <summary>
        /// The getter never returns null: an unset or null list is replaced by a new empty one.
        /// Assigning null, as DataBind, ClearBtn_Click and ResetBtn_Click do, therefore just means
        /// no rows, and BindEditMode then fills the grid with placeholders.
        /// </summary>
        [Bindable(true)]
        public List<PermitAxleWgtDtoVo> Data
        {
            get { return _data ?? (_data = new List<PermitAxleWgtDtoVo>()); }
            set { _data = value; }
        }

        /// <summary>
        /// Same lazy creation as Data, so SetFieldColor can query it even when nothing was loaded
        /// for the previous supplement.
        /// </summary>
        private List<PermitAxleWgtDtoVo> PreviousdataData
        {
            get { return _previousdata ?? (_previousdata = new List<PermitAxleWgtDtoVo>()); }
            set { _previousdata = value; }
        }

        /// <summary>
        /// Unlike the other properties the getter does not store its default; it reports EditMode
        /// while ViewState has no value. BindUC acts on EditMode, ViewMode and EditAndViewMode; any
        /// other value binds nothing.
        /// </summary>
        [Browsable(true)]
        public UCViewMode ViewMode
        {
            get
            {
                if (ViewState["ViewMode"] == null)
                    return UCViewMode.EditMode;

                return (UCViewMode)ViewState["ViewMode"];
            }
            set { ViewState["ViewMode"] = value; }
        }

        /// <summary>
        /// Minimum number of rows in the edit grid, defaulting to 5. BindEditMode adds placeholders
        /// up to this count but never removes rows, so a Data list longer than NoOfRows is shown in
        /// full. btnNoOfAxles_Click sets it to the typed count, ResetBtn_Click to the stored row
        /// count, and ClearBtn_Click back to 5.
        /// </summary>
        [Browsable(true)]
        public int NoOfRows
        {
            get
            {
                if (ViewState["NoOfRows"] == null)
                    ViewState["NoOfRows"] = 5;

                return (int)ViewState["NoOfRows"];
            }
            set { ViewState["NoOfRows"] = value; }
        }
        /// <summary>
        /// Shows the reduced-load columns and total in both grids when true; both PreRender
        /// handlers also use it for the header span. Defaults to false.
        /// </summary>
        [Browsable(true)]
        public bool ReducedLoad
        {
            get
            {
                if (ViewState["ReducedLoad"] == null)
                    ViewState["ReducedLoad"] = false;

                return (bool)ViewState["ReducedLoad"];
            }
            set { ViewState["ReducedLoad"] = value; }
        }
        /// <summary>
        /// Counts only toward the span of the grouped weight header in the PreRender handlers; it
        /// hides no column itself. Defaults to true.
        /// </summary>
        [Browsable(true)]
        public bool NormalLoad
        {
            get
            {
                if (ViewState["NormalLoad"] == null)
                    ViewState["NormalLoad"] = true;

                return (bool)ViewState["NormalLoad"];
            }
            set { ViewState["NormalLoad"] = value; }
        }
        /// <summary>
        /// Shows the exceptional-load column and total in both grids when true and adds one to the
        /// header span. Defaults to false.
        /// </summary>
        [Browsable(true)]
        public bool ExceptionalLoad
        {
            get
            {
                if (ViewState["ExceptionalLoad"] == null)
                    ViewState["ExceptionalLoad"] = false;

                return (bool)ViewState["ExceptionalLoad"];
            }
            set { ViewState["ExceptionalLoad"] = value; }
        }
        /// <summary>
        /// Defaults to true; ClearBtn_Click, doEnabled and ResetBtn_Click set it to true, and
        /// ResetBtn_Click sets it to false when the stored load-dimension record carries a
        /// VceFileNbr.
        /// </summary>
        [Browsable(true)]
        public bool setEnable
        {
            get
            {
                if (ViewState["setEnable"] == null)
                    ViewState["setEnable"] = true;

                return (bool)ViewState["setEnable"];
            }
            set { ViewState["setEnable"] = value; }
        }

        [Browsable(true)]
        public bool setCleartBtn
        {
            get
            {
                if (ViewState["setCleartBtn"] == null)
                    ViewState["setCleartBtn"] = true;

                return (bool)ViewState["setCleartBtn"];
            }
            set { ViewState["setCleartBtn"] = value; }
        }
        [Browsable(true)]
        public bool setEnableReducedLoad
        {
            get
            {
                if (ViewState["setEnableReducedLoad"] == null)
                    ViewState["setEnableReducedLoad"] = true;

                return (bool)ViewState["setEnableReducedLoad"];
            }
            set { ViewState["setEnableReducedLoad"] = value; }
        }
        /// <summary>
        /// The getter parses the text box again on every read and stores that in ViewState, so it
        /// reports what the user typed, not the last value assigned. Empty text gives 0;
        /// non-numeric text makes Convert.ToInt16 throw FormatException, and values outside -32768
        /// to 32767 throw OverflowException. The setter writes the edit box and the confirm label
        /// together.
        /// </summary>
        [Browsable(true)]
        public int NoOfAxlesPowerUnit
        {
            get
            {
                ViewState["NoOfAxlesPowerUnit"] = (txtNoOfAxlesPowerUnit.Text.Trim() != "") ? Convert.ToInt16(txtNoOfAxlesPowerUnit.Text.Trim()) : 0;

                return (int)ViewState["NoOfAxlesPowerUnit"];
            }
            set
            {
                ViewState["NoOfAxlesPowerUnit"] = value;
                txtNoOfAxlesPowerUnit.Text = value.ToString();
                lblNoOfAxlesPowerUnitConf.Text = value.ToString();
            }
        }

        /// <summary>
        /// Stored under the key "setisFromEnquiry". When true, methods take permit context from
        /// UtilSettings.ChildSessionContext instead of UtilSettings.SessionContext. EquipmentType
        /// reads ODOWSettings.SessionContext and the label language check in
        /// lsvAxleDtlEdit_ItemDataBound reads UtilSettings.SessionContext, both regardless of this
        /// flag.
        /// </summary>
        [Browsable(true)]
        public bool isFromEnquiry
        {
            get
            {
                if (ViewState["setisFromEnquiry"] == null)
                    ViewState["setisFromEnquiry"] = false;

                return (bool)ViewState["setisFromEnquiry"];
            }
            set { ViewState["setisFromEnquiry"] = value; }
        }

        /// <summary>
        /// Builds the equipment dropdown list once per request: it fetches the code table, sorts by
        /// English or French text according to the user's language, moves the OTHER_EQUIPMENTS
        /// codes to the end and puts a blank entry at index 0. For sorted codes A, B and an
        /// other-code X, the result is blank, A, B, X. After the first fill the list holds at least
        /// the blank entry, so Count never drops back to 0 and the service is not asked again in
        /// the same request.
        /// </summary>
        public List<CodeTableDto> EquipmentType
        {
            get
            {
                var sessionContext = ODOWSettings.SessionContext;
                if (_equipmenttype.Count == 0)
                {
                    _equipmenttype = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                    if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                    {
                        _equipmenttype = _equipmenttype.OrderBy(a => a.TableE).ToList();
                    }
                    else { _equipmenttype = _equipmenttype.OrderBy(a => a.TableF).ToList(); }

                    // if there are other type of equipments, make sure they always appear in the last
                    var others = _equipmenttype.Where(a => ODOWConstants.OTHER_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();
                    // Where keeps the sorted order, so both the regular block and the moved block
                    // stay alphabetical after AddRange.
                    _equipmenttype = _equipmenttype.Where(a => !ODOWConstants.OTHER_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();
                    _equipmenttype.AddRange(others);

                    // The blank first entry lets a row carry no equipment type.
                    // getPermitAxleWgtDtoVo copies EquipmentType[0].TableE into placeholder rows,
                    // and getPermitAxleWgtDtoVosConfirm drops rows whose type is blank, so empty
                    // placeholder rows never reach validation or the drawing.
                    var dto = new CodeTableDto();
                    dto.TableCode = String.Empty;
                    dto.TableE = String.Empty;
                    dto.TableF = String.Empty;
                    _equipmenttype.Insert(0, dto);
                }
                return _equipmenttype;
            }
        }

        /// <summary>
        /// Binds the control in three ordered steps: the base binding first, then BindUC with the
        /// current Data, then Data is set to null so a later DataBind in the same request starts
        /// from an empty list unless the caller assigns new rows. The session context comes from
        /// isFromEnquiry and is used afterwards for the power-unit visibility rule.
        /// </summary>
        public override void DataBind()
        {
            SessionContext sessionContext = null;
            if (!isFromEnquiry)
            {
                sessionContext = UtilSettings.SessionContext;
            }
            else
            {
                sessionContext = UtilSettings.ChildSessionContext;
            }

            // Runs before BindUC so the grids receive their data source and DataCount from BindUC
            // last.
            base.DataBind();

            var data = Data;

            BindUC();
            // Through the Data setter this clears _data; the next read of Data creates a new empty
            // list.
            Data = null;

            // Display No of axle power unit visiblity
            if (StringUtil.equalsIgnoreCase(odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue, "OPT-1")
       || (sessionContext.PermitCategory.Trim().ToUpper() == ODOWConstants.PermitCategory.VCE.ToUpper() &&
           !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd)
          && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd)
            ))
            {
                // Reached when permit-definition property 153 equals "OPT-1" ignoring case, or
                // when the trimmed, upper-cased category is VCE and the permit code is in neither
                // comma-separated list. List entries are compared exactly, without trimming. The
                // same four cells and row are hidden in the else branch.
                tdNoOfAxlePU1.Visible = true;
                tdNoOfAxlePU2.Visible = true;
                tdNoOfAxlePU3.Visible = true;
                trNoOfAxlePuConf.Visible = true;
            }
            else
            {
                tdNoOfAxlePU1.Visible = false;
                tdNoOfAxlePU2.Visible = false;
                tdNoOfAxlePU3.Visible = false;
                trNoOfAxlePuConf.Visible = false;
            }

        }

        /// <summary>
        /// Chooses panels by ViewMode: edit shows the main panel and the axle-count table, view
        /// shows the confirm panel, and EditAndViewMode leaves panel visibility as it stands and
        /// binds both grids.
        /// </summary>
        private void BindUC()
        {
            if (ViewMode == UCViewMode.EditMode)
            {
                pnlUcConfirm.Visible = false;
                pnlUcMain.Visible = true;
                tblNoOfAxles.Visible = true;
                BindEditMode();
            }
            else if (ViewMode == UCViewMode.ViewMode)
            {
                pnlUcConfirm.Visible = true;
                pnlUcMain.Visible = false;
                tblNoOfAxles.Visible = false;
                BindViewMode();
            }
            else if (ViewMode == UCViewMode.EditAndViewMode)
            {
                // BindEditMode adds its placeholders to the same Data list, so the confirm grid
                // bound next shows the padded rows as well, and DataCount ends up at the count set
                // by BindViewMode.
                BindEditMode();
                BindViewMode();
            }
        }

        /// <summary>
        /// Pads Data to NoOfRows and binds the edit grid. With NoOfRows 5 and two rows in Data,
        /// three placeholder rows are added; with seven rows nothing is added and all seven are
        /// shown.
        /// </summary>
        private void BindEditMode()
        {
            var diff = NoOfRows - Data.Count;
            if (diff > 0)
            {
                for (int i = 0; i < diff; i++)
                {
                    PermitAxleWgtDtoVo permitDto = getPermitAxleWgtDtoVo();
                    // Adds to the list instance that Data returns, so a list the host assigned to
                    // Data is itself extended.
                    if (permitDto != null) Data.Add(permitDto);
                }
            }

            // Reading NoOfAxlesPowerUnit parses the edit text box, so the confirm label mirrors
            // what is typed there.
            lblNoOfAxlesPowerUnitConf.Text = NoOfAxlesPowerUnit.ToString();
            lsvAxleDtlEdit.DataSource = Data;
            // Must come before the bind so lsvAxleDtlEdit_ItemDataBound can recognise the last
            // row.
            DataCount = Data.Count;
            lsvAxleDtlEdit.DataBind();

            // The button sits in the ListView's layout, outside the item rows, so one lookup on
            // the ListView finds it; the layout template has to contain it.
            var button = (Button)lsvAxleDtlEdit.FindControl("btnBridgeFormula");
            button.Visible = AllowBridgeFormula;
        }

        /// <summary>
        /// Binds the confirm grid, then fills the three total labels and sets the confirm grid's
        /// bridge-formula button. Each total counts -1 (blank) as 0; labels missing from the layout
        /// are skipped.
        /// </summary>
        private void BindViewMode()
        {
            lblNoOfAxlesPowerUnitConf.Text = NoOfAxlesPowerUnit.ToString();
            lsvAxleDtlConfirm.DataSource = Data;
            DataCount = Data.Count;
            lsvAxleDtlConfirm.DataBind();

            var sessionContext = isFromEnquiry ? UtilSettings.ChildSessionContext : UtilSettings.SessionContext;

            var totalWgtLbl = (Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedValue");
            var totalWgtRedLbl = (Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedRedValue");
            var totalWgtExcLbl = (Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedExcValue");

            if (totalWgtLbl != null)
            {
                // For requested weights 5000, -1 and 7000 the sum is 5000 + 0 + 7000 = 12000.
                var total = Data.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();
                // Only other negative entries can push the sum below zero; such a total is shown
                // as "0".
                totalWgtLbl.Text = total < 0 ? "0" : total.ToString();
            }

            if (totalWgtRedLbl != null)
            {
                var total = Data.Select(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad).Sum();
                totalWgtRedLbl.Text = total < 0 ? "0" : total.ToString();
            }

            if (totalWgtExcLbl != null)
            {
                var total = Data.Select(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad).Sum();
                totalWgtExcLbl.Text = total < 0 ? "0" : total.ToString();
            }

            if (lsvAxleDtlConfirm.FindControl("btnBridgeFormula") != null)
            {
                var button = (Button)lsvAxleDtlConfirm.FindControl("btnBridgeFormula");
                // Shown only when the control serves an enquiry and the session user is internal.
                button.Visible = isFromEnquiry && sessionContext.IsInternal;
            }
        }


        /// <summary>
        /// Builds a placeholder row: the blank equipment type from EquipmentType[0] and -1 in every
        /// numeric field. lsvAxleDtlEdit_ItemDataBound shows each -1 as an empty field, and
        /// validatePermitAxleWgtDtoVo and btnRepeat_Click treat -1 as not entered.
        /// </summary>
        private PermitAxleWgtDtoVo getPermitAxleWgtDtoVo()
        {
            PermitAxleWgtDtoVo permitDto = null;

            if (EquipmentType.Count > 0)
            {
                permitDto = new PermitAxleWgtDtoVo();

                permitDto.EquipType = EquipmentType[0].TableE;
                permitDto.ExceptionalLoad = -1;
                permitDto.InterAxleSpacing = -1;
                permitDto.MfgRating = -1;
                permitDto.NbrOfTires = -1;
                permitDto.NormalLoad = -1;
                permitDto.ReducedLoad = -1;
                permitDto.ReqWgtPerAxle = -1;
                permitDto.TireRating = -1;
                permitDto.TireWidth = -1;
                permitDto.ReducedLoad = -1;
                permitDto.ExceptionalLoad = -1;
            }
            return permitDto;
        }

        /// <summary>
        /// Rebuilds one DTO per edit-grid item, in display order, from the posted control values.
        /// Empty boxes leave a field at the DTO's own default; integer fields go through int.Parse,
        /// which throws FormatException on text such as "2.5" or "abc", while spacing goes through
        /// decimal.Parse and accepts fractions. Fields absent from the grid, such as the bridge and
        /// pavement values, also keep the DTO defaults.
        /// </summary>
        public List<PermitAxleWgtDtoVo> getPermitAxleWgtDtoVos(bool isForConfirm)
        {
            var axleWeights = new List<PermitAxleWgtDtoVo>();
            foreach (ListViewDataItem item in lsvAxleDtlEdit.Items)
            {
                var permitDto = new PermitAxleWgtDtoVo();
                var lblAxleNbr = (Label)item.FindControl("lblAxleNbr");
                // The number comes from the label that lsvAxleDtlEdit_ItemDataBound set to
                // DataItemIndex + 1, so it follows row position, not a stored axle number.
                permitDto.AxleNbr = int.Parse(lblAxleNbr.Text);

                var ddlEquipmentType = (DropDownList)item.FindControl("ddlEquipmentType");

                // other equipment type
                if (ODOWConstants.OTHER_EQUIPMENTS.Contains(ddlEquipmentType.SelectedValue.Trim().ToUpper()))
                {
                    var txtEquipmentType = (TextBox)item.FindControl("txtEquipmentType");
                    permitDto.EquipType = txtEquipmentType.Text.Trim();
                    permitDto.OtherEquipmentType_F = true;
                }
                else if (isForConfirm)
                {
                    // For confirmation the shown text of the selected item is stored; otherwise
                    // the code, which lsvAxleDtlEdit_ItemDataBound can match against dropdown
                    // values when the rows are bound again.
                    permitDto.EquipType = ddlEquipmentType.SelectedItem.Text;
                }
                else
                {
                    permitDto.EquipType = ddlEquipmentType.SelectedValue;
                }

                var txtNoOfTire = (TextBox)item.FindControl("txtNoOfTire");
                if (txtNoOfTire.Text.Trim() != string.Empty) permitDto.NbrOfTires = int.Parse(txtNoOfTire.Text.Trim());

                var txtMfgRate = (TextBox)item.FindControl("txtMfgRate");
                if (txtMfgRate.Text.Trim() != string.Empty) permitDto.MfgRating = int.Parse(txtMfgRate.Text.Trim());


                var txtTireSize = (TextBox)item.FindControl("txtTireSize");
                if (txtTireSize.Text.Trim() != string.Empty) permitDto.TireWidth = int.Parse(txtTireSize.Text.Trim());

                var txtTireRate = (TextBox)item.FindControl("txtTireRate");
                if (txtTireRate.Text.Trim() != string.Empty)
                    permitDto.TireRating = int.Parse(txtTireRate.Text.Trim());
                var txtRequestedWeight = (TextBox)item.FindControl("txtRequestedWeight");

                if (txtRequestedWeight.Text.Trim() != string.Empty)
                {
                    permitDto.ReqWgtPerAxle = int.Parse(txtRequestedWeight.Text.Trim());
                    // The normal load always mirrors the requested weight; no separate input
                    // exists for it.
                    permitDto.NormalLoad = permitDto.ReqWgtPerAxle;
                }

                var txtReducedLoad = (TextBox)item.FindControl("txtReducedLoad");

                if (txtReducedLoad.Text.Trim() != string.Empty)
                {
                    permitDto.ReducedLoad = int.Parse(txtReducedLoad.Text.Trim());
                }

                var txtExceptionalLoad = (TextBox)item.FindControl("txtExceptionalLoad");

                if (txtExceptionalLoad.Text.Trim() != string.Empty)
                {
                    permitDto.ExceptionalLoad = int.Parse(txtExceptionalLoad.Text.Trim());
                }


                var txtIntraAxleSpacing = (TextBox)item.FindControl("txtIntraAxleSpacing");
                if (txtIntraAxleSpacing.Text.Trim() != string.Empty)
                    permitDto.InterAxleSpacing = decimal.Parse(txtIntraAxleSpacing.Text.Trim());

                axleWeights.Add(permitDto);
            }
            return axleWeights;
        }

        /// <summary>
        /// Returns only the rows that have an equipment type or an other-equipment flag, and sets
        /// the last kept row's spacing to -1 because no axle follows it. With five grid rows where
        /// the last two have no type, three rows are returned and the third gets spacing -1.
        /// </summary>
        public List<PermitAxleWgtDtoVo> getPermitAxleWgtDtoVosConfirm(bool isForConfirm)
        {
            List<PermitAxleWgtDtoVo> axleWeights = getPermitAxleWgtDtoVos(isForConfirm);
            axleWeights = axleWeights.Where(a => a.EquipType.Trim() != string.Empty || a.OtherEquipmentType_F == true).ToList();
            if (axleWeights.Count > 0)
            {
                axleWeights.Last().InterAxleSpacing = -1;
            }
            return axleWeights;
        }

        /// <summary>
        /// Reports, per axle, which required fields hold -1. The whole check is skipped when the
        /// gross-weight flag equals Constants.YES and property 153 is "OPT-1"; otherwise it runs
        /// for a non-VCE category or for permit codes in either VCE list. The category is compared
        /// here with Equals, case-sensitively and untrimmed. An empty input list gives no errors.
        /// </summary>
        public AppErrors validatePermitAxleWgtDtoVo(List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos)
        {
            var appErrors = new AppErrors();
            SessionContext sessionContext = null;
            if (isFromEnquiry)
            {
                sessionContext = UtilSettings.ChildSessionContext;
            }
            else
            {
                sessionContext = UtilSettings.SessionContext;
            }

            string propValue = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;
            if (!(UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == Constants.YES && StringUtil.equalsIgnoreCase(propValue, "OPT-1")))
            {
                if (!sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE)
                    || (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                    || (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                    )
                {
                    int itemCount = 0;
                    foreach (
                        PermitAxleWgtDtoVo permitAxleWgtDto in permitAxleWgtDtoVos)
                    {
                        string appString = "";
                        int key = 0;
                        // 1-based position in the list, used to exempt the last axle from the
                        // spacing check.
                        itemCount += 1;
                        if (permitAxleWgtDto.NbrOfTires == -1)
                        {
                            appString = appString + Resources.Text.lblNbrOfTires + ", ";
                            key = key + 1;
                        }
                        if (permitAxleWgtDto.MfgRating == -1)
                        {
                            appString = appString + Resources.Text.lblUCMfgRate + ", ";
                            key = key + 1;
                        }
                        if (permitAxleWgtDto.TireWidth == -1)
                        {
                            appString = appString + Resources.Text.lblUCTireSize + ", ";
                            key = key + 1;
                        }
                        if (permitAxleWgtDto.TireRating == -1)
                        {
                            appString = appString + Resources.Text.lblUcTireRating + ", ";
                            key = key + 1;
                        }
                        if (permitAxleWgtDto.ReqWgtPerAxle == -1)
                        {
                            appString = appString + Resources.Text.lblUCRequestedWeight + ", ";
                            key = key + 1;
                        }
                        // The final axle has no following axle, so blank spacing is reported for
                        // every axle but the last.
                        if (permitAxleWgtDto.InterAxleSpacing == -1 && itemCount != permitAxleWgtDtoVos.Count)
                        {
                            appString = appString + Resources.Text.lblUCIntraAxleSpacing + ", ";
                            key = key + 1;
                        }
                        if (key > 0)
                        {
                            // Removes the trailing ", ". If axle 2 lacks tire count and spacing,
                            // the string becomes the two field labels joined by ", ", and one
                            // GEN4078 message is added for axle 2.
                            appString = appString.Substring(0, appString.Length - 2);
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4078"
                                                                                                            , AxleDescriptionLabel
                                                                                                            , permitAxleWgtDto.AxleNbr.ToString()
                                                                                                            , appString));
                        }
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Encodes the filled axles as entries of flag, section, weight and spacing joined by ";".
        /// With four non-crane axles it yields "N,Power Unit,5000,3.5;N,Power Unit,8000,1.2;N,Power
        /// Unit,8000,4;N,Trailer,9000,0". Fewer than two filled rows give an empty string. It also
        /// updates IsMobileCrane in ViewState as a side effect.
        /// </summary>
        public string GetAxlesDescription()
        {
            SessionContext sessionContext = null;
            if (isFromEnquiry)
            {
                sessionContext = UtilSettings.ChildSessionContext;
            }
            else
            {
                sessionContext = UtilSettings.SessionContext;
            }

            string axlestring = "";
            string description = string.Empty;
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoss = getPermitAxleWgtDtoVosConfirm(false);
            string powerUnitOrTrailer = "Power Unit";
            string propValue = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;

            // IsMobileCrane is kept in ViewState. For OPT-2 the page sets it from the load
            // category; otherwise it is worked out again on each call from the permit and the
            // current load type.
            if (!StringUtil.equalsIgnoreCase(propValue, "OPT-2"))
            {
                IsMobileCrane = "N";
            }
            // Checked after the reset above, so a permit code in the mobile-crane list gives "Y"
            // for every property value.
            if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd))
            {
                IsMobileCrane = "Y";
            }

            if (StringUtil.equalsIgnoreCase(propValue, "OPT-1") && UCSingleLoadDetailsEdit.SLoadType.Trim() == ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE)
            {
                IsMobileCrane = "Y";
            }

            // Zero or one row leaves description empty, so the method returns "".
            if (permitAxleWgtDtoVoss.Count > 1)
            {
                for (int i = 0; i <= permitAxleWgtDtoVoss.Count - 1; i++)
                {
                    if (IsMobileCrane != "Y")
                    {
                        // The first three axles count as power unit and the rest as trailer; the
                        // boundary is fixed at three and does not use NoOfAxlesPowerUnit. For a
                        // mobile crane every axle is power unit.
                        if (i >= 0 && i < 3)
                        {
                            powerUnitOrTrailer = IsMobileCrane + ",Power Unit";
                        }
                        else
                        {
                            powerUnitOrTrailer = IsMobileCrane + ",Trailer";
                        }
                    }
                    else
                    {
                        powerUnitOrTrailer = IsMobileCrane + ",Power Unit";
                    }
                    var requestedWeight = string.Empty;
                    var intraAxleSpacing = string.Empty;

                    // A blank weight (-1) is sent as "0".
                    requestedWeight = permitAxleWgtDtoVoss[i].ReqWgtPerAxle.Equals(-1) ? "0" : permitAxleWgtDtoVoss[i].ReqWgtPerAxle.ToString();
                    // The last axle always gets spacing "0"; other axles send their spacing with
                    // -1 turned into "0".
                    if (i == permitAxleWgtDtoVoss.Count - 1)
                    {
                        intraAxleSpacing = "0";
                    }
                    else
                    {
                        intraAxleSpacing = permitAxleWgtDtoVoss[i].InterAxleSpacing.Equals(-1) ? "0" : permitAxleWgtDtoVoss[i].InterAxleSpacing.ToString();
                    }
                    if (i != permitAxleWgtDtoVoss.Count)
                    {
                        if (i == permitAxleWgtDtoVoss.Count - 1)
                        {
                            // Only the final entry omits the ";" separator, so the string never
                            // ends with one.
                            description = description + powerUnitOrTrailer + "," + requestedWeight + "," + intraAxleSpacing;

                        }
                        else
                        {
                            description = description + powerUnitOrTrailer + "," + requestedWeight + "," + intraAxleSpacing + ";";
                        }
                    }
                }
            }
            axlestring = axlestring + description;
            return axlestring;
        }

        /// <summary>
        /// Touches only the confirm-mode row. DataBind sets trNoOfAxlePuConf again from the permit
        /// rules, so a call made before DataBind is overwritten.
        /// </summary>
        public void setEnableNbrOfAxlePwrUnit(bool visible)
        {
            trNoOfAxlePuConf.Visible = visible;
        }

        /// <summary>
        /// Registers client scripts. The first, sent through ScriptManager on every request, calls
        /// badFixSelectBoxDataWidthIE when the document is ready, so the page must provide that
        /// function. The second is registered once per page, keyed by this control's type, so
        /// several instances share one copy. On the first load it also hides tblUCSpecialFieldView.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScriptManager cs = Page.ClientScript;

            ScriptManager.RegisterStartupScript(
            Page,
            Page.GetType(),
            "NewScriptForDDL",
            "$(document).ready(function () {badFixSelectBoxDataWidthIE();});",
            true);

            if (!cs.IsStartupScriptRegistered(GetType(), "UCAxleDescriptionScript"))
            {
                // OtherEquipmentType shows the free-text box when the dropdown value is 'OTR' and
                // otherwise empties and hides it. loadLsvAxleDtlEditControls applies that to every
                // row that has a select and a txtEquipmentType input in cell 1. changeWeight
                // normalises a value: a negative value or one above 0 and below 0.1 is alerted and
                // set to 0; a value from 0.1 to under 100 is multiplied by 1000 and truncated (8.5
                // becomes 8500); 100 or more is truncated (8500.7 becomes 8500); empty stays
                // empty. TotalRequestedWeight runs changeWeight on column col of each row with at
                // least seven cells, sums the values and writes the total to the destination box.
                // changeWeightOnPost needs checkingDecimalValues from the page.
                String script = @" 
function OtherEquipmentType(ddlEquiptype, txtother) {        
        if ($('#' + ddlEquiptype).val() == 'OTR') {            
            $('#' + txtother).removeClass('hiddenButton').addClass('visiblebutton');
        }
        else {
            $('#' + txtother).val('');
            $('#' + txtother).removeClass('visiblebutton').addClass('hiddenButton');
        }
    }

    function loadLsvAxleDtlEditControls(tableid) {
          var lsvAxleDtlEdit = $('table[id*='+tableid+']')[0];        
        if (lsvAxleDtlEdit != null) {
            for (var rowIndex = 0; rowIndex < lsvAxleDtlEdit.rows.length; rowIndex++) {
                var row = lsvAxleDtlEdit.rows[rowIndex];
                if (row.cells.length >= 2) {
                    var dropDown = $(row.cells[1]).find('select')[0];
                    var textBox = $(row.cells[1]).find('input[id*=txtEquipmentType]')[0];
                    if (dropDown !== undefined && textBox !== undefined) {
                        OtherEquipmentType(dropDown.id, textBox.id);
                    }
                }
            }
        }
    }
function changeWeightOnPost(control) {
   if(!checkingDecimalValues(control))
    {
      return false;
    }
    if (event.keyCode == 13) {
        changeWeight(control);
        return false;
    }

}

   function changeWeight(textBox)
   {
           if (textBox !== undefined) {
                       //textBox.value = textBox.value.replace(/^\s+|\s+$/g,'')
                      
                        if (isNaN(textBox.value)) {
                            //textBox.value = 0;
                        }
                        else if(textBox.value.length===0)
                        {
                            //textBox.value = 0;
                        }
                        else if (textBox.value < 0) {

                            alert('value cannot be nagative.');
                            textBox.value = 0;
                        }
                        var tempweight=parseFloat(textBox.value,10);
                        if(tempweight>0 && tempweight<0.1)
                        {
                            alert('value cannot be less then 0.1.');
                            textBox.value = 0;
                        }
                        if(tempweight!=0 && tempweight<100 && tempweight != -1)
                        {
                            textBox.value=parseInt(textBox.value * 1000.0);
                        }
                        else
                        {
                            if (textBox.value != '')
                            {
                                    textBox.value=parseInt( textBox.value * 1.0);
                            }
                        }
                        if(textBox.value==-1)
                        {
                                  textBox.value=''; 
                        }
                    }
   }
   
 function TotalRequestedWeight(destinationid, tableid, sourceid, col) {
            
        var lsvAxleDtlEdit = $('table[id=' + tableid + ']')[0];
        if (lsvAxleDtlEdit != null) {

            var total = 0.00;
            for (var rowIndex = 0; rowIndex < lsvAxleDtlEdit.rows.length; rowIndex++) {
                var row = lsvAxleDtlEdit.rows[rowIndex];
                if (row.cells.length >= 7) {

                    var textBox = $(row.cells[col]).find('input[id*=' + sourceid + ']')[0];
                    if (textBox !== undefined) {
                       /*//textBox.value = textBox.value.replace(/^\s+|\s+$/g,'')
                      
                        if (isNaN(textBox.value)) {
                            //textBox.value = 0;
                        }
                        else if(textBox.value.length===0)
                        {
                            //textBox.value = 0;
                        }
                        else if (textBox.value < 0) {

                            alert('value cannot be nagative.');
                            textBox.value = 0;
                        }
                        var tempweight=parseFloat(textBox.value,10);
                        if(tempweight>0 && tempweight<0.1)
                        {
                            alert('value cannot be less then 0.1.');
                            textBox.value = 0.1;
                        }
                        if(tempweight!=0 && tempweight<100 && tempweight != -1)
                        {
                            textBox.value=parseInt(textBox.value * 1000.0);
                        }
                        else
                        {   if (textBox.value != '')
                            {                         
                              textBox.value=parseInt( textBox.value * 1.0);
                            }
                        }*/
                        changeWeight(textBox);
                        var values = 0;
                        if(textBox.value != -1)
                        {
                            values = textBox.value;                            
                        }
                        total = total + (values * 1.0);
                        
                        if(textBox.value==-1)
                        {
                                  textBox.value=''; 
                        }
                    }
                }
            }
            $('#' + destinationid).val(total);
        }
    }";

                // The type plus key pair is what IsStartupScriptRegistered checks above, so the
                // block is emitted once per page.
                cs.RegisterStartupScript(GetType(), "UCAxleDescriptionScript", script, true);
                IsScriptRegistered = true;
            }
            // Only the first load hides the table; on postbacks it keeps whatever visibility was
            // restored.
            if (!Page.IsPostBack)
                tblUCSpecialFieldView.Visible = false;
        }

        /// <summary>
        /// Registers per-instance startup calls, keyed with ClientID so several controls do not
        /// overwrite each other. They re-apply the other-equipment visibility for each row and
        /// recompute the three column totals when the page loads, so the layout totals match the
        /// rows after every render. The second and third total boxes are used without a null check,
        /// so a layout that has the first must also have them. Column indexes 6, 7 and 8 must match
        /// the cell positions of the weight inputs in the item template.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            var itemPlaceHolder = lsvAxleDtlEdit.FindControl("itemPlaceholderContainer");
            var lsvtotalWgtRequested = lsvAxleDtlEdit.FindControl("txtTotalWgtRequested");
            var lsvTotalWgtRequestedRed = lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedRed");
            var lsvTotalWgtRequestedExc = lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedExc");

            if (itemPlaceHolder != null && lsvtotalWgtRequested != null)
            {
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "Other" + this.ClientID, "loadLsvAxleDtlEditControls('" + itemPlaceHolder.ClientID + "');", true);
                ScriptManager.RegisterStartupScript(Page,
                                                    Page.GetType(),
                                                    "TotalWght" + this.ClientID,
                                                    "TotalRequestedWeight('" + lsvtotalWgtRequested.ClientID
                                                    + "','" + itemPlaceHolder.ClientID
                                                    + "','txtRequestedWeight','6');", true);
                ScriptManager.RegisterStartupScript(Page,
                                                    Page.GetType(),
                                                    "TotalWghtRed" + this.ClientID,
                                                    "TotalRequestedWeight('" + lsvTotalWgtRequestedRed.ClientID
                                                    + "','" + itemPlaceHolder.ClientID
                                                    + "','txtReducedLoad','7');", true);
                ScriptManager.RegisterStartupScript(Page,
                                                    Page.GetType(),
                                                    "TotalWghtExc" + this.ClientID,
                                                    "TotalRequestedWeight('" + lsvTotalWgtRequestedExc.ClientID
                                                    + "','" + itemPlaceHolder.ClientID
                                                    + "','txtExceptionalLoad','8');", true);
            }
        }

        /// <summary>
        /// Prepares each data row: it numbers the axle, matches the equipment dropdown to the bound
        /// value, translates the confirm label, attaches client handlers, hides the last row's
        /// spacing, blanks -1 values and applies read-only rules. Most lookups use as with a null
        /// check, so controls absent from the item template are passed over.
        /// </summary>
        protected void lsvAxleDtlEdit_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            SessionContext sessionContext = null;
            if (isFromEnquiry)
            {
                sessionContext = UtilSettings.ChildSessionContext;
            }
            else
            {
                sessionContext = UtilSettings.SessionContext;
            }

            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                var lblAxleNbr = (Label)e.Item.FindControl("lblAxleNbr");
                // DataItemIndex is 0-based, so rows are numbered 1, 2, 3 and so on;
                // getPermitAxleWgtDtoVos reads these numbers back as AxleNbr.
                lblAxleNbr.Text = (e.Item.DataItemIndex + 1).ToString();

                var txtEquipmentType = e.Item.FindControl("txtEquipmentType") as TextBox;
                var ddlEquipmentType = e.Item.FindControl("ddlEquipmentType") as DropDownList;
                if (txtEquipmentType != null && ddlEquipmentType != null)
                {
                    // Keeps the free-text box in step with the dropdown in the browser whenever
                    // the selection changes.
                    ddlEquipmentType.Attributes.Add("onchange", "OtherEquipmentType('" + ddlEquipmentType.ClientID + "','" + txtEquipmentType.ClientID + "')");

                    bool found = false;
                    // The text box holds the bound equipment value. If it equals a dropdown value,
                    // that item is selected. A placeholder's blank value matches the blank entry,
                    // and free text that matches no item selects the first other-equipment code
                    // and is kept as the typed description.
                    foreach (ListItem item in ddlEquipmentType.Items)
                    {
                        if (item.Value == txtEquipmentType.Text)
                        {
                            ddlEquipmentType.SelectedValue = txtEquipmentType.Text;
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        ddlEquipmentType.SelectedValue = ODOWConstants.OTHER_EQUIPMENTS[0];
                    }

                    // For a regular selection the text box is emptied, so the code is not also
                    // posted as free text.
                    if (!ODOWConstants.OTHER_EQUIPMENTS.Contains(ddlEquipmentType.SelectedValue))
                    {
                        txtEquipmentType.Text = string.Empty;
                    }
                }
                // The confirm label holds the bound code; it is replaced by the English or French
                // text from the code table when the code is found, otherwise the value is shown
                // unchanged. The table is fetched again for each row instead of using the
                // EquipmentType cache.
                Label lblEquipmentType = e.Item.FindControl("lblEquipmentType") as Label;
                if (lblEquipmentType != null)
                {
                    List<CodeTableDto> serviceList = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                    var tempE = lblEquipmentType.Text;
                    var tempF = lblEquipmentType.Text;
                    if (serviceList.Where(a => a.TableCode == lblEquipmentType.Text).Count() > 0)
                    {
                        tempE = serviceList.Find(a => a.TableCode == lblEquipmentType.Text).TableE;
                        tempF = serviceList.Find(a => a.TableCode == lblEquipmentType.Text).TableF;
                    }

                    if (UtilSettings.SessionContext.UserLanguagePref == "E")
                    {
                        lblEquipmentType.Text = tempE;
                    }
                    else
                    {
                        lblEquipmentType.Text = tempF;
                    }


                }

                var txtNoOfTire = e.Item.FindControl("txtNoOfTire") as TextBox;
                var txtMfgRate = e.Item.FindControl("txtMfgRate") as TextBox;
                var txtTireSize = e.Item.FindControl("txtTireSize") as TextBox;
                var txtTireRate = e.Item.FindControl("txtTireRate") as TextBox;
                var txtRequestedWeight = e.Item.FindControl("txtRequestedWeight") as TextBox;
                var txtReducedLoad = e.Item.FindControl("txtReducedLoad") as TextBox;
                var txtExceptionalLoad = e.Item.FindControl("txtExceptionalLoad") as TextBox;
                var txtIntraAxleSpacing = e.Item.FindControl("txtIntraAxleSpacing") as TextBox;

                // Only the requested-weight box is null-checked; the reduced, exceptional and
                // rating boxes are used inside, so a template with a requested-weight box must
                // contain them all. Each blur or change recomputes that column's total, and focus
                // selects the text for overtyping.
                if (txtRequestedWeight != null)
                {

                    txtRequestedWeight.Attributes.Add("onblur", "  return TotalRequestedWeight('" + lsvAxleDtlEdit.FindControl("txtTotalWgtRequested").ClientID + "','" + lsvAxleDtlEdit.FindControl("itemPlaceholderContainer").ClientID + "','txtRequestedWeight','6');");
                    txtRequestedWeight.Attributes.Add("onchange", "return TotalRequestedWeight('" + lsvAxleDtlEdit.FindControl("txtTotalWgtRequested").ClientID + "','" + lsvAxleDtlEdit.FindControl("itemPlaceholderContainer").ClientID + "','txtRequestedWeight','6')");
                    txtRequestedWeight.Attributes.Add("onfocus", "this.select();");
                    txtReducedLoad.Attributes.Add("onblur", "return  TotalRequestedWeight('" + lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedRed").ClientID + "','" + lsvAxleDtlEdit.FindControl("itemPlaceholderContainer").ClientID + "','txtReducedLoad','7');");
                    txtReducedLoad.Attributes.Add("onchange", "return TotalRequestedWeight('" + lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedRed").ClientID + "','" + lsvAxleDtlEdit.FindControl("itemPlaceholderContainer").ClientID + "','txtReducedLoad','7');");
                    txtReducedLoad.Attributes.Add("onfocus", "this.select();");
                    txtExceptionalLoad.Attributes.Add("onblur", " return TotalRequestedWeight('" + lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedExc").ClientID + "','" + lsvAxleDtlEdit.FindControl("itemPlaceholderContainer").ClientID + "','txtExceptionalLoad','8');");
                    txtExceptionalLoad.Attributes.Add("onchange", "return TotalRequestedWeight('" + lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedExc").ClientID + "','" + lsvAxleDtlEdit.FindControl("itemPlaceholderContainer").ClientID + "','txtExceptionalLoad','8');");
                    txtExceptionalLoad.Attributes.Add("onfocus", "this.select();");


                    // Rating boxes get only the changeWeight normalisation, since they have no
                    // column total.
                    txtMfgRate.Attributes.Add("onblur", " return changeWeight(this);");
                    txtMfgRate.Attributes.Add("onchange", "return changeWeight(this);");
                    txtTireRate.Attributes.Add("onblur", " return changeWeight(this);");
                    txtTireRate.Attributes.Add("onchange", "return changeWeight(this);");
                }
                // The last axle has no following axle, so both the spacing input and the spacing
                // label are hidden on that row.
                if (e.Item.DataItemIndex == DataCount - 1)
                {
                    var btnIntraAxleSpacing = e.Item.FindControl("txtIntraAxleSpacing") as TextBox;
                    if (btnIntraAxleSpacing != null)
                    {

                        btnIntraAxleSpacing.Visible = false;
                    }
                    var lblbtnIntraAxleSpacing = e.Item.FindControl("lblIntraAxleSpacing") as Label;
                    if (lblbtnIntraAxleSpacing != null)
                    {

                        lblbtnIntraAxleSpacing.Visible = false;
                    }
                }


                // Fields bound from -1 are shown empty in both the edit boxes and the confirm
                // labels, so blanks round-trip as empty input instead of the sentinel.
                string decimalstr = "-1";
                if (txtNoOfTire != null && txtNoOfTire.Text.Trim() == decimalstr)
                {
                    txtNoOfTire.Text = string.Empty;
                }

                if (txtMfgRate != null && txtMfgRate.Text.Trim() == decimalstr)
                {
                    txtMfgRate.Text = string.Empty;
                }
                if (txtTireSize != null && txtTireSize.Text.Trim() == decimalstr)
                {
                    txtTireSize.Text = string.Empty;
                }

                if (txtTireRate != null && txtTireRate.Text.Trim() == decimalstr)
                {
                    txtTireRate.Text = string.Empty;
                }

                if (txtRequestedWeight != null && txtRequestedWeight.Text.Trim() == decimalstr)
                {
                    txtRequestedWeight.Text = string.Empty;
                }

                if (txtIntraAxleSpacing != null && txtIntraAxleSpacing.Text.Trim() == decimalstr)
                {
                    txtIntraAxleSpacing.Text = string.Empty;
                }
                if (txtReducedLoad != null && txtReducedLoad.Text.Trim() == decimalstr)
                {
                    txtReducedLoad.Text = string.Empty;
                }
                if (txtExceptionalLoad != null && txtExceptionalLoad.Text.Trim() == decimalstr)
                {
                    txtExceptionalLoad.Text = string.Empty;
                }
                var lblNoOfTire = e.Item.FindControl("lblNoOfTire") as Label;
                if (lblNoOfTire != null && lblNoOfTire.Text.Trim() == decimalstr)
                {
                    lblNoOfTire.Text = string.Empty;
                }

                var lblMfgRate = e.Item.FindControl("lblMfgRate") as Label;
                if (lblMfgRate != null && lblMfgRate.Text.Trim() == decimalstr)
                {
                    lblMfgRate.Text = string.Empty;
                }
                var lblTireSize = e.Item.FindControl("lblTireSize") as Label;
                if (lblTireSize != null && lblTireSize.Text.Trim() == decimalstr)
                {
                    lblTireSize.Text = string.Empty;
                }

                var lblTireRate = e.Item.FindControl("lblTireRate") as Label;
                if (lblTireRate != null && lblTireRate.Text.Trim() == decimalstr)
                {
                    lblTireRate.Text = string.Empty;
                }

                var lblRequestedWeight = e.Item.FindControl("lblRequestedWeight") as Label;
                if (lblRequestedWeight != null && lblRequestedWeight.Text.Trim() == decimalstr)
                {
                    lblRequestedWeight.Text = string.Empty;
                }

                var lblReducedLoad = e.Item.FindControl("lblReducedLoad") as Label;
                if (lblReducedLoad != null && lblReducedLoad.Text.Trim() == decimalstr)
                {
                    lblReducedLoad.Text = string.Empty;
                }
                var lblExceptionalLoad = e.Item.FindControl("lblExceptionalLoad") as Label;
                if (lblExceptionalLoad != null && lblExceptionalLoad.Text.Trim() == decimalstr)
                {
                    lblExceptionalLoad.Text = string.Empty;
                }

                // Fetched once for each row, so binding N rows makes N service calls.
                string propValue = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;

                // With a non-VCE category (compared case-insensitively) and "OPT-1", the
                // reduced-load box becomes read-only.
                if (!StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.VCE)
                    && StringUtil.equalsIgnoreCase(propValue, "OPT-1") && txtReducedLoad != null)
                {
                    txtReducedLoad.ReadOnly = true;
                }


                // Runs after the rule above: with "OPT-1" and a dimension control present, the six
                // inputs become read-only when the gross-weight flag is "Y" and editable
                // otherwise, which also sets the reduced-load box back to editable when the flag
                // is not "Y".
                if (StringUtil.equalsIgnoreCaseOr(propValue, "OPT-1") && UCSingleDimensionDetailsEdit != null)
                {
                    bool boolValue = false;
                    if (UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == "Y")
                        boolValue = true;

                    txtNoOfTire.ReadOnly = boolValue;
                    txtReducedLoad.ReadOnly = boolValue;
                    txtRequestedWeight.ReadOnly = boolValue;
                    txtTireRate.ReadOnly = boolValue;
                    txtTireSize.ReadOnly = boolValue;
                    txtMfgRate.ReadOnly = boolValue;
                }




            }
        }

        /// <summary>
        /// Performs no validation itself and simply forwards the click to a subscriber, if any.
        /// </summary>
        protected void btnBridgeFormula_Click(object sender, EventArgs e)
        {
            var appErrors = new AppErrors();

            if (BridgeFormulaClicked != null)
            {
                BridgeFormulaClicked(sender, e);
            }
        }

        /// <summary>
        /// Fills values down the rows: from the second row on, each field still at its empty value
        /// (-1 for entered fields, 0 for other numbers, blank type, false flag) takes the row
        /// above's value. The loop runs top to bottom and writes into the same list, so a value
        /// carries through several empty rows; tire count 4 on row 1 with rows 2 and 3 blank gives
        /// 4 on all three. DeleteChk is copied unconditionally.
        /// </summary>
        protected void btnRepeat_Click(object sender, EventArgs e)
        {
            var axleInfor = getPermitAxleWgtDtoVos(false);
            for (int i = 0; i < axleInfor.Count; i++)
            {
                if (i != 0)
                {
                    if (axleInfor[i].AllBrdgWgt == 0)
                    {
                        axleInfor[i].AllBrdgWgt = axleInfor[i - 1].AllBrdgWgt;
                    }
                    if (axleInfor[i].AllPvmntWgt == 0)
                    {
                        axleInfor[i].AllPvmntWgt = axleInfor[i - 1].AllPvmntWgt;
                    }
                    if (axleInfor[i].AxleNbr == 0)
                    {
                        axleInfor[i].AxleNbr = axleInfor[i - 1].AxleNbr;
                    }
                    if (axleInfor[i].AxleUid == 0)
                    {
                        axleInfor[i].AxleUid = axleInfor[i - 1].AxleUid;
                    }
                    axleInfor[i].DeleteChk = axleInfor[i - 1].DeleteChk;
                    if (axleInfor[i].EAxleGroupRatio == 0)
                    {
                        axleInfor[i].EAxleGroupRatio = axleInfor[i - 1].EAxleGroupRatio;
                    }
                    if (axleInfor[i].EquipType.Trim() == "")
                    {
                        axleInfor[i].EquipType = axleInfor[i - 1].EquipType;
                    }
                    if (axleInfor[i].GroupAllowableWgt == 0)
                    {
                        axleInfor[i].GroupAllowableWgt = axleInfor[i - 1].GroupAllowableWgt;
                    }
                    if (axleInfor[i].GroupIndicator == 0)
                    {
                        axleInfor[i].GroupIndicator = axleInfor[i - 1].GroupIndicator;
                    }
                    if (axleInfor[i].MfgRating == -1)
                    {
                        axleInfor[i].MfgRating = axleInfor[i - 1].MfgRating;
                    }
                    if (axleInfor[i].NAxleGroupRatio == 0)
                    {
                        axleInfor[i].NAxleGroupRatio = axleInfor[i - 1].NAxleGroupRatio;
                    }
                    if (axleInfor[i].NbrOfTires == -1)
                    {
                        axleInfor[i].NbrOfTires = axleInfor[i - 1].NbrOfTires;
                    }
                    if (axleInfor[i].NormalBrdgFact == 0)
                    {
                        axleInfor[i].NormalBrdgFact = axleInfor[i - 1].NormalBrdgFact;
                    }
                    if (axleInfor[i].NormalPvmntFact == 0)
                    {
                        axleInfor[i].NormalPvmntFact = axleInfor[i - 1].NormalPvmntFact;
                    }
                    if (axleInfor[i].OtherEquipmentType_F == false)
                    {
                        axleInfor[i].OtherEquipmentType_F = axleInfor[i - 1].OtherEquipmentType_F;
                    }
                    if (axleInfor[i].RAxleGroupRatio == 0)
                    {
                        axleInfor[i].RAxleGroupRatio = axleInfor[i - 1].RAxleGroupRatio;
                    }
                    if (axleInfor[i].ReducedBrdgFact == 0)
                    {
                        axleInfor[i].ReducedBrdgFact = axleInfor[i - 1].ReducedBrdgFact;
                    }
                    if (axleInfor[i].ReducedPvmntFact == 0)
                    {
                        axleInfor[i].ReducedPvmntFact = axleInfor[i - 1].ReducedPvmntFact;
                    }
                    if (axleInfor[i].ExceptionalBrdgFact == 0)
                    {
                        axleInfor[i].ExceptionalBrdgFact = axleInfor[i - 1].ExceptionalBrdgFact;
                    }
                    if (axleInfor[i].ExceptionalPvmntFact == 0)
                    {
                        axleInfor[i].ExceptionalPvmntFact = axleInfor[i - 1].ExceptionalPvmntFact;
                    }
                    if (axleInfor[i].TireRating == -1)
                    {
                        axleInfor[i].TireRating = axleInfor[i - 1].TireRating;
                    }
                    if (axleInfor[i].TireWidth == -1)
                    {
                        axleInfor[i].TireWidth = axleInfor[i - 1].TireWidth;
                    }
                    if (axleInfor[i].ReqWgtPerAxle == -1)
                    {
                        axleInfor[i].ReqWgtPerAxle = axleInfor[i - 1].ReqWgtPerAxle;
                    }
                    if (axleInfor[i].NormalLoad == -1)
                    {
                        axleInfor[i].NormalLoad = axleInfor[i - 1].NormalLoad;
                    }
                    if (axleInfor[i].ReducedLoad == -1)
                    {
                        axleInfor[i].ReducedLoad = axleInfor[i - 1].ReducedLoad;
                    }
                    if (axleInfor[i].ExceptionalLoad == -1)
                    {
                        axleInfor[i].ExceptionalLoad = axleInfor[i - 1].ExceptionalLoad;
                    }


                }
            }
            // Rows were read with isForConfirm false, so the equipment codes can be matched back
            // to dropdown values; NoOfRows is unchanged, so DataBind pads only if there are fewer
            // rows.
            Data = axleInfor;
            DataBind();
        }

        /// <summary>
        /// Validates the filled rows and opens the vehicle drawing only when there are no errors
        /// and at least two axles; otherwise the messages go to CustomValidator1.
        /// GetAxlesDescription reads the grid again itself, and with the two-axle check it never
        /// returns the empty string here.
        /// </summary>
        protected void DrawTruckBtn_Click(object sender, EventArgs e)
        {
            List<PermitAxleWgtDtoVo> permitAxleWgtDto = getPermitAxleWgtDtoVosConfirm(false);
            var appErrors = new AppErrors();
            appErrors.addAppErrors(validatePermitAxleWgtDtoVo(permitAxleWgtDto));
            if (permitAxleWgtDto.Count < 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080", AxleDescriptionLabel));
            }
            if (SetValidateMessage(appErrors))
            {
                string str1 = GetAxlesDescription();
                ODOWConstants.GiveRootAppPath();
                string filePath = "../Flex/VehicleDrawing.aspx?";
                // The description is encrypted through ServiceUtil and then URL-encoded, so the
                // resulting text can be passed as a query-string value.
                string drawaxles = "AxlesinGrid=" + HttpUtility.UrlEncode(ServiceUtil.getWelvidexEncrypted(str1));
                string str2 = ODOWConstants.GiveInquiryPopUpString(filePath + drawaxles, true);
                // Registered through ScriptManager, so the popup script is sent even when the
                // click came from a partial postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "VehicleDrawing", str2, true);
            }
        }
        /// <summary>
        /// Returns true only when neither errors nor messages can be extracted. Plain messages
        /// therefore block the action too, and all text is shown through CustomValidator1.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            var ok = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                ok = false;
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return ok;
        }

        /// <summary>
        /// Lays out the edit grid header: Th17 spans one column per enabled load type, and gets
        /// RowSpan 2 when reduced load is off. With normal and exceptional load on and reduced off,
        /// ColSpan is 2 and RowSpan is 2. With all three flags off ColSpan becomes 0. Th7, Th8, Th9
        /// and the two total boxes follow their flags; all are assumed present once Th17 is found.
        /// </summary>
        protected void lsvAxleDtlEdit_PreRender(object sender, EventArgs e)
        {
            if (lsvAxleDtlEdit.FindControl("Th17") != null)
            {
                int spanNumber = 0;
                if (NormalLoad)
                    spanNumber += 1;
                if (ReducedLoad)
                    spanNumber += 1;
                else
                    ((HtmlTableCell)lsvAxleDtlEdit.FindControl("Th17")).RowSpan = 2;
                if (ExceptionalLoad)
                    spanNumber += 1;
                ((HtmlTableCell)lsvAxleDtlEdit.FindControl("Th17")).ColSpan = spanNumber;
                ((HtmlTableCell)lsvAxleDtlEdit.FindControl("Th7")).Visible = ReducedLoad;
                ((HtmlTableCell)lsvAxleDtlEdit.FindControl("Th8")).Visible = ReducedLoad;
                ((HtmlTableCell)lsvAxleDtlEdit.FindControl("Th9")).Visible = ExceptionalLoad;
                ((TextBox)lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedRed")).Visible = ReducedLoad;
                ((TextBox)lsvAxleDtlEdit.FindControl("txtTotalWgtRequestedExc")).Visible = ExceptionalLoad;
            }
        }
        /// <summary>
        /// Same header layout as lsvAxleDtlEdit_PreRender, applied to the confirm grid and its
        /// total labels.
        /// </summary>
        protected void lsvAxleDtlConfirm_PreRender(object sender, EventArgs e)
        {

            if (lsvAxleDtlConfirm.FindControl("Th17") != null)
            {
                int spanNumber = 0;
                if (NormalLoad)
                    spanNumber += 1;
                if (ReducedLoad)
                    spanNumber += 1;
                else
                    ((HtmlTableCell)lsvAxleDtlConfirm.FindControl("Th17")).RowSpan = 2;
                if (ExceptionalLoad)
                    spanNumber += 1;
                ((HtmlTableCell)lsvAxleDtlConfirm.FindControl("Th17")).ColSpan = spanNumber;
                ((HtmlTableCell)lsvAxleDtlConfirm.FindControl("Th7")).Visible = ReducedLoad;
                ((HtmlTableCell)lsvAxleDtlConfirm.FindControl("Th8")).Visible = ReducedLoad;
                ((HtmlTableCell)lsvAxleDtlConfirm.FindControl("Th9")).Visible = ExceptionalLoad;
                ((Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedRedValue")).Visible = ReducedLoad;
                ((Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedExcValue")).Visible = ExceptionalLoad;
            }
        }

        /// <summary>
        /// Resizes the edit grid to the typed axle count, which must be 2 to 20. Non-numeric text
        /// that passes the empty check makes Convert.ToInt32 throw FormatException. Filled rows are
        /// kept up to the count and BindEditMode pads back to it: six filled rows and a count of 4
        /// keep the first four, and a count of 8 keeps six and adds two placeholders. Only the edit
        /// grid is rebound; the power-unit visibility from DataBind is not applied again.
        /// </summary>
        protected void btnNoOfAxles_Click(object sender, EventArgs e)
        {

            if (Page.IsValid)
            {
                SessionContext sessionContext = null;
                if (isFromEnquiry)
                {
                    sessionContext = UtilSettings.ChildSessionContext;
                }
                else
                {
                    sessionContext = UtilSettings.SessionContext;
                }

                string propValue = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 153, sessionContext.PermitSeqNbr).PropertyValue;
                AppErrors appErrors = new AppErrors();
                if (txtNoOfAxles.Text.Trim() == string.Empty)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblTotalNoOfAxles));
                }
                if (txtNoOfAxles.Text.Trim() != string.Empty)
                {
                    if (Convert.ToInt32(txtNoOfAxles.Text.Trim()) < 2 || Convert.ToInt32(txtNoOfAxles.Text.Trim()) > 20)
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4094", Resources.Text.lblTotalNoOfAxles, "2", "20"));
                }
                if (SetValidateMessage(appErrors))
                {
                    var count = Convert.ToInt32(txtNoOfAxles.Text.Trim());
                    NoOfRows = count;
                    // The Confirm variant set the last filled row's spacing to -1, so when
                    // placeholders follow it that row's spacing shows empty.
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVo = getPermitAxleWgtDtoVosConfirm(false);
                    Data = permitAxleWgtDtoVo.Take(count).ToList();
                    BindEditMode();
                    // With "OPT-1" and load description "O", the power-unit axle count is set
                    // equal to the total axle count.
                    if (StringUtil.equalsIgnoreCase(propValue, "OPT-1") && UCSingleLoadDetailsEdit.LdDesc.Value == "O")
                    {
                        txtNoOfAxlesPowerUnit.Text = count.ToString();
                    }
                }

            }
        }
        /// <summary>
        /// Reloads the rows stored for the current supplement's load dimension, always using
        /// ODOWSettings.SessionContext whatever isFromEnquiry says. A record with rows binds
        /// exactly those rows and turns setEnable off when a VceFileNbr is present. A record with
        /// no rows leaves the grid as posted. No record gives five placeholder rows.
        /// </summary>
        protected void ResetBtn_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.getSupplementNbr(), sessionContext.PermitMm);
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoResetGrids = null;
            int recordCountfromAxleDB = 0;
            setEnable = true;
            if (mcsPermitOdowLoadDimDto != null)
            {
                permitAxleWgtDtoVoResetGrids = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                recordCountfromAxleDB = permitAxleWgtDtoVoResetGrids.Count;
                if (recordCountfromAxleDB > 0)
                {
                    if (StringUtil.isNotBlank(mcsPermitOdowLoadDimDto.VceFileNbr))
                    {
                        setEnable = false;
                    }
                    NoOfRows = recordCountfromAxleDB;
                    Data = permitAxleWgtDtoVoResetGrids;
                    DataBind();
                }
            }
            else
            {
                NoOfRows = 5;
                // The list is still null here, so the Data getter turns it into an empty list and
                // DataBind fills all five rows with placeholders.
                Data = permitAxleWgtDtoVoResetGrids;
                DataBind();
            }
        }

        /// <summary>
        /// Resets to five placeholder rows and a power-unit count of 0, then raises
        /// ClearBtnClicked. The count is set after DataBind because BindEditMode writes the old
        /// typed value into the confirm label; the setter then sets both controls to 0.
        /// txtNoOfAxles keeps its text.
        /// </summary>
        protected void ClearBtn_Click(object sender, EventArgs e)
        {
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoResetGrids = null;
            NoOfRows = 5;
            setEnable = true;
            Data = permitAxleWgtDtoVoResetGrids;
            DataBind();
            NoOfAxlesPowerUnit = 0;
       
            if (ClearBtnClicked != null) ClearBtnClicked(sender, e);
        }

        /// <summary>
        /// Disables the grid and all action buttons, but leaves setEnable and the power-unit box
        /// unchanged.
        /// </summary>
        public void doreadonly()
        {
            btnNoOfAxles.Enabled = false;
            txtNoOfAxles.Enabled = false;
            lsvAxleDtlEdit.Enabled = false;
            copyBtn2.Enabled = false;
            DrawTruckBtn.Enabled = false;
            ClearBtn.Enabled = false;
            ResetBtn.Enabled = false;
        }

        /// <summary>
        /// Re-enables only the grid and the setEnable flag; the buttons disabled by doreadonly stay
        /// disabled.
        /// </summary>
        public void doEnabled()
        {
            setEnable = true;
            lsvAxleDtlEdit.Enabled = true;
        }

        public void setBlank()
        {
            txtNoOfAxles.Text = string.Empty;
        }

        /// <summary>
        /// With setToBlank, binds five placeholder rows. Otherwise it acts only when the grid has
        /// no filled rows, binding five defaults: row 1 gets "STA" with 2 tires, rows 2 and 3 get
        /// "DRA" with 4 tires, and rows 4 and 5 get no type with 4 tires. When the gross-weight
        /// flag is "Y" and loadPanelType is "OPT-1", every tire count is -1 instead. Filled grids
        /// are left unchanged.
        /// </summary>
        public void bindAxleDefaultAxleDetails(bool setToBlank, string loadPanelType)
        {
            var permitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();

            SessionContext sessionContext;
            if (!isFromEnquiry)
            {
                sessionContext = UtilSettings.SessionContext;
            }
            else
            {
                sessionContext = UtilSettings.ChildSessionContext;
            }


            if (setToBlank)
            {

                NoOfRows = 5;
                Data = permitAxleWgtDtoVos;
                DataBind();
            }
            else
            {
                if (getPermitAxleWgtDtoVosConfirm(false).Count == 0)
                {
                    GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                    for (int i = 0; i < 5; i++)
                    {
                        permitAxleWgtDtoVos.Add(new PermitAxleWgtDtoVo());
                        if (i == 0)
                        {

                            if (UCSingleDimensionDetailsEdit != null && UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == "Y" && StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                            {
                                permitAxleWgtDtoVos[i].NbrOfTires = -1;
                            }
                            else
                            {
                                permitAxleWgtDtoVos[i].NbrOfTires = 2;
                            }
                            permitAxleWgtDtoVos[i].EquipType = "STA";
                        }
                        else
                        {
                            if (UCSingleDimensionDetailsEdit != null && UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == "Y" && StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                            {
                                permitAxleWgtDtoVos[i].NbrOfTires = -1;
                            }
                            else
                            {
                                permitAxleWgtDtoVos[i].NbrOfTires = 4;
                            }
                            // Rows 4 and 5 keep no equipment type, so
                            // getPermitAxleWgtDtoVosConfirm drops them unless the user chooses a
                            // type.
                            if (i < 3)
                            {
                                permitAxleWgtDtoVos[i].EquipType = "DRA";
                            }
                        }
                    }
                    NoOfRows = 5;
                    Data = permitAxleWgtDtoVos;
                    DataBind();
                }
            }
        }
        public void makeReadOnlyPowerUnt(bool readOnly)
        {
            txtNoOfAxlesPowerUnit.ReadOnly = readOnly;
        }

        /// <summary>
        /// On amendment supplements, colours each confirm-grid value black when it equals the
        /// previous supplement's value and red otherwise. It compares label text, so it must run
        /// after BindViewMode. Previous rows come from the load chart entries for "OPT-2" or
        /// "OPT-3", otherwise from the previous supplement's load-dimension record. The previous
        /// supplement and its record are fetched in both cases, before the branch.
        /// </summary>
        public void SetFieldColor(List<PermitLoadChartValDtoVo> prevLoadChartValDtos, int axelNo, McsPermitOdowLoadDimDto LoadDimDto, ODSupplementDto supdto, string loadPanelType)
        {
            if (supdto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT)) // call only on amendment permit
            {
                SessionContext sessionContext = null;
                string permitcat = PermitServiceUtil.getPermitCategory(supdto.PermitCode);
                ODSupplementDto lastsup = odowServiceLocator.getODSupplementService().getPrevsupplement(supdto.AccountNbr, supdto.PermitCode, supdto.PermitYear, supdto.SupplimentSeqNbr, supdto.PermitMm, supdto.SuppNbr);
                McsPermitOdowLoadDimDto lastLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(lastsup.LdUid);
                if (isFromEnquiry)
                {
                    sessionContext = UtilSettings.ChildSessionContext;
                }
                else
                {
                    sessionContext = UtilSettings.SessionContext;
                }

                if (StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2", "OPT-3"))
                {
                    // Only chart entries with WeightSpcOnly "Y" count, and axelNo is a 1-based
                    // index into them; with fewer entries than axelNo no previous rows are loaded
                    // and the power-unit count is red.
                    var newprevLoadChartValDtos = prevLoadChartValDtos.Where(a => a.WeightSpcOnly == "Y").ToList();
                    if (newprevLoadChartValDtos.Count >= axelNo)
                    {
                        PreviousdataData = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(newprevLoadChartValDtos[axelNo - 1].AxleUid);
                    }

                    if (newprevLoadChartValDtos.Count >= axelNo)
                    {
                        lblNoOfAxlesPowerUnitConf.ForeColor = StringUtil.ConvertToInt(lblNoOfAxlesPowerUnitConf.Text.Trim()) == newprevLoadChartValDtos[axelNo - 1].NbrOfAxlePwrUnit
                            ? System.Drawing.Color.Black
                            : System.Drawing.Color.Red;
                    }
                    else
                    {
                        lblNoOfAxlesPowerUnitConf.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    // The power-unit count comes from the first chart entry when there is one,
                    // otherwise from the previous load-dimension record.
                    var NoAxePowerUnit = prevLoadChartValDtos.Count > 0 ? prevLoadChartValDtos[0].NbrOfAxlePwrUnit : lastLoadDimDto.NbrOfAxlePwrUnit;
                    PreviousdataData = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(lastLoadDimDto.AxleUid);
                    lblNoOfAxlesPowerUnitConf.ForeColor = StringUtil.ConvertToInt(lblNoOfAxlesPowerUnitConf.Text) == NoAxePowerUnit
                            ? System.Drawing.Color.Black
                            : System.Drawing.Color.Red;
                }
                foreach (ListViewDataItem item in lsvAxleDtlConfirm.Items)
                {
                    if (item.ItemType == ListViewItemType.DataItem)
                    {
                        var lblAxleNbr = (Label)item.FindControl("lblAxleNbr");
                        // Rows are matched by axle number, not position; an axle with no previous
                        // counterpart falls to the all-red branch.
                        PermitAxleWgtDtoVo temp = PreviousdataData.Where(a => a.AxleNbr == Convert.ToInt32(lblAxleNbr.Text)).FirstOrDefault();

                        var lblEquipmentType = (Label)item.FindControl("lblEquipmentType");
                        var lblNoOfTire = (Label)item.FindControl("lblNoOfTire");
                        var lblMfgRate = (Label)item.FindControl("lblMfgRate");
                        var lblTireSize = (Label)item.FindControl("lblTireSize");
                        var lblTireRate = (Label)item.FindControl("lblTireRate");
                        var lblRequestedWeight = (Label)item.FindControl("lblRequestedWeight");
                        var lblIntraAxleSpacing = (Label)item.FindControl("lblIntraAxleSpacing");

                        var lblReducedLoad = (Label)item.FindControl("lblReducedLoad");
                        var lblExceptionalLoad = (Label)item.FindControl("lblExceptionalLoad");
                        if (temp != null)
                        {
                            string Equiptype = string.Empty;
                            // The previous code is turned into the display text through the cached
                            // EquipmentType list, with both sides trimmed, so it can be compared
                            // with the label lsvAxleDtlEdit_ItemDataBound translated.
                            CodeTableDto codeTable = EquipmentType.Where(a => a.TableCode.Trim() == temp.EquipType.Trim()).FirstOrDefault();
                            if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                            {
                                if (codeTable != null)
                                    Equiptype = codeTable.TableE;
                                else
                                    Equiptype = temp.EquipType;
                            }
                            else
                            {
                                if (codeTable != null)
                                    Equiptype = codeTable.TableF;
                                else
                                    Equiptype = temp.EquipType;
                            }

                            lblEquipmentType.ForeColor = Equiptype.Equals(lblEquipmentType.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            // An empty label is red even when the previous value was -1. For
                            // example, a blank tire count against a previous -1 is shown red,
                            // because blank labels come from -1 but the test requires non-empty
                            // text.
                            lblNoOfTire.ForeColor = !StringUtil.isEmptyTrim(lblNoOfTire.Text) && Convert.ToInt32(lblNoOfTire.Text) == temp.NbrOfTires ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            lblMfgRate.ForeColor = !StringUtil.isEmptyTrim(lblMfgRate.Text) && Convert.ToInt32(lblMfgRate.Text) == temp.MfgRating ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            lblTireSize.ForeColor = !StringUtil.isEmptyTrim(lblTireSize.Text) && Convert.ToInt32(lblTireSize.Text) == temp.TireWidth ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            lblTireRate.ForeColor = !StringUtil.isEmptyTrim(lblTireRate.Text) && Convert.ToInt32(lblTireRate.Text) == temp.TireRating ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            lblRequestedWeight.ForeColor = !StringUtil.isEmptyTrim(lblRequestedWeight.Text) && Convert.ToInt32(lblRequestedWeight.Text) == temp.ReqWgtPerAxle ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            // Spacing is compared as decimals, so a label of 3.50 matches a stored
                            // 3.5.
                            lblIntraAxleSpacing.ForeColor = !StringUtil.isEmptyTrim(lblIntraAxleSpacing.Text) && Convert.ToDecimal(lblIntraAxleSpacing.Text) == temp.InterAxleSpacing ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            lblExceptionalLoad.ForeColor = !StringUtil.isEmptyTrim(lblExceptionalLoad.Text) && Convert.ToInt32(lblExceptionalLoad.Text) == temp.ExceptionalLoad ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            lblReducedLoad.ForeColor = !StringUtil.isEmptyTrim(lblReducedLoad.Text) && Convert.ToInt32(lblReducedLoad.Text) == temp.ReducedLoad ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        }
                        else
                        {
                            // color the whole row to red
                            lblEquipmentType.ForeColor = System.Drawing.Color.Red;
                            lblNoOfTire.ForeColor = System.Drawing.Color.Red;
                            lblMfgRate.ForeColor = System.Drawing.Color.Red;
                            lblTireSize.ForeColor = System.Drawing.Color.Red;
                            lblTireRate.ForeColor = System.Drawing.Color.Red;
                            lblRequestedWeight.ForeColor = System.Drawing.Color.Red;
                            lblIntraAxleSpacing.ForeColor = System.Drawing.Color.Red;
                            lblExceptionalLoad.ForeColor = System.Drawing.Color.Red;
                            lblReducedLoad.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }


                // Each previous total is summed over all previous rows with -1 counted as 0 and
                // compared with the integer in the total label; an empty label is red.
                var totalWgtLbl = (Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedValue");
                var totalWgtRedLbl = (Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedRedValue");
                var totalWgtExcLbl = (Label)lsvAxleDtlConfirm.FindControl("lblTotalWgtRequestedExcValue");

                if (totalWgtLbl != null)
                {
                    var total = PreviousdataData.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();
                    totalWgtLbl.ForeColor = !StringUtil.isEmptyTrim(totalWgtLbl.Text) && Convert.ToInt32(totalWgtLbl.Text) == total ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }

                if (totalWgtRedLbl != null)
                {
                    var total = PreviousdataData.Select(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad).Sum();
                    totalWgtRedLbl.ForeColor = !StringUtil.isEmptyTrim(totalWgtRedLbl.Text) && Convert.ToInt32(totalWgtRedLbl.Text) == total ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }

                if (totalWgtExcLbl != null)
                {
                    var total = PreviousdataData.Select(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad).Sum();
                    totalWgtExcLbl.ForeColor = !StringUtil.isEmptyTrim(totalWgtExcLbl.Text) && Convert.ToInt32(totalWgtExcLbl.Text) == total ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }
            }
        }
    }
}

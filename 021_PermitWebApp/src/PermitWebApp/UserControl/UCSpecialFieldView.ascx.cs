/*
 * Builds a form of configurable special fields for one permit screen and user control, fills it
 * with stored values, and reads entered values back. On every Page_Init the active field
 * definitions are fetched and laid out on a grid with nine cells per row, forming three label,
 * colon and value columns. Groups become titled panels with nested tables, and repeating tables
 * become grid views, nested by TableID. Edit controls share one dictionary and view labels
 * another, both read by special field id. DataBind pushes Data (and PrevData for change colouring)
 * into them, and the Get methods turn the edit controls into value DTOs, view objects or rule
 * parameters.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Newtonsoft.Json;
using PermitGenUtil.Util.CustomControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
namespace PermitWebApp.UserControl
{
    public partial class UCSpecialFieldView : System.Web.UI.UserControl
    {
        #region Declarations
        /// <summary>
        /// Edit-mode controls by special field id. The same instance is handed to every edit
        /// control and edit grid as its ControlDictionary. BindEditMode and all three Get methods
        /// read it back, so what it holds decides which fields get filled and which values are
        /// returned.
        /// </summary>
        private Dictionary<int, System.Web.UI.Control> _ControlDic = new Dictionary<int, System.Web.UI.Control>();
        /// <summary>
        /// View-mode counterpart of _ControlDic. It is given to the read-only labels and confirm
        /// grids and is read only by BindViewMode. None of the Get methods looks at it, so view
        /// controls never contribute values.
        /// </summary>
        private Dictionary<int, System.Web.UI.Control> _ControlViewDic = new Dictionary<int, System.Web.UI.Control>();
        /// <summary>
        /// Field definitions from the latest service fetch, covering every nesting level: TableID 0
        /// for the top form, otherwise the SpecialFieldId of the enclosing group or grid. Each
        /// Bind*UCUI call replaces it, and the container builders and Bind*Mode methods filter it
        /// instead of fetching again.
        /// </summary>
        List<PermitSpecialFieldDto> _SFData = new List<PermitSpecialFieldDto>();
        private const string colonstring = ":";
        /// <summary>
        /// Values to show, set by the host before DataBind. They are not kept in view state, so
        /// they live only for the request that sets them, and DataBind clears them afterwards.
        /// </summary>
        private List<McsPermitSpecialFieldValueDto> _data = null;
        /// <summary>
        /// Earlier values that view mode compares against Data to colour changed labels. They have
        /// the same lifetime as Data.
        /// </summary>
        private List<McsPermitSpecialFieldValueDto> _prevData = null;
        /// <summary>
        /// Set only by the instance whose Page_Load actually registers the client script. Any later
        /// instance on the same page finds the script already registered and leaves this false.
        /// </summary>
        public bool IsScriptRegistered = false;
        #endregion Declarations

        #region Properties
        [Browsable(true)]
        public List<McsPermitSpecialFieldValueDto> Data
        {
            get
            {
                // Lazily creates an empty list, so reads never return null, even after DataBind
                // sets the field to null.
                if (_data == null)
                    _data = new List<McsPermitSpecialFieldValueDto>();

                return _data;
            }
            set
            {
                _data = value;
            }
        }
        [Browsable(true)]
        public List<McsPermitSpecialFieldValueDto> PrevData
        {
            get
            {
                // Same lazy creation as Data. View mode relies on Count being zero when nothing
                // was supplied, which turns change colouring off.
                if (_prevData == null)
                    _prevData = new List<McsPermitSpecialFieldValueDto>();

                return _prevData;
            }
            set
            {
                _prevData = value;
            }
        }
        [Browsable(true)]
        public int ScreenId
        {
            // ScreenId, UserControlId, PermitCode and PermitSequence all key the definition fetch
            // made in Page_Init. View state is not yet restored at Init on a postback, so these
            // must be assigned before Init runs, for example declaratively in markup. An unset
            // value throws ArgumentException instead of defaulting.
            get
            {
                if (this.ViewState["ScreenId"] == null)
                {
                    throw new ArgumentException("ScreenId Not Specified");
                }
                return (int)this.ViewState["ScreenId"];
            }
            set
            {
                this.ViewState["ScreenId"] = value;
            }
        }
        [Browsable(true)]
        public int UserControlId
        {
            // Also stamped onto every DTO and view object that the Get methods return.
            get
            {
                if (this.ViewState["UserControlId"] == null)
                {
                    throw new ArgumentException("UserControlId Not Specified");
                }
                return (int)this.ViewState["UserControlId"];
            }
            set
            {
                this.ViewState["UserControlId"] = value;
            }
        }
        [Browsable(true)]
        public string PermitCode
        {
            // Stored under the key permitcd and read back as a string. It is also written into
            // PermitCd on every returned value.
            get
            {
                if (this.ViewState["permitcd"] == null)
                {
                    throw new ArgumentException("permitcd Not Specified");
                }
                return Convert.ToString(this.ViewState["permitcd"]);
            }
            set
            {
                this.ViewState["permitcd"] = value;
            }
        }
        [Browsable(true)]
        public int PermitSequence
        {
            // Converted with Convert.ToInt32, so a numeric string in view state works as well as
            // an int. Used only for the definition fetch; it is not stamped onto returned values.
            get
            {
                if (this.ViewState["permitSeqNo"] == null)
                {
                    throw new ArgumentException("permitSeqNo Not Specified");
                }
                return Convert.ToInt32(this.ViewState["permitSeqNo"]);
            }
            set
            {
                this.ViewState["permitSeqNo"] = value;
            }
        }
        [Browsable(true)]
        public UCViewMode ViewMode
        {
            // Unset means Edit. EditView builds and binds both the edit form and the read-only
            // view.
            get
            {
                if (this.ViewState["ViewMode"] == null)
                {
                    return UCViewMode.Edit;
                }
                return (UCViewMode)this.ViewState["ViewMode"];
            }
            set
            {
                this.ViewState["ViewMode"] = value;
            }
        }
        [Browsable(true)]
        public bool setReadOnly
        {
            // The first read writes false into view state, so later reads find a stored value.
            // When true at creation time, check boxes and drop-downs are disabled and text boxes
            // are read-only. Labels are unaffected.
            get
            {
                if (this.ViewState["setReadOnly"] == null)
                {
                    ViewState["setReadOnly"] = false;
                }
                return (bool)this.ViewState["setReadOnly"];
            }
            set
            {
                this.ViewState["setReadOnly"] = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// Call after the host assigns Data and, optionally, PrevData. The controls already exist
        /// from Page_Init, so this only pushes values into them.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();
            // The Data getter never returns null, so this check always passes and BindUC runs on
            // each call. Nulling both lists afterwards makes later reads return empty lists, so
            // the same values are not bound again by a later DataBind unless reassigned.
            if (Data != null)
            {
                BindUC();
                Data = null;
                PrevData = null;
            }
        }
        /// <summary>
        /// The dynamic controls are rebuilt on every request during Init so they exist, with the
        /// same IDs, before view state and posted values are loaded. Building them later in the
        /// page cycle would lose what the user entered.
        /// </summary>
        protected void Page_Init(object sender, System.EventArgs e)
        {
            BindUCUI();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScriptManager cs = Page.ClientScript;
            // Registration is keyed by this control's type and a fixed name, so several instances
            // on one page emit the script once.
            if (!cs.IsStartupScriptRegistered(this.GetType(), "UCSpecialFieldViewScript"))
            {
                // Keypress handler for numeric text boxes. It blocks a second decimal point. With
                // isamount 'Y' it cuts existing text with more than one decimal digit to one, so
                // 12.34 becomes 12.3. On Enter it clears a value that is only a point.
                string script = @"  function checkingSFDecimalValues(eval,isamount) {
            if (eval.value != '') {
                if (eval.value.indexOf('.') >= 0) {
                    if (event.keyCode == 46) {
                        return false;
                    }
                }
                if(isamount=='Y')
                {
                    var str = eval.value.split('.');
                    if (str[1] != null && str[1].length > 1) {
                    eval.value = eval.value.substring(0, eval.value.indexOf('.') + 2);
                }
                }
                if (event.keyCode == 13) {
                    if (eval.value.length == 1 && eval.value == '.') {
                        eval.value = '';
                    }
                }
            }
        }
    ";
                // The final true makes ASP.NET wrap the text in script tags.
                cs.RegisterStartupScript(this.GetType(), "UCSpecialFieldViewScript", script, true);
                IsScriptRegistered = true;
            }          
            // Hidden on every request, whatever the markup sets. The dynamic tables go into
            // placeholderMain and placeholderView instead.
            tblUCSpecialFieldView.Visible = false;
        }
        /// <summary>
        /// Public, and called once per request by Page_Init. A second call fetches the definitions
        /// again and adds another table to the placeholder.
        /// </summary>
        public void BindUCUI()
        {
            if (ViewMode == UCViewMode.Edit)
            {
                BindEditUCUI();
            }
            else if (ViewMode == UCViewMode.View)
            {
                BindViewUCUI();
            }
            else if (ViewMode == UCViewMode.EditView)
            {
                BindEditUCUI();
                BindViewUCUI();
            }
        }
        private void BindEditUCUI()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            // Fetches only active definitions for this permit code, sequence, screen, user control
            // and base jurisdiction.
            _SFData = PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldsDtosBySequenceNo(PermitCode, PermitSequence, ScreenId, UserControlId, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);
            // With no definitions nothing is added, and placeholderMain stays empty.
            if (_SFData.Count > 0)
            {
                // Nested items alone, with none at TableID 0, produce no table either, because
                // nested items are only reached through a top-level container.
                if (_SFData.Where(a => a.TableID == 0).ToList().Count > 0)
                {
                    // G and R items are containers; every other type is a single field. Containers
                    // are placed first because their cell merges change the row shape that
                    // GetCellNo reads when placing the single fields.
                    List<PermitSpecialFieldDto> ContainerList = _SFData.Where(a => (a.FieldType == "R" || a.FieldType == "G") && a.TableID == 0).ToList();
                    List<PermitSpecialFieldDto> FieldList = _SFData.Where(a => a.FieldType != "R" && a.FieldType != "G" && a.TableID == 0).ToList();
                    // The row count is the highest RowID among top-level fields. Rows that no
                    // field uses stay filled with &nbsp cells.
                    int rows = _SFData.Where(a => a.TableID == 0).Select(a => a.RowID).Max();
                    // Nine cells per row: three columns of label, colon and value. RowID is
                    // 1-based, and placement indexes Rows[RowID - 1].
                    Table Table1 = GenerateTable(rows, 9);
                    Table1.Width = Unit.Percentage(100);
                    BindContainerFields(ContainerList, Table1, UCViewMode.Edit);
                    BindNonContainerFields(FieldList, Table1, UCViewMode.Edit);
                    // Added during Init, so the new controls join the tree in time for view state
                    // and post data.
                    placeholderMain.Controls.Add(Table1);
                }
            }
        }
        /// <summary>
        /// Builds the same layout from a fresh fetch, but with read-only labels given
        /// _ControlViewDic. Rows below full-width containers are then rearranged before the table
        /// goes into placeholderView.
        /// </summary>
        private void BindViewUCUI()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            // In EditView this second fetch replaces _SFData after the edit form has been built.
            _SFData = PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldsDtosBySequenceNo(PermitCode, PermitSequence, ScreenId, UserControlId, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);
            if (_SFData.Count > 0)
            {
                if (_SFData.Where(a => a.TableID == 0).ToList().Count > 0)
                {
                    List<PermitSpecialFieldDto> ContainerList = _SFData.Where(a => (a.FieldType == "R" || a.FieldType == "G") && a.TableID == 0).ToList();
                    List<PermitSpecialFieldDto> FieldList = _SFData.Where(a => a.FieldType != "R" && a.FieldType != "G" && a.TableID == 0).ToList();
                    int rows = _SFData.Where(a => a.TableID == 0).Select(a => a.RowID).Max();
                    Table Table1 = GenerateTable(rows, 9);
                    Table1.Width = Unit.Percentage(100);
                    BindContainerFields(ContainerList, Table1, UCViewMode.View);
                    BindNonContainerFields(FieldList, Table1, UCViewMode.View);

                    //modifying the behaviour of the View
                    //wrapping rows that follow a full-width row into a nested table
                    int rowc = Table1.Rows.Count;
                    // Removing and reinserting at the same index keeps the row count, so rowc
                    // stays valid. A wrapped row itself starts with a nine-span cell, so the next
                    // ordinary row is wrapped too. For rows [full-width container, field row,
                    // field row], both field rows each end up in their own nested table.
                    for (int i = 1; i < rowc; i++)
                    {
                        // Only GetTableCell's case 123 for a container gives the first cell
                        // ColumnSpan 9. Full-width single fields widen their value cell instead
                        // and do not trigger this.
                        if (Table1.Rows[i - 1].Cells[0].ColumnSpan == 9 && Table1.Rows[i].Cells[0].ColumnSpan != 9)
                        {
                            TableRow CurrRow = new TableRow();
                            // The row moves with its controls into a one-row table inside a panel
                            // that fills a nine-span cell.
                            CurrRow = Table1.Rows[i];
                            Table1.Rows.RemoveAt(i);
                            TableRow NewRow = new TableRow();
                            TableCell cell = new TableCell();
                            cell.ColumnSpan = 9;
                            Panel p = new Panel();
                            Table table = new Table();
                            table.Width = Unit.Percentage(100);
                            table.Controls.Add(CurrRow);
                            p.Controls.Add(table);
                            cell.Controls.Add(p);
                            NewRow.Controls.Add(cell);
                            Table1.Rows.AddAt(i, NewRow);
                        }
                    }
                    // Added during Init, like the edit table.
                    placeholderView.Controls.Add(Table1);
                }
            }
        }
        /// <summary>
        /// Places each group or grid in the merged cell that GetTableCell makes for it. This runs
        /// for the top form and again for each group's nested table, so groups can contain further
        /// groups and grids.
        /// </summary>
        private void BindContainerFields(List<PermitSpecialFieldDto> Tablelist, Table Table1, UCViewMode ucviewmode)
        {
            foreach (PermitSpecialFieldDto container in Tablelist)
            {
                // RowID must be at least 1, because the row is found at RowID - 1.
                int cellno = GetTableCell(container.ColumnID, true, Table1.Rows[container.RowID - 1]);
                TableCell cell = Table1.Rows[container.RowID - 1].Cells[cellno];
                // Clears the &nbsp placeholder so the cell holds only the container.
                cell.Text = string.Empty;
                if (container.FieldType == "G")
                {
                    Panel p = GetContainerGroupType(container, ucviewmode);
                    cell.Controls.Add(p);
                }
                else if (container.FieldType == "R")
                {
                    GridView gv = GetContainerTableType(container, ucviewmode);
                    cell.Controls.Add(gv);
                }
            }
        }
        /// <summary>
        /// For each single field, GetTableCell gives the value cell index. The label goes two cells
        /// to its left and the colon one cell to its left, matching each column's label, colon,
        /// value pattern.
        /// </summary>
        private void BindNonContainerFields(List<PermitSpecialFieldDto> fieldList, Table Table1, UCViewMode ucviewmode)
        {
            foreach (PermitSpecialFieldDto field in fieldList)
            {
                int CellNo = GetTableCell(field.ColumnID, false, Table1.Rows[field.RowID - 1]);
                Label label = new Label();
                // Header labels get mode-specific ID prefixes, which keeps edit and view headers
                // apart when EditView renders both.
                if (ucviewmode == UCViewMode.View)
                {
                    label.ID = "lblHdrEdit_" + field.SpecialFieldId;
                    label.SkinID = "ConfirmLabel";
                }
                else
                    label.ID = "lblHdrConfirm_" + field.SpecialFieldId;
            

                // The preference is compared exactly here. GetControls trims and upper-cases it
                // before comparing with F.
                if (UtilSettings.SessionContext.UserLanguagePref == "F")
                    label.Text = field.FieldNameF;
                else
                    label.Text = field.FieldName;

                TableCell labelcell = Table1.Rows[field.RowID - 1].Cells[CellNo - 2];
                labelcell.Attributes.Add("align", "right");
                // Percent widths: a cell with no span gets 16. A four-span value (column 12 or 23)
                // gets 16×2+16+2 = 50, and a seven-span value (123) gets 16×4+16+3 = 83. With the
                // 1% colon, one column takes 16+1+16 = 33, a two-column field 16+1+50 = 67, and a
                // full-width field 16+1+83 = 100.
                labelcell.Width = Unit.Percentage(labelcell.ColumnSpan == 0 ? 16 : ((16 * Math.Ceiling(Convert.ToDouble(labelcell.ColumnSpan) / 2)) + 16 + (labelcell.ColumnSpan == 4 ? 2 : 3)));
                    // Only the edit form marks required fields. FieldValidations is a
                    // '#'-separated list of KEY=value pairs, such as
                    // REQUIRED=Y#DATATYPE=N#MAXLENGTH=10. REQUIRED=Y adds a red asterisk before
                    // the label; the key matches in any case, but the value only as upper-case Y.
                    if(ucviewmode==UCViewMode.Edit)
                    {
                    HtmlGenericControl span = new HtmlGenericControl("span");
                    string[] validations = field.FieldValidations.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string validation in validations)
                    {
                        string[] fieldname_value = validation.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (fieldname_value[0].ToUpper() == "REQUIRED" && fieldname_value[1] == "Y")
                        {
                            span.InnerText = "* ";
                            span.Attributes.Add("class", "redForeColor");
                        }
                    }
                    // The span is added even when empty, so each edit label cell holds it ahead of
                    // the label.
                    labelcell.Controls.Add(span);
                }
                labelcell.Controls.Add(label);

                Table1.Rows[field.RowID - 1].Cells[CellNo - 1].Text = ":";
                Table1.Rows[field.RowID - 1].Cells[CellNo - 1].Width = Unit.Percentage(1);

                TableCell cell = Table1.Rows[field.RowID - 1].Cells[CellNo];
                cell.Attributes.Add("align", "left");
                // Same width formula as the label cell. Here the 50 and 83 cases arise, since
                // GetTableCell widens only value cells.
                cell.Width = Unit.Percentage(cell.ColumnSpan == 0 ? 16 : ((16 * Math.Ceiling(Convert.ToDouble(cell.ColumnSpan) / 2)) + 16 + (cell.ColumnSpan == 4 ? 2 : 3)));

                // In edit mode GetControls returns the value control's ID. In view mode it returns
                // empty, so view header labels get no AssociatedControlID and render as plain text
                // rather than label elements.
                string LabelControlID = GetControls(field, cell, ucviewmode);
                if (LabelControlID != string.Empty)
                {
                    label.AssociatedControlID = LabelControlID;
                }
            }
        }
        /// <summary>
        /// Builds a group container as a Panel whose GroupingText renders as a titled frame. Its
        /// children, the items whose TableID equals this container's SpecialFieldId, are laid out
        /// on their own nine-cell table, with RowIDs counted from 1 inside the group.
        /// </summary>
        private Panel GetContainerGroupType(PermitSpecialFieldDto container, UCViewMode ucviewmode)
        {
            Panel myGroup = new Panel();
            myGroup.CssClass = "mygroup";

            // The panel ID is built from the field name, so field names must be usable and unique
            // as control IDs.
            if (ucviewmode == UCViewMode.View)
                myGroup.ID = "pnlComfirm" + container.FieldName;
            else
                myGroup.ID = "pnledit" + container.FieldName;

            if (UtilSettings.SessionContext.UserLanguagePref == "F")
            {
                myGroup.GroupingText = container.FieldNameF;
            }
            else
            {
                myGroup.GroupingText = container.FieldName;
            }

            List<PermitSpecialFieldDto> ContainerFieldList = _SFData.Where(a => a.TableID == container.SpecialFieldId).ToList();
            // A group with no children is returned as an empty titled panel.
            if (ContainerFieldList.Count > 0)
            {
                List<PermitSpecialFieldDto> ContainedContainerList = _SFData.Where(a => (a.FieldType == "R" || a.FieldType == "G") && a.TableID == container.SpecialFieldId).ToList();
                List<PermitSpecialFieldDto> ContainedFieldList = _SFData.Where(a => a.FieldType != "R" && a.FieldType != "G" && a.TableID == container.SpecialFieldId).ToList();
                int rows = ContainerFieldList.Select(a => a.RowID).Max();
                Table Table1 = GenerateTable(rows, 9);
                Table1.Width = Unit.Percentage(100);
                // Nesting goes through BindContainerFields, so inner groups and grids use the same
                // mode and dictionaries.
                BindContainerFields(ContainedContainerList, Table1, ucviewmode);
                BindNonContainerFields(ContainedFieldList, Table1, ucviewmode);
                myGroup.Controls.Add(Table1);
            }

            return myGroup;
        }
        /// <summary>
        /// Builds a repeating-table container as an SFGridview with one template column per
        /// single-field child. It binds four empty rows, so the grid shows four blank rows until
        /// BindEditMode or BindViewMode rebinds it with data.
        /// </summary>
        private GridView GetContainerTableType(PermitSpecialFieldDto container, UCViewMode ucviewmode)
        {
            SFGridview gv = new SFGridview();
            gv.SFId = container.SpecialFieldId;
            gv.SFName = container.FieldName;

            // The grid joins the same dictionary as its mode's single fields, and later lookups
            // find it by its SpecialFieldId.
            if (ucviewmode == UCViewMode.View)
            {
                gv.ControlDictionary = _ControlViewDic;
                gv.ID = "gvConfirm" + container.SpecialFieldId.ToString();
            }
            else
            {
                gv.ControlDictionary = _ControlDic;
                gv.ID = "gv" + container.SpecialFieldId.ToString();
            }

            gv.ShowHeaderWhenEmpty = true;
            gv.Width = Unit.Percentage(100);
            gv.BorderWidth = Unit.Pixel(0);
            gv.AutoGenerateColumns = false;
            gv.ShowFooter = false;

            // Only non-container children become columns. A group or grid inside a grid is not
            // rendered.
            List<PermitSpecialFieldDto> ContainerFieldList = _SFData.Where(a => a.FieldType != "R" && a.FieldType != "G" && a.TableID == container.SpecialFieldId).ToList();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable(container.FieldName);
            foreach (PermitSpecialFieldDto permitSpecialFieldDtoobj in ContainerFieldList)
            {
                // In view mode every child becomes a label column, whatever its type. In edit mode
                // T, C and D children get text box, check box and drop-down templates. Any other
                // type still gets a data column below but no visible column.
                if (ucviewmode == UCViewMode.View)
                {
                    TemplateField templateField = new TemplateField();
                    DynamicGridViewLabelTemplate datatemplate = new DynamicGridViewLabelTemplate(permitSpecialFieldDtoobj, DataControlRowType.DataRow);
                    templateField.HeaderTemplate = new DynamicGridViewTextTemplate(permitSpecialFieldDtoobj, DataControlRowType.Header);
                    templateField.ItemTemplate = datatemplate;
                    gv.Columns.Add(templateField);
                    gv.FieldDictionary.Add(datatemplate.ControlName, typeof(TextBox).GetType().ToString());
                }
                else if (permitSpecialFieldDtoobj.FieldType == "T")
                {
                    TemplateField templateField = new TemplateField();
                    DynamicGridViewTextTemplate datatemplate = new DynamicGridViewTextTemplate(permitSpecialFieldDtoobj, DataControlRowType.DataRow);
                    templateField.HeaderTemplate = new DynamicGridViewTextTemplate(permitSpecialFieldDtoobj, DataControlRowType.Header);
                    templateField.ItemTemplate = datatemplate;
                    gv.Columns.Add(templateField);
                    gv.FieldDictionary.Add(datatemplate.ControlName, typeof(TextBox).GetType().ToString());
                }
                else if (permitSpecialFieldDtoobj.FieldType == "C")
                {
                    TemplateField templateField = new TemplateField();
                    DynamicGridViewCheckboxTemplate datatemplate = new DynamicGridViewCheckboxTemplate(permitSpecialFieldDtoobj, DataControlRowType.DataRow);
                    templateField.HeaderTemplate = new DynamicGridViewCheckboxTemplate(permitSpecialFieldDtoobj, DataControlRowType.Header);
                    templateField.ItemTemplate = datatemplate;
                    gv.Columns.Add(templateField);
                    gv.FieldDictionary.Add(datatemplate.ControlName, typeof(CheckBox).GetType().ToString());
                }
                else if (permitSpecialFieldDtoobj.FieldType == "D")
                {
                    TemplateField templateField = new TemplateField();
                    DynamicGridViewDropDownListTemplate datatemplate = new DynamicGridViewDropDownListTemplate(permitSpecialFieldDtoobj, DataControlRowType.DataRow);
                    templateField.HeaderTemplate = new DynamicGridViewDropDownListTemplate(permitSpecialFieldDtoobj, DataControlRowType.Header);
                    templateField.ItemTemplate = datatemplate;
                    gv.Columns.Add(templateField);
                    gv.FieldDictionary.Add(datatemplate.ControlName, typeof(DropDownList).GetType().ToString());
                }
                // Data columns are named by SpecialFieldId as text, the same names BindEditMode
                // and BindViewMode use to fill cells.
                dt.Columns.Add(new DataColumn(permitSpecialFieldDtoobj.SpecialFieldId.ToString(), typeof(string)));
            }

            // Edit grids get four rows here, and BindEditMode rebuilds them with the same count.
            for (int i = 0; i < 4; i++)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            ds.Tables.Add(dt);

            // Binding during Init makes the template controls exist before post data is loaded.
            gv.DataSource = ds;
            gv.DataBind();

            return gv;
        }

        /// <summary>
        /// Orders two objects of one type by reflection. Public properties are checked first, then
        /// public fields, and the first member with a non-zero CompareTo decides. Members whose
        /// value on x is null or not IComparable are skipped, and 0 means every checked member
        /// compared equal. For A = 1, B = 5 against A = 1, B = 3, A ties and B gives
        /// 5.CompareTo(3), which is positive.
        /// </summary>
        public int Compare<T>(T x, T y)
        {
            Type type = typeof(T);
            PropertyInfo[] info = type.GetProperties();
            FieldInfo[] details = type.GetFields();

            foreach (PropertyInfo pi in info)
            {
                // Only x's value is tested. A null on y's side goes into CompareTo, which for the
                // built-in comparable types ranks any value above null.
                IComparable selfValue = pi.GetValue(x, null) as IComparable;
                if (selfValue != null)
                {
                    object argValue = pi.GetValue(y, null);
                    int retval = selfValue.CompareTo(argValue);
                    if (retval != 0)
                    {
                        return retval;
                    }
                }
            }

            foreach (FieldInfo fi in details)
            {
                IComparable selfValue = fi.GetValue(x) as IComparable;
                if (selfValue != null)
                {
                    object argValue = fi.GetValue(y);
                    int retval = selfValue.CompareTo(argValue);
                    if (retval != 0)
                    {
                        return retval;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Creates the value control for one single field in the given cell and returns the ID a
        /// header label should point at. View mode turns C, D, T and L alike into a read-only
        /// SFLabel showing the default value; edit mode picks the control by type. Any other type
        /// throws, which stops the whole layout build.
        /// </summary>
        private string GetControls(PermitSpecialFieldDto permitSpecialFieldDtoobj, System.Web.UI.WebControls.TableCell cell, UCViewMode ucviewmode)
        {
            SessionContext ss = UtilSettings.SessionContext;
            string labelControlId = string.Empty;
            if (ucviewmode == UCViewMode.View)
            {
                // Type codes are upper-cased here, so lower-case codes pass in view mode. The edit
                // branch below compares exactly and throws on them.
                if (permitSpecialFieldDtoobj.FieldType.ToUpper() == "C" || permitSpecialFieldDtoobj.FieldType.ToUpper() == "D"
                    || permitSpecialFieldDtoobj.FieldType.ToUpper() == "T" || permitSpecialFieldDtoobj.FieldType.ToUpper() == "L")
                {
                    SFLabel label = new SFLabel();
                    label.ControlDictionary = _ControlViewDic;
                    label.SFId = permitSpecialFieldDtoobj.SpecialFieldId;
                    label.SFName = permitSpecialFieldDtoobj.FieldName;
                    label.DisplayName = (ss.UserLanguagePref.Trim().ToUpper().Equals("F") ? permitSpecialFieldDtoobj.FieldNameF : permitSpecialFieldDtoobj.FieldName);
                    label.ID = "lbl_" + permitSpecialFieldDtoobj.SpecialFieldId.ToString();
                    label.Text = permitSpecialFieldDtoobj.DefaultValue;
                    // View labels carry no validations, so view mode never parses FieldValidations
                    // for them.
                    label.FieldValidations = string.Empty;
                    // The tooltip uses FieldDesc only for the English constant and FieldDescF for
                    // any other preference, while the display name switches on F.
                    label.ToolTip = ss.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitSpecialFieldDtoobj.FieldDesc : permitSpecialFieldDtoobj.FieldDescF;
                    cell.Controls.Add(label);
                }
                else
                {
                    throw new Exception("Invalid FieldType :" + permitSpecialFieldDtoobj.FieldType);
                }
            }
            else
            {
                if (permitSpecialFieldDtoobj.FieldType == "C")
                {
                    SFCheckbox chk = new SFCheckbox();
                    chk.ControlDictionary = _ControlDic;
                    chk.SFId = permitSpecialFieldDtoobj.SpecialFieldId;
                    chk.SFName = permitSpecialFieldDtoobj.FieldName;
                    chk.DisplayName = (ss.UserLanguagePref.Trim().ToUpper().Equals("F") ? permitSpecialFieldDtoobj.FieldNameF : permitSpecialFieldDtoobj.FieldName);
                    chk.ID = "chk_" + permitSpecialFieldDtoobj.SpecialFieldId.ToString();
                    chk.FieldValidations = permitSpecialFieldDtoobj.FieldValidations;
                    if (!StringUtil.isBlank(permitSpecialFieldDtoobj.DefaultValue))
                    {
                        // DefaultValue must be text that Convert.ToBoolean accepts, such as True
                        // or false; anything else throws FormatException. Stored values use Y and
                        // N instead, as read in BindEditMode.
                        chk.Checked = Convert.ToBoolean(permitSpecialFieldDtoobj.DefaultValue);
                    }
                    // Check boxes and drop-downs are disabled rather than made read-only.
                    chk.Enabled = !setReadOnly;
                    chk.ToolTip = ss.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitSpecialFieldDtoobj.FieldDesc : permitSpecialFieldDtoobj.FieldDescF;
                    cell.Controls.Add(chk);

                    labelControlId = chk.ID;
                }
                else if (permitSpecialFieldDtoobj.FieldType == "D")
                {
                    SFDropDownList ddl = new SFDropDownList();
                    ddl.ControlDictionary = _ControlDic;
                    ddl.SFId = permitSpecialFieldDtoobj.SpecialFieldId;
                    ddl.SFName = permitSpecialFieldDtoobj.FieldName;
                    ddl.DisplayName = (ss.UserLanguagePref.Trim().ToUpper().Equals("F") ? permitSpecialFieldDtoobj.FieldNameF : permitSpecialFieldDtoobj.FieldName);
                    ddl.ID = "ddl_" + permitSpecialFieldDtoobj.SpecialFieldId.ToString();
                    // FieldOptions is a comma list. Empty entries are dropped before trimming, and
                    // each item serves as both text and value, so "Low, High,,Max" gives Low, High
                    // and Max.
                    string[] Items = permitSpecialFieldDtoobj.FieldOptions.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray();
                    ddl.FieldValidations = permitSpecialFieldDtoobj.FieldValidations;

                    ddl.DataSource = Items;
                    ddl.DataBind();

                    if (!StringUtil.isBlank(permitSpecialFieldDtoobj.DefaultValue))
                    {
                        // The default must match one of the bound options, because a DropDownList
                        // rejects an unknown selected value with ArgumentOutOfRangeException.
                        ddl.SelectedValue = permitSpecialFieldDtoobj.DefaultValue;
                    }

                    ddl.Enabled = !setReadOnly;
                    ddl.ToolTip = ss.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitSpecialFieldDtoobj.FieldDesc : permitSpecialFieldDtoobj.FieldDescF;
                    cell.Controls.Add(ddl);

                    labelControlId = ddl.ID;
                }
                else if (permitSpecialFieldDtoobj.FieldType == "T")
                {
                    SFTextBox txtbox = new SFTextBox();
                    txtbox.ControlDictionary = _ControlDic;
                    txtbox.SFId = permitSpecialFieldDtoobj.SpecialFieldId;
                    txtbox.SFName = permitSpecialFieldDtoobj.FieldName;
                    txtbox.DisplayName = (ss.UserLanguagePref.Trim().ToUpper().Equals("F") ? permitSpecialFieldDtoobj.FieldNameF : permitSpecialFieldDtoobj.FieldName);
                    txtbox.ID = "txt_" + permitSpecialFieldDtoobj.SpecialFieldId.ToString();
                    txtbox.Text = permitSpecialFieldDtoobj.DefaultValue;
                    txtbox.FieldValidations = permitSpecialFieldDtoobj.FieldValidations;
                    txtbox.Width = Unit.Percentage(100);
                    // Applies multiline mode, maximum length and input filters from
                    // FieldValidations; any extenders go into the same cell.
                    setValidation(permitSpecialFieldDtoobj, txtbox, cell);
                    if (!StringUtil.isBlank(permitSpecialFieldDtoobj.DefaultValue))
                    {
                        txtbox.Text = permitSpecialFieldDtoobj.DefaultValue;
                    }

                    // The code tested here is the session's PermitCd, not the PermitCode property.
                    // It matches when it is in the comma-separated LongCombinationVehicleSVC
                    // setting or equals HIGH_PRODUCTIVITY_SAFE_9_AXLE. Then the text boxes whose
                    // SFName matches ORIGIN, DESTINATION or Route Details are read-only even when
                    // setReadOnly is false.
                    if ((ODOWSettings.LongCombinationVehicleSVC.Split(',').Contains(ss.PermitCd))
                        || (StringUtil.equalsIgnoreCase(ss.PermitCd, ODOWConstants.SVCPermitTypes.HIGH_PRODUCTIVITY_SAFE_9_AXLE)))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(txtbox.SFName.ToUpper(), new string[] { "ORIGIN", "DESTINATION", "Route Details" }))
                        {
                            txtbox.ReadOnly = true;
                        }
                        else
                        {
                            txtbox.ReadOnly = setReadOnly;
                        }
                    }
                    else
                    {
                        txtbox.ReadOnly = setReadOnly;
                    }
                    txtbox.ToolTip = ss.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitSpecialFieldDtoobj.FieldDesc : permitSpecialFieldDtoobj.FieldDescF;
                    cell.Controls.Add(txtbox);

                    labelControlId = txtbox.ID;

                }
                else if (permitSpecialFieldDtoobj.FieldType == "L")
                {
                    // Edit-mode L fields are labels, but they receive _ControlDic like the input
                    // controls, and the Get methods handle SFLabel. Their text can therefore be
                    // returned alongside entered values.
                    SFLabel label = new SFLabel();
                    label.ControlDictionary = _ControlDic;
                    label.SFId = permitSpecialFieldDtoobj.SpecialFieldId;
                    label.SFName = permitSpecialFieldDtoobj.FieldName;
                    label.DisplayName = (ss.UserLanguagePref.Trim().ToUpper().Equals("F") ? permitSpecialFieldDtoobj.FieldNameF : permitSpecialFieldDtoobj.FieldName);
                    label.ID = "lbl_" + permitSpecialFieldDtoobj.SpecialFieldId.ToString();
                    label.Text = permitSpecialFieldDtoobj.DefaultValue;
                    label.FieldValidations = permitSpecialFieldDtoobj.FieldValidations;

                    // setValidation changes only T fields, so for a label this parses the
                    // validations and applies nothing.
                    setValidation(permitSpecialFieldDtoobj, label, cell);

                    if (!StringUtil.isBlank(permitSpecialFieldDtoobj.DefaultValue))
                    {
                        label.Text = permitSpecialFieldDtoobj.DefaultValue;
                    }
                    label.ToolTip = ss.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitSpecialFieldDtoobj.FieldDesc : permitSpecialFieldDtoobj.FieldDescF;
                    cell.Controls.Add(label);

                    labelControlId = label.ID;
                }
                else
                {
                    throw new Exception("Invalid FieldType :" + permitSpecialFieldDtoobj.FieldType);
                }
            }
            return labelControlId;
        }

        /// <summary>
        /// Reads the data type, maximum length and multiline flag from FieldValidations and applies
        /// them to a T text box. Blank validations leave the control untouched. When a key repeats,
        /// the last occurrence wins, because each pass overwrites the variable.
        /// </summary>
        private static void setValidation(PermitSpecialFieldDto permitSpecialFieldDtoobj, WebControl control, TableCell cell)
        {
            if (!StringUtil.isBlank(permitSpecialFieldDtoobj.FieldValidations))
            {
                string dataType = "";
                string maxLength = "";
                string isMultiLine = "";
                string minVal = "";
                string maxVal = "";
                string[] validations = permitSpecialFieldDtoobj.FieldValidations.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string validation in validations)
                {
                    string[] fieldname_value = validation.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    // Keys match in any case, but values are compared exactly, so DATATYPE=kg sets
                    // no type.
                    switch (fieldname_value[0].ToUpper())
                    {
                        case "REQUIRED"://key=Required-val=Y
                            break;
                        case "DATATYPE"://key=DATATYPE-val=D
                            // A data type is recorded only for T fields. Codes outside the eight
                            // listed leave it empty, which means no input filter.
                            if (permitSpecialFieldDtoobj.FieldType == "T")
                            {
                                if (fieldname_value[1] == "A")
                                {
                                    dataType = "A";
                                }
                                else if (fieldname_value[1] == "D")
                                {
                                    dataType = "D";
                                }
                                else if (fieldname_value[1] == "KG")
                                {
                                    dataType = "KG";
                                }
                                else if (fieldname_value[1] == "MTR")
                                {
                                    dataType = "MTR";
                                }
                                else if (fieldname_value[1] == "MM")
                                {
                                    dataType = "MM";
                                }
                                else if (fieldname_value[1] == "N")
                                {
                                    dataType = "N";
                                }
                                else if (fieldname_value[1] == "T")
                                {
                                    dataType = "T";
                                }
                                else if (fieldname_value[1] == "E")
                                {
                                    dataType = "E";
                                }
                            }
                            break;
                        case "MAXLENGTH":
                            maxLength = fieldname_value[1];
                            break;
                        case "ISMULTILINE":
                            isMultiLine = fieldname_value[1];
                            break;
                        case "MINVALUE":
                            minVal = fieldname_value[1];
                            break;
                        case "MAXVALUE":
                            maxVal = fieldname_value[1];
                            break;
                    }
                }
                // Callers pass their SFTextBox for T fields, which this cast relies on.
                if (permitSpecialFieldDtoobj.FieldType == "T")
                {
                    TextBox txt = (TextBox)control;
                    if (isMultiLine == "Y")
                        txt.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
                    if (!StringUtil.isBlank(maxLength))
                    {
                        // The value must be integer text, or int.Parse throws; MAXLENGTH=10 gives
                        // a limit of 10.
                        txt.MaxLength = int.Parse(maxLength);
                    }
                    // Decimal-style types accept digits and one point. The filter admits digits
                    // and '.', and the client handler blocks a second point and, with 'Y', keeps
                    // one decimal digit.
                    if (dataType == "A" || dataType == "MTR" || dataType == "KG" || dataType == "MM")
                    {
                        txt.Attributes.Add("onkeypress", "javascript:return checkingSFDecimalValues(this,'Y');");
                        FilteredTextBoxExtender filterExt = new FilteredTextBoxExtender();
                        // Extender IDs are derived from the text box ID, so each field gets its
                        // own.
                        filterExt.ID = "filterExt" + txt.ID;
                        filterExt.TargetControlID = txt.ID;
                        filterExt.FilterMode = AjaxControlToolkit.FilterModes.ValidChars;
                        filterExt.FilterType = AjaxControlToolkit.FilterTypes.Custom | AjaxControlToolkit.FilterTypes.Numbers;
                        filterExt.ValidChars = ".";
                        cell.Controls.Add(filterExt);
                    }
                    else if (dataType == "N")
                    {
                        // Whole numbers: the filter admits digits only, and the handler runs with
                        // 'N', so no decimal trimming happens.
                        txt.Attributes.Add("onkeypress", "javascript:return checkingSFDecimalValues(this,'N');");
                        FilteredTextBoxExtender filterExt = new FilteredTextBoxExtender();
                        filterExt.ID = "filterExt" + txt.ID;
                        filterExt.TargetControlID = txt.ID;
                        filterExt.FilterMode = AjaxControlToolkit.FilterModes.ValidChars;
                        filterExt.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
                        cell.Controls.Add(filterExt);
                    }
                    else if (dataType == "D")
                    {
                        // Dates: digits and '/' are accepted, and a calendar popup fills the box
                        // in dd/MM/yyyy form.
                        FilteredTextBoxExtender filterExt = new FilteredTextBoxExtender();
                        filterExt.ID = "filterExt" + txt.ID;
                        filterExt.TargetControlID = txt.ID;
                        filterExt.FilterMode = AjaxControlToolkit.FilterModes.ValidChars;
                        filterExt.FilterType = AjaxControlToolkit.FilterTypes.Custom | AjaxControlToolkit.FilterTypes.Numbers;
                        filterExt.ValidChars = "/";
                        cell.Controls.Add(filterExt);
                        CalendarExtender calExt = new CalendarExtender();
                        calExt.ID = "calExt" + txt.ID;
                        calExt.TargetControlID = txt.ID;
                        calExt.Format = "dd/MM/yyyy";
                        cell.Controls.Add(calExt);
                    }

                }
            }
        }
        #region Bind UC Methods
        /// <summary>
        /// Chooses which panel shows and which dictionary gets values. In EditView the panels keep
        /// their markup visibility, and both edit and view controls are filled.
        /// </summary>
        private void BindUC()
        {
            if (ViewMode == UCViewMode.Edit)
            {
                pnlUcConfirm.Visible = false;
                pnlUcMain.Visible = true;
                BindEditMode();
            }
            else if (ViewMode == UCViewMode.View)
            {
                pnlUcConfirm.Visible = true;
                pnlUcMain.Visible = false;
                BindViewMode();
            }
            else if (ViewMode == UCViewMode.EditView)
            {
                BindEditMode();
                BindViewMode();
            }
        }
        private void BindEditMode()
        {
            //To bind all controls and values for all "C,D,T,L"
            foreach (McsPermitSpecialFieldValueDto ObjMcsPermitSpecialFieldValueDtoobj in Data.Where(a => a.RowId == 0).ToList())
            {
                // RowId 0 marks a single-field value, while grid cell values carry RowIds from 1.
                // Values whose id has no edit control are skipped.
                if (_ControlDic.ContainsKey(ObjMcsPermitSpecialFieldValueDtoobj.SpecialFieldId))
                {
                    // The TextBox test catches SFTextBox. A check box is checked only for Y; any
                    // other text, including N or True, clears it, which matches the Y and N
                    // produced by GetMcsPermitSpecialFieldValueList.
                    ISFBase controls = (ISFBase)_ControlDic[ObjMcsPermitSpecialFieldValueDtoobj.SpecialFieldId];
                    if (controls is TextBox)
                    {
                        ((TextBox)(SFTextBox)controls).Text = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                    }
                    else if (controls is SFCheckbox)
                    {
                        ((CheckBox)(SFCheckbox)controls).Checked = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue == "Y" ? true : false;
                    }
                    else if (controls is SFDropDownList)
                    {
                        ((DropDownList)(SFDropDownList)controls).SelectedValue = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                    }
                    else if (controls is SFLabel)
                    {
                        ((Label)(SFLabel)controls).Text = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                    }
                }
            }
            //------------------------------ Bind grid data for "R"---------------------------
            foreach (PermitSpecialFieldDto ObjPermitSpecialFieldDtoobj in _SFData.Where(a => a.FieldType == "R").ToList())
            {
                // Filtering _SFData for R finds grids at every nesting level, since all levels
                // were fetched together.
                if (_ControlDic.ContainsKey(ObjPermitSpecialFieldDtoobj.SpecialFieldId))
                {
                    ISFBase controls = (ISFBase)_ControlDic[ObjPermitSpecialFieldDtoobj.SpecialFieldId];
                    if (controls is SFGridview)
                    {
                        SFGridview gridview = (SFGridview)controls;
                        DataSet ds = new DataSet();
                        // Rebuilds the grid's table from scratch: one string column per child
                        // named by SpecialFieldId, four empty rows, then each value put at row
                        // RowId - 1. RowId must be 1 to 4. For example, a value for field 57 with
                        // RowId 2 fills dt.Rows[1]["57"].
                        DataTable dt = new DataTable(ObjPermitSpecialFieldDtoobj.SpecialFieldId.ToString());
                        List<PermitSpecialFieldDto> ContainerFieldList = _SFData.Where(a => a.FieldType != "R" && a.FieldType != "G" && a.TableID == ObjPermitSpecialFieldDtoobj.SpecialFieldId).ToList();
                        List<Int32> specialFieldidList = new List<Int32>();

                        foreach (PermitSpecialFieldDto permitSpecialFieldDtoobj in ContainerFieldList)
                        {
                            dt.Columns.Add(new DataColumn(permitSpecialFieldDtoobj.SpecialFieldId.ToString(), typeof(string)));
                            specialFieldidList.Add(permitSpecialFieldDtoobj.SpecialFieldId);
                        }

                        // Values are matched only by SpecialFieldId. The RowId ordering affects
                        // only fill order, since each cell is set directly by index.
                        List<McsPermitSpecialFieldValueDto> sInsertMcsPermitSpecialFieldValueList = Data.Where(a => specialFieldidList.Contains(a.SpecialFieldId)).OrderBy(a => a.RowId).ToList();

                        for (int i = 0; i < 4; i++)
                        {
                            DataRow dr = dt.NewRow();
                            dt.Rows.Add(dr);
                        }
                        foreach (McsPermitSpecialFieldValueDto ObjMcsPermitSpecialFieldValueDtoobj in sInsertMcsPermitSpecialFieldValueList)
                        {
                            dt.Rows[ObjMcsPermitSpecialFieldValueDtoobj.RowId - 1][ObjMcsPermitSpecialFieldValueDtoobj.SpecialFieldId.ToString()] = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                        }
                        ds.Tables.Add(dt);

                        gridview.DataSource = ds;
                        gridview.DataBind();
                    }
                }
            }
        }
        /// <summary>
        /// Fills the read-only view controls from Data. Labels are HTML-encoded here, unlike in
        /// edit mode, and coloured against PrevData.
        /// </summary>
        private void BindViewMode()
        {
            //To bind all controls and values for all "C,D,T,L"
            foreach (McsPermitSpecialFieldValueDto ObjMcsPermitSpecialFieldValueDtoobj in Data.Where(a => a.RowId == 0).ToList())
            {
                if (_ControlViewDic.ContainsKey(ObjMcsPermitSpecialFieldValueDtoobj.SpecialFieldId))
                {
                    ISFBase controls = (ISFBase)_ControlViewDic[ObjMcsPermitSpecialFieldValueDtoobj.SpecialFieldId];
                    if (controls is TextBox)
                    {
                        ((TextBox)(SFTextBox)controls).Text = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                    }
                    else if (controls is SFCheckbox)
                    {
                        ((CheckBox)(SFCheckbox)controls).Checked = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue == "Y" ? true : false;
                    }
                    else if (controls is SFDropDownList)
                    {
                        ((DropDownList)(SFDropDownList)controls).SelectedValue = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                    }
                    else if (controls is SFLabel)
                    {
                        SFLabel lbl = (SFLabel)controls;
                        // Encoded because the value is shown as label text; the comparison below
                        // uses the raw values.
                        lbl.Text = HttpUtility.HtmlEncode(ObjMcsPermitSpecialFieldValueDtoobj.FieldValue);
                        // With an empty PrevData no colour is set. Otherwise a field whose
                        // previous value differs, or that has no previous value, turns red, and an
                        // unchanged one turns black. A current 10 against a previous 12 gives red.
                        if (PrevData.Count > 0)
                        {
                            var objPrevMcsPermitSpecial = PrevData.Where(a => a.SpecialFieldId == lbl.SFId).FirstOrDefault();
                            if (objPrevMcsPermitSpecial != null)
                                lbl.ForeColor = (ObjMcsPermitSpecialFieldValueDtoobj.FieldValue == objPrevMcsPermitSpecial.FieldValue) ? Color.Black : Color.Red;
                            else
                                lbl.ForeColor = Color.Red;
                        }
                    }
                }
            }
            //------------------------------ Bind grid data for "R"---------------------------
            foreach (PermitSpecialFieldDto ObjPermitSpecialFieldDtoobj in _SFData.Where(a => a.FieldType == "R").ToList())
            {
                if (_ControlViewDic.ContainsKey(ObjPermitSpecialFieldDtoobj.SpecialFieldId))
                {
                    ISFBase controls = (ISFBase)_ControlViewDic[ObjPermitSpecialFieldDtoobj.SpecialFieldId];
                    if (controls is SFGridview)
                    {
                        SFGridview gridview = (SFGridview)controls;
                        DataSet ds = new DataSet();
                        DataTable dt = new DataTable(ObjPermitSpecialFieldDtoobj.SpecialFieldId.ToString());
                        List<PermitSpecialFieldDto> ContainerFieldList = _SFData.Where(a => a.FieldType != "R" && a.FieldType != "G" && a.TableID == ObjPermitSpecialFieldDtoobj.SpecialFieldId).ToList();
                        List<Int32> specialFieldidList = new List<Int32>();

                        foreach (PermitSpecialFieldDto permitSpecialFieldDtoobj in ContainerFieldList)
                        {
                            dt.Columns.Add(new DataColumn(permitSpecialFieldDtoobj.SpecialFieldId.ToString(), typeof(string)));
                            specialFieldidList.Add(permitSpecialFieldDtoobj.SpecialFieldId);
                        }

                        List<McsPermitSpecialFieldValueDto> sInsertMcsPermitSpecialFieldValueList = Data.Where(a => specialFieldidList.Contains(a.SpecialFieldId)).OrderBy(a => a.RowId).ToList();

                        // The row count is values divided by columns, using integer division, so
                        // every row is expected to hold a value for each column. Three columns and
                        // six values give two rows, so RowIds must stay within 1 to 2.
                        for (int i = 0; i < sInsertMcsPermitSpecialFieldValueList.Count / ContainerFieldList.Count; i++)
                        {
                            DataRow dr = dt.NewRow();
                            dt.Rows.Add(dr);
                        }
                        foreach (McsPermitSpecialFieldValueDto ObjMcsPermitSpecialFieldValueDtoobj in sInsertMcsPermitSpecialFieldValueList)
                        {
                            // Same fill as in edit mode: row RowId - 1, column named by
                            // SpecialFieldId.
                            dt.Rows[ObjMcsPermitSpecialFieldValueDtoobj.RowId - 1][ObjMcsPermitSpecialFieldValueDtoobj.SpecialFieldId.ToString()] = ObjMcsPermitSpecialFieldValueDtoobj.FieldValue;
                        }
                        ds.Tables.Add(dt);

                        gridview.DataSource = ds;
                        gridview.DataBind();
                    }
                }
            }
        }
        #endregion Bind UC Methods

        #region Get Data UC Methods
        /// <summary>
        /// Turns the current edit controls into value DTOs, which hold the posted input once post
        /// data has loaded. Each single field yields one DTO stamped with PermitCode, ScreenId and
        /// UserControlId. Check boxes become Y or N, which BindEditMode reads back. View controls
        /// are not included.
        /// </summary>
        public List<McsPermitSpecialFieldValueDto> GetMcsPermitSpecialFieldValueList()
        {
            List<McsPermitSpecialFieldValueDto> InsertMcsPermitSpecialFieldValueList = new List<McsPermitSpecialFieldValueDto>();

            foreach (KeyValuePair<int, Control> Controldic in _ControlDic)
            {
                // Built before the control type is known. For a grid it is dropped and the grid's
                // own list is used instead.
                McsPermitSpecialFieldValueDto InsertMcsPermitSpecialFieldValueobj = new McsPermitSpecialFieldValueDto();
                InsertMcsPermitSpecialFieldValueobj.PermitCd = PermitCode;
                InsertMcsPermitSpecialFieldValueobj.ScreenId = ScreenId;
                InsertMcsPermitSpecialFieldValueobj.UserControlId = UserControlId;
                ISFBase control = (ISFBase)Controldic.Value;
                InsertMcsPermitSpecialFieldValueobj.SpecialFieldId = control.SFId;

                if (control is SFTextBox)
                {
                    SFTextBox txt = (SFTextBox)control;
                    InsertMcsPermitSpecialFieldValueobj.FieldValue = txt.Text;
                    // Only text box values carry FieldName.
                    InsertMcsPermitSpecialFieldValueobj.FieldName = txt.SFName;
                    InsertMcsPermitSpecialFieldValueList.Add(InsertMcsPermitSpecialFieldValueobj);
                }
                else if (control is SFCheckbox)
                {
                    SFCheckbox chk = (SFCheckbox)control;
                    InsertMcsPermitSpecialFieldValueobj.FieldValue = chk.Checked ? "Y" : "N";
                    InsertMcsPermitSpecialFieldValueList.Add(InsertMcsPermitSpecialFieldValueobj);
                }
                else if (control is SFDropDownList)
                {
                    SFDropDownList ddl = (SFDropDownList)control;
                    InsertMcsPermitSpecialFieldValueobj.FieldValue = ddl.SelectedValue;
                    InsertMcsPermitSpecialFieldValueList.Add(InsertMcsPermitSpecialFieldValueobj);
                }
                else if (control is SFLabel)
                {
                    SFLabel lbl = (SFLabel)control;
                    InsertMcsPermitSpecialFieldValueobj.FieldValue = lbl.Text;
                    InsertMcsPermitSpecialFieldValueList.Add(InsertMcsPermitSpecialFieldValueobj);
                }
                else if (control is SFGridview)
                {
                    SFGridview gridview = (SFGridview)control;
                    // The grid supplies its own per-row DTOs; this loop only stamps the permit,
                    // screen and user control keys on them.
                    List<McsPermitSpecialFieldValueDto> gridviewList = gridview.GetMcsPermitSpecialFieldValueDtoList();
                    foreach (McsPermitSpecialFieldValueDto McsPermitSpecialFieldValueobj in gridviewList)
                    {
                        McsPermitSpecialFieldValueobj.PermitCd = PermitCode;
                        McsPermitSpecialFieldValueobj.ScreenId = ScreenId;
                        McsPermitSpecialFieldValueobj.UserControlId = UserControlId;
                    }
                    InsertMcsPermitSpecialFieldValueList.AddRange(gridviewList);
                }
            }
            return InsertMcsPermitSpecialFieldValueList;
        }
        /// <summary>
        /// Walks _ControlDic like GetMcsPermitSpecialFieldValueList, but builds view objects that
        /// also carry type, name, display name and validations. SFLabel matches none of the
        /// branches, so label fields produce no entry here.
        /// </summary>
        public List<PermitSpecialFieldValueDtoVO> GetPermitSpecialFieldValueDtoVOList()
        {
            List<PermitSpecialFieldValueDtoVO> InsertMcsPermitSpecialFieldValueVOList = new List<PermitSpecialFieldValueDtoVO>();

            foreach (KeyValuePair<int, Control> Controldic in _ControlDic)
            {
                PermitSpecialFieldValueDtoVO InsertMcsPermitSpecialFieldValueVOobj = new PermitSpecialFieldValueDtoVO();
                InsertMcsPermitSpecialFieldValueVOobj.PermitCd = PermitCode;
                InsertMcsPermitSpecialFieldValueVOobj.ScreenId = ScreenId;
                InsertMcsPermitSpecialFieldValueVOobj.UserControlId = UserControlId;
                ISFBase control = (ISFBase)Controldic.Value;
                InsertMcsPermitSpecialFieldValueVOobj.SpecialFieldId = control.SFId;

                if (control is SFTextBox)
                {
                    SFTextBox txt = (SFTextBox)control;
                    InsertMcsPermitSpecialFieldValueVOobj.FieldValue = txt.Text;
                    InsertMcsPermitSpecialFieldValueVOobj.SFType = txt.SFType;
                    InsertMcsPermitSpecialFieldValueVOobj.SFName = txt.SFName;
                    InsertMcsPermitSpecialFieldValueVOobj.DisplayName = txt.DisplayName;
                    InsertMcsPermitSpecialFieldValueVOobj.FieldValidations = txt.FieldValidations;
                    InsertMcsPermitSpecialFieldValueVOList.Add(InsertMcsPermitSpecialFieldValueVOobj);
                }
                else if (control is SFCheckbox)
                {
                    SFCheckbox chk = (SFCheckbox)control;
                    InsertMcsPermitSpecialFieldValueVOobj.FieldValue = chk.Checked ? "Y" : "N";
                    InsertMcsPermitSpecialFieldValueVOobj.SFType = chk.SFType;
                    InsertMcsPermitSpecialFieldValueVOobj.SFName = chk.SFName;
                    InsertMcsPermitSpecialFieldValueVOobj.DisplayName = chk.DisplayName; ;
                    InsertMcsPermitSpecialFieldValueVOobj.FieldValidations = chk.FieldValidations;
                    InsertMcsPermitSpecialFieldValueVOList.Add(InsertMcsPermitSpecialFieldValueVOobj);
                }
                else if (control is SFDropDownList)
                {
                    SFDropDownList ddl = (SFDropDownList)control;
                    InsertMcsPermitSpecialFieldValueVOobj.FieldValue = ddl.SelectedValue;
                    InsertMcsPermitSpecialFieldValueVOobj.SFType = ddl.SFType;
                    InsertMcsPermitSpecialFieldValueVOobj.SFName = ddl.SFName;
                    InsertMcsPermitSpecialFieldValueVOobj.DisplayName = ddl.DisplayName; ;
                    InsertMcsPermitSpecialFieldValueVOobj.FieldValidations = ddl.FieldValidations;
                    InsertMcsPermitSpecialFieldValueVOList.Add(InsertMcsPermitSpecialFieldValueVOobj);
                }
                else if (control is SFGridview)
                {
                    SFGridview gridview = (SFGridview)control;
                    List<PermitSpecialFieldValueDtoVO> gridviewList = gridview.GetPermitSpecialFieldValueDtoVOList();
                    foreach (PermitSpecialFieldValueDtoVO McsPermitSpecialFieldValueVOobj in gridviewList)
                    {
                        McsPermitSpecialFieldValueDto McsPermitSpecialFieldValueobj = (McsPermitSpecialFieldValueDto)McsPermitSpecialFieldValueVOobj;
                        McsPermitSpecialFieldValueobj.PermitCd = PermitCode;
                        McsPermitSpecialFieldValueobj.ScreenId = ScreenId;
                        McsPermitSpecialFieldValueobj.UserControlId = UserControlId;
                    }
                    InsertMcsPermitSpecialFieldValueVOList.AddRange(gridviewList);
                }
            }
            return InsertMcsPermitSpecialFieldValueVOList;
        }
        /// <summary>
        /// Turns the edit controls into rule parameters named by SFName, each with a value and a
        /// data type of TEXT, DECIMAL or BOOLEAN. Grids are skipped, an unknown control type
        /// throws, and entries with a blank SFName are dropped.
        /// </summary>
        public List<PermitRuleParamVo> GetPermitRuleParamVoList()
        {
            List<PermitRuleParamVo> InsertMcsPermitRuleparamList = new List<PermitRuleParamVo>();

            foreach (KeyValuePair<int, Control> Controldic in _ControlDic)
            {
                PermitRuleParamVo InsertMcsPermitRuleparamVoobj = new PermitRuleParamVo();

                // Any TextBox is cast to SFTextBox. It starts as TEXT with the trimmed text, and a
                // DATATYPE entry may change both.
                if (Controldic.Value is TextBox)
                {
                    SFTextBox txt = (SFTextBox)Controldic.Value;
                    InsertMcsPermitRuleparamVoobj.ParamName = txt.SFName;
                    InsertMcsPermitRuleparamVoobj.ParamValue = ((TextBox)txt).Text.Trim();
                    InsertMcsPermitRuleparamVoobj.DataType = "TEXT";

                    // Only DATATYPE matters here. The other known keys break out without effect,
                    // and unknown keys are ignored because there is no default case.
                    string[] validations = txt.FieldValidations.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string validation in validations)
                    {
                        string[] fieldname_value = validation.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        switch (fieldname_value[0].ToUpper())
                        {
                            case "REQUIRED":
                                break;
                            case "ISMULTILINE":
                                break;
                            case "MINVALUE":
                                break;
                            case "MAXVALUE":
                                break;
                            case "MAXLENGTH":
                                break;
                            case "DATATYPE":
                                // Numeric types become DECIMAL, and an empty box is sent as -1. "
                                // 12.5 " with DATATYPE=KG gives 12.5, and a blank box gives -1.
                                if (StringUtil.equalsIgnoreCaseOr(fieldname_value[1], new string[] { "A", "N", "KG", "MTR", "MM" }))
                                {
                                    InsertMcsPermitRuleparamVoobj.DataType = "DECIMAL";
                                    InsertMcsPermitRuleparamVoobj.ParamValue = ((TextBox)txt).Text.Trim() == String.Empty ? "-1" : ((TextBox)txt).Text.Trim();
                                }
                                else if (fieldname_value[1] == "D")
                                {
                                    // D, T and E keep TEXT and the trimmed value, so an empty date
                                    // box is sent as an empty string, not -1.
                                    InsertMcsPermitRuleparamVoobj.DataType = "TEXT";
                                }
                                else if (fieldname_value[1] == "T" || fieldname_value[1] == "E")
                                {
                                    InsertMcsPermitRuleparamVoobj.DataType = "TEXT";
                                }
                                break;
                        }
                    }
                }
                else if (Controldic.Value is SFCheckbox)
                {
                    SFCheckbox chk = (SFCheckbox)Controldic.Value;
                    InsertMcsPermitRuleparamVoobj.ParamName = chk.SFName;
                    // Uses Constants.YES and Constants.NO, not the literal Y and N of the value
                    // DTO methods.
                    InsertMcsPermitRuleparamVoobj.ParamValue = ((CheckBox)chk).Checked ? Constants.YES : Constants.NO;
                    InsertMcsPermitRuleparamVoobj.DataType = "BOOLEAN";
                }
                else if (Controldic.Value is SFDropDownList)
                {
                    SFDropDownList ddl = (SFDropDownList)Controldic.Value;
                    InsertMcsPermitRuleparamVoobj.ParamName = ddl.SFName;
                    InsertMcsPermitRuleparamVoobj.ParamValue = ddl.SelectedValue;
                    InsertMcsPermitRuleparamVoobj.DataType = "TEXT";
                }
                else if (Controldic.Value is SFLabel)
                {
                    SFLabel lbl = (SFLabel)Controldic.Value;
                    InsertMcsPermitRuleparamVoobj.ParamName = lbl.SFName;
                    InsertMcsPermitRuleparamVoobj.ParamValue = ((Label)lbl).Text.Trim();
                    InsertMcsPermitRuleparamVoobj.DataType = "TEXT";
                }
                else if (Controldic.Value is SFGridview)
                {
                    // Grid rows are not rule parameters; continue also skips the blank-name check
                    // below.
                    continue;
                }
                else
                {
                    throw new Exception("Invalid Special Field Type");
                }

                // Controls whose SFName is blank are left out, so every returned parameter has a
                // name.
                if (!StringUtil.isBlank(InsertMcsPermitRuleparamVoobj.ParamName))
                {
                    InsertMcsPermitRuleparamList.Add(InsertMcsPermitRuleparamVoobj);
                }
            }
            return InsertMcsPermitRuleparamList;
        }
        #endregion Get Data UC Methods

        #region Table Methods
        /// <summary>
        /// Builds a table of rows by columns &amp;nbsp cells, which GetTableCell then merges in
        /// place. A rows value of 0 yields an empty table.
        /// </summary>
        private Table GenerateTable(int rows, int columns)
        {
            Table objTable = new Table();
            for (int i = 0; i < rows; i++)
            {
                objTable.Rows.Add(GetTableRow(columns));
            }
            return objTable;
        }
        private TableRow GetTableRow(int columns)
        {
            TableRow row = new TableRow();
            {
                TableCell cell;
                for (int i = 0; i < columns; i++)
                {
                    cell = new TableCell();
                    // The markup is written as "&nbsp" without a semicolon.
                    cell.Text = "&nbsp";
                    row.Cells.Add(cell);
                }
            }
            return row;
        }
        /// <summary>
        /// Merges cells for a field or container at logical column 1, 2, 3, 12, 23 or 123 and
        /// returns the index of the cell that receives it. Containers get one merged cell over the
        /// whole span, three cells per column. Single fields keep their label and colon cells and
        /// widen only the value cell, which is returned; its label and colon sit at -2 and -1. Any
        /// other ColumnId throws.
        /// </summary>
        private int GetTableCell(int columnid, bool IsGroupType, TableRow row)
        {
            int columnno;
            // Indexes shift as cells are removed, so GetCellNo converts the logical column into a
            // current index by inspecting earlier merges in the row.
            int cellno = GetCellNo(row, columnid);
            switch (columnid)
            {
                // A container at column 1 in an untouched row makes cell 0 span 3 and removes the
                // next two, leaving 7 cells.
                case 1:
                    if (IsGroupType)
                    {
                        row.Cells[cellno].ColumnSpan = 3;
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        columnno = cellno;
                    }
                    else
                    {
                        // A single field's value sits at cellno + 2; column 2 in an untouched row
                        // gives 3 + 2 = 5.
                        columnno = cellno + 2;
                    }
                    break;
                case 2:
                    if (IsGroupType)
                    {
                        row.Cells[cellno].ColumnSpan = 3;
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        columnno = cellno;
                    }
                    else
                    {
                        columnno = cellno + 2;
                    }
                    break;
                case 3:
                    if (IsGroupType)
                    {
                        row.Cells[cellno].ColumnSpan = 3;
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        columnno = cellno;
                    }
                    else
                    {
                        columnno = cellno + 2;
                    }
                    break;
                // A container across columns 1 and 2 becomes one six-span cell at 0, with five
                // cells removed, so the row keeps 4 cells.
                case 12:
                    if (IsGroupType)
                    {
                        row.Cells[cellno].ColumnSpan = 6;
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        columnno = cellno;
                    }
                    else
                    {
                        // A field across columns 1 and 2 widens the value cell at cellno + 2 over
                        // the next three cells: column 1's value plus all of column 2, four cells
                        // in total.
                        row.Cells[cellno + 2].ColumnSpan = 4;
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        columnno = cellno + 2;
                    }
                    break;
                // Same merges, starting where GetCellNo finds column 2. That is index 3 in an
                // untouched row, so a field's value spans original cells 5 to 8.
                case 23:
                    if (IsGroupType)
                    {
                        row.Cells[cellno].ColumnSpan = 6;
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        row.Cells.RemoveAt(cellno + 1);
                        columnno = cellno;
                    }
                    else
                    {
                        row.Cells[cellno + 2].ColumnSpan = 4;
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        columnno = cellno + 2;
                    }
                    break;
                case 123:
                    if (IsGroupType)
                    {
                        // A full-width container replaces the row with one nine-span cell, the
                        // span BindViewUCUI looks for.
                        row.Cells.Clear();
                        TableCell cell = new TableCell();
                        cell.ColumnSpan = 9;
                        cell.Text = "&nbsp";
                        row.Cells.Add(cell);
                        columnno = 0;
                    }
                    else
                    {
                        // A full-width field keeps label and colon at 0 and 1 and puts a
                        // seven-span value at 2.
                        row.Cells[cellno + 2].ColumnSpan = 7;
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        row.Cells.RemoveAt(cellno + 3);
                        columnno = cellno + 2;
                    }
                    break;
                default:
                    throw new Exception("Invalid ColumnId");
            }
            return columnno;
        }
        /// <summary>
        /// Finds the current index of a logical column's first cell from the spans already set in
        /// the row. A span of 3 means a container in column 1 or 2, 6 means a container across
        /// columns 1 and 2, and 4 on Cells[2] means a field across columns 1 and 2.
        /// </summary>
        private int GetCellNo(TableRow row, int columnid)
        {
            int cellno = 0;
            switch (columnid)
            {
                case 1:
                case 12:
                case 123:
                    cellno = 0;
                    break;
                case 2:
                case 23:
                    {
                        // Column 2 starts at 1 after a column-1 container merged cells 0 to 2,
                        // otherwise at 3.
                        if (row.Cells[0].ColumnSpan == 3)
                        {
                            cellno = 1;
                        }
                        else
                        {
                            cellno = 3;
                        }
                        break;
                    }
                case 3:
                    {
                        if (row.Cells[0].ColumnSpan == 3)
                        {
                            cellno = 1;
                            // After a group in column one, the value of Cells[1].ColumnSpan tells
                            // the two possible shapes of column two apart. In an untouched row,
                            // column three starts at index 6.
                            if (row.Cells[1].ColumnSpan == 3)
                            {
                                // Containers in both column 1 and column 2 leave column 3 at index
                                // 2.
                                cellno = cellno + 1;
                            }
                            else
                            {
                                cellno = cellno + 3;
                            }
                        }
                        else if (row.Cells[0].ColumnSpan == 6)
                        {
                            // After a container over columns 1 and 2, column 3 starts at 1.
                            cellno = 1;
                        }
                        else if (row.Cells[2].ColumnSpan == 4)
                        {
                            // After a field over columns 1 and 2 (label, colon and a four-span
                            // value), column 3 starts at 3.
                            cellno = 3;
                        }
                        else
                        {
                            cellno = 3;
                            // A column-2 container (Cells[3] spanning 3) removes two cells before
                            // column 3, so it starts at 4.
                            if (row.Cells[3].ColumnSpan == 3)
                            {
                                cellno = cellno + 1;
                            }
                            else
                            {
                                cellno = cellno + 3;
                            }
                        }
                        break;
                    }
                default:
                    throw new Exception("Invalid ColumnId");
            }
            return cellno;
        }
        #endregion Table Methods
    }
}

/*
 * Keeps an editable grid of permit conditions whose row contents live in the grid's own controls
 * across postbacks, not in Data. Add and delete rebuild the list from the posted rows with
 * GetPermitConditionsDtoVos, change it, assign it to Data and rebind. Each row keeps its rule
 * groups as a Base64 serialized string and its dynamic code in hidden fields. Selecting a row or
 * clicking its dynamic-rule button raises an event to the host page, which later calls
 * btnOk_Click, btnOkDE_Click or their cancel counterparts with the popup control so the result is
 * written back into the selected row. Permit code and sequence are held in ViewState and scope the
 * lookups.
 */
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using System.Resources;
using PermitWebApp.UserControl;

namespace WebApp.UserControl
{
    public partial class UCCondition : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set to true only by the instance whose Page_Load first registers the AddVariable startup
        /// script on the page; every later instance leaves it false.
        /// </summary>
        public bool IsScriptRegistered;

        public delegate void EditsSelectedIndexChangedDelegate(object sender, PermitArgument e);

        /// <summary>
        /// Raised from gvCondition_SelectedIndexChanged, and only when a handler is attached, with
        /// the permit code, sequence, always-include flag and the selected row's decoded rule
        /// groups, which are null when the row has none.
        /// </summary>
        public event EditsSelectedIndexChangedDelegate EditsSelectedIndexChanged;

        public delegate void EditsDynamicCodeChangedDelegate(object sender, PermitArgument e);

        /// <summary>
        /// Raised from gvCondition_RowCommand for the DynamicRule command after the clicked row has
        /// been made the selected row.
        /// </summary>
        public event EditsDynamicCodeChangedDelegate EditsDynamicCodeIndexChanged;

        public delegate void EditDeleteClickedDelegate(object sender);

        /// <summary>
        /// Raised with the delete button as sender only after at least one checked row has been
        /// removed and the grid rebound.
        /// </summary>
        public event EditDeleteClickedDelegate EditDeleteClicked;

        private List<String> _variables = new List<String>();

        /// <summary>
        /// Loads the names of active rule parameters for the current PermitCode and PermitSequence
        /// on first read and caches them per instance; because the cache test is Count == 0, an
        /// empty result makes every read call the service again.
        /// </summary>
        public List<String> Variables
        {
            get
            {
                if (_variables.Count == 0)
                {
                    var rules = odowServiceLocator.GetSpecialConditionService().GetPermitRuleparamBypermit(PermitCode, PermitSequence, ODOWConstants.Status.ACTIVATE);
                    _variables = rules.Select(a => a.ParamName).ToList();
                }
                return _variables;
            }
        }

        private List<PermitConditionsDtoVo> _data;

        /// <summary>
        /// The getter never returns null: a null backing field is replaced by a new empty list, so
        /// the null check in DataBind always passes.
        /// </summary>
        public List<PermitConditionsDtoVo> Data
        {
            get
            {
                return _data = _data ?? new List<PermitConditionsDtoVo>();
            }
            set
            {
                _data = value;
            }
        }

        public bool ClearSelection { get; set; }

        /// <summary>
        /// Binds whatever list the host assigned to Data; an empty list is first seeded with one
        /// blank row so the grid always shows a row to type into.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();
            if (Data != null)
            {
                if (Data.Count == 0)
                {
                    getPermitConditionsDtoVo(Data);
                }

                BindGrid();

                // Drops the bound list after binding; the next read of Data yields a fresh empty
                // list, and later edits are read back from the grid rows instead.
                _data = null;
            }
        }



        [Browsable(true)]
        public string PermitCode
        {
            get
            {
                // A missing ViewState entry converts to an empty string, which
                // ImbAddCondition_Click treats as no permit.
                return Convert.ToString(ViewState["permitcd"]);
            }
            set
            {
                ViewState["permitcd"] = value;
            }
        }

        [Browsable(true)]
        public int PermitSequence
        {
            get
            {
                // -1 is stored as the default and means no sequence has been given;
                // ImbAddCondition_Click refuses to add rows while it is -1.
                if (ViewState["permitSeqNo"] == null)
                {
                    ViewState["permitSeqNo"] = -1;
                }
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set
            {
                ViewState["permitSeqNo"] = value;
            }
        }

        private ListItemCollection conditionCategory = new ListItemCollection();
        /// <summary>
        /// Builds the category items from the "OCONDCAT" code table once per instance by filling a
        /// throwaway DropDownList and keeping its item collection; an empty table leaves the
        /// collection empty, so it is reloaded on every read.
        /// </summary>
        public ListItemCollection ConditionCategory
        {
            get
            {
                if (conditionCategory.Count == 0)
                {
                    DropDownList ddl1 = new DropDownList();
                    List<CodeTableDto> currentCodes1 = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OCONDCAT");
                    AppUtil.fillDropdownlistWithoutCode(ddl1, currentCodes1, false, true);
                    conditionCategory = ddl1.Items;
                }
                return conditionCategory;
            }
        }

        [Browsable(true)]
        public bool ShowEnglisgOnly
        {
            get
            {
                // Stores false on first read so the flag defaults to off and stays in ViewState
                // afterwards.
                if (ViewState["ShowEnglisgOnly"] == null) { ViewState["ShowEnglisgOnly"] = false; }
                return Convert.ToBoolean(ViewState["ShowEnglisgOnly"]);
            }
            set
            {
                ViewState["ShowEnglisgOnly"] = value;
            }
        }

        private bool ShowModelPopup
        {
            get
            {
                // Unlike ShowEnglisgOnly, the default false is returned without being written to
                // ViewState.
                if (ViewState["ShowModelPopup"] == null) { return false; }
                else { return Convert.ToBoolean(ViewState["ShowModelPopup"]); }
            }
            set
            {
                ViewState["ShowModelPopup"] = value;
            }
        }

        /// <summary>
        /// Holds the ID of the row control that gets focus after a popup closes;
        /// gvCondition_RowCommand sets it to "txtEnglish" for every row command, and it stays null
        /// until then.
        /// </summary>
        public string ReturnControl
        {
            get
            {
                string returncontrol = null;
                if (ViewState["ReturnControl"] != null)
                {
                    returncontrol = Convert.ToString(ViewState["ReturnControl"]);
                }
                return returncontrol;
            }
            set
            {
                ViewState["ReturnControl"] = value;
            }

        }






        protected void page_PreRender(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wires the client-side buttons and scripts on every load, including partial postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // ADD Button
            btnAddVariable.OnClientClick = "return InsertTag('" + ddlVariables.ClientID + "');";
            // The condition tag inserted on the client always uses the fixed name
            // 'See_Condition_0', not a per-row value.
            btnAttachCondition.OnClientClick = "return InsertConditionTag('See_Condition_0');";
            var cs = Page.ClientScript;
            // The check keyed on this type and "AddVariable" makes the empty startup script
            // register once per page even when several instances of the control are present.
            if (!cs.IsStartupScriptRegistered(GetType(), "AddVariable"))
            {
                cs.RegisterStartupScript(GetType(), "AddVariable", "", true);
                IsScriptRegistered = true;
            }
            // Registered through ScriptManager so SetDivPosition, given the conditions panel and
            // its position hidden field, also runs after UpdatePanel partial postbacks.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "hdfPnlConditionsPos", "SetDivPosition('" + pnlConditions.ClientID + "','" + hdfPnlConditionsPos.ClientID + "')", true);

        }

        /// <summary>
        /// Appends one new row whose Category is the value of the first condition category; when
        /// there are no categories nothing is appended.
        /// </summary>
        private void getPermitConditionsDtoVo(List<PermitConditionsDtoVo> PermitConditionsDtoVos)
        {
            if (ConditionCategory.Count > 0)
            {
                PermitConditionsDtoVos.Add(new PermitConditionsDtoVo() { Category = ConditionCategory[0].Value });
            }
        }

        private void BindGrid()
        {
            gvCondition.DataSource = Data;
            gvCondition.DataBind();
        }

        /// <summary>
        /// Rebuilds the condition list in grid order from the values now posted in each data row;
        /// header, footer and other row types are skipped.
        /// </summary>
        public List<PermitConditionsDtoVo> GetPermitConditionsDtoVos()
        {
            List<PermitConditionsDtoVo> PermitConditionsDtoVos = new List<PermitConditionsDtoVo>();
            SessionContext context = UtilSettings.SessionContext;

            foreach (GridViewRow row in gvCondition.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    PermitConditionsDtoVo tempPermitConditionsDtoVo = GetGridRowPermitConditionsDtoVo(row, context);
                    if (tempPermitConditionsDtoVo != null)
                    {
                        PermitConditionsDtoVos.Add(tempPermitConditionsDtoVo);
                    }
                }
            }

            return PermitConditionsDtoVos;
        }

        /// <summary>
        /// Copies one data row's controls into a new object and returns null for any other row
        /// type; every control looked up here must exist in the row template or the cast or
        /// property access fails.
        /// </summary>
        public PermitConditionsDtoVo GetGridRowPermitConditionsDtoVo(GridViewRow row, SessionContext context)
        {
            PermitConditionsDtoVo temp = null;

            if (row.RowType == DataControlRowType.DataRow)
            {
                temp = new PermitConditionsDtoVo();

                TextBox txtOrderNo = (TextBox)row.FindControl("txtOrderNo");
                temp.OrderNo = txtOrderNo.Text;

                TextBox txtcndCategory = (TextBox)row.FindControl("txtcndCategory");
                temp.CondCategory = txtcndCategory.Text;

                HiddenField hdfConditionId = (HiddenField)row.FindControl("hdfConditionId");
                // Blank hidden values become 0, so a row added on this page gets id 0; for example
                // " 42 " is trimmed and parsed as 42, while "" gives 0.
                temp.CondId = Convert.ToInt32(StringUtil.isBlank(hdfConditionId.Value) ? "0" : hdfConditionId.Value.Trim());

                HiddenField hdfConditionVersion = (HiddenField)row.FindControl("hdfConditionVersion");
                temp.CondVersion = Convert.ToInt32(StringUtil.isBlank(hdfConditionVersion.Value) ? "0" : hdfConditionVersion.Value.Trim());

                HiddenField hdfRulesetID = (HiddenField)row.FindControl("hdfRulesetID");
                temp.RulesetID = Convert.ToInt32(StringUtil.isBlank(hdfRulesetID.Value) ? "0" : hdfRulesetID.Value.Trim());

                HiddenField hdfRulsetVersion = (HiddenField)row.FindControl("hdfRulsetVersion");
                temp.RulsetVersion = Convert.ToInt32(StringUtil.isBlank(hdfRulsetVersion.Value) ? "0" : hdfRulsetVersion.Value.Trim());

                HiddenField hdfStatus = (HiddenField)row.FindControl("hdfStatus");
                temp.Status = hdfStatus.Value.Trim();

                temp.EnText = ((TextBox)row.FindControl("txtEnglish")).Text.Trim();
                temp.FrText = ((TextBox)row.FindControl("txtFrench")).Text.Trim();
                temp.Notes = ((TextBox)row.FindControl("txtNotes")).Text.Trim();
                temp.AllwaysInclude = ((CheckBox)row.FindControl("chkAllways")).Checked;
                temp.Category = ((DropDownList)row.FindControl("ddlConditionCategory")).SelectedValue;

                // Every row read back is stamped as not manually edited, with the current server
                // time and the session user id, so unchanged rows are also stamped.
                temp.ManualEdit = "N";
                temp.LastUpdTs = System.DateTime.Now;
                temp.LastUpdUserid = context.UserId.ToUpper().Trim();

                // The delete checkbox value is carried on the object so imbDeleteCondition_Click
                // can filter on it.
                temp.DeleteChk = ((CheckBox)row.FindControl("chkDeleteCondition")).Checked;

                HiddenField hdfRulegroup = (HiddenField)row.FindControl("hdfRulegroup");
                // The rule groups stay in their Base64 serialized form here; they are only decoded
                // in gvCondition_SelectedIndexChanged.
                temp.SerializePermitRuleGroupVo = hdfRulegroup.Value;
                HiddenField hdfPrismCondID = (HiddenField)row.FindControl("hdfPrismCondID");
                temp.PrismCondID = hdfPrismCondID.Value.Trim();

                //Dynamic code.

                HiddenField hdfDC = (HiddenField)row.FindControl("hdfDC");
                // Dynamic code and its parameters are copied from the hidden fields that
                // btnOkDE_Click fills.
                temp.DynamicCode = hdfDC.Value;
                HiddenField hdfDCParams = (HiddenField)row.FindControl("hdfDCParams");
                temp.DynamicCodeParams = hdfDCParams.Value;

            }

            return temp;
        }

        /// <summary>
        /// Adding needs a known permit, so a blank PermitCode or a PermitSequence of -1 throws
        /// instead of adding a row.
        /// </summary>
        protected void ImbAddCondition_Click(object sender, EventArgs e)
        {
            if (StringUtil.isBlank(PermitCode) || PermitSequence == -1)
                throw new ArgumentException("permit Details Not available.", "PermitSequence,PermitCode");

            FillConditionGrid();
        }

        /// <summary>
        /// Reads the current rows, appends one blank row, rebinds and puts focus on the order
        /// number of the new last row; for example three posted rows give four items and focus goes
        /// to Rows[3].
        /// </summary>
        public void FillConditionGrid()
        {
            List<PermitConditionsDtoVo> PermitConditionsDtoVos = GetPermitConditionsDtoVos();

            getPermitConditionsDtoVo(PermitConditionsDtoVos);

            Data = PermitConditionsDtoVos;

            BindGrid();

            Control firstContol =
            gvCondition.Rows[PermitConditionsDtoVos.Count - 1].FindControl("txtOrderNo");
            firstContol.Focus();
        }

        /// <summary>
        /// Keeps only the rows whose delete box is unchecked and rebinds; when no box is checked
        /// the grid is left as is and message GEN4317, filled with the condition label, is shown
        /// through the validator.
        /// </summary>
        protected void imbDeleteCondition_Click(object sender, EventArgs e)
        {
            List<PermitConditionsDtoVo> PermitConditionsDtoVos = GetPermitConditionsDtoVos();

            if (PermitConditionsDtoVos.Where(a => a.DeleteChk).Count() > 0)
            {
                Data = PermitConditionsDtoVos.Where(a => !a.DeleteChk).ToList();

                BindGrid();
                EditDeleteClicked(imbDeleteCondition);
            }
            else
            {
                string message = IrpSettings.ApplicationMessages("GEN4317", new string[] { Resources.Text.lblCondition }).getMessage();
                CustomValidator1.ErrorMessage = message;
                CustomValidator1.IsValid = false;
            }
        }

        protected void gvCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EditsSelectedIndexChanged != null)
            {
                // Reads the selected row's hidden rule group string and its always-include
                // checkbox to build the event argument.
                HiddenField hdfRulegroup = (HiddenField)gvCondition.SelectedRow.FindControl("hdfRulegroup");
                bool IsChecked = ((CheckBox)gvCondition.SelectedRow.FindControl("chkAllways")).Checked;

                PermitArgument PermitArgumentData = new PermitArgument();
                PermitArgumentData.PermitCode = PermitCode;
                PermitArgumentData.PermitSequence = PermitSequence;
                PermitArgumentData.AllwaysInclude = IsChecked;
                // ADD or Create
                if (StringUtil.isBlank(hdfRulegroup.Value.Trim()))
                {
                    PermitArgumentData.PermitRuleGroupVos = null;
                }
                else
                {
                    TempSerializablePermitRuleGroupVo Data = new TempSerializablePermitRuleGroupVo();
                    // The hidden value is Base64 decoded and then deserialized into the temporary
                    // wrapper, reversing what btnOk_Click stores.
                    Data = AppUtil.DeSerializeObject<TempSerializablePermitRuleGroupVo>(new Base64Decoder().GetDecoded(hdfRulegroup.Value.Trim()), Data);
                    PermitArgumentData.PermitRuleGroupVos = Data.PermitRuleGroupVos;
                }
                EditsSelectedIndexChanged(sender, PermitArgumentData);
            }

        }

        protected void gvCondition_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            ReturnControl = "txtEnglish";
            if (e.CommandName == "DynamicRule")
            {
                ImageButton ib = (ImageButton)e.CommandSource;
                GridViewRow row = (GridViewRow)ib.NamingContainer;
                // Selecting the row of the clicked button lets btnOkDE_Click later write the
                // dynamic rule back into that same row.
                gvCondition.SelectedIndex = row.RowIndex;

                HiddenField hdfDC = (HiddenField)row.FindControl("hdfDC");
                HiddenField hdfISDCEnabled = (HiddenField)row.FindControl("hdfISDCEnabled");

                PermitArgument PermitArgumentData = new PermitArgument();
                PermitArgumentData.PermitCode = PermitCode;
                PermitArgumentData.PermitSequence = PermitSequence;
                PermitDynamicRuleDtoVO tempPermitDynamicRuleDtoVO = new PermitDynamicRuleDtoVO();
                tempPermitDynamicRuleDtoVO.DynamicCode = hdfDC.Value;
                // The enabled flag is true only when the hidden field holds exactly Constants.YES.
                tempPermitDynamicRuleDtoVO.IsEnabled = hdfISDCEnabled.Value == Constants.YES;
                PermitArgumentData.PermitDynamicRuleDtoVOData = tempPermitDynamicRuleDtoVO;

                EditsDynamicCodeIndexChanged(sender, PermitArgumentData);
            }
        }

        /// <summary>
        /// For each data row, attaches focus tracking to both text boxes and picks add or edit
        /// icons and tooltips according to whether the row already has rule groups or dynamic code.
        /// </summary>
        protected void gvCondition_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                TextBox txtEnglish = ((TextBox)e.Row.FindControl("txtEnglish"));
                // The onfocus handler passes the box's client id to updateConditionFocus so the
                // page knows which text box last had focus.
                txtEnglish.Attributes.Add("onfocus", "updateConditionFocus('" + txtEnglish.ClientID + "')");

                TextBox txtFrench = ((TextBox)e.Row.FindControl("txtFrench"));
                txtFrench.Attributes.Add("onfocus", "updateConditionFocus('" + txtFrench.ClientID + "')");

                HiddenField hdfRulegroup = (HiddenField)e.Row.FindControl("hdfRulegroup");
                ImageButton btnAddRule = (ImageButton)e.Row.FindControl("btnAddRule");
                // An empty hidden rule group value shows the add icon; any other value shows the
                // edit icon, matching what btnOk_Click sets after the popup.
                if (hdfRulegroup.Value.Trim() == string.Empty)
                {
                    btnAddRule.ToolTip = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.TITLE_PERMIT_CONDITION_RULE);
                    btnAddRule.ImageUrl = @"~/OpenFiles/Images/Add_Edit.png";
                }
                else
                {
                    btnAddRule.ToolTip = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.TITLE_PERMIT_CONDITION_RULE_EDIT);
                    btnAddRule.ImageUrl = @"~/OpenFiles/Images/Edit_Edit.png";
                }

                HiddenField hdfDC = (HiddenField)e.Row.FindControl("hdfDC");
                ImageButton btnAddDynamicRule = (ImageButton)e.Row.FindControl("btnAddDynamicRule");
                // The same add or edit choice is made for the dynamic-rule button from the hidden
                // dynamic code.
                if (hdfDC.Value.Trim() == string.Empty)
                {
                    btnAddDynamicRule.ToolTip = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.TITLE_DYNAMIC_CONDITION_RULE);
                    btnAddDynamicRule.ImageUrl = @"~/OpenFiles/Images/Add_Dynamic.png";
                }
                else
                {
                    btnAddDynamicRule.ToolTip = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.TITLE_DYNAMIC_CONDITION_RULE_EDIT);
                    btnAddDynamicRule.ImageUrl = @"~/OpenFiles/Images/Edit_Dynamic.png";
                }

            }
        }

        /// <summary>
        /// Called by the host after the rule-group popup's OK, passing that control; without a
        /// selected row only the validator message is shown and focus is left alone.
        /// </summary>
        public void btnOk_Click(object sender, EventArgs e, UCPermitRuleGroup UCPermitRuleGroup1)
        {
            if (gvCondition.SelectedIndex != -1)
            {
                TempSerializablePermitRuleGroupVo Data = new TempSerializablePermitRuleGroupVo();

                Data.PermitRuleGroupVos = UCPermitRuleGroup1.GetPermitRuleGroupVo();

                HiddenField hdfRulegroup = (HiddenField)gvCondition.SelectedRow.FindControl("hdfRulegroup");
                ImageButton btnAddRule = (ImageButton)gvCondition.SelectedRow.FindControl("btnAddRule");

                // Stores the groups only if at least one holds a rule; for example groups with 0
                // and 2 rules are stored, while groups that are all empty clear the field and show
                // the add icon again.
                if (Data.PermitRuleGroupVos.Where(a => a.PermitRuleDtoVOList.Count > 0).Count() > 0)
                {
                    Base64Encoder encoder = new Base64Encoder();
                    // Serialized and then Base64 encoded so the value fits in the hidden field and
                    // round-trips through gvCondition_SelectedIndexChanged.
                    hdfRulegroup.Value = encoder.getEncoded(AppUtil.SerializeObject<TempSerializablePermitRuleGroupVo>(Data));

                    btnAddRule.ToolTip = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.TITLE_PERMIT_CONDITION_RULE_EDIT);
                    btnAddRule.ImageUrl = @"~/OpenFiles/Images/Edit_Edit.png";


                }
                else
                {
                    hdfRulegroup.Value = string.Empty;

                    btnAddRule.ToolTip = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.TITLE_PERMIT_CONDITION_RULE);
                    btnAddRule.ImageUrl = @"~/OpenFiles/Images/Add_Edit.png";
                }


            }
            else
            {
                CustomValidator1.ErrorMessage = "Please Select  Permit Condition.";
                CustomValidator1.IsValid = false;
                return;
            }
            // Returns focus to the control named by ReturnControl in the selected row and
            // registers SelectText on its client id.
            Control firstContol = this.gvCondition.Rows[this.gvCondition.SelectedIndex].FindControl(this.ReturnControl);
            firstContol.Focus();
            ScriptManager.RegisterClientScriptBlock(
            this.Page, this.Page.GetType(), "textselect", "SelectText('" + firstContol.ClientID + "')", true);

            // When ClearSelection is set, the row is deselected only after focus has been placed,
            // because the lookup above needs SelectedIndex.
            if (this.ClearSelection)
            {
                this.gvCondition.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Called by the host when the rule-group popup is cancelled; the row's data is left
        /// unchanged and only focus and selection are handled, so a row must still be selected.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e, UCPermitRuleGroup UCPermitRuleGroup1)
        {
            Control firstContol = this.gvCondition.Rows[this.gvCondition.SelectedIndex].FindControl(this.ReturnControl);
            firstContol.Focus();
            ScriptManager.RegisterClientScriptBlock(
            this.Page, this.Page.GetType(), "textselect", "SelectText('" + firstContol.ClientID + "')", true);

            if (this.ClearSelection)
            {
                this.gvCondition.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Called by the host after the dynamic-rule popup's OK; copies the code, parameters and
        /// enabled flag into the selected row's hidden fields, with the flag written as
        /// Constants.YES or Constants.NO.
        /// </summary>
        public void btnOkDE_Click(object sender, EventArgs e, UCPermitDynamicRule UCPermitDynamicRule1)
        {
            if (gvCondition.SelectedIndex != -1)
            {
                PermitDynamicRuleDtoVO Data = UCPermitDynamicRule1.GetPermitDynamicRuleDtoVO();

                HiddenField hdfDC = (HiddenField)gvCondition.SelectedRow.FindControl("hdfDC");
                HiddenField hdfDCParams = (HiddenField)gvCondition.SelectedRow.FindControl("hdfDCParams");
                HiddenField hdfISDCEnabled = (HiddenField)gvCondition.SelectedRow.FindControl("hdfISDCEnabled");

                hdfDC.Value = Data.DynamicCode;
                hdfDCParams.Value = Data.DynamicCodeParams;
                hdfISDCEnabled.Value = Data.IsEnabled ? Constants.YES : Constants.NO;

            }
            else
            {
                // Without a selected row nothing is written and the focus steps below are skipped.
                CustomValidator1.ErrorMessage = "Please Select Permit Edit.";
                CustomValidator1.IsValid = false;
                return;
            }
            Control firstContol = this.gvCondition.Rows[this.gvCondition.SelectedIndex].FindControl(this.ReturnControl);
            firstContol.Focus();
            ScriptManager.RegisterClientScriptBlock(
            this.Page, this.Page.GetType(), "textselect", "SelectText('" + firstContol.ClientID + "')", true);

            if (this.ClearSelection)
            {
                this.gvCondition.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Called when the dynamic-rule popup is cancelled; nothing is written back, and it needs a
        /// selected row because it indexes Rows by SelectedIndex.
        /// </summary>
        public void btnCancleDE_Click(object sender, EventArgs e, UCPermitDynamicRule UCPermitDynamicRule1)
        {
            Control firstContol = this.gvCondition.Rows[this.gvCondition.SelectedIndex].FindControl(this.ReturnControl);
            firstContol.Focus();
            ScriptManager.RegisterClientScriptBlock(
            this.Page, this.Page.GetType(), "textselect", "SelectText('" + firstContol.ClientID + "')", true);

            if (this.ClearSelection)
            {
                this.gvCondition.SelectedIndex = -1;
            }
        }
    }
}

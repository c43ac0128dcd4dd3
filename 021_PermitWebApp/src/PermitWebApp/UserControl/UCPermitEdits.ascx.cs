/*
 * Shows a permit's edit rows in a GridView, reads them back from the posted row controls, and
 * passes row selections and popup results between the grid and its host page. The caller sets Data
 * and calls DataBind, which makes sure there is at least one blank row and calls BindGrid;
 * RowDataBound then sets each row's button icons, edit-type list and screen lock. On postback,
 * GetPermitEditsDtoVos turns each data row's controls back into DTOs, and the add and delete
 * handlers change that list and rebind it. Selecting a row or running the "DynamicRule" command
 * raises an event carrying a PermitArgument. The host then calls the public OK and cancel methods,
 * which write popup results into the selected row's hidden fields and return focus to the row;
 * PermitCode, PermitSequence and ReturnControl are kept in ViewState between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;

using WebApp;
using WebApp.UserControl;

using PermitGenUtil.Util;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// This User Control is for Permit Edits
    /// </summary>
    public class UCPermitEdits : System.Web.UI.UserControl
    {
        #region Fields

        /// <summary>
        /// Holds the rows to bind. DataBind sets it back to null after binding, so between binds
        /// the grid's controls, not this list, hold the current row values.
        /// </summary>
        private List<PermitEditsDtoVo> _data = null;
        /// <summary>
        /// Screen list cached for the life of this control instance; it is filled on first read of
        /// PermitScreens.
        /// </summary>
        private System.Web.UI.WebControls.ListItemCollection _permitScreens = null;
        /// <summary>
        /// These three lists start empty, and their getters treat Count == 0 as not yet loaded. A
        /// code table that returns no rows is therefore queried again on every read.
        /// </summary>
        private System.Web.UI.WebControls.ListItemCollection status = new System.Web.UI.WebControls.ListItemCollection();
        private System.Web.UI.WebControls.ListItemCollection editType = new System.Web.UI.WebControls.ListItemCollection();
        private System.Web.UI.WebControls.ListItemCollection reviewType = new System.Web.UI.WebControls.ListItemCollection();

        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.GridView gvPermitEdits;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.Button btnAddEdit;
        protected System.Web.UI.WebControls.Button btnAddReview;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets data.
        /// </summary>
        /// 
        public List<PermitEditsDtoVo> Data
        {
            get
            {
                // Creates an empty list on first read, so callers can call Add on Data without
                // checking for null.
                return _data ?? (_data = new List<PermitEditsDtoVo>());
            }
            set { _data = value; }

        }

        /// <summary>
        /// When true, the popup OK and cancel methods set the grid's SelectedIndex back to -1 after
        /// returning focus to the row.
        /// </summary>
        public bool ClearSelection
        {
            get;
            set;
        }
        #endregion

        #region Data Bind

        /// <summary>
        /// Override Data Bind to Bind Grid
        /// </summary>
        public override void DataBind()
        {
            // The base bind runs before the grid is bound.
            base.DataBind();

            if (Data != null)
            {
                // An empty list gets one blank Edit row, so the grid always shows a row to fill in
                // after a normal DataBind.
                if (Data.Count == 0)
                {
                    Data.Add(GetPermitEditsDtoVo(EditTypeCategory.Edit));
                }

                BindGrid();

                // Clearing the field means the next read of Data starts a fresh empty list;
                // current values must be read from the grid with GetPermitEditsDtoVos.
                _data = null;
            }
        }
        #endregion

        #region Permit Fields
        /// <summary>
        /// Gets or sets the permit code.
        /// </summary>
        /// <value>The permit code.</value>
        [System.ComponentModel.Browsable(true)]
        public string PermitCode
        {
            get
            {
                // Convert.ToString returns an empty string for a missing ViewState entry, so an
                // unset code reads as "". The add handlers treat a blank code as missing.
                return Convert.ToString(ViewState["permitcd"]);
            }
            set
            {
                ViewState["permitcd"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the permit sequence.
        /// </summary>
        /// <value>The permit sequence.</value>
        [System.ComponentModel.Browsable(true)]
        public int PermitSequence
        {
            get
            {
                // -1 is the "not set" marker. It is stored on first read, and btnAddEdit_Click and
                // btnAddReview_Click check for it.
                if (this.ViewState["permitSeqNo"] == null)
                {
                    this.ViewState["permitSeqNo"] = -1;
                }
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set
            {
                ViewState["permitSeqNo"] = value;
            }
        }
        /// <summary>
        /// Gets all Permit Screens
        /// </summary>
        public System.Web.UI.WebControls.ListItemCollection PermitScreens
        {
            get
            {
                if (_permitScreens == null)
                {
                    // A temporary DropDownList is built only so AppUtil's fill routine can be
                    // reused; only its Items collection is kept.
                    System.Web.UI.WebControls.DropDownList ddlScreen = new System.Web.UI.WebControls.DropDownList();

                    // Loads the "OOSCR" code table sorted by TableE. GetPermitEditsDtoVo reads
                    // item [0] as the default screen, so this list must not be empty.
                    var permitScreens = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OOSCR").OrderBy(a => a.TableE).ToList();

                    AppUtil.fillDropdownlistWithoutCode(ddlScreen, permitScreens, false, true);

                    _permitScreens = ddlScreen.Items;
                }
                return _permitScreens;
            }
        }

        /// <summary>
        /// Gets or sets the id of the control that gets the focus after a popup closes.
        /// </summary>
        public string ReturnControl
        {
            get
            {
                // Returns null when never set. RowCommand sets it to "txtMsgEnglish", and the
                // popup methods pass it to FindControl on the selected row.
                string returnControl = null;
                if (this.ViewState["ReturnControl"] != null)
                {
                    returnControl = Convert.ToString(ViewState["ReturnControl"]);
                }
                return returnControl;
            }
            set
            {
                ViewState["ReturnControl"] = value;
            }
        }   

        #endregion

        #region Events

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load and queues a call to the client function
            // badFixSelectBoxDataWidthIE once the document is ready. The fixed key keeps the
            // script from being registered twice on the same page.
            System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptFo12rDDL", "$(document).ready(function () {badFixSelectBoxDataWidthIE();});", true);
        }

        /// <summary>
        /// Fills the grid.
        /// </summary>
        private void BindGrid()
        {
            foreach (var item in Data)
            {
                // A ScreenId of 0 means no stored screen. Such rows, for example new rows, keep
                // whatever ScreenIdString they already have.
                if (item.ScreenId != 0)
                {
                    // Reverse lookup from the numeric ScreenId to its key in PermitScreensList.
                    // First throws InvalidOperationException when no entry matches, so every
                    // nonzero ScreenId must appear in that list.
                    item.ScreenIdString = ODOWConstants.PermitScreens.PermitScreensList.Where(a => a.Value == item.ScreenId).Select(a => a.Key).First();
                }
            }
            gvPermitEdits.DataSource = Data;
            gvPermitEdits.DataBind();
        }

        /// <summary>
        /// Fills the grid.
        /// </summary>
        /// <param name="editypecat">Edit type category of the new row.</param>
        private void FillPermitEditsGrid(EditTypeCategory editypecat)
        {
            // Reads the posted rows first so unsaved user input survives the rebind. For example,
            // two rows on screen plus Add Edit gives three rows, and the last one has an empty
            // EditType.
            List<PermitEditsDtoVo> lstPermitRules = GetPermitEditsDtoVos();
            lstPermitRules.Add(GetPermitEditsDtoVo(editypecat));
            Data = lstPermitRules;
            BindGrid();
        }

        /// <summary>
        /// Gets the permit rules dto vo.
        /// </summary>
        /// <returns></returns>
        private PermitEditsDtoVo GetPermitEditsDtoVo(EditTypeCategory editypecat)
        {
            PermitEditsDtoVo permitEdits = new PermitEditsDtoVo();
            // Edit gives an empty EditType; any other category gives "FH". If the row's
            // hdfEditTypet carries this value, RowDataBound binds the edit-type list for empty and
            // the review-type list for "FH".
            switch (editypecat)
            {
                case EditTypeCategory.Edit:
                    permitEdits.EditType = string.Empty;
                    break;
                default:
                    permitEdits.EditType = "FH";
                    break;
            }
            // Every new row defaults to the first screen in PermitScreens.
            permitEdits.ScreenIdString = PermitScreens[0].Value;
            return permitEdits;
        }

        /// <summary>
        /// Gets the permit rules dto vo.
        /// </summary>
        /// <returns></returns>
        public List<PermitEditsDtoVo> GetPermitEditsDtoVos()
        {
            List<PermitEditsDtoVo> lstPermitRules = new List<PermitEditsDtoVo>();

            SessionContext sessionContext = UtilSettings.SessionContext;

            // Rebuilds one DTO per data row from that row's template controls. Each control ID
            // used below must exist in the row template, or the cast yields null and the next
            // member access throws.
            foreach (System.Web.UI.WebControls.GridViewRow gvr in gvPermitEdits.Rows)
            {
                if (gvr.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
                {
                    PermitEditsDtoVo permitEdits = new PermitEditsDtoVo();

                    System.Web.UI.WebControls.HiddenField hdfEditId = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfEditId");
                    // A blank hidden field becomes 0, so rows added on this page come back with
                    // EditId 0. Any non-numeric text makes Convert.ToInt32 throw FormatException.
                    permitEdits.EditId = Convert.ToInt32(StringUtil.isBlank(hdfEditId.Value) ? "0" : hdfEditId.Value.Trim());

                    System.Web.UI.WebControls.HiddenField hdfEditVersion = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfEditVersion");
                    permitEdits.EditVersion = Convert.ToInt32(StringUtil.isBlank(hdfEditVersion.Value) ? "0" : hdfEditVersion.Value.Trim());

                    System.Web.UI.WebControls.HiddenField hdfRulesetID = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfRulesetID");
                    permitEdits.RulesetId = Convert.ToInt32(StringUtil.isBlank(hdfRulesetID.Value) ? "0" : hdfRulesetID.Value.Trim());

                    System.Web.UI.WebControls.HiddenField hdfRulsetVersion = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfRulsetVersion");
                    permitEdits.RulesetVersion = Convert.ToInt32(StringUtil.isBlank(hdfRulsetVersion.Value) ? "0" : hdfRulsetVersion.Value.Trim());

                    permitEdits.EditType = ((System.Web.UI.WebControls.DropDownList)gvr.FindControl("ddlEditType")).SelectedValue;

                    permitEdits.EditStatus = ((System.Web.UI.WebControls.DropDownList)gvr.FindControl("ddlStatus")).SelectedValue;

                    System.Web.UI.WebControls.TextBox txtMsgEnglish = (System.Web.UI.WebControls.TextBox)gvr.FindControl("txtMsgEnglish");
                    permitEdits.MessageE = txtMsgEnglish.Text.Trim();

                    System.Web.UI.WebControls.TextBox txtMsgFrench = (System.Web.UI.WebControls.TextBox)gvr.FindControl("txtMsgFrench");
                    permitEdits.MessageF = txtMsgFrench.Text.Trim();

                    // Every row gets the current time and the session user on every call, whether
                    // or not the user changed it.
                    permitEdits.LastUpdTs = DateTime.Now;
                    // The user ID is upper-cased and trimmed before it is stored.
                    permitEdits.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();

                    // The delete checkbox is read here so imbDeleteEdits_Click can filter on
                    // DeleteChk.
                    permitEdits.DeleteChk = ((System.Web.UI.WebControls.CheckBox)(gvr.FindControl("chkDeleteCondition"))).Checked;

                    System.Web.UI.WebControls.HiddenField hdfPermitRuleGroup = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfRulegroup");
                    // The encoded rule-group string is kept as posted. Only
                    // gvPermitEdits_SelectedIndexChanged decodes it.
                    permitEdits.SerializePermitRuleGroupVo = hdfPermitRuleGroup.Value;

                    System.Web.UI.WebControls.DropDownList ddlScreen = (System.Web.UI.WebControls.DropDownList)gvr.FindControl("ddlScreen");
                    permitEdits.ScreenIdString = ddlScreen.SelectedValue;

                    System.Web.UI.WebControls.HiddenField hdfDC = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfDC");
                    permitEdits.DynamicCode = hdfDC.Value;

                    System.Web.UI.WebControls.HiddenField hdfDCParams = (System.Web.UI.WebControls.HiddenField)gvr.FindControl("hdfDCParams");
                    permitEdits.DynamicCodeParams = hdfDCParams.Value;

                    lstPermitRules.Add(permitEdits);
                }                
            }
            return lstPermitRules;
        }
        #endregion

        #region Edit Routines
        /// <summary>
        /// Delegate for the selection of an edit row.
        /// </summary>
        public delegate void EditsSelectedIndexChangedDelegate(object sender, PermitArgument e);
        /// <summary>
        /// Occurs when an edit row is selected.
        /// </summary>
        public event EditsSelectedIndexChangedDelegate EditsSelectedIndexChanged;

        /// <summary>
        /// Signature of the handler for EditsDynamicCodeIndexChanged, which receives the screen
        /// rule and the row's current dynamic rule in the PermitArgument.
        /// </summary>
        public delegate void EditsDynamicCodeChangedDelegate(object sender, PermitArgument e);
        /// <summary>
        /// Raised from gvPermitEdits_RowCommand for the "DynamicRule" command, after the clicked
        /// row has been made the selected row.
        /// </summary>
        public event EditsDynamicCodeChangedDelegate EditsDynamicCodeIndexChanged;

        /// <summary>
        /// Handles the SelectedIndexChanged event of the gvPermitEdits control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void gvPermitEdits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds the argument only when a handler is attached; otherwise selecting a row does
            // nothing here.
            if (EditsSelectedIndexChanged != null)
            {
                System.Web.UI.WebControls.HiddenField hdfRulegroup = (System.Web.UI.WebControls.HiddenField)gvPermitEdits.SelectedRow.FindControl("hdfRulegroup");

                PermitArgument permitArgument = new PermitArgument();
                permitArgument.PermitCode = PermitCode;
                permitArgument.PermitSequence = PermitSequence;

                // A blank hidden field means no rule groups yet, so the handler receives null
                // rather than an empty collection.
                if (StringUtil.isBlank(hdfRulegroup.Value.Trim()))
                {
                    permitArgument.PermitRuleGroupVos = null;
                }
                else
                {
                    TempSerializablePermitRuleGroupVo permitRuleGroupVos = new TempSerializablePermitRuleGroupVo();
                    // The hidden field holds Base64 text. It is decoded first and then
                    // deserialized into the wrapper whose PermitRuleGroupVos are passed on.
                    permitRuleGroupVos = AppUtil.DeSerializeObject<TempSerializablePermitRuleGroupVo>(new GenUtil.Util.Base64Decoder().GetDecoded(hdfRulegroup.Value.Trim()), permitRuleGroupVos);
                    permitArgument.PermitRuleGroupVos = permitRuleGroupVos.PermitRuleGroupVos;
                }

                // Only the AXLESCR screen keeps the "AXLE" parameter category. For example, a row
                // on any other screen sends ExcludeParamCategory = "AXLE", and an AXLESCR row
                // sends an empty string.
                if (((System.Web.UI.WebControls.DropDownList)gvPermitEdits.SelectedRow.FindControl("ddlScreen")).SelectedValue == GenUtil.Util.OO.ODOWConstants.PermitScreens.AXLESCR)
                {
                    permitArgument.ExcludeParamCategory = string.Empty;
                }
                else
                {
                    permitArgument.ExcludeParamCategory = "AXLE";
                }
                EditsSelectedIndexChanged(sender, permitArgument);
            }            
        }        

        /// <summary>
        /// Handles the RowCommand event of the gvPermitEdits control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewCommandEventArgs" /> instance containing the event data.</param>
        protected void gvPermitEdits_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            // Set before the command name is checked, so any row command sends focus back to the
            // English message box once a popup closes.
            ReturnControl = "txtMsgEnglish";
            if (e.CommandName == "DynamicRule")
            {
                if (EditsDynamicCodeIndexChanged != null)
                {
                    // The command source is the row's ImageButton, and its NamingContainer is the
                    // GridViewRow that holds it.
                    System.Web.UI.WebControls.GridViewRow gridViewrow = (System.Web.UI.WebControls.GridViewRow)((System.Web.UI.WebControls.ImageButton)e.CommandSource).NamingContainer;
                    // Selecting the row here is what lets btnOkDE_Click later write the popup
                    // result into this same row.
                    gvPermitEdits.SelectedIndex = gridViewrow.RowIndex;

                    System.Web.UI.WebControls.HiddenField hdfDC = (System.Web.UI.WebControls.HiddenField)gridViewrow.FindControl("hdfDC");
                    System.Web.UI.WebControls.HiddenField hdfISDCEnabled = (System.Web.UI.WebControls.HiddenField)gridViewrow.FindControl("hdfISDCEnabled");
                    System.Web.UI.WebControls.DropDownList ddlScreen = (System.Web.UI.WebControls.DropDownList)gridViewrow.FindControl("ddlScreen");

                    PermitArgument permitArgument = new PermitArgument();

                    // Same rule as in gvPermitEdits_SelectedIndexChanged: "AXLE" is excluded
                    // unless the row's screen is AXLESCR.
                    if (ddlScreen.SelectedValue == GenUtil.Util.OO.ODOWConstants.PermitScreens.AXLESCR)
                    {
                        permitArgument.ExcludeParamCategory = string.Empty;
                    }
                    else
                    {
                        permitArgument.ExcludeParamCategory = "AXLE";
                    }

                    permitArgument.PermitCode = PermitCode;
                    permitArgument.PermitSequence = PermitSequence;

                    PermitDynamicRuleDtoVO permitDynamicRuleDtoVO = new PermitDynamicRuleDtoVO();
                    permitDynamicRuleDtoVO.DynamicCode = hdfDC.Value;
                    // The rule counts as enabled only when the hidden flag equals Constants.YES;
                    // empty or any other text counts as disabled.
                    permitDynamicRuleDtoVO.IsEnabled = (hdfISDCEnabled.Value == Constants.YES ? true : false);

                    permitArgument.PermitDynamicRuleDtoVOData = permitDynamicRuleDtoVO;
                    EditsDynamicCodeIndexChanged(sender, permitArgument);

                }
            }
        }        

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void btnOk_Click(object sender, System.EventArgs e, UCPermitRuleGroup UCPermitRuleGroup1)
        {

            // SelectedIndex -1 means no row is selected. The validator then shows the message, and
            // the method returns without moving focus.
            if (gvPermitEdits.SelectedIndex != -1)
            {
                TempSerializablePermitRuleGroupVo permitRuleGroupVoss = new TempSerializablePermitRuleGroupVo();
                // Reads the rule groups from the rule-group popup control the host passes in.
                permitRuleGroupVoss.PermitRuleGroupVos = UCPermitRuleGroup1.GetPermitRuleGroupVo();

                System.Web.UI.WebControls.HiddenField hdfRulegroup = (System.Web.UI.WebControls.HiddenField)gvPermitEdits.SelectedRow.FindControl("hdfRulegroup");

                // Keeps only groups that contain at least one rule. The query is lazy and is
                // evaluated by Count() below.
                IEnumerable<PermitRuleGroupVo> lstRules = permitRuleGroupVoss.PermitRuleGroupVos.Where(a => a.PermitRuleDtoVOList.Count > 0);

                System.Web.UI.WebControls.ImageButton ImgBtnAddRule = (System.Web.UI.WebControls.ImageButton)gvPermitEdits.SelectedRow.FindControl("btnAddRule");

                // When any group has rules, the full set is serialized and Base64-encoded into the
                // row, including groups with no rules. For example, groups with 2 and 0 rules
                // store both groups, and the button shows the Edit icon.
                if (lstRules.Count() > 0)
                {
                    GenUtil.Util.Base64Encoder encoder = new GenUtil.Util.Base64Encoder();
                    hdfRulegroup.Value = encoder.getEncoded(AppUtil.SerializeObject<TempSerializablePermitRuleGroupVo>(permitRuleGroupVoss));
                    ImgBtnAddRule.ToolTip = OdowUtil.getResource(OdowUtil.ResourceKeys.LbtnlblEdit);
                    ImgBtnAddRule.ImageUrl = "~/OpenFiles/Images/Edit_Edit.png";
                }
                else
                {
                    // When no group has rules, clearing the hidden field makes the row read as
                    // having no rule group. This matches the Add icon that RowDataBound shows for
                    // an empty field.
                    hdfRulegroup.Value = string.Empty;
                    ImgBtnAddRule.ToolTip = OdowUtil.getResource(OdowUtil.ResourceKeys.LbtnlblAdd);
                    ImgBtnAddRule.ImageUrl = "~/OpenFiles/Images/Add_Edit.png";
                }
            }
            else
            {
                this.CustomValidator1.ErrorMessage = "Please Select Permit Edit.";
                this.CustomValidator1.IsValid = false;
                return;
            }

            // Finds the control named by ReturnControl in the selected row, focuses it, and queues
            // the client-side SelectText call with its ClientID. All four popup methods use the
            // same "textselect" key.
            System.Web.UI.Control mycontrol = gvPermitEdits.Rows[gvPermitEdits.SelectedIndex].FindControl(ReturnControl);
            mycontrol.Focus();
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "textselect", "SelectText('" + mycontrol.ClientID + "')", true);
            // The selection is cleared only after focus is restored, because the lookup above
            // needs SelectedIndex.
            if (ClearSelection)
            {
                this.gvPermitEdits.SelectedIndex = -1;
            }

        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void btnCancle_Click(object sender, System.EventArgs e, UCPermitRuleGroup UCPermitRuleGroup1)
        {
            // Cancel leaves the row's hidden fields unchanged and only returns focus to the row
            // control named by ReturnControl.
            System.Web.UI.Control mycontrol = gvPermitEdits.Rows[gvPermitEdits.SelectedIndex].FindControl(ReturnControl);
            mycontrol.Focus();
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "textselect", "SelectText('" + mycontrol.ClientID + "')", true);
            if (ClearSelection)
            {
                this.gvPermitEdits.SelectedIndex = -1;
            }
        }

        public void btnOkDE_Click(object sender, System.EventArgs e, UCPermitDynamicRule UCPermitDynamicRule1)
        {
            // Same selection check as btnOk_Click, but for the dynamic-rule popup passed in by the
            // host.
            if (gvPermitEdits.SelectedIndex != -1)
            {
                PermitDynamicRuleDtoVO output = UCPermitDynamicRule1.GetPermitDynamicRuleDtoVO();

                System.Web.UI.WebControls.HiddenField hdfDC = (System.Web.UI.WebControls.HiddenField)gvPermitEdits.SelectedRow.FindControl("hdfDC");
                System.Web.UI.WebControls.HiddenField hdfDCParams = (System.Web.UI.WebControls.HiddenField)gvPermitEdits.SelectedRow.FindControl("hdfDCParams");
                System.Web.UI.WebControls.HiddenField hdfISDCEnabled = (System.Web.UI.WebControls.HiddenField)gvPermitEdits.SelectedRow.FindControl("hdfISDCEnabled");

                // These three hidden fields are read back by GetPermitEditsDtoVos and by the next
                // "DynamicRule" command. RowDataBound sets the dynamic-rule icon from hdfDC on the
                // next bind.
                hdfDC.Value = output.DynamicCode;
                hdfDCParams.Value = output.DynamicCodeParams;
                // The flag is stored as Constants.YES or Constants.NO, the same values
                // gvPermitEdits_RowCommand compares against.
                hdfISDCEnabled.Value = ((output.IsEnabled) ? Constants.YES : Constants.NO);
            }
            else
            {
                this.CustomValidator1.ErrorMessage = "Please Select Permit Edit.";
                this.CustomValidator1.IsValid = false;
                return;
            }

            System.Web.UI.Control mycontrol = gvPermitEdits.Rows[gvPermitEdits.SelectedIndex].FindControl(ReturnControl);
            mycontrol.Focus();
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "textselect", "SelectText('" + mycontrol.ClientID + "')", true);
            if (ClearSelection)
            {
                this.gvPermitEdits.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Btn the cancle_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void btnCancleDE_Click(object sender, System.EventArgs e, UCPermitDynamicRule UCPermitDynamicRule1)
        {
            // Dynamic-rule cancel leaves hdfDC, hdfDCParams and hdfISDCEnabled unchanged and only
            // restores focus.
            System.Web.UI.Control mycontrol = gvPermitEdits.Rows[gvPermitEdits.SelectedIndex].FindControl(ReturnControl);
            mycontrol.Focus();
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "textselect", "SelectText('" + mycontrol.ClientID + "')", true);
            if (ClearSelection)
            {
                this.gvPermitEdits.SelectedIndex = -1;
            }
        }


        #endregion

        #region Status

        /// <summary>
        /// Gets the status list.
        /// </summary>
        /// <value>The statuses.</value>
        public System.Web.UI.WebControls.ListItemCollection Status
        {
            get
            {
                // Loads the "OSPFSTS" code table on first use, through a temporary DropDownList
                // whose Items become the cached list.
                if (status.Count == 0)
                {
                    System.Web.UI.WebControls.DropDownList ddl = new System.Web.UI.WebControls.DropDownList();
                    var statuss = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OSPFSTS");

                    AppUtil.fillDropdownlistWithoutCode(ddl, statuss, true, true);
                    status = ddl.Items;
                }

                return status;
            }
        }
        #endregion

        #region Edit Type

        /// <summary>
        /// Gets the type list.
        /// </summary>
        /// <value>The types.</value>
        public System.Web.UI.WebControls.ListItemCollection EditTypesCollection
        {
            get
            {
                // Loads the "OPMTETYP" code table into the cached list on first use; RowDataBound
                // binds it for rows whose type is HS, WR, OR or empty.
                if (editType.Count == 0)
                {
                    System.Web.UI.WebControls.DropDownList ddlType = new System.Web.UI.WebControls.DropDownList();
                    var editTypes = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OPMTETYP");
                    AppUtil.fillDropdownlistWithoutCode(ddlType, editTypes, true, true);
                    editType = ddlType.Items;
                }
                
                return editType;
            }
        }
        #endregion

        #region ReviewType

        /// <summary>
        /// Gets the type list.
        /// </summary>
        /// <value>The types.</value>
        public System.Web.UI.WebControls.ListItemCollection ReviewTypeCollection
        {
            get
            {
                // Loads the "OPMTRTYP" code table into the cached list on first use; RowDataBound
                // binds it for every other edit type.
                if (reviewType.Count == 0)
                {
                    System.Web.UI.WebControls.DropDownList ddlType = new System.Web.UI.WebControls.DropDownList();
                    var reviewTypes = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OPMTRTYP");
                    AppUtil.fillDropdownlistWithoutCode(ddlType, reviewTypes, true, true);
                    reviewType = ddlType.Items;
                }
                return reviewType;
            }
        }
        #endregion

        #region GridView
        /// <summary>
        /// Runs for each bound row and sets up that row's controls from its hidden fields.
        /// </summary>
        protected void gvPermitEdits_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // Header and footer rows are skipped; only data rows have these controls.
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                System.Web.UI.WebControls.HiddenField hdfRulegroup = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfRulegroup");
                System.Web.UI.WebControls.ImageButton ImgBtnAddRule = (System.Web.UI.WebControls.ImageButton)e.Row.FindControl("btnAddRule");

                // Shows the Add icon when the row has no serialized rule group and the Edit icon
                // when it has one, the same rule btnOk_Click applies.
                if (hdfRulegroup.Value.Trim() == string.Empty)
                {
                    ImgBtnAddRule.ToolTip = OdowUtil.getResource(OdowUtil.ResourceKeys.LbtnlblAdd);
                    ImgBtnAddRule.ImageUrl = "~/OpenFiles/Images/Add_Edit.png";
                }
                else
                {
                    ImgBtnAddRule.ToolTip = OdowUtil.getResource(OdowUtil.ResourceKeys.LbtnlblEdit);
                    ImgBtnAddRule.ImageUrl = "~/OpenFiles/Images/Edit_Edit.png";
                }

                System.Web.UI.WebControls.HiddenField hdfDC = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfDC");
                System.Web.UI.WebControls.ImageButton ImgBtnAddDynamicRule = (System.Web.UI.WebControls.ImageButton)e.Row.FindControl("btnAddDynamicRule");

                // The same Add and Edit switch for the dynamic rule, based on whether hdfDC holds
                // a code.
                if (hdfDC.Value.Trim() == string.Empty)
                {
                    ImgBtnAddDynamicRule.ToolTip = OdowUtil.getResource(OdowUtil.ResourceKeys.LbtnlblDynamicRuleAdd);
                    ImgBtnAddDynamicRule.ImageUrl = "~/OpenFiles/Images/Add_Dynamic.png";
                }
                else
                {
                    ImgBtnAddDynamicRule.ToolTip = OdowUtil.getResource(OdowUtil.ResourceKeys.LbtnlblDynamicRuleEdit);
                    ImgBtnAddDynamicRule.ImageUrl = "~/OpenFiles/Images/Edit_Dynamic.png";
                }


                System.Web.UI.WebControls.HiddenField hdfEditTypet = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfEditTypet");
                System.Web.UI.WebControls.DropDownList ddlEditType = (System.Web.UI.WebControls.DropDownList)e.Row.FindControl("ddlEditType");
                System.Web.UI.WebControls.DropDownList ddlScreen = (System.Web.UI.WebControls.DropDownList)e.Row.FindControl("ddlScreen");
                // Types HS, WR, OR and empty get the edit-type list and an editable screen, except
                // that an AXLESCR screen stays locked. Any other type, such as "FH", gets the
                // review-type list and a locked screen.
                if (hdfEditTypet.Value == "HS" || hdfEditTypet.Value == "WR" || hdfEditTypet.Value == "OR" || hdfEditTypet.Value == string.Empty)
                {
                    ddlEditType.DataSource = EditTypesCollection;
                    ddlEditType.DataBind();

                    if (ddlScreen.SelectedValue == ODOWConstants.PermitScreens.AXLESCR)
                    {
                        ddlScreen.Enabled = false;
                    }
                    else
                    {
                        ddlScreen.Enabled = true;
                    }
                }
                else
                {
                    ddlEditType.DataSource = ReviewTypeCollection;
                    ddlEditType.DataBind();
                    ddlScreen.Enabled = false;
                }
                // Set after DataBind so the value exists in the list. A value missing from the
                // bound list makes SelectedValue throw ArgumentOutOfRangeException.
                ddlEditType.SelectedValue = hdfEditTypet.Value;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAddReview control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void btnAddReview_Click(object sender, EventArgs e)
        {
            // Missing permit details throw ArgumentException here instead of showing a validator
            // message, so the host must set PermitCode and PermitSequence before a row can be
            // added.
            if (StringUtil.isBlank(PermitCode) || this.PermitSequence == -1)
            {
                throw new ArgumentException("permit Details Not available.", "PermitSequence,PermitCode");
            }
            // Forwording leads GetPermitEditsDtoVo to create a row with EditType "FH".
            FillPermitEditsGrid(EditTypeCategory.Forwording);
        }
        /// <summary>
        /// Handles the Click event of the btnAddEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void btnAddEdit_Click(object sender, EventArgs e)
        {
            // Same precondition as btnAddReview_Click: a blank code or a sequence of -1 throws.
            if (StringUtil.isBlank(PermitCode) || this.PermitSequence == -1)
            {
                throw new ArgumentException("permit Details Not available.", "PermitSequence,PermitCode");
            }
            // Appends a row with an empty EditType after the current posted rows.
            FillPermitEditsGrid(EditTypeCategory.Edit);
        }

        /// <summary>
        /// Handles the Click event of the btnDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void imbDeleteEdits_Click(object sender, EventArgs e)
        {
            // Reads the rows as posted so the checkbox states and unsaved edits are current.
            List<PermitEditsDtoVo> lstPermitEdits = GetPermitEditsDtoVos();
            int IncludeNumOfRecordToDelete = lstPermitEdits.Where(a => a.DeleteChk == true).Count();

            // With no row checked, message "GEN4317" is shown with the permit edits label, and the
            // grid is left unchanged.
            if (IncludeNumOfRecordToDelete == 0)
            {
                this.CustomValidator1.ErrorMessage = IrpSettings.ApplicationMessages("GEN4317", new string[] { Resources.Text.lblPermitEdits }).getMessage();
                this.CustomValidator1.IsValid = false;
                return;
            }

            // Removes checked rows from the grid only. Unlike DataBind, BindGrid adds no blank
            // row, so deleting every row leaves the grid empty.
            Data = lstPermitEdits.Where(a => a.DeleteChk == false).ToList();

            BindGrid();

            // The event is invoked without a null check, so the host must subscribe to
            // EditDeleteClicked before delete is used.
            EditDeleteClicked(this.btnDelete);
        }

        #endregion

        #region Screens Events

        /// <summary>
        /// Delete notification carries only the sender, here btnDelete.
        /// </summary>
        public delegate void EditDeleteClickedDelegate(object sender);
        public event EditDeleteClickedDelegate EditDeleteClicked;

        #endregion
        protected void ddlScreen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Once AXLESCR is picked, the row's screen dropdown is disabled. RowDataBound applies
            // the same lock when the grid is bound again.
            System.Web.UI.WebControls.DropDownList ddlScreen = sender as System.Web.UI.WebControls.DropDownList;
            if (ddlScreen.SelectedItem.Value == GenUtil.Util.OO.ODOWConstants.PermitScreens.AXLESCR)
            {
                ddlScreen.Enabled = false;
            }
            else
            {
                ddlScreen.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the EditType of a new row: Edit gives an empty string and Forwording gives "FH".
        /// </summary>
        private enum EditTypeCategory
        {
            Edit,
            Forwording,
        }
        
    }
}

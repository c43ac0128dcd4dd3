/*
 * Edits groups of special-field rules for a permit. Each grid row is one group, holding a nested
 * UCPermitSFRule grid and hidden fields for the group's ruleset id, ruleset version and serialized
 * rule groups. As in the nested control, actions read the rows back from the grid with
 * GetSpecialFieldBusinessRuleGroupVos (which also collects each nested grid's rows), change the
 * list and rebind. Selecting a row decodes its stored rule groups and raises
 * EditsSelectedIndexChanged. The parent then calls btnOk_Click with its UCPermitRuleGroup to write
 * the edits back into that row, or btnCancle_Click to drop the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitServiceLayer.Service;
using PermitGenUtil.Util;
using System.Web.UI.WebControls;
using WebApp.UserControl;

namespace PermitWebApp.UserControl
{
    public partial class UCPermitSFRuleGroup : System.Web.UI.UserControl
    {
        #region Properties

        private List<SpecialFieldBusinessRuleGroupVo> _data;

        /// <summary>
        /// Never null; an empty list is created on first read.
        /// </summary>
        public List<SpecialFieldBusinessRuleGroupVo> Data
        {
            get
            {
                if (_data == null)
                    _data = new List<SpecialFieldBusinessRuleGroupVo>();
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// With an empty list, a single placeholder group is bound with GroupId 1 (count 0 plus 1)
        /// and RulesetID -1. The list is then cleared, so the grid holds the rows between
        /// postbacks.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();
            if (Data != null)
            {
                if (Data.Count == 0)
                {
                    Data.Add(new SpecialFieldBusinessRuleGroupVo() { GroupId = Data.Count + 1, RulesetID = -1 });
                }
                BindGrid();
                _data = null;
            }
        }

        [Browsable(true)]
        public string PermitCode
        {
            get { return Convert.ToString(ViewState["permitcd"]); }
            set { ViewState["permitcd"] = value; }
        }

        [Browsable(true)]
        public int PermitSequence
        {
            get
            {
                if (ViewState["permitSeqNo"] == null)
                    ViewState["permitSeqNo"] = -1;
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set { ViewState["permitSeqNo"] = value; }
        }

        #endregion

        #region events

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        private void BindGrid()
        {
            gvSFBusinessRuleGroup.DataSource = Data;
            gvSFBusinessRuleGroup.DataBind();
        }

        protected void ImbAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Adding a group requires a known permit code and sequence.
            if (StringUtil.isBlank(PermitCode) || PermitSequence == -1)
                throw new ArgumentException("permit Details Not available.", "PermitSequence,PermitCode");
            FillPermitSFGrid();
        }

        protected void imbDelete_Click(object sender, ImageClickEventArgs e)
        {
            var tmpdata = this.GetSpecialFieldBusinessRuleGroupVos();
            // Drops groups whose delete box is checked. This can leave the grid empty, because no
            // placeholder is added here.
            Data = tmpdata.Where(dto => !dto.DeleteChk).ToList();
            BindGrid();
        }

        public void FillPermitSFGrid()
        {
            var tmpdata = this.GetSpecialFieldBusinessRuleGroupVos();
            // The new group's ids are derived from the number of rows already read. With 2
            // existing groups it gets RulesetID -2 and GroupId 3; with none it gets RulesetID 0
            // and GroupId 1.
            tmpdata.Add(new SpecialFieldBusinessRuleGroupVo() { RulesetID = (tmpdata.Count) * -1, GroupId = tmpdata.Count + 1 });
            Data = tmpdata;
            BindGrid();
        }

        /// <summary>
        /// Reads every data row of the grid into a SpecialFieldBusinessRuleGroupVo.
        /// </summary>
        /// <returns>One SpecialFieldBusinessRuleGroupVo for each data row of the grid</returns>
        public List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVos()
        {
            List<SpecialFieldBusinessRuleGroupVo> SpecialFieldBusinessRuleGroupVos = new List<SpecialFieldBusinessRuleGroupVo>();
            var sessionContext = UtilSettings.SessionContext;
            foreach (GridViewRow gr in gvSFBusinessRuleGroup.Rows)
            {
                if (gr.RowType == DataControlRowType.DataRow)
                {
                    SpecialFieldBusinessRuleGroupVo dto = new SpecialFieldBusinessRuleGroupVo();
                    // GroupId is recomputed from the row position on every read, so after a delete
                    // the remaining groups are numbered 1..n again.
                    dto.GroupId = gr.RowIndex + 1;
                    HiddenField hdfRulesetID = (HiddenField)gr.FindControl("hdfRulesetID");
                    // The value is trimmed before parsing. An empty or non-numeric value makes
                    // int.Parse throw.
                    dto.RulesetID = int.Parse(hdfRulesetID.Value.Trim());

                    HiddenField hdfRulsetVersion = (HiddenField)gr.FindControl("hdfRulsetVersion");
                    dto.RulsetVersion = int.Parse(hdfRulsetVersion.Value.Trim());

                    HiddenField hdfRulegroup = (HiddenField)gr.FindControl("hdfRulegroup");
                    // The serialized rule groups are passed on as the raw string stored in the
                    // row.
                    dto.SerializePermitRuleGroupVo = hdfRulegroup.Value;
                    UCPermitSFRule uc = (UCPermitSFRule)gr.FindControl("UCPermitSFRule1");
                    // The nested control's rows for this group are read from the same grid row, so
                    // every group carries its own rule list.
                    dto.SpecialFieldBusinessRuleVos = uc.GetSpecialFieldBusinessRuleVos();

                    CheckBox chkDelete = (CheckBox)gr.FindControl("chkDelete");
                    dto.DeleteChk = chkDelete.Checked;
                    
                    SpecialFieldBusinessRuleGroupVos.Add(dto);
                }
            }
            return SpecialFieldBusinessRuleGroupVos;
        }

        #endregion

        #region edit Add/Modify rules

        public delegate void EditsSelectedIndexChangedDelegate(object sender, PermitArgument e);

        /// <summary>
        /// Parent page can add this Delegate to handle load of new DTOs
        /// This control will not handle any save, just gathers & present dto
        /// It's parent responsiblity to handle Save
        /// </summary>
        public event EditsSelectedIndexChangedDelegate EditsSelectedIndexChanged;

        /// <summary>
        /// Raises EditsSelectedIndexChanged with the rule groups stored in the selected row.
        /// </summary>
        protected void gvSFBusinessRuleGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens unless the parent has attached a handler.
            if (EditsSelectedIndexChanged != null)
            {
                HiddenField hdfRulegroup = (HiddenField)gvSFBusinessRuleGroup.SelectedRow.FindControl("hdfRulegroup");
                PermitArgument pDto = new PermitArgument();
                pDto.PermitCode = PermitCode;
                pDto.PermitSequence = PermitSequence;
                // A blank hidden field gives the handler null instead of an empty collection.
                if (StringUtil.isBlank(hdfRulegroup.Value.Trim()))
                {
                    pDto.PermitRuleGroupVos = null;
                }
                else {
                    TempSerializablePermitRuleGroupVo tempSerializablePermitRuleGroupVo = new TempSerializablePermitRuleGroupVo();
                    // The stored value is decoded with Base64Decoder, then deserialized to recover
                    // the rule groups.
                    tempSerializablePermitRuleGroupVo = AppUtil.DeSerializeObject<TempSerializablePermitRuleGroupVo>(new Base64Decoder().GetDecoded(hdfRulegroup.Value.Trim()), tempSerializablePermitRuleGroupVo);
                    pDto.PermitRuleGroupVos = tempSerializablePermitRuleGroupVo.PermitRuleGroupVos;
                }
                EditsSelectedIndexChanged(sender, pDto);
            }
        }

        /// <summary>
        /// This is not wired to a control event; the parent calls it and passes its own
        /// UCPermitRuleGroup. The selection is cleared on every path.
        /// </summary>
        public void btnOk_Click(object sender, EventArgs e, UCPermitRuleGroup UCPermitRuleGroup1)
        {
            if (gvSFBusinessRuleGroup.SelectedIndex != -1)
            {
                TempSerializablePermitRuleGroupVo tempSerializablePermitRuleGroupVo = new TempSerializablePermitRuleGroupVo();
                tempSerializablePermitRuleGroupVo.PermitRuleGroupVos = UCPermitRuleGroup1.GetPermitRuleGroupVo();
                // The groups are stored only if at least one of them holds a rule. Otherwise the
                // field is emptied, so RowDataBound labels the button for adding rules.
                if (
                    tempSerializablePermitRuleGroupVo.PermitRuleGroupVos.Where(ruleGroup => ruleGroup.PermitRuleDtoVOList.Count > 0).Count() > 0)
                {
                    HiddenField hdfRulegroup = (HiddenField)gvSFBusinessRuleGroup.SelectedRow.FindControl("hdfRulegroup");
                    var newbase64 = AppUtil.SerializeObject<TempSerializablePermitRuleGroupVo>(tempSerializablePermitRuleGroupVo);

                    Base64Encoder b64Encoder = new Base64Encoder();
                    hdfRulegroup.Value = b64Encoder.getEncoded(newbase64);
                }
                else
                {
                    HiddenField hdfRulegroup = (HiddenField)gvSFBusinessRuleGroup.SelectedRow.FindControl("hdfRulegroup");
                    hdfRulegroup.Value = string.Empty;
                }
            }
            else
            {
                // With no row selected, the validator reports the error and nothing is stored.
                this.CustomValidator1.ErrorMessage = "Please Select Permit Edit.";
                this.CustomValidator1.IsValid = false;
            }
            gvSFBusinessRuleGroup.SelectedIndex = -1;
        }
        public void btnCancle_Click(object sender, EventArgs e, UCPermitRuleGroup UCPermitRuleGroup1)
        {
            gvSFBusinessRuleGroup.SelectedIndex = -1;
        }

        /// <summary>
        /// The button caption comes from a resource chosen by whether the row's trimmed rule-group
        /// field is empty: the "add" text when it is, the "modify" text otherwise.
        /// </summary>
        protected void gvSFBusinessRuleGroup_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HiddenField hdfRulegroup = (HiddenField)e.Row.FindControl("hdfRulegroup");
                Button btnAddRule = (Button)e.Row.FindControl("btnAddRule");
                if (hdfRulegroup.Value.Trim() == string.Empty)
                {
                    btnAddRule.Text = PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.PERMIT_EDITS_ADD_RULES);
                }
                else
                {
                    btnAddRule.Text = PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.PERMIT_EDITS_MODIFY_RULES);
                }
            }
        }

        #endregion
    }
}

/*
 * Shows and edits a grid of special-field business rules for one ruleset version of one permit.
 * Rows are round-tripped through the grid: each postback action reads the current rows back with
 * GetSpecialFieldBusinessRuleVos, changes that list by adding a default row or dropping rows
 * marked for delete, stores it in Data and rebinds. Permit code, sequence, ruleset id and ruleset
 * version live in ViewState, so they survive postbacks. Default rows copy the first special field
 * of the permit, which is loaded from the service on first use. After DataBind the Data list is
 * cleared, so between postbacks the grid's own controls carry the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using PermitServiceLayer.Service;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitGenUtil.Util;
using System.Web.UI.WebControls;
using PermitServiceLayer.Util;

namespace PermitWebApp.UserControl
{
    public partial class UCPermitSFRule : System.Web.UI.UserControl
    {
        #region Properties

        private List<SpecialFieldBusinessRuleVo> _data;
        /// <summary>
        /// The getter lazily creates an empty list, so reading Data never yields null, even right
        /// after DataBind resets the backing field.
        /// </summary>
        public List<SpecialFieldBusinessRuleVo> Data
        {
            get
            {
                if (_data == null)
                    _data = new List<SpecialFieldBusinessRuleVo>();
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Called by the parent after it sets Data. An empty list gets one default row, provided
        /// the permit has special fields. BindGrid(true) then derives the three flags before
        /// binding.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();
            if (Data != null)
            {
                if (Data.Count == 0)
                {
                    SpecialFieldBusinessRuleVo dto = GetNewSpecialFieldBusinessRuleVo();
                    if (dto != null)
                    {
                        Data.Add(dto);
                    }
                }
                BindGrid(true);
                // Clearing the list after binding means later reads start from an empty list, and
                // the grid controls become the only copy of the rows.
                _data = null;
            }
        }

        /// <summary>
        /// Per-request cache filled by PermitSpecialFieldDtoList. It is a plain field, not
        /// ViewState, so it starts empty on every postback.
        /// </summary>
        private List<SpecialFieldBusinessRuleVo> permitSpecialFieldDtoList = new List<SpecialFieldBusinessRuleVo>();

        [Browsable(true)]
        public string PermitCode
        {
            // A missing ViewState entry converts to an empty string, which ImbAddEdits_Click
            // treats as "no permit".
            get { return Convert.ToString(ViewState["permitcd"]); }
            set { ViewState["permitcd"] = value; }
        }

        [Browsable(true)]
        public int PermitSequence
        {
            get
            {
                // -1 marks an unset value. It is written back so that later reads return the same
                // value.
                if (ViewState["permitSeqNo"] == null)
                    ViewState["permitSeqNo"] = -1;
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set { ViewState["permitSeqNo"] = value; }
        }

        [Browsable(true)]
        public int RulesetId
        {
            get
            {
                if (ViewState["RulesetId"] == null)
                    ViewState["RulesetId"] = -1;
                return Convert.ToInt32(ViewState["RulesetId"]);
            }
            set { ViewState["RulesetId"] = value; }
        }
        public int RulesetVersion
        {
            get
            {
                if (ViewState["RulesetVersion"] == null)
                    ViewState["RulesetVersion"] = -1;
                return Convert.ToInt32(ViewState["RulesetVersion"]);
            }
            set { ViewState["RulesetVersion"] = value; }
        }
        public List<SpecialFieldBusinessRuleVo> PermitSpecialFieldDtoList
        {
            get
            {
                // The service is queried whenever the cached list is empty, so a permit with no
                // special fields is queried again on every access. The arguments are the base
                // jurisdiction, permit code, permit sequence and the fixed argument "A".
                if (permitSpecialFieldDtoList.Count == 0)
                    permitSpecialFieldDtoList = odowServiceLocator.getPermitSpecialFieldService().GetPermitSfForbusinessRule(GenUtil.Util.OO.ODOWSettings.BaseJuris, PermitCode, PermitSequence, "A");
                return permitSpecialFieldDtoList;
            }
        }

        #endregion

        #region events

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// bindOriginal is true only from DataBind. On postback paths the flags read back from the
        /// checkboxes already reflect the user's edits and must not be recomputed.
        /// </summary>
        private void BindGrid(bool bindOriginal)
        {
            if (bindOriginal)
            {
                foreach (SpecialFieldBusinessRuleVo dto in Data)
                {
                    // A flag that is already true stays true. A false flag becomes true only when
                    // its stored ruleset id and version match this control's own. For example,
                    // with RulesetId 5 and RulesetVersion 2, a row whose EnabledRulesetID is 5 and
                    // EnabledRulesetVersion is 2 becomes enabled, while EnabledRulesetVersion 1
                    // leaves it disabled.
                    if (!dto.Enabled)
                    {
                        if (RulesetId == dto.EnabledRulesetID && RulesetVersion == dto.EnabledRulesetVersion)
                            dto.Enabled = true;
                        else dto.Enabled = false;
                    }
                    if (!dto.Required)
                    {
                        if (RulesetId == dto.RequireRulesetId && RulesetVersion == dto.RequireRulesetVersion)
                            dto.Required = true;
                        else dto.Required = false;
                    }
                    if (!dto.Visible)
                    {
                        if (RulesetId == dto.VisibleRulesetID && RulesetVersion == dto.VisibleRulesetVersion)
                            dto.Visible = true;
                        else dto.Visible = false;
                    }
                }
            }
            gvSFBusinessRule.DataSource = Data;
            gvSFBusinessRule.DataBind();
        }

        /// <summary>
        /// The permit must be known before a row can be added, because the default row comes from
        /// that permit's special fields.
        /// </summary>
        protected void ImbAddEdits_Click(object sender, ImageClickEventArgs e)
        {
            if (StringUtil.isBlank(PermitCode) || PermitSequence == -1)
                throw new ArgumentException("permit Details Not available.", "PermitSequence,PermitCode");
            FillPermitSFGrid();
        }

        /// <summary>
        /// Rows are rebuilt from the grid and only unchecked rows are kept. If every row is checked
        /// the grid binds empty, because only DataBind adds a default row to an empty list.
        /// </summary>
        protected void imbDeleteEdits_Click(object sender, ImageClickEventArgs e)
        {
            var tmpdata = this.GetSpecialFieldBusinessRuleVos();
            Data = tmpdata.Where(dto => !dto.DeleteChk).ToList();
            BindGrid(false);
        }

        /// <summary>
        /// Appends one default row to the rows read from the grid. When the permit has no special
        /// fields, the grid is rebound unchanged.
        /// </summary>
        public void FillPermitSFGrid()
        {
            var tmpdata = this.GetSpecialFieldBusinessRuleVos();
            var newdto = GetNewSpecialFieldBusinessRuleVo();
            if (newdto != null)
            {
                tmpdata.Add(newdto);
            }
            Data = tmpdata;
            BindGrid(false);
        }

        /// <summary>
        /// Reads every data row of the grid into a SpecialFieldBusinessRuleVo.
        /// </summary>
        /// <returns>One SpecialFieldBusinessRuleVo for each data row of the grid</returns>
        public List<SpecialFieldBusinessRuleVo> GetSpecialFieldBusinessRuleVos()
        {
            List<SpecialFieldBusinessRuleVo> SpecialFieldBusinessRuleVos = new List<SpecialFieldBusinessRuleVo>();
            var sessionContext = UtilSettings.SessionContext;
            foreach (GridViewRow gr in gvSFBusinessRule.Rows)
            {
                // Header and footer rows are skipped.
                if (gr.RowType == DataControlRowType.DataRow)
                {
                    SpecialFieldBusinessRuleVo dto = new SpecialFieldBusinessRuleVo();
                    // Ruleset id and version come from this control's ViewState, not from the row.
                    dto.RulesetId = RulesetId;
                    dto.RulesetVersion = RulesetVersion;
                    dto.BaseJur = GenUtil.Util.OO.ODOWSettings.BaseJuris;

                    DropDownList ddlSF = (DropDownList)gr.FindControl("ddlSpecialfields");
                    // The dropdown value holds three integers separated by "##", in the order
                    // screen, user control, special field. For example, "3##7##12" gives 3, 7 and
                    // 12. A value that does not parse makes int.Parse throw.
                    var ddlValues = ddlSF.SelectedValue.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                    dto.ScreenId = Int32.Parse(ddlValues[0]);
                    dto.UserControlId = Int32.Parse(ddlValues[1]);
                    dto.SpecialFieldId = Int32.Parse(ddlValues[2]);

                    CheckBox chkRequired = (CheckBox)gr.FindControl("chkRequired");
                    dto.Required = chkRequired.Checked;
                    
                    // For each flag, a pair of hidden fields keeps the ruleset id and version the
                    // flag came from, so a later BindGrid(true) can match them against the current
                    // ruleset.
                    HiddenField hdfRequireRule = (HiddenField)gr.FindControl("hdfRequiredRule");
                    dto.RequireRulesetId = int.Parse(hdfRequireRule.Value);

                    HiddenField hdfRequireRuleVersion = (HiddenField)gr.FindControl("hdfRequiredRuleVersion");
                    dto.RequireRulesetVersion = int.Parse(hdfRequireRuleVersion.Value);
                    
                    CheckBox chkVisible = (CheckBox)gr.FindControl("chkVisible");
                    dto.Visible = chkVisible.Checked;

                    HiddenField hdfVisibleRule = (HiddenField)gr.FindControl("hdfVisibleRule");
                    dto.VisibleRulesetID = int.Parse(hdfVisibleRule.Value);
                    
                    HiddenField hdfVisibleRuleVersion = (HiddenField)gr.FindControl("hdfVisibleRuleVersion");
                    dto.VisibleRulesetVersion = int.Parse(hdfVisibleRuleVersion.Value);
                    
                    CheckBox chkEnable = (CheckBox)gr.FindControl("chkEnable");
                    dto.Enabled = chkEnable.Checked;
                    
                    HiddenField hdfEnableRule = (HiddenField)gr.FindControl("hdfEnableRule");
                    dto.EnabledRulesetID = int.Parse(hdfEnableRule.Value);
                    
                    HiddenField hdfEnableRuleVersion = (HiddenField)gr.FindControl("hdfEnableRuleVersion");
                    dto.EnabledRulesetVersion = int.Parse(hdfEnableRuleVersion.Value);

                    // DeleteChk is what imbDeleteEdits_Click filters on.
                    CheckBox chkDelete = (CheckBox)gr.FindControl("chkDelete");
                    dto.DeleteChk = chkDelete.Checked;
                    SpecialFieldBusinessRuleVos.Add(dto);
                }
            }
            return SpecialFieldBusinessRuleVos;
        }

        /// <summary>
        /// Builds a default row from the first special field in the permit's list, stamped with
        /// this control's ruleset id and version. It returns null when the permit has no special
        /// fields, and callers skip adding in that case.
        /// </summary>
        private SpecialFieldBusinessRuleVo GetNewSpecialFieldBusinessRuleVo()
        {
            if (PermitSpecialFieldDtoList.Count > 0)
            {
                SpecialFieldBusinessRuleVo dto = new SpecialFieldBusinessRuleVo();
                dto.SpecialFieldId = (int)PermitSpecialFieldDtoList[0].SpecialFieldId;
                dto.ScreenId = PermitSpecialFieldDtoList[0].ScreenId;
                dto.UserControlId = PermitSpecialFieldDtoList[0].UserControlId;
                dto.RulesetId = RulesetId;
                dto.RulesetVersion = RulesetVersion;
                return dto;
            }
            else return null;
        }
        #endregion
    }
}

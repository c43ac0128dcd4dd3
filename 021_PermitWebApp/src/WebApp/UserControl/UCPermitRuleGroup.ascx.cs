/*
 * Keeps an editable list of rule groups bound to a grid and holds the list in view state so it
 * survives postbacks. Before changing anything, the add and delete handlers call
 * GetPermitRuleGroupVo to copy the grid's numbering and delete ticks onto the list. They then
 * store the list through Data and rebind, which keeps the grid and the stored list in step.
 * DataBind seeds a first group when there is none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO.Vo;

namespace WebApp.UserControl
{
    /// <summary>
    /// The rule groups of a permit definition's conditions or edits (RuleFor): one grid row per
    /// group; the groups are kept in view state between postbacks.
    /// </summary>
    public partial class UCPermitRuleGroup : System.Web.UI.UserControl
    {
        /// <summary>
        /// Per-request cache of the groups; it is null at the start of each request until Data is
        /// read or set.
        /// </summary>
        private List<PermitRuleGroupVo> _data;

        public List<PermitRuleGroupVo> Data
        {
            get
            {
                // On a postback the cache starts empty, so the first read restores the list from
                // view state; the result stays null when nothing was stored.
                if (_data == null)
                    _data = ViewState["RuleGroups"] as List<PermitRuleGroupVo>;
                return _data;
            }
            set
            {
                _data = value;
                ViewState["RuleGroups"] = value;
            }
        }

        /// <summary>"conditions" or "edits".</summary>
        [Browsable(true)]
        public string RuleFor
        {
            get { return Convert.ToString(ViewState["ruleFor"]); }
            set { ViewState["ruleFor"] = value; }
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
                // A missing value is stored as -1 on first read, so that read and every later one
                // give -1.
                if (ViewState["permitSeqNo"] == null)
                    ViewState["permitSeqNo"] = -1;
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set { ViewState["permitSeqNo"] = value; }
        }

        /// <summary>Parameter category left out of the rule parameters offered.</summary>
        public string ExcludeParamCategory
        {
            get { return Convert.ToString(ViewState["excludeParamCategory"]); }
            set { ViewState["excludeParamCategory"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public override void DataBind()
        {
            base.DataBind();
            List<PermitRuleGroupVo> groups = Data ?? new List<PermitRuleGroupVo>();
            if (groups.Count == 0)
            {
                // An absent or empty list is seeded with one group numbered 1, so the grid always
                // shows at least one row after DataBind.
                groups.Add(new PermitRuleGroupVo() { GroupId = 1 });
            }
            Data = groups;
            gvPermitRuleGroup.DataSource = groups;
            gvPermitRuleGroup.DataBind();
        }

        protected void ImbAdd_Click(object sender, ImageClickEventArgs e)
        {
            List<PermitRuleGroupVo> groups = GetPermitRuleGroupVo();
            // The new group is numbered one past the count, so groups 1 and 2 gain a 3;
            // GetPermitRuleGroupVo has just renumbered the shown rows 1 to n.
            groups.Add(new PermitRuleGroupVo() { GroupId = groups.Count + 1 });
            Data = groups;
            gvPermitRuleGroup.DataSource = groups;
            gvPermitRuleGroup.DataBind();
        }

        protected void imbDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Ticked groups are dropped and the rest keep their numbers until the next
            // renumbering, so deleting 2 from 1, 2, 3 leaves 1 and 3. Ticking every row leaves an
            // empty list.
            List<PermitRuleGroupVo> groups = GetPermitRuleGroupVo().Where(group => !group.DeleteChk).ToList();
            Data = groups;
            gvPermitRuleGroup.DataSource = groups;
            gvPermitRuleGroup.DataBind();
        }

        /// <summary>
        /// The groups as they stand, numbered in grid order, with the delete ticks of the grid.
        /// </summary>
        public List<PermitRuleGroupVo> GetPermitRuleGroupVo()
        {
            // When Data is set, the returned list is that same stored list, changed in place.
            List<PermitRuleGroupVo> groups = Data ?? new List<PermitRuleGroupVo>();
            foreach (GridViewRow row in gvPermitRuleGroup.Rows)
            {
                // Rows beyond the list's length are skipped, so a grid with more rows than groups
                // does not throw.
                if (row.RowType == DataControlRowType.DataRow && row.RowIndex < groups.Count)
                {
                    PermitRuleGroupVo group = groups[row.RowIndex];
                    group.GroupId = row.RowIndex + 1;
                    CheckBox chkDelete = (CheckBox)row.FindControl("chkDelete");
                    if (chkDelete != null)
                    {
                        // Without the checkbox, the group keeps its earlier delete tick.
                        group.DeleteChk = chkDelete.Checked;
                    }
                }
            }
            return groups;
        }
    }
}

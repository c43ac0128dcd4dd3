/*
 * Shows a permit's conditions in three grids, one each for the category codes "S", "N" and "A",
 * and reads the edited rows back out. A caller assigns Data and calls DataBind, which splits the
 * list by category, binds each grid and then drops the list. GetPermitConditionsDtoVos rebuilds
 * one condition object per grid row from the row's hidden fields, text boxes and check box,
 * scanning standard, non-standard and ad hoc grids in that order. FillConditionGrid uses that
 * read-back to rebind the current edits plus one blank row, and GetSelectedPermitConditionsDtoVos
 * filters the read-back to checked rows. PermitCode and PermitSequence live in ViewState, while
 * the category list is cached only in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenServiceLayer.service;

namespace PermitWebApp.UserControl
{
    public class UCConditionLoad : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds conditions only between assignment and the next DataBind; as a plain field it is
        /// not carried across postbacks.
        /// </summary>
        private List<PermitConditionsDtoVo> _data;

        /// <summary>
        /// Controls wired from the markup by ID, one tab panel and grid per condition category.
        /// </summary>
        protected AjaxControlToolkit.TabContainer TabContainer1;
        protected AjaxControlToolkit.TabPanel tabpnlStandard;
        protected GridView gvCondition;
        protected AjaxControlToolkit.TabPanel tabpnlNonStandard;
        protected GridView gvConditonNonStandard;
        protected AjaxControlToolkit.TabPanel tabpnlAdHoc;
        protected GridView gvConditonAdHoc;

        [System.ComponentModel.Browsable(true)]
        public List<PermitConditionsDtoVo> Data
        {
            // Reading never yields null: an unset or null-assigned list is replaced by a new empty
            // list, which is then kept.
            get => _data ?? (_data = new List<PermitConditionsDtoVo>());
            set => _data = value;
        }

        public override void DataBind()
        {
            base.DataBind();

            if (Data != null)
            {
                BindGrid();
                // The rows now live in the grids, so the list is cleared and the next read of Data
                // starts from a fresh empty list.
                _data = null;
            }
        }

        /// <summary>
        /// PermitCode
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public String PermitCode
        {
            get
            {
                // A missing ViewState entry converts to an empty string rather than null.
                return Convert.ToString(ViewState["permitcd"]);
            }
            set
            {
                ViewState["permitcd"] = value;
            }
        } // end of PermitCode


        /// <summary>
        /// PermitSequence
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int PermitSequence
        {
            get
            {
                if (ViewState["permitSeqNo"] == null)
                {
                    // The -1 default is written into ViewState on the first read, so later reads
                    // and postbacks return -1 until a value is set.
                    ViewState["permitSeqNo"] = -1;
                }
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set
            {
                ViewState["permitSeqNo"] = value;
            }
        } // end of PermitSequence

        /// <summary>
        /// Cached per control instance, so it is rebuilt on each request.
        /// </summary>
        private ListItemCollection conditionCategory = new ListItemCollection();

        /// <summary>
        /// Condition Category's values
        /// </summary>
        public ListItemCollection ConditionCategory
        {
            get
            {
                // The code table is fetched only while the cache is empty; if the "OCONDCAT" table
                // returns no items, the service is called again on every access.
                if (conditionCategory.Count == 0)
                {
                    // A throwaway DropDownList lets fillDropdownlist turn the code table rows into
                    // ListItems, whose collection is then kept.
                    var dropdownlist = new DropDownList();
                        //Regular or non-standard or ad hoc
                        List<GenUtil.Dto.CodeTableDto> condCategoryCodes = GenServiceFactory.getCodeTableService().getAllCodeTable("OCONDCAT");
                        AppUtil.fillDropdownlist(dropdownlist, condCategoryCodes, false, true);
                    conditionCategory = dropdownlist.Items;
                }
                return conditionCategory;
            }
        }

        /// <summary>
        /// Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// gvCondition_SelectedIndexChanged
        /// </summary>
        protected void gvCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// gvCondition_RowDataBound
        /// </summary>
        protected void gvCondition_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows are skipped; the label shows a 1-based number per grid, so
            // the row at RowIndex 2 shows "3".
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((Label)e.Row.FindControl("lblSequenceNO")).Text = (e.Row.RowIndex + 1).ToString();
            }
        }


        /// <summary>
        /// Appends one blank condition whose Category is the first code-table value; nothing is
        /// added when the table is empty, and the row only appears if that value is one of the
        /// three codes BindGrid filters on.
        /// </summary>
        private void getPermitConditionsDtoVo(List<PermitConditionsDtoVo> PermitConditionsDtoVos)
        {
            //To display an empty row while initial page loading
            if (ConditionCategory.Count>0)
                PermitConditionsDtoVos.Add(new PermitConditionsDtoVo { Category = ConditionCategory[0].Value });
        }


        private void BindGrid()
        {
            //It's used to display the condition according to the condition category
            List<PermitConditionsDtoVo> PermitConditionsDtoVos1 = Data.Where(a => a.Category == "S").ToList();
            // Matching is exact and case-sensitive, so a condition whose Category is not "S", "N"
            // or "A" appears in no grid and is therefore not read back later.
            List<PermitConditionsDtoVo> PermitConditionsDtoVos2 = Data.Where(a => a.Category == "N").ToList();
            List<PermitConditionsDtoVo> PermitConditionsDtoVos3 = Data.Where(a => a.Category == "A").ToList();
            // Each grid is bound even when its list is empty, which replaces any rows it showed
            // before.
            gvCondition.DataSource = PermitConditionsDtoVos1;
            gvCondition.DataBind();
            gvConditonNonStandard.DataSource = PermitConditionsDtoVos2;
            gvConditonNonStandard.DataBind();
            gvConditonAdHoc.DataSource = PermitConditionsDtoVos3;
            gvConditonAdHoc.DataBind();
        }


        /// <summary>
        /// Convert the gridview into PermitConditionsDtoVo
        /// </summary>
        public List<PermitConditionsDtoVo> GetPermitConditionsDtoVos()
        {
            var PermitConditionsVosReturn = new List<PermitConditionsDtoVo>();
            // The session context is read once and passed to every row so each condition gets the
            // same user id.
            SessionContext context = UtilSettings.SessionContext;
            // <editor-fold desc="For Standards Grid" defaultstate="collapsed">
            foreach (GridViewRow row in gvCondition.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    PermitConditionsDtoVo PermitConditionsVo = GetGridRowPermitConditionsDtoVo(row, context);
                    if (PermitConditionsVo != null)
                    {
                        PermitConditionsVosReturn.Add(PermitConditionsVo);

                    }
                }
            }
            // </editor-fold>

            // <editor-fold desc="For Non-Standards Grid" defaultstate="collapsed">
            foreach (GridViewRow row in gvConditonNonStandard.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    PermitConditionsDtoVo PermitConditionsVo = GetGridRowPermitConditionsDtoVo(row, context);
                    if (PermitConditionsVo != null)
                    {
                        PermitConditionsVosReturn.Add(PermitConditionsVo);
                    }
                }
            }
            // </editor-fold>

            // <editor-fold desc="For Ad Hoc Grid" defaultstate="collapsed">
            foreach (GridViewRow row in gvConditonAdHoc.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    PermitConditionsDtoVo PermitConditionsVo = GetGridRowPermitConditionsDtoVo(row, context);
                    if (PermitConditionsVo != null)
                    {
                        PermitConditionsVosReturn.Add(PermitConditionsVo);
                    }
                }
            }

            // The result keeps grid order: all standard rows first, then non-standard, then ad
            // hoc.
            return PermitConditionsVosReturn;
        }

        /// <summary>
        /// Get PermitConditionsDtoVo from a GridViewRow
        /// </summary>
        /// <param name = "row">GridViewRow</param>
        private PermitConditionsDtoVo GetGridRowPermitConditionsDtoVo(GridViewRow row, SessionContext context)
        {
            // Stays null for any row that is not a data row, which the callers skip.
            PermitConditionsDtoVo permitConditionsDtoVo = null;
            if (row.RowType == DataControlRowType.DataRow)
            {
                permitConditionsDtoVo = new PermitConditionsDtoVo();
                //Get the condition order number
                var orderno = (HiddenField)row.FindControl("hdfOrderNo");
                permitConditionsDtoVo.OrderNo = (String)orderno.Value;
                //Get the condition id
                var conid = (HiddenField)row.FindControl("hdfConditionId");
                // A blank hidden value becomes 0 and surrounding spaces are trimmed, so " 12 "
                // gives 12; a non-numeric value makes Convert.ToInt32 throw.
                permitConditionsDtoVo.CondId = Convert.ToInt32(StringUtil.isBlank(conid.Value) ? "0" : conid.Value.Trim());
                //Get the condition version
                var condVersion = (HiddenField)row.FindControl("hdfConditionVersion");
                permitConditionsDtoVo.CondVersion = Convert.ToInt32(StringUtil.isBlank(condVersion.Value) ? "0" : condVersion.Value.Trim());
                //Get the ruleset id
                var rulesetID = (HiddenField)row.FindControl("hdfRulesetID");
                permitConditionsDtoVo.RulesetID = Convert.ToInt32(StringUtil.isBlank(rulesetID.Value) ? "0" : rulesetID.Value.Trim());
                //Get the ruleset version
                var rulsetVersion = (HiddenField)row.FindControl("hdfRulsetVersion");
                permitConditionsDtoVo.RulsetVersion = Convert.ToInt32(StringUtil.isBlank(rulsetVersion.Value) ? "0" : rulsetVersion.Value.Trim());
                //Get the status
                var statusControl = (HiddenField)row.FindControl("hdfStatus");
                // Status, the three texts and PrismCondID are trimmed, while the category and rule
                // group values are copied untrimmed; AllwaysInclude is true only for an exact "Y",
                // and ManualEdit, LastUpdTs and LastUpdUserid are stamped rather than read, so
                // each call marks every row as edited now by the current user.
                permitConditionsDtoVo.Status = statusControl.Value.Trim();
                //Get the english        
                permitConditionsDtoVo.EnText = ((TextBox)row.FindControl("txtEnglish")).Text.Trim();
                //Get the Frenchs
                permitConditionsDtoVo.FrText = ((TextBox)row.FindControl("txtFrench")).Text.Trim();
                //Get the notes
                permitConditionsDtoVo.Notes = ((TextBox)row.FindControl("txtNotes")).Text.Trim();
                //Get the allways
                permitConditionsDtoVo.AllwaysInclude = ((HiddenField)row.FindControl("hdfAllways")).Value == "Y";
                //Get category
                permitConditionsDtoVo.Category = ((HiddenField)row.FindControl("hdfConditionCategory")).Value;
                //Get the manual edit
                permitConditionsDtoVo.ManualEdit = "N";
                //Get the update time stamp
                permitConditionsDtoVo.LastUpdTs = DateTime.Now;
                //Get the update user id
                permitConditionsDtoVo.LastUpdUserid = context.UserId.ToUpper().Trim();
                //Get the checked status of the delete check box
                permitConditionsDtoVo.DeleteChk = ((CheckBox)row.FindControl("chkSelectCondition")).Checked;
                //Get prism cond rule group list
                var ruleGroupList = (HiddenField)row.FindControl("hdfRulegroup");
                // The rule group list stays in its serialized string form here; it is not parsed.
                permitConditionsDtoVo.SerializePermitRuleGroupVo = ruleGroupList.Value;
                //Get PrismCondID
                var hdfPrismCondId = (HiddenField)row.FindControl("hdfPrismCondID");
                permitConditionsDtoVo.PrismCondID = hdfPrismCondId.Value.Trim();
                //Condition Category Code
                var lblCndCategory = (Label)row.FindControl("lblCndCategory");
                // This is the only optional control: a missing label gives an empty CondCategory,
                // whereas any other missing control is cast and used directly and throws.
                if (lblCndCategory != null)
                {
                    permitConditionsDtoVo.CondCategory = lblCndCategory.Text.Trim();
                }
                else
                {
                    permitConditionsDtoVo.CondCategory = "";
                }
                

            }

            return permitConditionsDtoVo;
        }

        /// <summary>
        /// FillConditionGrid
        /// </summary>
        public void FillConditionGrid()
        {
            // Reading the grids first keeps the user's unsaved edits, including checked boxes, in
            // the list that is rebound.
            List<PermitConditionsDtoVo> PermitConditionsDtoVos = GetPermitConditionsDtoVos();
            getPermitConditionsDtoVo(PermitConditionsDtoVos);

            //It's used for refresh the grid after retrieve. 
            //It will be available after databind event.
            Data = PermitConditionsDtoVos;
            // BindGrid is called directly rather than through DataBind, so Data keeps this list
            // until the next DataBind clears it.
            BindGrid();
        }

        /// <summary>
        /// GetSelectedPermitConditionsDtoVos 
        /// </summary>
        /// <returns>the condition list which have been selected.</returns>
        public List<PermitConditionsDtoVo> GetSelectedPermitConditionsDtoVos()
        {
            // The objects are freshly built from the grid rows, so clearing DeleteChk on them
            // leaves the grid's check boxes as they were.
            var listReturn = GetPermitConditionsDtoVos().Where(a => a.DeleteChk).ToList();
            listReturn.ForEach(a => a.DeleteChk = false);
            return listReturn;
        }
    }
}

/*
 * Sorts two condition grids on the permit conditions page by clicking their headers, each grid
 * keeping its own sort direction. Each sort handler loads that grid's condition list, flips the
 * direction held in view state, and rebinds the grid ordered by CondCategory. The direction
 * survives postbacks through its own view state key and reads as ascending while unset. Two
 * helpers make hidden grid rows visible again and fill the category dropdown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using GenServiceLayer;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
namespace PermitWebApp.Permit
{
    public partial class PermitConditions : McsPage
    {
        #region Events

        protected void gvCondition_Sorting(object sender, GridViewSortEventArgs e)
        {
            var gvCondition = GetMcsPermitOdowCondDtoS();
            // On the first click the getter reports Ascending by default, so the grid switches to
            // Descending and sorts that way; the next click returns it to ascending.
            if (GridViewSortOrderS == SortDirection.Ascending)
            {
                GridViewSortOrderS = SortDirection.Descending;
                this.gvCondition.DataSource = gvCondition.OrderByDescending(a => a.CondCategory);
                this.gvCondition.DataBind();
       
            }
            else
            {
                GridViewSortOrderS = SortDirection.Ascending;
                this.gvCondition.DataSource = gvCondition.OrderBy(a => a.CondCategory);
                this.gvCondition.DataBind();

            }
        }

        protected void gvConditonNonStandard_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Uses GridViewSortOrderN rather than GridViewSortOrderS, so sorting this grid leaves
            // the other grid's direction unchanged.
            var gvCondition = GetMcsPermitOdowCondDtoN();
            if (GridViewSortOrderN == SortDirection.Ascending)
            {
                GridViewSortOrderN = SortDirection.Descending;
                this.gvConditonNonStandard.DataSource = gvCondition.OrderByDescending(a => a.CondCategory);
                this.gvConditonNonStandard.DataBind();
            }
            else
            {
                GridViewSortOrderN = SortDirection.Ascending;
                this.gvConditonNonStandard.DataSource = gvCondition.OrderBy(a => a.CondCategory);
                this.gvConditonNonStandard.DataBind();
            }
        }

        #endregion

        public SortDirection GridViewSortOrderS
        {
            get
            {
                // Stores Ascending on first read so later reads and the cast below never meet
                // null.
                if (this.ViewState["sortOrderS"] == null)
                {
                    this.ViewState["sortOrderS"] = SortDirection.Ascending;
                }

                return (SortDirection)this.ViewState["sortOrderS"];
            }
            set { this.ViewState["sortOrderS"] = value; }
        }

        public SortDirection GridViewSortOrderN
        {
            get
            {
                if (this.ViewState["sortOrderN"] == null)
                {
                    this.ViewState["sortOrderN"] = SortDirection.Ascending;
                }

                return (SortDirection)this.ViewState["sortOrderN"];
            }
            set { this.ViewState["sortOrderN"] = value; }
        }


        public void ResetGvwConditions(GridView gvCndCategory)
        {
            // Only sets Visible to true, so rows that are already visible are left as they are.
            foreach (GridViewRow row in gvCndCategory.Rows)
                // check For Visible is false and set to true
                if (!row.Visible)
                {
                    row.Visible = true;
                }
        }

        public void bindConditionCategory(List<string> list)
        {
            this.ddlCondCategory.Items.Clear();
            this.ddlCondCategory.Items.Add("All");
            // Removes blank and whitespace-only entries before the items are added.
            list = list.Where(a => a.Trim() != string.Empty).ToList();
            foreach (var value in list)
            {
                // The text is upper-cased but the value keeps its casing, so "fire" shows as
                // "FIRE" with the value "fire".
                this.ddlCondCategory.Items.Add(new ListItem(value.ToUpper(), value));
            }


        }
    }
}

/*
 * Builds a GridView template column for a checkbox special field. The constructor fixes which row
 * type an instance serves. InstantiateIn adds a bold header literal or an SFGVCheckbox, and
 * chk_OnDataBinding then ticks the box from the row's data. The checkbox ID has the form
 * chk_<SpecialFieldId>, which SFGridview later splits to recover the field id.
 */
using GenUtil.Util;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace PermitGenUtil.Util.CustomControls
{
    public class DynamicGridViewCheckboxTemplate : ITemplate
    {
        PermitSpecialFieldDto specialField;
        /// <summary>
        /// Each instance serves one row type, so the grid needs separate instances for the header
        /// and the data rows; any other row type adds nothing to the container.
        /// </summary>
        DataControlRowType _rowType;

        public String ControlName
        {
            get { return _controlName; }
            set { _controlName = value; }
        }
        /// <summary>
        /// This stays String.Empty for header instances, because only the DataRow branch of the
        /// constructor assigns a name.
        /// </summary>
        private String _controlName = String.Empty;

        public DynamicGridViewCheckboxTemplate(PermitSpecialFieldDto specialField1, DataControlRowType RowType)
        {
            specialField = specialField1;
            _rowType = RowType;
            if (RowType == DataControlRowType.DataRow)
            {
                ControlName = "chk_" + specialField.SpecialFieldId.ToString();
            }
        }
        public void InstantiateIn(System.Web.UI.Control container)
        {
            switch (_rowType)
            {
                case DataControlRowType.Header:
                    Literal ltheader = new Literal();
                    ltheader.Text = "<b>" + specialField.FieldName + "</b>";
                    container.Controls.Add(ltheader);
                    break;
                case DataControlRowType.DataRow:
                    SFGVCheckbox chk = new SFGVCheckbox();
                    chk.ID = ControlName;
                    chk.FieldValidations = specialField.FieldValidations;
                    chk.SFName = specialField.FieldName;
                    // The handler runs when the row is data-bound, after the checkbox has been
                    // placed inside the GridViewRow it reads from.
                    chk.DataBinding += new EventHandler(chk_OnDataBinding);
                    container.Controls.Add(chk);
                    break;
            }

        }

        public void chk_OnDataBinding(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            GridViewRow gr = (GridViewRow)chk.NamingContainer;
            DataRowView drv = (DataRowView)gr.DataItem;
            // The data item is read through the column named after the field id, so field 12 reads
            // column "12". Only a value equal to YorN.YES ticks the box. A DBNull value becomes an
            // empty string and leaves the box unticked.
            if (DataBinder.Eval(gr.DataItem, specialField.SpecialFieldId.ToString()).ToString() == YorN.YES)
            {
                chk.Checked = true;
            }
            else
            {
                chk.Checked = false;
            }
        }
    }
}

/*
 * Builds a read-only GridView template column for a special field. The header shows the field
 * name, and each data row gets a label whose text is filled from the row's data item when the row
 * binds.
 */
using GenUtil.Util;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class DynamicGridViewLabelTemplate : ITemplate
    {
        PermitSpecialFieldDto specialField;
        DataControlRowType _rowType;

        public String ControlName
        {
            get { return _controlName; }
            set { _controlName = value; }
        }
        private String _controlName = String.Empty;

        public DynamicGridViewLabelTemplate(PermitSpecialFieldDto specialField1, DataControlRowType RowType)
        {
            specialField = specialField1;
            _rowType = RowType;
            if (RowType == DataControlRowType.DataRow)
            {
                // Only data-row instances get the lbl_<SpecialFieldId> ID; header labels are left
                // without one.
                ControlName = "lbl_" + specialField.SpecialFieldId.ToString();
            }
        }
        void ITemplate.InstantiateIn(System.Web.UI.Control container)
        {
            switch (_rowType)
            {
                case DataControlRowType.Header:
                    Label lblHeader = new Label();
                    lblHeader.Text = specialField.FieldName;
                    container.Controls.Add(lblHeader);
                    break;
                case DataControlRowType.DataRow:
                    Label lbl = new Label();
                    lbl.DataBinding += new EventHandler(lbl_DataBinding);
                    lbl.ID = ControlName;
                    lbl.Visible = true;
                    container.Controls.Add(lbl);
                    break;
            }
        }
        private void lbl_DataBinding(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            GridViewRow row = (GridViewRow)lbl.NamingContainer;
            // The value is read from the column named after the field id, so field 7 reads column
            // "7". A DBNull value shows as empty text.
            lbl.Text = DataBinder.Eval(row.DataItem, specialField.SpecialFieldId.ToString()).ToString();

        }
    }
}

/*
 * Builds the cells of a GridView template column for one special field, choosing content by the
 * row type fixed at construction: a bold field name for the header, an SFGVTextBox for data rows,
 * nothing for the footer. The data-row box takes its text from the row's data item when it binds.
 * ISFGVBase, also declared here, lists type, name and validation members.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PermitGenUtil.Util.CustomControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class DynamicGridViewTextTemplate : ITemplate
    {
        private string _controlName = string.Empty;
        private PermitSpecialFieldDto specialField;
        private DataControlRowType _rowType;

        public DynamicGridViewTextTemplate(PermitSpecialFieldDto specialField1, DataControlRowType RowType)
        {
            specialField = specialField1;
            _rowType = RowType;

            // Only data rows get a ControlName, built as txt_ plus the field id, for example
            // txt_12 for id 12; other rows keep the empty string.
            if (RowType == DataControlRowType.DataRow)
                ControlName = "txt_" + specialField.SpecialFieldId.ToString();
        }


        public string ControlName
        {
            get { return _controlName; }
            set { _controlName = value; }
        }

        public void InstantiateIn(System.Web.UI.Control container)
        {

            switch (_rowType)
            {
                case DataControlRowType.Header:
                    Literal lc = new Literal();
                    lc.Text = "<b>" + specialField.FieldName + "</b>";
                    container.Controls.Add(lc);
                    break;
                case DataControlRowType.DataRow:
                    SFGVTextBox txtbox = new SFGVTextBox();
                    txtbox.ID = ControlName;

                    txtbox.FieldValidations = specialField.FieldValidations;
                    txtbox.SFName = specialField.FieldName;
                    // The text is set in the DataBinding handler, not here, because the row's
                    // DataItem is read only once the grid binds.
                    txtbox.DataBinding += new EventHandler(lbl_DataBind);
                    container.Controls.Add(txtbox);
                    break;
                case DataControlRowType.Footer:
                    break;
            }


        }

        private void lbl_DataBind(object sender, EventArgs e)
        {
            TextBox lbl = (TextBox)sender;
            // The text box's naming container is taken to be the GridViewRow, and the column is
            // looked up by the special field id as a string.
            GridViewRow row = (GridViewRow)lbl.NamingContainer;
            lbl.Text = DataBinder.Eval(row.DataItem, specialField.SpecialFieldId.ToString()).ToString();
        }
    }

    public interface ISFGVBase
    {
        string SFType { get; }
        string SFName { get; set; }
        string FieldValidations { get; set; }
    }
}

/*
 * Builds a GridView template column for a drop-down special field. For data rows it fills an
 * SFGVDropDownList from the field's comma-separated options, with a blank first entry. It then
 * selects the field's default value, and during row binding the row's stored value replaces that
 * selection. Header rows get a plain label holding the field name. The list ID has the form
 * ddl_<SpecialFieldId>, which SFGridview splits to recover the field id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using System.Data;

namespace PermitGenUtil.Util.CustomControls
{
    public class DynamicGridViewDropDownListTemplate : ITemplate
    {
        PermitSpecialFieldDto specialField;
        DataControlRowType _rowType;
        public String ControlName
        {
            get { return _controlName; }
            set { _controlName = value; }
        }

        private String _controlName = String.Empty;

        public DynamicGridViewDropDownListTemplate(PermitSpecialFieldDto specialField1, DataControlRowType RowType)
        {
            specialField = specialField1;
            _rowType = RowType;
            if (RowType == DataControlRowType.DataRow)
            {
                ControlName = "ddl_" + specialField.SpecialFieldId.ToString();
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
                    SFGVDropDownList ddl = new SFGVDropDownList();
                    // The handler is attached before the DataBind call below, so it also runs
                    // while the list has no parent. At that point NamingContainer is null, and the
                    // null check in ddl_DataBinding skips the lookup.
                    ddl.DataBinding += new EventHandler(ddl_DataBinding);
                    ddl.ID = ControlName;
                    ddl.Visible = true;
                    ddl.FieldValidations = specialField.FieldValidations;
                    ddl.SFName = specialField.FieldName;
                    // Empty entries are dropped and a blank is put first, so "A,B,,C" gives the
                    // items "", "A", "B", "C". The blank item is what makes the SelectedValue =
                    // string.Empty assignments below valid.
                    List<string> sf = specialField.FieldOptions.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    sf.Insert(0, string.Empty);
                    ddl.DataSource = sf;
                    ddl.DataBind();
                    if (!StringUtil.isBlank(specialField.DefaultValue))
                    {
                        // ListItem equality compares both text and value, and a bound string item
                        // has the same text and value. So this succeeds only when the default
                        // exactly matches one of the options, with case and spacing counted.
                        if (ddl.Items.Contains(new ListItem(specialField.DefaultValue)))
                        {
                            ddl.SelectedValue = specialField.DefaultValue;
                        }
                        else
                        {
                            ddl.SelectedValue = string.Empty;
                        }
                    }
                    else
                    {
                        ddl.SelectedValue = string.Empty;
                    }
                    container.Controls.Add(ddl);
                    break;

            }
        }
        void ddl_DataBinding(object sender, EventArgs e)
        {
            DropDownList ddl = (DropDownList)sender;
            GridViewRow row = (GridViewRow)ddl.NamingContainer;
            if (row != null)
            {
                // The stored value replaces the default only when it matches an existing item.
                // Otherwise the default chosen in InstantiateIn stays selected. This avoids the
                // exception that setting SelectedValue to a missing value would raise.
                if (ddl.Items.Contains(new ListItem(DataBinder.Eval(row.DataItem, specialField.SpecialFieldId.ToString()).ToString())))
                {
                    ddl.SelectedValue = DataBinder.Eval(row.DataItem, specialField.SpecialFieldId.ToString()).ToString();
                }
            }
        }
    }
}

/*
 * A TextBox for dynamic GridView rows that keeps its field name and validation string in
 * ViewState, so both persist between requests.
 */
using System;
using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFGVTextBox : TextBox, ISFGVBase
    {
        public string FieldValidations
        {
            get
            {
                if (ViewState["FieldValidations"] == null)
                {
                    // This throws when unset, and SFGridview's value collection reads it, so it
                    // must be set whenever the box is created.
                    throw new Exception("Special field Validation not set");
                }
                return (string)ViewState["FieldValidations"];
            }
            set
            {
                ViewState["FieldValidations"] = value;
            }
        }

        public string SFType
        {
            get { return ISpecialField.TEXTBOX; }
        }

        public string SFName
        {
            get
            {
                if (ViewState["SFName"] == null)
                {
                    throw new Exception("Special field Id not set");
                }
                return (string)ViewState["SFName"];
            }
            set
            {
                ViewState["SFName"] = value;
            }
        }
    }
}

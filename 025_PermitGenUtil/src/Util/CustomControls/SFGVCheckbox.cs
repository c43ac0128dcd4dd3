/*
 * A CheckBox used inside dynamic GridView rows that stores its field name and validation string in
 * ViewState, so both survive postbacks.
 */
using System;
using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFGVCheckbox : CheckBox, ISFGVBase
    {
        public string FieldValidations
        {
            get
            {
                if (ViewState["FieldValidations"] == null)
                {
                    // This throws when unset. SFGridview reads the property while collecting
                    // values, so templates must always assign it.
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
            get { return ISpecialField.CHECKBOX; }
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

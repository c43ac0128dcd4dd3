/*
 * A DropDownList for dynamic GridView rows that keeps its field name and validation string in
 * ViewState.
 */
using System;
using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFGVDropDownList : DropDownList, ISFGVBase
    {
        public string FieldValidations
        {
            get
            {
                if (ViewState["FieldValidations"] == null)
                {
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
            // The literal "D" matches the SFType that SFGridview writes for drop-down values.
            get { return "D"; }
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

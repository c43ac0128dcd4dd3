/*
 * A DropDownList with the same special-field metadata and self-registration as SFCheckbox.
 * Metadata lives in ViewState and throws when read before being set. The dictionary reference and
 * the registration flag live only in the instance. Any get or set of ID registers the list under
 * its SFId, so SFId and ControlDictionary must be assigned before ID is used.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFDropDownList : DropDownList, ISFBase
    {
        /// <summary>
        /// This is held only in memory, so a postback builds a new instance that needs the
        /// dictionary assigned again.
        /// </summary>
        Dictionary<int, Control> _ControlDic;
        /// <summary>
        /// This starts as false on each instance and is set only after a successful add.
        /// </summary>
        bool _isregisted;

        public int SFId
        {
            get
            {
                if (ViewState["SFId"] == null)
                {
                    throw new Exception("Special field Id not set");
                }
                // The cast needs an int to have been stored through the setter.
                return (int)ViewState["SFId"];
            }

            set
            {
                ViewState["SFId"] = value;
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

        public string DisplayName
        {
            get
            {
                if (ViewState["DisplayName"] == null)
                {
                    throw new Exception("Special field Id not set");
                }
                return (string)ViewState["DisplayName"];
            }
            set
            {
                ViewState["DisplayName"] = value;
            }
        }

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

        public Dictionary<int, Control> ControlDictionary
        {
            get
            {
                if (_ControlDic == null)
                {
                    throw new Exception("ControlDictionary not Assigned.");
                }
                return _ControlDic;
            }
            set
            {
                _ControlDic = value;
            }
        }

        public bool IsRegisterd
        {
            get
            {
                return _isregisted;
            }
            set
            {
                _isregisted = value;
            }
        }

        public override string ID
        {
            get
            {
                Register();
                return base.ID;
            }
            set
            {
                // Registration runs before the base ID is set, so an unset SFId or dictionary
                // throws and leaves the ID unchanged.
                Register();
                base.ID = value;
            }
        }

        private void Register()
        {
            // A second list with the same SFId leaves the first entry in place and stays
            // unregistered. Each later ID access tries the add again.
            if ((!IsRegisterd) && (!ControlDictionary.ContainsKey(SFId)))
            {
                ControlDictionary.Add(SFId, this);
                IsRegisterd = true;
            }
        }
    }
}

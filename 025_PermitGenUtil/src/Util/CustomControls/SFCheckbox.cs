/*
 * A CheckBox that keeps special-field metadata (id, name, display name, validations) in ViewState
 * and registers itself in a shared dictionary keyed by field id. Reading any metadata property
 * before it is set throws. The overridden ID property is the registration hook, so SFId and
 * ControlDictionary must both be assigned before ID is read or written.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFCheckbox : CheckBox, ISFBase
    {
        /// <summary>
        /// This reference is not kept in ViewState, so each new instance must be given it again
        /// before ID is touched; otherwise ControlDictionary throws.
        /// </summary>
        Dictionary<int, Control> _ControlDic;
        /// <summary>
        /// Registration is remembered only for the life of this instance and starts as false on
        /// each new one.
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
                // The stored value must be a boxed int, or this cast throws.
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
                // Both the getter and the setter register. Any ID access therefore fails while
                // SFId or ControlDictionary is unset, including reads made by the page framework.
                Register();
                return base.ID;
            }
            set
            {
                Register();
                base.ID = value;
            }
        }

        private void Register()
        {
            // When another control already holds this SFId, nothing is added and the flag stays
            // false. Each later ID access then checks again, and a duplicate id never throws here.
            if ((!IsRegisterd) && (!ControlDictionary.ContainsKey(SFId)))
            {
                ControlDictionary.Add(SFId, this);
                IsRegisterd = true;
            }
        }
    }
}

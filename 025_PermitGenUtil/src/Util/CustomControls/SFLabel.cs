/*
 * A Label that carries special-field data in ViewState and adds itself to a shared dictionary
 * keyed by its special field id. Each ViewState-backed getter throws if its value was never set,
 * rather than returning null. Register runs whenever ID is read or written, so the caller must
 * assign ControlDictionary and SFId before anything touches ID, or the dictionary getter or the
 * SFId getter throws.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections.Generic;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFLabel : System.Web.UI.WebControls.Label, ISFBase
    {
        private Dictionary<int, Control> _ControlDic;
        /// <summary>
        /// Not kept in ViewState, so it starts false again on every new instance.
        /// </summary>
        private bool _isregisted = false;

        public Dictionary<int, Control> ControlDictionary
        {
            get
            {
                if (_ControlDic == null)
                    throw new Exception("ControlDictionary not Assigned.");

                return _ControlDic;
            }
            set { _ControlDic = value; }
        }
        #region ISFBase Members
        public bool IsRegisterd
        {
            get { return _isregisted; }
            set { _isregisted = value; }
        }

        public int SFId
        {
            get
            {
                if (ViewState["SFId"] == null)
                    throw new Exception("Special field Id not set");
                return (int)ViewState["SFId"];
            }
            set
            {
                ViewState["SFId"] = value;
            }
        }

        public string SFType
        {
            get
            {
                // Fixed at T for every instance; there is no setter.
                return "T";
            }
        }

        public string SFName
        {
            get
            {
                if (ViewState["SFName"] == null)
                    throw new Exception("Special field Id not set");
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
                    throw new Exception("Special field Id not set");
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
                    throw new Exception("Special field Validation not set");
                return (string)ViewState["FieldValidations"];
            }
            set
            {
                ViewState["FieldValidations"] = value;
            }
        }
        #endregion
        public override String ID
        {
            get
            {
                Register();
                return base.ID;
            }
            set
            {
                // Registration runs before the new ID is stored, and is keyed by SFId, not by ID.
                Register();

                base.ID = value;
            }

        }
        private void Register()
        {
            // If another control already holds this SFId, this label is left out and IsRegisterd
            // stays false, so every later ID access checks again.
            if (!IsRegisterd && !ControlDictionary.ContainsKey(SFId))
            {
                ControlDictionary.Add(SFId, this);
                this.IsRegisterd = true;
            }
        }
    }
}

/*
 * A TextBox that keeps its special-field id, name, display name and validations in ViewState and
 * enters itself into a caller-supplied dictionary from int id to control. Its getters throw when a
 * value was never set, and ControlDictionary throws while unassigned. Because Register runs on
 * every ID get or set, ControlDictionary and SFId must be set before ID is used, or an exception
 * follows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections.Generic;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFTextBox : TextBox, ISFBase
    {
        private Dictionary<int, Control> _ControlDic;
        /// <summary>
        /// Held in a plain field, so a fresh instance starts unregistered even when the dictionary
        /// already lists its id, and Register then skips adding it.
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
                // Returns T, the same type code SFLabel returns.
                return "T";
            }
        }

        public string SFName
        {
            get
            {
                if (ViewState["SFName"] == null)
                    throw new Exception("Special field Name not set");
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
                    throw new Exception("Special field Name not set");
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
                // Registration precedes storing the ID, and the entry's key is SFId, so changing a
                // control's ID does not move it in the dictionary.
                Register();
                base.ID = value;
            }

        }
        private void Register()
        {
            // The first control registered for an id wins; a second control with the same SFId is
            // never added, and the ContainsKey check keeps Add from throwing.
            if (!IsRegisterd && !ControlDictionary.ContainsKey(SFId))
            {
                ControlDictionary.Add(SFId, this);
                this.IsRegisterd = true;
            }
        }
    }
}

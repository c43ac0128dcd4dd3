/*
 * Base class for the app's view models. It carries posted form state: the button, drop-down, focus
 * element and grid target, index and argument. It also holds comma-joined lists of field ids to
 * disable, require or highlight, and visibility and disable dictionaries that are created on first
 * read. Timeout, login URL and base jurisdiction values are read-only and come from the shared
 * utility settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace Utility.Core.Models
{
    public class BaseViewModel
    {

        /// <summary>
        /// The settings object is taken from the static Constants.UtilSettings when the model is
        /// constructed; Block_Size instead reads the static value on every access.
        /// </summary>
        private readonly IUtilSettings utilSettings = Constants.UtilSettings;
        public Buttons form_button_Name { get; set; }

        public string Form_Dropdown_Name { get; set; }

        public string Form_Focus_Ele { get; set; }
        public string grid_target { set; get; }
        public int grid_index { set; get; }
        public string grid_argument { set; get; }
        public string SearchDataForInquiry { get; set; }
        public string DisableProp { set; get; }

        public string RequiredProps { set; get; }

        public string HighlightedProps { set; get; }

        public OverrideAuthenticatorVM overrideAuthenticatorVM { set; get; }

        public bool ShowOverrideAuthenticator { set; get; }

        public DefaultVM defaultvm { set; get; }

        public string SessionGuid { get; set; }

        public string Block_Size { get { return Constants.UtilSettings.BLOCK_SIZE; } }

        public bool commentVisible { get; set; }

        /// <summary>
        /// Joins the ids with commas; for example, ["Name", "City"] becomes "Name,City". A null
        /// list throws.
        /// </summary>
        public void setDisableProp(List<string> disablePropList)
        {
            var disablepropValues = disablePropList.ToArray();
            DisableProp = StringUtil.join(disablepropValues, ',');
        }

        public void setRequiredProps(List<string> requiredList)
        {
            var requiredValues = requiredList.ToArray();
            RequiredProps = StringUtil.join(requiredValues, ',');
        }

        public void setHighlightedProps(List<string> highlightList)
        {
            var highlightedValues = highlightList.ToArray();
            HighlightedProps = StringUtil.join(highlightedValues, ',');
        }

        public string IrpFunction { get; set; }
        /// <summary>
        /// An empty TimeOutWarn setting gives 0 minutes; a non-numeric value throws
        /// FormatException.
        /// </summary>
        public int minutesToWarning { get { return StringUtil.isEmpty(this.utilSettings.TimeOutWarn) ? 0 : Convert.ToInt32(this.utilSettings.TimeOutWarn); } }
        public string minutesBeforeLoggedOut { get { return this.utilSettings.TimeOut; } }
        /// <summary>
        /// Trace: StartUrl + _EntPath + "/GeneralPublic/ProcessRequest/LoginCSR", with the last
        /// segment taken from the enum name.
        /// </summary>
        public string logInUrl { get { return this.utilSettings.StartUrl + this.utilSettings._EntPath + "/GeneralPublic/ProcessRequest/" + ControllerConstants.DisplayPage.LoginCSR; } }
        public string OverrideUserActivityCode1 { get; set; }

        public string VisibleProperties { set; get; }
        public string HiddenProperties { set; get; }
        public string DisableProperties { set; get; }
        public string EnableProperties { set; get; }

        public string RequiredProperties { set; get; }
        public string NotRequiredProperties { set; get; }

        public bool IsPopUp { set; get; }

        private Dictionary<string, bool> _visiblePropDictionary = null;

        public string BaseJuris { get { return this.utilSettings.BaseJuris; } }

        /// <summary>
        /// Reads never return null: a missing or nulled dictionary is replaced with an empty one on
        /// the next read.
        /// </summary>
        public Dictionary<string, bool> VisiblePropDictionary
        {
            get
            {
                if (_visiblePropDictionary == null)
                {
                    _visiblePropDictionary = new Dictionary<string, bool>();
                }
                return _visiblePropDictionary;
            }
            set { _visiblePropDictionary = value; }
        }

        private Dictionary<string, bool> _disablePropDictionary = null;

        /// <summary>
        /// Field and button ids mapped to whether they are disabled, beside VisiblePropDictionary;
        /// created on first read like it.
        /// </summary>
        public Dictionary<string, bool> DisablePropDictionary
        {
            get
            {
                if (_disablePropDictionary == null)
                {
                    _disablePropDictionary = new Dictionary<string, bool>();
                }
                return _disablePropDictionary;
            }
            set { _disablePropDictionary = value; }
        }



        /// <summary>
        /// A public field holding the NEW_INDEX and LoginCSR page names joined by a comma.
        /// </summary>
        public string avoidPages = ControllerConstants.DisplayPage.NEW_INDEX + "," + ControllerConstants.DisplayPage.LoginCSR;
    }
}

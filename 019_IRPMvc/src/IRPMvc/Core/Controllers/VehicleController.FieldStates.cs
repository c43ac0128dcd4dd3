/*
 * Gives the vehicle screens many names for just two shared dictionaries. Each property returns bkb
 * or bkc itself, not a copy, so a flag set through one name is visible through every other name on
 * the same dictionary.
 */
using System.Collections.Generic;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController
    {
        // The vehicle screens set field state under these names; BaseController's BindPostUIState
        // reads bkb (true = disabled) and bkc (true = required).
        private Dictionary<string, bool> ControllerForLoadDictionary => bkb;
        /// <summary>
        /// The twelve names from here through HtmlIdFlags all reach bkb, so a key set through
        /// hiddenFields is also seen through ButtonDict.
        /// </summary>
        private Dictionary<string, bool> ControllerForLoadValueDictionary => bkb;
        private Dictionary<string, bool> enabledPropDictionary => bkb;
        private Dictionary<string, bool> ButtonDict => bkb;
        private Dictionary<string, bool> buttonConfig => bkb;
        private Dictionary<string, bool> ControlStates => bkb;
        private Dictionary<string, bool> DisableFieldsList => bkb;
        private Dictionary<string, bool> ReadOnlyFields => bkb;
        private Dictionary<string, bool> erroneousValues => bkb;
        private Dictionary<string, bool> hiddenFields => bkb;
        private Dictionary<string, bool> hiddenLabels => bkb;
        private Dictionary<string, bool> HtmlIdFlags => bkb;
        /// <summary>
        /// The last six names reach bkc instead, so the same key can hold separate values here and
        /// in bkb.
        /// </summary>
        private Dictionary<string, bool> IdDictionary => bkc;
        private Dictionary<string, bool> clientSideValidations => bkc;
        private Dictionary<string, bool> ValueDict => bkc;
        private Dictionary<string, bool> controlIds => bkc;
        private Dictionary<string, bool> FieldValidationFlags => bkc;
        private Dictionary<string, bool> NotifyErrorFieldIdsForWizard => bkc;
    }
}

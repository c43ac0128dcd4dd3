/*
 * Gives the permit definition screens their own names for the definition property ids. Each
 * PropertyId constant and each ModuleProperty member takes its value from
 * ODOWConstants.PermitDefPropertyID when this class is compiled. So a screen name, the enum and
 * checks such as PermitDetails.IsDefinitionSet all find the same CD_PERMIT_DEFINITION row. Because
 * the values are const, a change to an ODOWConstants id reaches these names only when this code is
 * rebuilt. Several screen names differ from the ids they stand for, and two ids have two names
 * each, so look up the right-hand side before adding a new lookup.
 */
using GenUtil.Util.OO;

namespace PermitWebApp
{
    /// <summary>
    /// Ids of the permit definition properties (CD_PERMIT_DEFINITION.PROPERTY_ID) under the names
    /// the permit definition screens use; the numbers are those of ODOWConstants.PermitDefPropertyID.
    /// The three single-load weight lists are matched by what the screen shows (single loads,
    /// carrying, operating).
    /// </summary>
    public static class PropertyId
    {
        public const int PERMIT_CATEGORY = ODOWConstants.PermitDefPropertyID.PERMIT_CATEGORY;
        /// <summary>
        /// The estimated duration is stored under the permit duration id. How it is edited and that
        /// logic's parameters are two separate properties, the next two constants.
        /// </summary>
        public const int ESTIMATED_DURATION = ODOWConstants.PermitDefPropertyID.PERMIT_DURATION;
        public const int ESTIMATED_DURATION_EDIT_LOGIC = ODOWConstants.PermitDefPropertyID.PERMIT_DURATION_LOGIC;
        public const int ESTIMATED_DURATION_EDIT_LOGIC_PARAM = ODOWConstants.PermitDefPropertyID.PERMIT_DURATION_LOGIC_PARAMS;
        /// <summary>
        /// PERMIT_TYPE reads the definition's template property (PERMIT_TEMPLATE), not a property
        /// named for the type.
        /// </summary>
        public const int PERMIT_TYPE = ODOWConstants.PermitDefPropertyID.PERMIT_TEMPLATE;
        public const int PRINT_ON_SECURE_PAPER = ODOWConstants.PermitDefPropertyID.PRINTING_ON_SECURE_PAPER;
        public const int PRINT_ON_SECURE_PAPER_FOR_AMEND = ODOWConstants.PermitDefPropertyID.PRINTING_ON_SECURE_PAPER_FOR_AMENDMENT;
        public const int ALLOW_RENEWAL = ODOWConstants.PermitDefPropertyID.ALLOW_RENEWAL;
        public const int ALLOW_AMENDMENT = ODOWConstants.PermitDefPropertyID.ALLOW_AMENDMENT;
        public const int NO_OF_AMENDMENTS = ODOWConstants.PermitDefPropertyID.NO_OF_AMENDMENTS;
        /// <summary>
        /// The count of elements allowed for auto issue, under the screen's amendment name.
        /// </summary>
        public const int NO_OF_ELEMENTS_FOR_AIAMND = ODOWConstants.PermitDefPropertyID.NO_OF_ELEMENTS_ALLOWED_FOR_AUTO_ISSUE;
        public const int ALLOW_REPLACEMENT = ODOWConstants.PermitDefPropertyID.ALLOW_REPLACE;
        public const int NO_OF_REPLACEMENT = ODOWConstants.PermitDefPropertyID.NO_OF_REPLACE;
        public const int ALLOW_CANCELLATION = ODOWConstants.PermitDefPropertyID.ALLOW_CANCELLATION;
        public const int ALLOW_ONHOLD = ODOWConstants.PermitDefPropertyID.ALLOW_HOLD;
        public const int HOLD_DURATION = ODOWConstants.PermitDefPropertyID.HOLD_DURATION;
        public const int NO_OF_ONHOLD = ODOWConstants.PermitDefPropertyID.NO_OF_HOLDS;
        public const int ALLOW_IDENTICAL_PERMIT = ODOWConstants.PermitDefPropertyID.ALLOW_IDENTICAL_PERMITS;
        public const int NO_OF_IDENTICAL_PERMIT = ODOWConstants.PermitDefPropertyID.NO_OF_IDENTICAL_PERMIT;
        /// <summary>
        /// The exemption is stored under the id for allowing a vehicle evaluation confirmation
        /// number.
        /// </summary>
        public const int EXEMPT_VEHICLE_EVALUATION = ODOWConstants.PermitDefPropertyID.ALLOW_VEH_EV_CONF_NO;
        public const int RUN_BRIDGE_FORMULA = ODOWConstants.PermitDefPropertyID.RUN_BRIDGE_FORMULA;
        /// <summary>
        /// These are the two ids PermitDetails tests after creating an application: SVC first, then
        /// load and dimension, else it goes to the conditions.
        /// </summary>
        public const int LOADANDDIM = ODOWConstants.PermitDefPropertyID.LOAD_AND_DIMENSION;
        public const int IS_SVC_CONFIGURED = ODOWConstants.PermitDefPropertyID.SVC;
        public const int ROUTEING = ODOWConstants.PermitDefPropertyID.ROUTING;
        public const int SELF_ISSUANCE = ODOWConstants.PermitDefPropertyID.SELF_ISSUANCE;
        public const int AUTO_ISSUANCE = ODOWConstants.PermitDefPropertyID.AUTO_ISSUANCE;
        public const int FORWARD_TO_HEADOFFICE = ODOWConstants.PermitDefPropertyID.FORWARD_TO_HEAD_OFFICE;
        public const int FORWARD_TO_THUNDERBAY = ODOWConstants.PermitDefPropertyID.FORWARD_TO_THUNDER_BAY;
        public const int AUTO_ISSUANCE_RENEWAL = ODOWConstants.PermitDefPropertyID.AUTO_ISSUANCE_RENEWAL;
        public const int AUTO_ISSUANCE_REPLACEMENT = ODOWConstants.PermitDefPropertyID.AUTO_ISSUANCE_REPLACEMENT;
        public const int ALLOW_FLEETPERMIT = ODOWConstants.PermitDefPropertyID.ALLOW_FLEET_PERMIT;
        public const int NO_OF_CERTIFICATE = ODOWConstants.PermitDefPropertyID.NO_OF_CERTIFICATE;
        public const int PAYMENT = ODOWConstants.PermitDefPropertyID.PAYMENT;
        public const int ALLOW_WEIGHT_SINGLE_LOADS = ODOWConstants.PermitDefPropertyID.ALLOW_SINGLE_LOADS;
        public const int ALLOW_WEIGHT_SINGLE_LOADS_CARRYING = ODOWConstants.PermitDefPropertyID.CARRY_LOAD_TYPES;
        public const int ALLOW_WEIGHT_SINGLE_LOADS_OPERATING = ODOWConstants.PermitDefPropertyID.OPERATE_LOAD_TYPES;
        public const int Stale_Dated_Applications = ODOWConstants.PermitDefPropertyID.STALE_DATED_APPLICATIONS;
        /// <summary>
        /// Despite its name, this is the id that allows a number of loads.
        /// </summary>
        public const int IS_LOAD_NO_NEED_TO_CONFIGURED = ODOWConstants.PermitDefPropertyID.ALLOW_NO_OF_LOADS;
        /// <summary>
        /// The percentage rule uses three properties: whether it applies, the percentage and the
        /// minimum number of permits.
        /// </summary>
        public const int IS_PERCENTAGE_CONFIGURED = ODOWConstants.PermitDefPropertyID.ALLOW_PERCENTAGE_RULE;
        public const int PERCENTAGE = ODOWConstants.PermitDefPropertyID.PERCENTAGE_VALUE;
        public const int PERCENTAGE_ALLOW_PERMIT_NO = ODOWConstants.PermitDefPropertyID.MIN_NO_OF_PERMITS;
        /// <summary>The load panel option (OPT-0 to OPT-3).</summary>
        public const int OTHER_LOAD_CONFIGURATION = ODOWConstants.PermitDefPropertyID.LOAD_PANEL_TYPE;
        /// <summary>The attached documents (stored as property 141).</summary>
        public const int DOCCOLLCONSOL = ODOWConstants.PermitDefPropertyID.ATTACHMENT_UPLOAD;
        /// <summary>
        /// These share their ids with ModuleProperty's two authorised movement members, so either
        /// name reads the same row.
        /// </summary>
        public const int MVTAUTH_SVC_DESC = ODOWConstants.PermitDefPropertyID.AUTH_MVNT_E;
        public const int MVTAUTH_SVC_AREA = ODOWConstants.PermitDefPropertyID.AUTH_MVNT_F;
        public const int Citation_Role = ODOWConstants.PermitDefPropertyID.ASSIGNED_ROLE;
    }

    /// <summary>
    /// SVC properties of a permit definition, by the same ids.
    /// </summary>
    public enum ModuleProperty
    {
        /// <summary>
        /// Has the same number as PropertyId.DOCCOLLCONSOL, so
        /// (int)ModuleProperty.SVC_PDF_EXTENSION and that constant find the same definition row.
        /// </summary>
        SVC_PDF_EXTENSION = ODOWConstants.PermitDefPropertyID.ATTACHMENT_UPLOAD,
        SVC_AUTHMVTOFE = ODOWConstants.PermitDefPropertyID.AUTH_MVNT_E,
        SVC_AUTHMVTOFF = ODOWConstants.PermitDefPropertyID.AUTH_MVNT_F
    }
}

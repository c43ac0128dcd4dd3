/*
 * Defines more constants on the partial ODOWConstants class, grouped into nested static classes
 * and enums that callers reach as ODOWConstants.Group.Name. Nothing here runs: every member is a
 * const or an enum member, so the compiler copies each value into the code that uses it. Some
 * members take their value from PermitDefPropertyID, DeliveryMethod or CommentType. The rest are
 * literals. Several literals repeat across groups, so editing a code in one group leaves the other
 * copies unchanged.
 */
using System;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// Names the permit service and web layers use that the other pieces of ODOWConstants do not
    /// hold. Property ids are those of PermitDefPropertyID (CD_PERMIT_DEFINITION.PROPERTY_ID);
    /// codes repeat the values of the matching classes (SupplementStatusCode, DeliveryMethod,
    /// CommentType, PermitSupplementType).
    /// </summary>
    public partial class ODOWConstants
    {
        /// <summary>
        /// Each constant equals its own letter, so STRING_VALUE_Y, POS_ANSWER and CommonValues.YES
        /// are all "Y", and STRING_VALUE_N equals CommonValues.NO. These are separate constants, so
        /// changing one does not change the others.
        /// </summary>
        public const string STRING_VALUE_E = "E";
        public const string STRING_VALUE_F = "F";
        public const string STRING_VALUE_I = "I";
        public const string STRING_VALUE_N = "N";
        public const string STRING_VALUE_W = "W";
        public const string STRING_VALUE_Y = "Y";

        /// <summary>A "yes" answer (e.g. a document's ACCEPTABLE_F).</summary>
        public const string POS_ANSWER = "Y";

        /// <summary>SUP_TYPE_IND of an amendment.</summary>
        public const string CPR = "CPR";

        /// <summary>Permit definition properties by their definition-screen names.</summary>
        public enum OdowSYSCOP
        {
            /// <summary>
            /// Values run from 101 to 155 with gaps, such as 128, 129 and 141, and no value
            /// repeats. The members are not listed in value order, so check a new value against the
            /// whole list. Casting an id that has no member, such as (OdowSYSCOP)128, still gives a
            /// value, and its ToString returns "128".
            /// </summary>
            App_Form = 125,
            Calc_StructureInd = 116,
            Car_SingLoad = 138,
            Char_Load_DimensionInd = 117,
            Cop_SingLoad = 139,
            Perm_AllowNoOfPermit = 152,
            Perm_Amendable = 106,
            Perm_Amendable_Limit = 107,
            Perm_AssgnRouteInd = 118,
            Perm_AuotIssueRenew = 123,
            Perm_AuotIssueRepl = 140,
            Perm_AutoIss = 120,
            Perm_Cancell = 110,
            Perm_Category = 101,
            Perm_CertToPrinLimit = 126,
            Perm_CheckVehicleConfInd = 115,
            Perm_Document = 127,
            Perm_Duration = 102,
            Perm_DurationEditor = 145,
            Perm_DurationEditorParam = 146,
            Perm_ElementsForAutoIss = 144,
            Perm_ExmAuth_cd = 142,
            Perm_ExmAuth_LU_dt = 143,
            Perm_FWDtoHeadOffice = 121,
            Perm_FWDtoThunderBay = 122,
            Perm_FleetInd = 124,
            Perm_Hold = 111,
            Perm_Hold_Duration = 112,
            Perm_Hold_Limit = 113,
            Perm_Identical = 114,
            Perm_Identical_Number = 130,
            Perm_LoadDim_Panel_Type = 153,
            Perm_PaymentInd = 131,
            Perm_PercentageRule = 150,
            Perm_Percentage = 151,
            Perm_PrintOnSecurePaper = 104,
            Perm_Print_On_Secure_Paper_For_Amend = 136,
            Perm_PromptNoOfLoads = 149,
            Perm_Renewable = 105,
            Perm_Repl = 108,
            Perm_Repl_Limit = 109,
            Perm_SVCInd = 135,
            Perm_SelfIss = 119,
            Perm_Stale_Dated_Application = 134,
            Perm_Template = 103,
            Tow_SingLoad = 137,
            Perm_Appl_User_Role = 155
        }

        /// <summary>Application message codes (the message files' MsgCode).</summary>
        public static class Messages
        {
            /// <summary>
            /// Each constant's name matches its value, so a new code is added as a constant named
            /// after itself. GEN4223 is declared both here and in ApplicationMessages with the same
            /// value.
            /// </summary>
            public const string GEN4001 = "GEN4001";
            public const string GEN4032 = "GEN4032";
            public const string GEN4057 = "GEN4057";
            public const string GEN4111 = "GEN4111";
            public const string GEN4114 = "GEN4114";
            public const string GEN4115 = "GEN4115";
            public const string GEN4116 = "GEN4116";
            public const string GEN4117 = "GEN4117";
            public const string GEN4125 = "GEN4125";
            public const string GEN4126 = "GEN4126";
            public const string GEN4128 = "GEN4128";
            public const string GEN4140 = "GEN4140";
            public const string GEN4141 = "GEN4141";
            public const string GEN4142 = "GEN4142";
            public const string GEN4146 = "GEN4146";
            public const string GEN4159 = "GEN4159";
            public const string GEN4161 = "GEN4161";
            public const string GEN4223 = "GEN4223";
            public const string GEN4279 = "GEN4279";
            public const string GEN4282 = "GEN4282";
            public const string GEN4306 = "GEN4306";
            public const string GEN4307 = "GEN4307";
            public const string GEN4311 = "GEN4311";
            public const string GEN4505 = "GEN4505";
            public const string GEN4506 = "GEN4506";
            public const string GEN4510 = "GEN4510";
            public const string PERMITACC02 = "PERMITACC02";
        }

        /// <summary>
        /// A second group of message codes. Only GEN4223 also appears in Messages; GEN4130,
        /// GEN4251, GEN4507 and GEN4508 are declared only here.
        /// </summary>
        public static class ApplicationMessages
        {
            public const string GEN4130 = "GEN4130";
            public const string GEN4223 = "GEN4223";
            public const string GEN4251 = "GEN4251";
            public const string GEN4507 = "GEN4507";
            public const string GEN4508 = "GEN4508";
        }

        /// <summary>Supplement types that an automated issuance may handle.</summary>
        public static class AutomatedIssuance
        {
            /// <summary>
            /// These four codes match IRPFunction without CPR. A check against this group therefore
            /// rejects CPR even though IRPFunction accepts it.
            /// </summary>
            public const string CPT = "CPT";
            public const string HPT = "HPT";
            public const string RPT = "RPT";
            public const string RWC = "RWC";
        }

        /// <summary>IRP function codes of the permit actions (cancel, hold, replace, renew, amend).</summary>
        public static class IRPFunction
        {
            public const string CPR = "CPR";
            public const string CPT = "CPT";
            public const string HPT = "HPT";
            public const string RPT = "RPT";
            public const string RWC = "RWC";
        }

        public static class ExtensionIndicator
        {
            public const string CPR = "CPR";
        }

        /// <summary>Load panel types (property LOAD_PANEL_TYPE).</summary>
        public static class OdowPageSrcEntry
        {
            /// <summary>
            /// The three panel codes differ only in their final digit, so a comparison has to use
            /// the whole string, not a prefix such as "OPT-".
            /// </summary>
            public const string LoadPanel1 = "OPT-1";
            public const string LoadPanel2 = "OPT-2";
            public const string LoadPanel3 = "OPT-3";
        }

        public static class CommonValues
        {
            public const string YES = "Y";
            public const string NO = "N";
        }

        /// <summary>Table action of a transaction log row.</summary>
        public static class D_U_I_FLAG
        {
            public const string DELETE = "D";
            public const string UPDATE = "U";
            public const string INSERT = "I";
        }

        /// <summary>Row image of a transaction log row.</summary>
        public static class AB_FLAG
        {
            public const string BEFORE_UPDATE_OR_INSERT = "B";
            public const string AFTER_UPDATE_OR_INSERT = "A";
        }

        public static class PermitDefinition
        {
            /// <summary>Permit definition property ids.</summary>
            public static class Code
            {
                /// <summary>
                /// A const that takes its value from another constant is fixed when the calling
                /// assembly is compiled. Callers must be rebuilt if PermitDefPropertyID changes,
                /// and the same holds for every alias further down.
                /// </summary>
                public const int PSEC_PAPER_OPTION = PermitDefPropertyID.PRINTING_ON_SECURE_PAPER;
                public const int PSEC_PAPER_FOR_SUPP = PermitDefPropertyID.PRINTING_ON_SECURE_PAPER_FOR_AMENDMENT;
                public const int LOAD_PANEL_TYPE = PermitDefPropertyID.LOAD_PANEL_TYPE;
                /// <summary>
                /// Unlike the three ids above, this one is a literal, so it does not follow
                /// PermitDefPropertyID. It is also higher than 155, the largest OdowSYSCOP value.
                /// </summary>
                public const int EVVIZA_PROJECT = 156;
            }
        }

        public static class CdPermitDefinition
        {
            public const int ISAUTODURATION = PermitDefPropertyID.PERMIT_DURATION_LOGIC;
            /// <summary>
            /// A literal id. With EVVIZA_PROJECT at 156 and ConfigProperties at 158 to 160, the
            /// literal ids in this file run from 156 to 160 without repeats.
            /// </summary>
            public const int RULE_FUNCTION = 157;
        }

        /// <summary>Batch settings kept as permit definition properties.</summary>
        public static class ConfigProperties
        {
            /// <summary>
            /// The three batch ids are consecutive literals starting at 158, and none of them has a
            /// member in OdowSYSCOP.
            /// </summary>
            public const int SingleRun = 158;
            public const int IssueRenewalsAndCorrespondence = 159;
            public const int IssueChildEmploymentCerts = 160;
        }

        public static class PropertyNm
        {
            public const int HTA_WEIGHT_OPTION = PermitDefPropertyID.ALLOW_ENHANCED_WEIGHT;
        }

        public enum OODEFINE
        {
            /// <summary>
            /// This member has the same value as PermitDefinition.Code.LOAD_PANEL_TYPE, so the id
            /// can be passed where an OODEFINE is expected, and casting the member to int gives the
            /// id back.
            /// </summary>
            LOADING_OPTION = PermitDefPropertyID.LOAD_PANEL_TYPE
        }

        /// <summary>Screen ids of the permit pages (special conditions run per screen).</summary>
        public static class ODPermitPageCodes
        {
            /// <summary>
            /// The value comes from PermitDefPropertyID, so this page code and that definition
            /// property share one number.
            /// </summary>
            public const int BILLING = PermitDefPropertyID.BILLING_SCREEN;
        }

        public static class Tablecode
        {
            public const string SINGLE_VEHICLE = "SV";
        }

        public static class SupplementStatus
        {
            public const string OPEN = "O";
        }

        public static class PermitDeliveryType
        {
            /// <summary>
            /// This constant and CommentTypeCodes.PERMIT copy a const from another class, so
            /// DeliveryMethod.MAILED and CommentType.PERMIT_DETAIL must remain const strings or
            /// this file stops compiling.
            /// </summary>
            public const string MAIL = DeliveryMethod.MAILED;
        }

        public static class CommentTypeCodes
        {
            public const string PERMIT = CommentType.PERMIT_DETAIL;
        }

        /// <summary>Page keys that PageControllerForAutomatedRouting redirects to.</summary>
        public static class Pages
        {
            public const string FORWARD_TO_ROUTING_AUTOMATED = "FORWARD_TO_ROUTING_AUTOMATED";
        }

        public static class Permit
        {
            /// <summary>A permit duration that starts with this is a seasonal one.</summary>
            public const string SEASON = "SEASON";
        }
    }
}

/*
 * Groups the string codes, display labels and lookup keys that special-condition and
 * XML-validation rules use, in nested static classes. Most groups are plain constants.
 * ParameterOperator, ParameterJoinOperator, DataTypes, ParameterCategory and ConditionCategory
 * also build, in a static constructor that runs once on first use, a dictionary from code to
 * label. XmlValidation holds enums and XmlCollectionElement, a struct whose aliases share one
 * value so that different names yield one element name. The dictionaries use the default
 * case-sensitive string comparer.
 */
using System.Collections.Generic;

namespace PermitGenUtil.Util
{
    public class SpecConditionConstants
    {
        /// <summary>
        /// Every member is static or nested, so an instance holds nothing.
        /// </summary>
        public SpecConditionConstants()
        {
        }
        /// <summary>
        /// Operator codes are digit strings from 1 to 12; they are not the operators themselves.
        /// </summary>
        public static class ParameterOperator
        {
            public const string Equal = "1";
            public const string GreaterThen = "2";
            public const string LessThen = "3";
            public const string GreaterThenEqual = "4";
            public const string LessThenEqual = "5";
            public const string NotEqual = "6";
            public const string In = "7";
            public const string NotIn = "8";
            public const string Contains = "9";
            public const string NotContains = "10";
            public const string StartsWith = "11";
            public const string EndsWith = "12";

            /// <summary>
            /// Maps a code to its symbol or word. Only Equal through NotEqual, Contains and
            /// NotContains have entries, so In, NotIn, StartsWith and EndsWith throw
            /// KeyNotFoundException through the indexer and need TryGetValue or ContainsKey.
            /// </summary>
            private static readonly Dictionary<string, string> _ParameterOperatorList;
            static ParameterOperator()
            {
                _ParameterOperatorList = new Dictionary<string, string>();
                // Keys are written as literals equal to the constants above, for example 1 is
                // Equal. A duplicate key would make Add throw inside the static constructor, and
                // every later use of the class would then fail with TypeInitializationException.
                _ParameterOperatorList.Add("1", "==");
                _ParameterOperatorList.Add("2", ">");
                _ParameterOperatorList.Add("3", "<");
                _ParameterOperatorList.Add("4", ">=");
                _ParameterOperatorList.Add("5", "<=");
                _ParameterOperatorList.Add("6", "!=");
                _ParameterOperatorList.Add("9", "Contains");
                // NotContains is the string 10; as strings, 10 sorts before 2, so sort codes
                // numerically if order matters.
                _ParameterOperatorList.Add(NotContains, "Not Contains");
               
            }

            /// <summary>
            /// Returns the shared dictionary itself, so an Add or Remove by any caller changes it
            /// for every later reader.
            /// </summary>
            public static Dictionary<string, string> ParameterOperatorList
            {
                get { return _ParameterOperatorList; }
            }
        }

        public static class ParameterJoinOperator
        {
            /// <summary>
            /// Join codes reuse the strings 1 and 2 of ParameterOperator.Equal and GreaterThen, so
            /// a code means nothing without knowing which list it belongs to.
            /// </summary>
            public const string OR = "1";
            public const string AND = "2";

            private static readonly Dictionary<string, string> _ParameterJoinOperator;
            static ParameterJoinOperator()
            {
                _ParameterJoinOperator = new Dictionary<string, string>();
                _ParameterJoinOperator.Add("1", "OR");
                _ParameterJoinOperator.Add("2", "AND");
            }

            /// <summary>
            /// The same shared, modifiable instance as ParameterOperatorList.
            /// </summary>
            public static Dictionary<string, string> ParameterJoinOperatorList
            {
                get { return _ParameterJoinOperator; }
            }
        }

        public static class DataTypes
        {
            public const string SHORT = "SHORT";
            public const string INT = "INT";
            public const string LONG = "LONG";
            public const string DECIMAL = "DECIMAL";
            public const string DOUBLE = "DOUBLE";
            public const string Text = "TEXT";
            public const string BOOLEAN = "BOOLEAN";
            /// <summary>
            /// PARAMETER has no entry in DataTypesList, so looking it up through the indexer
            /// throws.
            /// </summary>
            public const string PARAMETER = "PARAMETER";
            private static readonly Dictionary<string, string> _DataTypesList;
            /// <summary>
            /// Each key is a constant above, and most keys map to themselves.
            /// </summary>
            static DataTypes()
            {
                _DataTypesList = new Dictionary<string, string>();

                _DataTypesList.Add(SHORT, SHORT);
                _DataTypesList.Add(INT, INT);
                _DataTypesList.Add(LONG, LONG);
                _DataTypesList.Add(DECIMAL, DECIMAL);
                _DataTypesList.Add(DOUBLE, DOUBLE);
                // The only entry whose label differs from its key: TEXT maps to STRING.
                _DataTypesList.Add(Text, "STRING");
                _DataTypesList.Add(BOOLEAN, BOOLEAN);
            }

            public static Dictionary<string, string> DataTypesList
            {
                get { return _DataTypesList; }
            }
        }

        public static class ParameterCategory
        {
            /// <summary>
            /// The member holds SC, and the map has just this one category.
            /// </summary>
            public const string SPECIALCONDTION = "SC";
            private static readonly Dictionary<string, string> _ParameterCategoryList;
            static ParameterCategory()
            {
                _ParameterCategoryList = new Dictionary<string, string>();
                _ParameterCategoryList.Add(SPECIALCONDTION, "Special Condition");
            }

            public static Dictionary<string, string> ParameterCategoryList
            {
                get { return _ParameterCategoryList; }
            }
        }

        public static class ConditionCategory
        {
            /// <summary>
            /// Single-letter codes; the map gives the label, for example N gives NON-STANDARD and M
            /// gives AMENDMENT.
            /// </summary>
            public const string STANDARD = "S";
            public const string NONSTANDARD = "N";
            public const string ADHOC = "A";
            public const string AMENDMENT = "M";
            private static readonly Dictionary<string, string> _ConditionCategoryList;
            static ConditionCategory()
            {
                _ConditionCategoryList = new Dictionary<string, string>();
                _ConditionCategoryList.Add(STANDARD, "STANDARD");
                _ConditionCategoryList.Add(NONSTANDARD, "NON-STANDARD");
                _ConditionCategoryList.Add(ADHOC, "AD-HOC");
                _ConditionCategoryList.Add(AMENDMENT, "AMENDMENT");
            }

            public static Dictionary<string, string> ConditionCategoryList
            {
                get { return _ConditionCategoryList; }
            }
        }
        public static class XmlValidation
        {
            
            /// <summary>
            /// Members are numbered 0, 1, 2 and so on in order, so inserting one in the middle
            /// renumbers those after it, and anything storing the number rather than the name would
            /// then read a different member. Names are case-sensitive, so validations and
            /// VALIDATIONONLY are separate members.
            /// </summary>
            public enum ExecutionType
            {
                PROCEED,
                MANUAL,
                LOAD,
                // Execution types the services and screens select rules by.
                validations,
                Rule,
                Value,
                IN_PROGRESS,
                ON_CLICK,
                Q,
                EDIT,
                ENFORCED,
                ExecuteOnApply,
                GRID_EXECUTION,
                LoadChartDriven,
                Logged,
                LogicExe,
                PERMIT,
                PopulateInfo,
                VALIDATIONONLY,
                BefJava,
                DataValidation,
                Normal,
                PREADMIT,
                PrintOO,
                Sequential
            }
            /// <summary>
            /// Strings equal to the names of the first three ExecutionType members; for example,
            /// ExecutionType.PROCEED.ToString() gives PROCEED. Because they are static readonly
            /// rather than const, they cannot serve as case labels or attribute arguments.
            /// </summary>
            public static class ExecutionTypeList
            {
                public static readonly string PROCEED = "PROCEED";
                public static readonly string MANUAL = "MANUAL";
                public static readonly string LOAD = "LOAD";
            }
            public static class ActionType
            {
                /// <summary>
                /// HS and WR equal EditTypes.HARDSTOP and WARNING, and HS is also the name of
                /// Action.HS.
                /// </summary>
                public static readonly string HARDSTOP = "HS";
                public static readonly string WARNING = "WR";
                /// <summary>
                /// FO differs from EditTypes.ForwardToHO, which is FH, so the two cannot be
                /// compared with each other; FI matches EditTypes.ForwardToIssuer.
                /// </summary>
                public static readonly string FORWARD_TO_HO = "FO";
                public static readonly string FORWARD_TO_ISSUER = "FI";
                public static readonly string CONDITION_CHACKING = "CN"; 
            }
            /// <summary>
            /// Inside XmlValidation this name refers to this class, but KeyValuePair with two type
            /// arguments still resolves to the generic collections type because the arity differs.
            /// </summary>
            public static class KeyValuePair
            {
                public static readonly string Add = "add";
                public static readonly string Key = "key";
                public static readonly string Value = "value";
            }
            public static class NameValueCollectionKeys
            {
                /// <summary>
                /// Each value equals its member name, so spelling and case must match exactly.
                /// </summary>
                public static readonly string SingleWithinProvinceDistance = "SingleWithinProvinceDistance";
                public static readonly string SingleBorderCrossingDistance = "SingleBorderCrossingDistance";
                public static readonly string SummerMonths = "SummerMonths";
                public static readonly string SNProvinceDistLTDays = "SNProvinceDistLTDays";
                public static readonly string SNProvinceDistMTDaysSummer = "SNProvinceDistMTDaysSummer";
                public static readonly string SNProvinceDistMTDaysWinter = "SNProvinceDistMTDaysWinter";
                public static readonly string SNBdrCrossDistLTDays = "SNBdrCrossDistLTDays";
                public static readonly string SNBdrCrossDistMTDaysSummer = "SNBdrCrossDistMTDaysSummer";
                public static readonly string SNBdrCrossDistMTDaysWinter = "SNBdrCrossDistMTDaysWinter";
                
            }
            public static class RefCode
            {
                public const string TRANSDOCS = "TRANSDOCS";
                public const string WAIVE_FLAG = "WAIVE_FLAG";
                /// <summary>
                /// This value has spaces, unlike BusinessrefCode.SINGLE_TRIP_SUPERLOAD, whose
                /// ToString() gives SINGLE_TRIP_SUPERLOAD with underscores, so the two strings are
                /// not equal.
                /// </summary>
                public const string SINGLE_TRIP_SUPERLOAD = "SINGLE TRIP SUPERLOAD";
                /// <summary>
                /// PWRUNT equals BusinessrefCode.PWRUNT.ToString().
                /// </summary>
                public const string POWER_UNIT = "PWRUNT";
                public const string BOOM_DOLLY = "BOOM_DOLLY";
                public const string EXTERNAL = "EXTERNAL";
                public const string SVC_AUTH_MVT = "SVC_AUTH_MVT";
                public const string AMND_LISTING = "AMND_LISTING";
                public const string VALIDATEDOC = "VALIDATEDOC";
                public const string NON_TRAILER = "NON_TRAILER";
                public const string REMINDERATTACHMENT = "REMINDERATTACHMENT";
                public const string RENWALATTACHMENT = "RENWALATTACHMENT";

                public const string FLAG = "FLAG";
                
            }
            public static class XMLParameters
            {
                /// <summary>
                /// Values mix upper case with underscores, upper case with spaces, and camel case,
                /// and the member name does not always show which style applies, so compare against
                /// the value.
                /// </summary>
                public const string PRISM_COND_ID = "PRISM_COND_ID";
                public const string ISINTERNAL = "IsInternal";

                public const string XML_MAX_WIDTH = "XML_MAX_WIDTH";
                public const string NO_OF_AXLE = "NO_OF_AXLE";
                public const string NO_OF_AXLE_PER_VEHICLE = "NO_OF_AXLE_PER_VEHICLE";
                public const string NormalPvmntFactor = "NormalPvmntFactor";
                public const string NormalBridgeFactor = "NormalBridgeFactor";
                public const string NormalGroupRatio = "NormalGroupRatio";
                public const string NO_OF_AXLE_PER_GROUP = "NO_OF_AXLE_PER_GROUP";
                public const string HTA_WIDTH = "HTA_WIDTH";
                public const string HTA_HEIGHT = "HTA_HEIGHT";
                public const string AGVWR = "AGVWR";
                public const string OVER_ALL_HEIGHT_MINUS_LOAD_HEIGHT=
                                                "OVER ALL HEIGHT MINUS LOAD HEIGHT";
                public const string GENSVC_PERMIT_NAME = "GENSVC_PERMIT_NAME";
                /// <summary>
                /// OVERALL HEIGHT here has no space inside OVERALL, while
                /// RuleStaticParameters.OVER_ALL_HEIGHT holds OVER ALL HEIGHT; they are different
                /// keys.
                /// </summary>
                public const string OVERALL_HEIGHT = "OVERALL HEIGHT";
                public const string OVERALL_WIDTH = "OVERALL WIDTH";
                public const string EQUIPTYPE = "EQUIPTYPE";
                
                public const string ETR = "ETR";
                
                public const string ACCOUNT_TYPE = "ACCOUNT TYPE";
                public const string WEIGHT_STANDARD_ANNUAL = "WeightStandardAnnual";
                public const string WEIGHT_ENHANCED_ANNUAL = "WeightEnhancedAnnual";
                public const string WEIGHT_SPECIAL = "WeightSpecial";
                public const string WEIGHT_HTA = "WeightHTA";
                public const string REAR_OVERHANG = "REAR OVERHANG";
                public const string OVERALL_LENGTH = "OVERALL LENGTH";
                public const string IDENTICAL_PERMITS = "IDENTICAL_PERMITS";
                public const string WITHIN_GTA_F = "WITHIN_GTA_F";
                public const string LOAD_DESC = "LOAD_DESC";
                public const string HTA_LENGTH ="HTA_LENGTH";
                public const string TOTAL_REQUESTED_WEIGHT = "TOTAL REQUESTED WEIGHT";
                public const string WEIGHT_TYPE = "WEIGHT TYPE";
                public const string EXEMPTION_FLAG = "EXEMPTION FLAG";
                public const string NSC_NO = "NSC NO";
                public const string PARENT_RIN_IND = "PARENT RIN IND";
                public const string EXTERNAL_USER = "EXTERNAL USER";
                public const string HTA_WEIGHT = "HTA_WEIGHT";
                public const string SHOULD_VALIDATE = "SHOULD VALIDATE";
                public const string SEASONAL_TOTAL_REQUESTED_WEIGHT = "SEASONAL TOTAL REQUESTED WEIGHT";
                public const string AXLE_WEIGHT = "AXLE WEIGHT";
                public const string REDUCED_LOAD_RESTRICTION_AXLE_WEIGHT = "REDUCED LOAD RESTRICTION AXLE WEIGHT";
                public const string VCE_WEIGHT_TYPE = "VCE WEIGHT TYPE";
                public const string IS_REDUCED_LOAD_RESTRICTION = "IS REDUCED LOAD RESTRICTION";
                /// <summary>
                /// IS VCE USED has spaces here, unlike RuleStaticParameters.IS_VCE_USED, which
                /// holds IS_VCE_USED.
                /// </summary>
                public const string IS_VCE_USED = "IS VCE USED";
                public const string IS_EXCEPTIONAL_LOAD_SELECTED = "IS EXCEPTIONAL LOAD SELECTED";
                public const string HTA_LENGTH_SINGLE_OPERATE = "HTA_LENGTH_SINGLE_OPERATE";
                /// <summary>
                /// ETR_407_F keeps its underscores here but is ETR 407 in RuleStaticParameters.
                /// </summary>
                public const string ETR_407_F = "ETR_407_F";
                /// <summary>
                /// OVERALLLENGTH and OVERALLWIDTH are camel-case keys, separate from OVERALL_LENGTH
                /// and OVERALL_WIDTH, which use spaces; LDWEIGTH holds LdWeigth as written.
                /// </summary>
                public const string OVERALLLENGTH = "OverAllLength";
                public const string OVERALLWIDTH = "OverAllWidth";
                public const string LDWEIGTH = "LdWeigth";

                public const string LOADCATEGORY = "LoadCategory";
                public const string LOAD_CATEGORY_DESC_E = "LOAD_CATEGORY_DESC_E";
                public const string LOAD_SUB_CATEGORY = "LoadSubCategory";
                public const string LOAD_SUB_CATEGORY_DESC_E = "LOAD_SUB_CATEGORY_DESC_E";
                public const string LOAD_TYPE = "LoadType";
                public const string LOAD_TYPE_DESC_E = "LOAD_TYPE_DESC_E";
                public const string LOAD_TYPE_OTHER = "LOAD_TYPE_OTHER";
                public const string EQUIPMENT_TYPE = "EquipmentType";
                public const string EQUIPMENT_TYPE_DESC_E = "EQUIPMENT_TYPE_DESC_E";
                public const string EQUIPMENT_TYPE_OTHER = "EQUIPMENT_TYPE_OTHER";
                public const string POSTAL_CODE = "POSTAL_CODE";
                public const string ROUTE_DESTINATION = "ROUTE_DESTINATION";
                public const string ROUTE_ORIGIN = "ROUTE_ORIGIN";
                public const string ROUTING_DETAILS = "ROUTING_DETAILS";

                public const string NbrOfTires       = "NbrOfTires";
                public const string MfgRating        = "MfgRating";
                public const string TireWidth        = "TireWidth";
                public const string TireRating       = "TireRating";
                public const string ReqWgtPerAxle    = "ReqWgtPerAxle";
                public const string ReducedLoadPerAxle    = "ReducedLoadPerAxle";
                public const string ExceptionalLoadPerAxle = "ExceptionalLoadPerAxle";
                public const string InterAxleSpacing = "InterAxleSpacing";
                /// <summary>
                /// RearOverhang is separate from REAR_OVERHANG above, which holds REAR OVERHANG.
                /// </summary>
                public const string RearOverhang     = "RearOverhang";
                public const string IsSuperload      = "IsSuperload";
                public const string IsAxleTireWeightLogic = "IsAxleTireWeightLogic";
            }

            /// <summary>
            /// Collection element names. ToString() of a member gives the element name. The
            /// services and screens name the same collection in several ways (for example Edit,
            /// BusRulevalidation and OVER_ALL_HEIGHT are all the edit rules); every name of one
            /// collection is the same value and gives the same element name, which an enum with
            /// repeated values would not. A cast from int gives the collection at that position.
            /// </summary>
            public struct XmlCollectionElement : System.IEquatable<XmlCollectionElement>
            {
                /// <summary>
                /// Indexed by value: position n names the collection whose field below is built
                /// with n. A new collection needs its name appended here and a field with the next
                /// number.
                /// </summary>
                private static readonly string[] ElementNames =
                {
                    "XMLEditBusinessRuleVOElementCollection",
                    "XMLCondBussinessRuleVOElementCollection",
                    "XMLDocBussinessRuleVOElementCollection",
                    "XMLHolyBussinessRuleVOElementCollection",
                    "XMLGenericBussinessRuleVOElementCollection",
                    "XMLAttachmentBussinessRuleVOElementCollection",
                    "NameValueCollection",
                    "Report"
                };

                /// <summary>
                /// The only state; equality, hashing and the int cast all use it, and
                /// default(XmlCollectionElement) holds 0, the edit-rule collection.
                /// </summary>
                private readonly int value;

                private XmlCollectionElement(int value)
                {
                    this.value = value;
                }

                /// <summary>
                /// Static readonly fields initialise in the order written, so these eight must stay
                /// above the aliases. An alias moved above its target would copy the default value
                /// 0 and name the edit-rule collection.
                /// </summary>
                public static readonly XmlCollectionElement XMLEditBusinessRuleVOElementCollection = new XmlCollectionElement(0);
                public static readonly XmlCollectionElement XMLCondBussinessRuleVOElementCollection = new XmlCollectionElement(1);
                public static readonly XmlCollectionElement XMLDocBussinessRuleVOElementCollection = new XmlCollectionElement(2);
                public static readonly XmlCollectionElement XMLHolyBussinessRuleVOElementCollection = new XmlCollectionElement(3);
                public static readonly XmlCollectionElement XMLGenericBussinessRuleVOElementCollection = new XmlCollectionElement(4);
                public static readonly XmlCollectionElement XMLAttachmentBussinessRuleVOElementCollection = new XmlCollectionElement(5);
                public static readonly XmlCollectionElement NameValueCollection = new XmlCollectionElement(6);
                public static readonly XmlCollectionElement Report = new XmlCollectionElement(7);

                // Edit rules (read as XMLEditBusinessRuleVO).
                public static readonly XmlCollectionElement Edit = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement BusRulevalidation = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement OVER_ALL_HEIGHT = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement Ruleset = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement ruleSet = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement VEHICLE = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement Validation = XMLEditBusinessRuleVOElementCollection;
                public static readonly XmlCollectionElement XML_VALIDATION_RULE = XMLEditBusinessRuleVOElementCollection;
                // Condition rules (XMLCondBussinessRuleVO).
                public static readonly XmlCollectionElement Conditional = XMLCondBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement CONDITIONS = XMLCondBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement ColA = XMLCondBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement xml_rules = XMLCondBussinessRuleVOElementCollection;
                // Document rules (XMLDocBussinessRuleVO).
                public static readonly XmlCollectionElement DCM = XMLDocBussinessRuleVOElementCollection;
                // Holiday rules (XMLHolyBussinessRuleVO).
                public static readonly XmlCollectionElement HOLIDAY_BUSSINESS_RULES = XMLHolyBussinessRuleVOElementCollection;
                // Generic rules (XMLGenericBussinessRuleVO).
                public static readonly XmlCollectionElement Business = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement Issuance = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement LD_Dim = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement PERMIT_COMMON_TYPE = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement PERMIT_TAG_VALIDATION = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement PermitWarning = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement RuleSetList = XMLGenericBussinessRuleVOElementCollection;
                public static readonly XmlCollectionElement SPECIALCONDITION = XMLGenericBussinessRuleVOElementCollection;
                // Attachment rules (XMLAttachmentBussinessRuleVO).
                public static readonly XmlCollectionElement AttachmentBusinessRule = XMLAttachmentBussinessRuleVOElementCollection;
                /// <summary>
                /// Differs from NameValueCollection only in case and holds the same value, so both
                /// give the element name NameValueCollection.
                /// </summary>
                public static readonly XmlCollectionElement nameValueCollection = NameValueCollection;

                /// <summary>
                /// Accepts any int, not only 0 to 7; an out-of-range value is kept and prints as
                /// the number.
                /// </summary>
                public static explicit operator XmlCollectionElement(int value)
                {
                    return new XmlCollectionElement(value);
                }

                /// <summary>
                /// Gives the stored number, which indexes ElementNames when it is in range.
                /// </summary>
                public static explicit operator int(XmlCollectionElement element)
                {
                    return element.value;
                }

                /// <summary>
                /// Compares numbers only, so every alias equals its target: Edit ==
                /// BusRulevalidation is true.
                /// </summary>
                public static bool operator ==(XmlCollectionElement left, XmlCollectionElement right)
                {
                    return left.value == right.value;
                }

                public static bool operator !=(XmlCollectionElement left, XmlCollectionElement right)
                {
                    return left.value != right.value;
                }

                public bool Equals(XmlCollectionElement other)
                {
                    return value == other.value;
                }

                /// <summary>
                /// Null or any other type gives false.
                /// </summary>
                public override bool Equals(object obj)
                {
                    return obj is XmlCollectionElement && Equals((XmlCollectionElement)obj);
                }

                /// <summary>
                /// Returns the value itself, consistent with Equals, so equal elements hash alike.
                /// </summary>
                public override int GetHashCode()
                {
                    return value;
                }

                public override string ToString()
                {
                    // Example: Edit and Ruleset both give XMLEditBusinessRuleVOElementCollection,
                    // while (XmlCollectionElement)9 gives 9 and -1 gives -1.
                    return value >= 0 && value < ElementNames.Length ? ElementNames[value] : value.ToString();
                }
            }

            /// <summary>
            /// Action codes of a rule's ActionList, compared through ToString().
            /// </summary>
            public enum Action
            {
                /// <summary>
                /// HS is 0, and its name equals ActionType.HARDSTOP and EditTypes.HARDSTOP.
                /// </summary>
                HS
            }

            /// <summary>
            /// RefCode attribute values of grid rules, compared upper-cased through ToString().
            /// </summary>
            public enum BusinessrefCode
            {
                PWRUNT,
                SINGLE_TRIP_SUPERLOAD
            }

            /// <summary>
            /// Ids (XMLValCommonVO Id) of the ON_CLICK edit rules that check the load panel's
            /// height, width and length. The validation XML is not in the code, so the numbers are
            /// the order of the members (guess); 0 is left out because id 0 selects every rule.
            /// </summary>
            public enum ConditionElementType
            {
                /// <summary>
                /// Explicit values keep each id fixed if members are reordered; a new member needs
                /// a number not yet used.
                /// </summary>
                MAX_HEIGHT = 1,
                MAX_HEIGHT_ENH = 2,
                OVERALLHIEIGHT = 3,
                OVERALLWIDTH = 4,
                OVERALL_HEIGHT_PR = 5,
                OVERALL_LENGTH_PR = 6,
                OVERLENGTH = 7
            }
        }

        public static class AlwaysInclude
        {
            /// <summary>
            /// Y and N flags, the same pair as ManualEdit.
            /// </summary>
            public const string YES = "Y";
            public const string NO = "N";
        }
        public static class EditTypes
        {
            /// <summary>
            /// HS, WR and FI are shared with XmlValidation.ActionType, while OR and FH appear only
            /// here and FO and CN only there.
            /// </summary>
            public const string HARDSTOP = "HS";
            public const string WARNING = "WR" ;
            public const string OVERRIDABLE = "OR";
            public const string ForwardToHO = "FH";
            public const string ForwardToIssuer = "FI";
        }
        public static class ManualEdit
        {
            public const string YES = "Y";
            public const string NO = "N";
        }
        public static class ParameterType
        {
            /// <summary>
            /// StaticField and SpecialField reuse the strings 1 and 2, like the operator and join
            /// codes.
            /// </summary>
            public const string StaticField = "1";
            public const string SpecialField = "2";
        }

        public static class RuleStaticParameters
        {
            /// <summary>
            /// Keys are exact strings, including spaces and case. Some match XMLParameters keys and
            /// some do not: REAR OVERHANG, AXLE WEIGHT and VCE WEIGHT TYPE are the same in both,
            /// while IS_VCE_USED and ETR 407 are not.
            /// </summary>
            public const string TOTAL_WEIGHT_REQUESTED = "TOTAL WEIGHT REQUESTED";
            public const string TOTAL_WEIGHT_REQUESTED_REDUCED = "TOTAL WEIGHT REQUESTED REDUCED";
            public const string SPECIAL_WEIGHT_REQUESTED = "SPECIAL WEIGHT REQUESTED";
            public const string VEHICLE_LENGTH = "VEHICLE LENGTH";
            public const string LOAD_LENGTH = "LOAD LENGTH";
            public const string OVER_ALL_LENGTH = "OVER ALL LENGTH";
            public const string TRAILER_LENGTH = "TRAILER LENGTH";
            public const string TRAILER_WIDTH = "TRAILER WIDTH";
            public const string LOAD_WIDTH = "LOAD WIDTH";
            public const string OVER_ALL_WIDTH = "OVER ALL WIDTH";
            public const string LOAD_HEIGHT = "LOAD HEIGHT";
            public const string OVER_ALL_HEIGHT = "OVER ALL HEIGHT";
            /// <summary>
            /// The apostrophe is the typographic ’ character, not the ASCII one, so a key typed
            /// with ' does not match.
            /// </summary>
            public const string MANUFACTURERS_RATED_CAPACITY_OF_TRAILER = "MANUFACTURER’S RATED CAPACITY OF TRAILER";
            public const string LOAD_WEIGHT = "LOAD WEIGHT";
            public const string REAR_OVERHANG = "REAR OVERHANG";
            public const string WEEKEND_TRAVEL_REQUESTED = "WEEKEND TRAVEL REQUESTED";
            public const string REGISTERED_GROSS_VEHICLE_WEIGHT = "REGISTERED GROSS VEHICLE WEIGHT";
            public const string ELRERIA_CARRIER = "ELRERIA CARRIER";
            /// <summary>
            /// Member names and values differ in places: IrpApportionedCabcardF holds IS ELRERIA
            /// IRP APPORTIONED CABCARD, and PERMIT_EFFECTIVE_DATE holds EFFECTIVE DATE, so search
            /// by value when tracing a key.
            /// </summary>
            public const string IrpApportionedCabcardF = "IS ELRERIA IRP APPORTIONED CABCARD";
            public const string DisassembleLoadF = "DisassembleLoadF";
            public const string PermitName = "PERMIT NAME";
            public const string GROSS_WEIGHT_HTA_F = "GROSS WEIGHT WITHIN HTA";
            public const string ETR_407_F = "ETR 407";
            public const string MaxHeight = "MaxHeight";
            public const string LOAD_DESCRIPTION = "LOAD DESCRIPTION";
            public const string BOOM_SCOPED = "BOOM SCOPED";
            public const string TRANSPONDER = "TRANSPONDER";
            public const string TRUCK_PLATE = "TRUCK PLATE";
            public const string TRAILER_PLATE = "TRAILER PLATE";
            public const string ROUTE_STATUS = "ROUTE STATUS";
            public const string ISWEEKEND_ORHOLIDAY = "ISWEEKEND ORHOLIDAY";
            public const string PERMIT_EFFECTIVE_DATE = "EFFECTIVE DATE";
            public const string BILINGUAL_PERMIT_F = "BILINGUAL_F";
            public const string TRAILER_TYPE = "TRAILER TYPE";
            public const string LEGAL_NAME = "LEGAL NAME";
            public const string ISWEEKEND = "ISWEEKEND";
            public const string IS_TRAILER_EXIST = "IS_TRAILER_EXIST";
            public const string DUMMY = "DUMMY";
            public const string VCE_FILE_NBR = "VCE_FILE_NBR";
            public const string VCE_WEIGHT_TYPE = "VCE WEIGHT TYPE";
            public const string AXLE_WEIGHT = "AXLE WEIGHT";
            public const string NBR_OF_ARTICLE = "NBR_OF_ARTICLE";
            public const string IS_VCE_USED = "IS_VCE_USED";
            public const string NBR_OF_RESTRICTION_PAGES = "NBR_OF_RESTRICTION_PAGES";
            public const string IS_ELIGIBLE_FOR_WEEKEND_TRAVEL = "IS_ELIGIBLE_FOR_WEEKEND_TRAVEL";
            public const string NO_OF_TIRES_PER_AXLE = "NO. OF TIRES PER AXLE";
            public const string TIRE_RATING = "TIRE RATING";
            public const string NORMAL_LOAD = "NORMAL LOAD";
            public const string EXCEPTIONAL_LOAD = "EXCEPTIONAL LOAD";

            public const string VIN_MODEL_YEAR = "VIN MODEL YEAR";
            public const string IS_EXTERNAL = "IS_EXTERNAL";
            public const string PER_VARIANCE_RULE = "PER_VARIANCE_RULE";
            public const string IS_VCE_SELECTED = "IS_VCE_SELECTED";
            public const string IS_CMV = "IS_CMV";
            public const string FITS_WITHIN_WIDTH_LMT = "FITS_WITHIN_WIDTH_LMT";
            public const string TIRE_WIDTH = "TIRE_WIDTH";
            public const string PER_AXLE_WEIGHT = "PER_AXLE_WEIGHT";

                
        }
        public static class Status
        {
            /// <summary>
            /// Single letters A and D.
            /// </summary>
            public const string Active = "A";
            public const string Deactive = "D";
        }
    }
}

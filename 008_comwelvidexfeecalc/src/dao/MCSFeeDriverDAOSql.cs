using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.dto.mcs;
using com.welvidex.feecalc.util;
using System;
using System.Data.SqlClient;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.audit;

namespace com.welvidex.feecalc.dao
{
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// One logger is shared by every instance, and it is named after this type.
        /// </summary>
        private static readonly ILog logger = LogManager.getLogger(typeof(MCSFeeDriverDAOSql));

        /// <summary>
        /// This is a single static slot shared across the whole process. It starts as null.
        /// </summary>
        private static MCSFeeDriverDAOSql dao = null;

        /// <summary>
        /// Each string below is a lookup key for a stored query. The string value is what gets
        /// matched, not the field name. A field can be renamed freely, but any change to a value
        /// must also be made wherever that query is stored.
        /// </summary>
        private static String INSERTVEHICLEBASEFEE = "INSERT_VEHICLEBASEFEE";

        private static String FLEET_FEE_INFO = "FLEET_FEE_INFO";

        /// <summary>
        /// Protected keys are visible to subclasses. Changing the access level or the value affects
        /// every derived class that reads them.
        /// </summary>
        protected static String OLD_FLEET_INFO_CHC = "OLD_FLEET_INFO_CHC";

        protected static String WEIGHT_GROUP_INFO = "WEIGHT_GROUP_INFO";

        protected static String OLD_WEIGHT_GROUP_INFO_AUDIT = "OLD_WEIGHT_GROUP_INFO_AUDIT";

        private static String JURISDICTION_FEE_INFO = "JURISDICTION_FEE_INFO";

        private static String ADJ_JURISDICTION_FEE_INFO = "ADJ_JURISDICTION_FEE_INFO";

        protected static String VEHICLE_FEE_INFO = "VEHICLE_FEE_INFO";

        private static String VEHICLE_INFO = "VEHICLE_INFO";

        private static String ADJ_VEHICLE_INFO = "ADJ_VEHICLE_INFO";

        private static String FTF_VEHICLE_INFO = "FTF_VEHICLE_INFO";

        private static String CHC_VEHICLE_INFO = "CHC_VEHICLE_INFO";

        private static String AMF_OLD_VEHICLE_INFO = "AMF_OLD_VEHICLE_INFO";

        private static String ADX_OLD_VEHICLE_INFO = "ADX_OLD_VEHICLE_INFO";

        private static String OLD_FLEET_FEE_INFO = "OLD_FLEET_FEE_INFO";

        private static String OLD_WEIGHT_GROUP_NBR = "OLD_WEIGHT_GROUP_NBR";

        private static String OLD_SUP_EFFDT_FOR_WGTCHG = "OLD_SUP_EFFDT_FOR_WGTCHG";

        protected static String OLD_WEIGHT_GROUP_FOR_WGTCHG = "OLD_WEIGHT_GROUP_FOR_WGTCHG";

        private static String SUP_TYPE_GETINFO = "SUP_TYPE_GETINFO";

        private static String GETHANDCALC_INFO = "GETHANDCALC_INFO";

        private static String GETHNDCLCJVINFO = "GETHNDCLCJVINFO";

        private static String INSERTHANDCALC = "INSERTHNDCLC";

        private static String GetStaggeredInfo = "GetStaggeredInfo";

        private static String GetStaggeredInfoForKgs = "GetStaggeredInfoForKgs";

        private static String GetStaggeredFeeChangeDate = "GetStaggeredFeeChangeDate";

        private static String COFACPRICEQUERY = "COFACPRICEQUERY";

        private static String NVFACPRICEQUERY = "NVFACPRICEQUERY";

        protected static String INSERTVEHICLEFEE = "INSERT_VEHICLEFEE";

        private static String INSERT_VEH_SUPPFEE = "INSERT_VEH_SUPPFEE";

        private static String GET_EXCHANGE_RATE = "GET_EXCHANGE_RATE";

        private static String INSERT_ERROR_AUDIT_CREDIT = "INSERT_ERROR_AUDIT_CREDIT";

        private static String E_GET_SUPPLEMENT_lIST = "E_GET_SUPPLEMENT_lIST";

        private static String EU_GET_VEHICLE_lIST = "EU_GET_VEHICLE_lIST";

        /// <summary>
        /// The value here is shorter than the field name ("VEH" in place of "VEHICLE"). Code that
        /// uses the field is unaffected, but a search by field name will not find the stored key.
        /// </summary>
        private static String E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED = "E_TRANSFER_VEH_FEE_WHEN_JUR_DELETED";

        /// <summary>
        /// The value is spelled differently from the field name. Lookups match the value exactly,
        /// so it must not be "corrected" here unless the stored key is changed too.
        /// </summary>
        private static String E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF = "E_TRANFER_VEH_FEE_WHEN_VEH_AXF";

        /// <summary>
        /// The value differs in spelling from the field name. Keep it as it is unless the stored
        /// key is changed as well.
        /// </summary>
        private static String EU_TRNASFER_VEHICLE_FEE = "EU_TRANSFER_VEHICLE_FEE";

        private static string E_GET_FEE_RETURN_SC1 = "E_GET_FEE_RETURN_SC1";

        private static String OLD_SUP_EFFDT_FOR_ADX = "OLD_SUP_EFFDT_FOR_ADX";

        private static String E_OLD_SUP_EFFDT_FOR_ADX = "E_OLD_SUP_EFFDT_FOR_ADX";

        private static String E_OLD_SUP_EFFDT_FOR_ADX_ORI = "E_OLD_SUP_EFFDT_FOR_ADX_ORI";

        private static String E_DETERMINE_SUP_TYPE = "E_DETERMINE_SUP_TYPE";

        private static String E_GET_AUDIT_REFUND_INDICATOR = "E_GET_AUDIT_REFUND_INDICATOR";

        private static String INSERT_ERROR_AUDIT_CREDIT_REFUND = "INSERT_ERROR_AUDIT_REFUND";

        private static String GET_PAYMENT_TYPE = "GET_PAYMENT_TYPE";

        private static String GET_REFUND_DATE = "GET_REFUND_DATE";

        /// <summary>
        /// The E_-prefixed keys each name a separate query from their unprefixed counterparts.
        /// Editing one key does not change the other, so changes to shared logic must be made on
        /// both sides.
        /// </summary>
        private static String E_FLEET_FEE_INFO = "E_FLEET_FEE_INFO";

        private static String E_FLEET_FEE_INFO_CHC = "E_FLEET_FEE_INFO_CHC";

        protected static String E_OLD_FLEET_INFO_CHC = "E_OLD_FLEET_INFO_CHC";

        private static String E_ADJ_JURISDICTION_FEE_INFO = "E_ADJ_JURISDICTION_FEE_INFO";

        private static String E_JURISDICTION_FEE_INFO = "E_JURISDICTION_FEE_INFO";

        private static String E_JURISDICTION_FEE_INFO_OLD = "E_JURISDICTION_FEE_INFO_OLD";

        private static String E_OLD_FLEET_FEE_INFO = "E_OLD_FLEET_FEE_INFO";

        private static String E_ADJ_VEHICLE_INFO = "E_ADJ_VEHICLE_INFO";

        private static String E_CHC_VEHICLE_INFO = "E_CHC_VEHICLE_INFO";

        private static String E_VEHICLE_INFO = "E_VEHICLE_INFO";

        protected static String E_VEHICLE_FEE_INFO = "E_VEHICLE_FEE_INFO";

        private static String E_OLD_SUP_EFFDT_FOR_WGTCHG = "E_OLD_SUP_EFFDT_FOR_WGTCHG";

        private static String E_AMF_OLD_VEHICLE_INFO = "E_AMF_OLD_VEHICLE_INFO";

        private static String E_AMF_OLD_VEHICLE_INFO_AUDIT = "E_AMF_OLD_VEHICLE_INFO_AUDIT";

        private static String E_ADX_OLD_VEHICLE_INFO = "E_ADX_OLD_VEHICLE_INFO";

        protected static String E_OLD_WEIGHT_GROUP_INFO_AUDIT = "E_OLD_WEIGHT_GROUP_INFO_AUDIT";

        protected static String E_WEIGHT_GROUP_INFO = "E_WEIGHT_GROUP_INFO";

        protected static String E_OLD_WEIGHT_GROUP_FOR_WGTCHG = "E_OLD_WEIGHT_GROUP_FOR_WGTCHG";

        private static String E_INSERTVEHICLE_ERR_CORRECTION_FEE = "E_INSERTVEHICLE_ERR_CORRECTION_FEE";

        private static String E_FTF_VEHICLE_INFO = "E_FTF_VEHICLE_INFO";

        private static String E_OLD_WEIGHT_GROUP_NBR = "E_OLD_WEIGHT_GROUP_NBR";

        private static String E_SUP_TYPE_GETINFO = "E_SUP_TYPE_GETINFO";

        private static string IS_SECOND_HALF_EXIST = "IS_SECOND_HALF_EXIST";

        private static string GET_SUPP_EFF_DT_WHEN_ADDED = "GET_SUPP_EFF_DT_WHEN_ADDED";

        private static string E_GET_SUPP_EFF_DT_WHEN_ADDED = "E_GET_SUPP_EFF_DT_WHEN_ADDED";

        private static String INSERT_VEH_SUPPFEE_E = "INSERT_VEH_SUPPFEE_E";

        /// <summary>
        /// This key is camel-case, unlike most of the others. Lookups use the exact text, so any
        /// case-sensitive matching depends on this spelling.
        /// </summary>
        private static string SQL_GET_COR_ORI_VEH_SPECIAL_FEES = "sqlGetCorOriVehSpecialFees";

        /// <summary>
        /// The value keeps the same spelling as the field name. It does not follow the spelling of
        /// the value of EU_TRNASFER_VEHICLE_FEE, so the two must not be aligned by pattern.
        /// </summary>
        private static string EU_TRNASFER_VEHICLE_SPECIAL_FEE = "EU_TRNASFER_VEHICLE_SPECIAL_FEE";

        //Interest
        private static string GET_INTEREST_RETE = "GET_INTEREST_RATE";
        /// <summary>
        /// These keys cover interest and penalty records, admin fees and trailer bill receipt
        /// dates. The GET_ and SET_ prefixes are part of each stored key's text.
        /// </summary>
        private static string GET_VEH_INTEREST_RECORD = "GET_VEH_INTEREST_RECORD";
        private static string SET_VEH_INTEREST_RECORD = "SET_VEH_INTEREST_RECORD";
        private static string SET_VEH_PENALTY_RECORD = "SET_VEH_PENALTY_RECORD";
        private static string GET_ADMIN_FEE_PENALTY_RECORD = "GET_ADMIN_FEE_PENALTY_RECORD";
        private static string GET_ADMIN_FEE = "GET_ADMIN_FEE";
        private static string SET_TRAILER_BILL_RECEIPT_DATE = "SET_TRAILER_BILL_RECEIPT_DATE";

        private static String INSERTVEHICLESPECIALFEE = "INSERTVEHICLESPECIALFEE";

        private static String E_INSERTVEHICLESPECIALFEE = "E_INSERTVEHICLESPECIALFEE";

        private static string SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = "SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES";

        private static string SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = "SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES";

        private static string SQL_GET_COR_VEH_SPECIAL_FEES_COUNT = "SQL_GET_COR_VEH_SPECIAL_FEES_COUNT";

        private static string SQL_IS_VEHICLE_DELETED_IN_BASE_SUP = "SQL_IS_VEHICLE_DELETED_IN_BASE_SUP";
        /// <summary>
        /// The two deleted-vehicle checks use different keys with different casing, so each one is
        /// looked up on its own.
        /// </summary>
        private static string SQL_IS_VEHICLE_DELETED = "sqlIsVehicleDeleted";

        private static string SQL_GET_ALL_FEE_CALCC = "SQL_GET_ALL_FEE_CALCC";

        private static String SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE = "SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE";
        private static string FETCH_FLEET_SQL_PREVIOUS_YEAR = "FETCH_FLEET_SQL_PREVIOUS_YEAR";

        /// <summary>
        /// This field is never reassigned in this file. Like the other fields, though, it is not
        /// readonly, so any code in this partial class could change the key.
        /// </summary>
        private static string FETCH_DTO_FOR_RENEWAL = "FETCH_DTO_FOR_RENEWAL";  


    }
}

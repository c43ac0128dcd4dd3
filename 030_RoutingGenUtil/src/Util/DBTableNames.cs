/*
 * Table name strings collected as static fields of one class, grouped by prefix such as MCS_IF_,
 * MCS_IR_ and MCS_PERMIT_. Callers refer to a field instead of typing the string. For most entries
 * the field name and the value match, but some differ, and the value is what a caller gets. The
 * fields are public static and neither const nor readonly, so any code can reassign one at runtime
 * and every later reader sees the new string.
 */
using System;

namespace RoutingGenUtil.Util
{
    /// <summary>
    /// Every member is static; the empty public constructor only allows instances, which carry
    /// nothing since there are no instance members.
    /// </summary>
    public class DBTableNames
    {
        public DBTableNames()
        {
        }
        public static String MCS_FL_ADDRESS = "MCS_FL_ADDRESS";
        public static String MCS_IR_FL = "MCS_IR_FL";
        public static String MCS_IR_VEH = "MCS_IR_VEH";
        public static String MCS_IR_REG = "MCS_IR_REG";
        /// <summary>
        /// The field name ends in SUPP, but the value ends in SUP.
        /// </summary>
        public static String MCS_IR_VEH_SUPP = "MCS_IR_VEH_SUP";
        public static String MCS_IF_FL = "MCS_IF_FL";
        public static String MCS_IF_SUP = "MCS_IF_SUP";
        public static String MCS_IF_REPORT = "MCS_IF_REPORT";
        public static String MCS_IF_REPORT_ADDRESS_XREF = "MCS_IF_REPORT_ADDRESS_XREF";
        public static String MCS_IF_SUP_FEE = "MCS_IF_SUP_FEE";
        public static String MCS_IF_FL_HIST = "MCS_IF_FL_HIST";
        public static String MCS_IF_CLIENT = "MCS_IF_CLIENT";
        public static String MCS_IF_OWNERS = "MCS_IF_OWNERS";
        public static String MCS_IF_CLIENT_OWNERS = "MCS_IF_CLIENT_OWNERS";
        public static String MCS_IF_TAX_RETURN_FEES = "MCS_IF_TAX_RETURN_FEES";
        public static String MCS_IF_TAX_RETURN_STATUS = "MCS_IF_TAX_RETURN_STATUS";
        public static String MCS_IF_TAX_RETURN_STATUS_HIST = "MCS_IF_TAX_RETURN_STATUS_HIST";
        public static String MCS_IF_TAX_RETURN_JUR = "MCS_IF_TAX_RETURN_JUR";
        public static String MCS_IF_TAX_RETURN = "MCS_IF_TAX_RETURN";
        public static String MCS_IF_PERMIT = "MCS_IF_PERMIT";
        public static String MCS_IF_SUP_REPRINT = "MCS_IF_SUP_REPRINT";
        public static String MCS_IF_TAX_RETURN_AUDIT = "MCS_IF_TAX_RETURN_AUDIT";
        public static String MCS_IR_CLIENT = "MCS_IR_CLIENT";
        /// <summary>
        /// The field name ends in MI, while the value ends in MLG.
        /// </summary>
        public static String MCS_IR_MI = "MCS_IR_MLG";
        /// <summary>
        /// MCS_PAYMENT holds MCS_PAYMENT, while MCS_IR_PAY further down holds the different string
        /// MCS_PAY.
        /// </summary>
        public static String MCS_PAYMENT = "MCS_PAYMENT";
        /// <summary>
        /// MCS_ADDRESS holds MCS_FL_ADDR, a different string from MCS_FL_ADDRESS above and from
        /// MCS_CLIENT_ADDR below.
        /// </summary>
        public static String MCS_ADDRESS = "MCS_FL_ADDR";


        public static String MCS_PERMIT_CLIENT = "MCS_PERMIT_CLIENT";
        public static String MCS_PERMIT_CLIENT_HISTORY = "MCS_PERMIT_CLIENT_HISTORY";
        public static String MCS_PERMIT_CLIENT_ADDR = "MCS_PERMIT_CLIENT_ADDR";
        public static String MCS_PERMIT_REPORT = "MCS_PERMIT_REPORT";
        public static String MCS_PERMIT_BUS_CLIENT = "MCS_PERMIT_BUS_CLIENT";
        public static String MCS_PERMIT_ODOW = "MCS_PERMIT_ODOW";
        public static String MCS_PERMIT_ODOW_SUP = "MCS_PERMIT_ODOW_SUP";
        public static String MCS_PERMIT_ODOW_LOAD_DIM = "MCS_PERMIT_ODOW_LOAD_DIM";
        public static String MCS_PERMIT_ODOW_VEH = "MCS_PERMIT_ODOW_VEH";
        public static String MCS_PERMIT_ODOW_HIST = "MCS_PERMIT_ODOW_HIST";
        public static String MCS_PERMIT_ODOW_LOAD_DIM_HIST = "MCS_PERMIT_ODOW_LOAD_DIM_HIST";
        public static String MCS_PERMIT_ROUTE = "MCS_PERMIT_ROUTE";

        public static String MCS_PERMIT_MONTHLY_INV = "MCS_PERMIT_MONTHLY_INV";
        public static String MCS_PERMIT_MONTHLY_STMT = "MCS_PERMIT_MONTHLY_STMT";
        public static String MCS_SAVE_ROUTE_TRIP = "MCS_SAVE_ROUTE_TRIP";
        public static String MCS_INVOICE = "MCS_INVOICE";


        public static String MCS_CLIENT_ADDR = "MCS_CLIENT_ADDR";




        public static String MCS_IR_BOND = "MCS_IR_BOND";
        public static String MCS_IR_COR_SUP_FEE = "MCS_IR_COR_SUP_FEE";
        public static String MCS_INVENTORY = "MCS_INVENTORY";
        public static String MCS_REFUND_TRANS = "MCS_REFUND_TRANS";
        public static String MCS_IR_SUP_SCN = "MCS_IR_SUP_SCN";
        public static String MCS_IR_VEH_REFUND_FEE = "MCS_IR_VEH_REFUND_FEE";
        public static String MCS_IR_REPORT_ADDRESS_XREF = "MCS_IR_REPORT_ADDRESS_XREF";
        public static String MCS_IR_REPORT = "MCS_IR_REPORT";

        public static String MCS_IR_WEB_PROCESS = "MCS_IR_WEB_PROCESS";

        public static String MCS_IR_COR_REG = "MCS_IR_COR_REG";
        public static String MCS_IR_COR_ORI_VEH = "MCS_IR_COR_ORI_VEH";
        public static String MCS_IR_COR_VEH = "MCS_IR_COR_VEH";
        public static String MCS_IR_COR_SUP = "MCS_IR_COR_SUP";
        public static String MCS_IR_CORRECTION = "MCS_IR_CORRECTION";
        public static String MCS_IR_SUP_INTEREST = "MCS_IR_SUP_INTEREST";
        public static String MCS_IR_DEPOSIT_TRACK = "MCS_IR_DEPOSIT_TRACK";
        public static String MCS_IR_VEH_INT = "MCS_IR_VEH_INT";
        public static String MCS_IR_WGT_GROUP = "MCS_IR_WGT_GROUP";
        public static String MCS_IR_WGT = "MCS_IR_WGT";
        public static String MCS_IR_SUP = "MCS_IR_SUP";
        public static String MCS_IR_SUP_FEE = "MCS_IR_SUP_FEE";
        public static String MCS_IR_REF_TRANS = "MCS_IR_REF_TRANS";
        /// <summary>
        /// The field name has IRP, but the value has IR: MCS_IR_CLIENT_HIST.
        /// </summary>
        public static String MCS_IRP_CLIENT_HIST = "MCS_IR_CLIENT_HIST";
        public static String MCS_IR_COR_VEH_SUP = "MCS_IR_COR_VEH_SUP";
        public static String MCS_IR_COR_MLG = "MCS_IR_COR_MLG";
        /// <summary>
        /// The value MCS_PAY has no IR part, unlike the field name.
        /// </summary>
        public static String MCS_IR_PAY = "MCS_PAY";
        public static String MCS_IR_FL_VEH = "MCS_IR_FL_VEH";
        public static String MCS_IR_FL_HIST = "MCS_IR_FL_HIST";
        public static String MCS_IR_DAILY_DEP = "MCS_IR_DAILY_DEP";

        public static String MCS_PERMIT_ANNUAL_TRIP = "MCS_PERMIT_ANNUAL_TRIP";
        public static String MCS_PERMIT_PILOT = "MCS_PERMIT_PILOT";
        public static String MCS_PERMIT_SPL_FIELD_VAL = "MCS_PERMIT_SPL_FIELD_VAL";
        public static String MCS_PERMIT_INSURANCE_DETAIL = "MCS_PERMIT_INSURANCE_DETAIL";
        public static String MCS_PERMIT_WEB_PROCESS = "MCS_PERMIT_WEB_PROCESS";
        public static String MCS_PERMIT_ODOW_SUP_FEE = "MCS_PERMIT_ODOW_SUP_FEE";

        /// <summary>
        /// Like every field here, these are read without creating an instance, for example
        /// DBTableNames.MCS_PERMIT_VEH_CONFIG.
        /// </summary>
        public static String MCS_PERMIT_VEH_CONFIG = "MCS_PERMIT_VEH_CONFIG";
        public static String MCS_PERMIT_VEH_CONFIG_DET = "MCS_PERMIT_VEH_CONFIG_DET";
    }
}

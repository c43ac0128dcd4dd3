/*
 * Gathers database table names, plus a group of update names, as public static strings so that
 * code can refer to a name through a member rather than a literal. Regions group them by area:
 * MCS_IR tables first, then IFTA, common-module, AX, tax, EBS and permit names. Most values equal
 * their member names, but several do not, and MCS_PAYMENT and MCS_PAY_COLLECTION share one value.
 * The fields are neither const nor readonly, so any code can reassign one at run time and change
 * the name that every later reader gets.
 */
namespace GenUtil.Util
{
    /// <summary>
    /// The class is not static, so it can be constructed, but every member is reached through the
    /// type name.
    /// </summary>
    public class DBTablesNames
    {
        public DBTablesNames()
        {
        }

        public static string MCS_ADDRESS = "MCS_ADDRESS";
        /// <summary>
        /// The member name says IRP but the value says IR, so this member resolves to
        /// MCS_IR_CLIENT.
        /// </summary>
        public static string MCS_IRP_CLIENT = "MCS_IR_CLIENT";
        /// <summary>
        /// The value ends in MLG rather than MI, so code reading this member gets MCS_IR_MLG.
        /// </summary>
        public static string MCS_IR_MI = "MCS_IR_MLG";
        public static string MCS_IR_VEH = "MCS_IR_VEH";
        public static string MCS_IR_FL = "MCS_IR_FL";
        public static string MCS_IR_REG = "MCS_IR_REG";
        public static string MCS_IR_REG_OWNER_ADDR = "MCS_IR_REG_OWNER_ADDR";
        /// <summary>
        /// The value ends in SUP, not in SUPP as the member name does.
        /// </summary>
        public static string MCS_IR_VEH_SUPP = "MCS_IR_VEH_SUP";
        public static string MCS_IR_VEH_INT = "MCS_IR_VEH_INT";
        public static string MCS_IR_WGT_GROUP = "MCS_IR_WGT_GROUP";
        public static string MCS_IR_WGT = "MCS_IR_WGT";
        public static string MCS_IR_SUP = "MCS_IR_SUP";
        /// <summary>
        /// Like MCS_IRP_CLIENT, the name says IRP while the value is MCS_IR_CLIENT_HIST.
        /// </summary>
        public static string MCS_IRP_CLIENT_HIST = "MCS_IR_CLIENT_HIST";
        public static string MCS_IR_FL_HIST = "MCS_IR_FL_HIST";
        public static string MCS_IR_FL_VEH = "MCS_IR_FL_VEH";
        public static string MCS_INVOICE = "MCS_INVOICE";
        public static string MCS_IR_INV = "MCS_IR_INV";
        public static string MCS_IR_DAILY_DEP = "MCS_IR_DAILY_DEP";
        public static string MCS_IR_REF_TRANS = "MCS_IR_REF_TRANS";
        /// <summary>
        /// After the prefix, the value shares nothing with the member name; it resolves to
        /// MCS_DAILY_RECEIPT_TRACK.
        /// </summary>
        public static string MCS_IR_DEPOSIT_TRACK = "MCS_DAILY_RECEIPT_TRACK";
        public static string MCS_IR_SUP_INTEREST = "MCS_IR_SUP_INTEREST";
        public static string MCS_IR_SUP_FEE = "MCS_IR_SUP_FEE";
        public static string MCS_IF_TAX_RETURN_FEES = "MCS_IF_TAX_RETURN_FEES";
        /// <summary>
        /// Resolves to MCS_PAY, without the IR part of the member name.
        /// </summary>
        public static string MCS_IR_PAY = "MCS_PAY";
        /// <summary>
        /// MCS_PAYMENT further down holds this same value, so both members name one table.
        /// </summary>
        public static string MCS_PAY_COLLECTION = "MCS_PAY_COLLECTION";
        public static string MCS_IR_SRVC_TRANS_FEE = "MCS_IR_SRVC_TRANS_FEE";
        public static string MCS_IR_DISTRIB = "MCS_IR_DISTRIB";
        public static string MCS_CLIENT_BAL = "MCS_CLIENT_BAL";
        public static string MCS_CLIENT = "MCS_CLIENT";
        public static string MCS_IR_CORRECTION = "MCS_IR_CORRECTION";
        public static string MCS_IR_COR_FL = "MCS_IR_COR_FL";
        public static string MCS_IR_COR_VEH_SUP = "MCS_IR_COR_VEH_SUP";
        public static string MCS_IR_COR_VEH = "MCS_IR_COR_VEH";
        public static string MCS_IR_COR_ORI_VEH = "MCS_IR_COR_ORI_VEH";
        public static string MCS_IR_COR_REG = "MCS_IR_COR_REG";
        public static string MCS_IR_COR_REG_OWNER_ADDR = "MCS_IR_COR_REG_OWNER_ADDR";
        public static string MCS_IR_COR_SUP = "MCS_IR_COR_SUP";
        public static string MCS_IR_ENT_PAYMENT = "MCS_IR_ENT_PAYMENT";
        public static string MCS_IR_ENT_CLIENT_BAL = "MCS_IR_ENT_CLIENT_BAL";
        public static string MCS_IR_COR_MLG = "MCS_IR_COR_MLG";
        public static string MCS_IR_SUP_SCN = "MCS_IR_SUP_SCN";
        public static string MCS_IR_WEB_PROCESS = "MCS_IR_WEB_PROCESS";
        public static string MCS_IR_REPORT = "MCS_IR_REPORT";
        public static string MCS_IR_REPORT_ADDRESS_XREF = "MCS_IR_REPORT_ADDRESS_XREF";
        public static string MCS_IR_VEH_REFUND_FEE = "MCS_IR_VEH_REFUND_FEE";
        public static string MCS_REFUND_TRANS = "MCS_REFUND_TRANS";
        public static string MCS_IR_COR_SUP_FEE = "MCS_IR_COR_SUP_FEE";
        public static string MCS_ENTERPRISE_PAY = "MCS_ENTERPRISE_PAY";
         /// <summary>
         /// This is a separate field with the same value as MCS_PAY_COLLECTION, so reassigning one
         /// of them leaves the other unchanged.
         /// </summary>
         public static string MCS_PAYMENT = "MCS_PAY_COLLECTION";
         public static string MCS_PMT_CLIENT = "MCS_PMT_CLIENT";
         public static string MCS_PMT_SUP = "MCS_PMT_SUP";
        public static string MCS_PMT_PERMIT = "MCS_PMT_PERMIT";
        public static string MCS_IR_PHX_REG_FAIL = "MCS_IR_PHX_REG_FAIL";
         public static string MCS_COMMENT_HIST = "MCS_COMMENT_HIST";
        public static string MCS_COMMENT = "MCS_COMMENT";
        public static string MCS_IR_VEH_SUP_FEE = "MCS_IR_VEH_SUP_FEE";
        public static string MCS_IR_COR_VEH_SUP_FEE = "MCS_IR_COR_VEH_SUP_FEE";
        #region IFTA

        /// <summary>
        /// Region markers only fold the editor view. Members of every region are static fields of
        /// this one class, so each name must be unique across all regions.
        /// </summary>
        public static string MCS_IF_FL = "MCS_IF_FL";
        public static string MCS_IF_FUEL_TYPES = "MCS_IF_FUEL_TYPES";
        public static string MCS_IF_FUEL_TYPES_HIST = "MCS_IF_FUEL_TYPES_HIST";
        public static string MCS_PWR_ATTORNEY = "MCS_PWR_ATTORNEY";
        public static string MCS_PWR_ATTORNEY_HIST = "MCS_PWR_ATTORNEY_HIST";
        public static string MCS_IF_SUP = "MCS_IF_SUP";
        public static string MCS_IF_REPORT = "MCS_IF_REPORT";
        public static string MCS_IF_REPORT_ADDRESS_XREF = "MCS_IF_REPORT_ADDRESS_XREF";
        /// <summary>
        /// The value is shortened to MCS_FL_ADDR.
        /// </summary>
        public static string MCS_FL_ADDRESS = "MCS_FL_ADDR";
        public static string MCS_IF_FL_HIST = "MCS_IF_FL_HIST";
        public static string MCS_IF_CLIENT = "MCS_IF_CLIENT";
        public static string MCS_IF_OWNERS = "MCS_IF_OWNERS";
        public static string MCS_IF_CLIENT_OWNERS = "MCS_IF_CLIENT_OWNERS";
        public static string MCS_CLIENT_ADDR = "MCS_CLIENT_ADDR";
        public static string MCS_IF_JUR = "MCS_IF_JUR";
        public static string MCS_IF_SUP_FEE = "MCS_IF_SUP_FEE";
        public static string MCS_IF_PERMIT = "MCS_IF_PERMIT";
        public static string MCS_IF_TAX_RETURN = "MCS_IF_TAX_RETURN";
        public static string MCS_IF_TAX_RETURN_JUR = "MCS_IF_TAX_RETURN_JUR";
        public static string MCS_IF_TAX_RETURN_STATUS = "MCS_IF_TAX_RETURN_STATUS";
        public static string MCS_IF_TAX_RETURN_STATUS_HIST = "MCS_IF_TAX_RETURN_STATUS_HIST";
        public static string MCS_IF_SUP_REPRINT = "MCS_IF_SUP_REPRINT";
        /// <summary>
        /// Sits in the IFTA region even though it carries the MCS_IR prefix; the region has no
        /// effect on how the member is used.
        /// </summary>
        public static string MCS_IR_BOND = "MCS_IR_BOND";
        public static string MCS_INVENTORY = "MCS_INVENTORY";
        public static string MCS_IF_TAX_RETURN_AUDIT = "MCS_IF_TAX_RETURN_AUDIT";
        public static string MCS_ESCROW_DEPOSIT = "MCS_ESCROW_DEPOSIT";
        public static string MCS_DOCUMENT = "MCS_DOCUMENT";
        public static string MCS_DOCUMENT_REL_IRP = "MCS_DOCUMENT_REL_IRP";
        public static string MCS_COMMENT_REL_IRP = "MCS_COMMENT_REL_IRP";
        public static string MCS_COMMENT_REL_CPARS = "MCS_COMMENT_REL_CPARS";
        public static string MCS_PMT_OWNER_ADDR = "MCS_PMT_OWNER_ADDR";
        #endregion
        #region CommonModule
        /// <summary>
        /// The MV_ prefix is part of the stored value; this class adds no prefix to any name.
        /// </summary>
        public static string MV_CART_INVOICE_PAY = "MV_CART_INVOICE_PAY";
        public static string MV_SESSION = "MV_SESSION";
        public static string MV_INVOICE_PAY = "MV_INVOICE_PAY";
        public static string MV_INVOICE = "MV_INVOICE";
        public static string MV_INV_ADJ = "MV_INV_ADJ";
        public static string MV_SRVC_TRANS = "MV_SRVC_TRANS";
        public static string MV_SRVC_TRANS_FEE = "MV_SRVC_TRANS_FEE";
        public static string MCS_COMMENT_REL_COMMON = "MCS_COMMENT_REL_COMMON";
        public static string MCS_IR_CRED_ASSIGN = "MCS_IR_CRED_ASSIGN";
        #endregion

        #region AX
        public static string MV_CART = "MV_CART";
        public static string MV_CASH_DR = "MV_CASH_DR";
        public static string MV_CASH_DR_HIST = "MV_CASH_DR_HIST";
        public static string MV_CD_RECON = "MV_CD_RECON";
        public static string MV_CD_RECON_HIST = "MV_CD_RECON_HIST";
        public static string MV_CD_RECON_PAY_TYPE = "MV_CD_RECON_PAY_TYPE";
        public static string MV_CUST_CR_ESCROW = "MV_CUST_CR_ESCROW";
        public static string MV_CUST_ESCR_LCK = "MV_CUST_ESCR_LCK";
        public static string MV_DENOMINATION = "MV_DENOMINATION";
        public static string MV_DEPOSIT = "MV_DEPOSIT";
        public static string MV_DEPOSIT_HIST = "MV_DEPOSIT_HIST";
        public static string MV_DEPOSIT_DENOMINATION = "MV_DEPOSIT_DENOMINATION";
        public static string MV_DEPOSIT_PAY_TYPE = "MV_DEPOSIT_PAY_TYPE";
        public static string MV_DEPOSIT_PAY_TYPE_HIST = "MV_DEPOSIT_PAY_TYPE_HIST";
        public static string MV_FIN_PAY = "MV_FIN_PAY";
        public static string MV_FIN_PAY_METHOD = "MV_FIN_PAY_METHOD";
        public static string MV_ROLE = "MV_ROLE";
        public static string MV_ROLE_FUNCTION = "MV_ROLE_FUNCTION";
        public static string MV_ROLE_TAB = "MV_ROLE_TAB";
        public static string MV_USER = "MV_USER";
        public static string MV_USER_ROLE = "MV_USER_ROLE";
        public static string MV_USER_SECURITY = "MV_USER_SECURITY";
        public static string MV_WEB_PAY = "MV_WEB_PAY";
        public static string MV_ASSIGN_BATCH_PROCESS = "MV_ASSIGN_BATCH_PROCESS";
        // AX EBS
        public static string ACCOUNTING_CONTROL = "ACCOUNTING_CONTROL";        
        /// <summary>
        /// These ACCOUNTING_ values carry neither the MCS_ nor the MV_ prefix, and each equals its
        /// member name.
        /// </summary>
        public static string ACCOUNTING_ENTRY_ITEM = "ACCOUNTING_ENTRY_ITEM"; 
        public static string ACCOUNTING_TRANSACTION = "ACCOUNTING_TRANSACTION"; 
        public static string ACCOUNTING_TRANSACTION_ALIAS = "ACCOUNTING_TRANSACTION_ALIAS"; 
        public static string ACCOUNTING_ENTRY = "ACCOUNTING_ENTRY"; 
        public static string ACCOUNTING_ENTRY_ALIAS = "ACCOUNTING_ENTRY_ALIAS";
        #endregion

        #region Tax
        public static string MCS_IR_SALES_TAX_DETAIL = "MCS_IR_SALES_TAX_DETAIL";

        #endregion

        #region EBS
        /// <summary>
        /// Unlike the tables above, values in this region carry no MCS_, MV_ or ACCOUNTING_ prefix,
        /// and each equals its member name.
        /// </summary>
        public static string PLATERENEWALUPDATE = "PLATERENEWALUPDATE";
        public static string VEHICLEDATALICENSINGUPDATE = "VEHICLEDATALICENSINGUPDATE";
        public static string LCSINSERTFLEETUPDATE = "LCSINSERTFLEETUPDATE";
        public static string PLATETRANSFERUPDATE = "PLATETRANSFERUPDATE";
        public static string VALTAGREISSEUPDATE ="VALTAGREISSEUPDATE";
        public static string PLATEATTACHUPDATE = "PLATEATTACHUPDATE";
        public static string PLATESTATUSUPDATE = "PLATESTATUSUPDATE";
        public static string VEHICLETRANSFERUPDATE = "VEHICLETRANSFERUPDATE";
        public static string PERMITREISSUEUPDATE = "PERMITREISSUEUPDATE";
        public static string DENIALINFOUPDATE = "DENIALINFOUPDATE";
        public static string VEHICLESTATUSUPDATE = "VEHICLESTATUSUPDATE";
        public static string CARDPAYMENTUPDATE = "CARDPAYMENTUPDATE";
        #endregion

        #region PRMT - S121 - ODOW
        public static string MCS_PERMIT_ODOW = "MCS_PERMIT_ODOW";
        public static string MCS_PERMIT_ODOW_HIST = "MCS_PERMIT_ODOW_HIST";
        public static string MCS_PERMIT_ODOW_SUP = "MCS_PERMIT_ODOW_SUP";
        public static string MCS_PERMIT_ODOW_LOAD_DIM = "MCS_PERMIT_ODOW_LOAD_DIM";
        public static string MCS_PERMIT_ODOW_LOAD_DIM_HIST = "MCS_PERMIT_ODOW_LOAD_DIM_HIST";//for Audit
        public static string MCS_PERMIT_ROUTE = "MCS_PERMIT_ROUTE";
        public static string MCS_PERMIT_SPL_FIELD_VAL = "MCS_PERMIT_SPL_FIELD_VAL";
        public static string MCS_PERMIT_WEB_PROCESS = "MCS_PERMIT_WEB_PROCESS";
        public static string MCS_PERMIT_ODOW_SUP_FEE = "MCS_PERMIT_ODOW_SUP_FEE";
        public static string MCS_DOCUMENT_REL_CPARS = "MCS_DOCUMENT_REL_CPARS";
        public static string MCS_PERMIT_AXLE_WGT = "MCS_PERMIT_AXLE_WGT";
        public static string MCS_PERMIT_LOAD_CHART_VAL = "MCS_PERMIT_LOAD_CHART_VAL";
        public static string MCS_PERMIT_ODOW_COND = "MCS_PERMIT_ODOW_COND";
        public static string MCS_PERMIT_BRIDGE_CALC = "MCS_PERMIT_BRIDGE_CALC";
        public static string MCS_PERMIT_ATTACHMENTS = "MCS_PERMIT_ATTACHMENTS";
       /// <summary>
       /// A separate name from MCS_IR_CRED_ASSIGN in the common-module region; the two values
       /// differ.
       /// </summary>
       public static string MCS_OO_CRED_ASSIGN = "MCS_OO_CRED_ASSIGN";
        public static string MCS_WORK_QUEUE = "MCS_WORK_QUEUE";
        public static string MCS_WORK_QUEUE_HISTORY = "MCS_WORK_QUEUE_HISTORY";
        public static string MCS_WORK_QUEUE_ASSIGN = "MCS_WORK_QUEUE_ASSIGN";
        public static string MCS_WORK_QUEUE_ASSIGN_HIST = "MCS_WORK_QUEUE_ASSIGN_HIST";
        public static string MCS_QUEUE_NOTIFICATION = "MCS_QUEUE_NOTIFICATION";
        public static string MCS_WORK_QUEUE_REASONS = "MCS_WORK_QUEUE_REASONS";
        public static string MCS_PERMIT_CLIENT = "MCS_PERMIT_CLIENT";
        public static string MCS_PERMIT_CLIENT_HISTORY = "MCS_PERMIT_CLIENT_HISTORY";
        public static string MCS_PERMIT_CLIENT_ADDR = "MCS_PERMIT_CLIENT_ADDR";
        public static string MCS_PERMIT_REPORT = "MCS_PERMIT_REPORT";
        public static string MCS_PERMIT_ODOW_VEH = "MCS_PERMIT_ODOW_VEH";
        public static string MCS_PERMIT_MONTHLY_INV = "MCS_PERMIT_MONTHLY_INV";
        public static string MCS_PERMIT_MONTHLY_STMT = "MCS_PERMIT_MONTHLY_STMT";
        public static string MCS_SAVE_ROUTE_TRIP = "MCS_SAVE_ROUTE_TRIP";
        public static string MCS_PERMIT_ANNUAL_TRIP = "MCS_PERMIT_ANNUAL_TRIP";
        public static string MCS_PERMIT_INSURANCE_DETAIL = "MCS_PERMIT_INSURANCE_DETAIL";
        public static string MCS_PERMIT_VEH_CONFIG = "MCS_PERMIT_VEH_CONFIG";
        public static string MCS_PERMIT_VEH_CONFIG_DET = "MCS_PERMIT_VEH_CONFIG_DET";
        public static string MCS_BATCH = "MCS_BATCH";
        public static string MCS_PRMT_JSON_DATA = "MCS_PRMT_JSON_DATA";
        public static string MCS_ODOW_BULK_TRANSACTION = "MCS_ODOW_BULK_TRANSACTION";
        public static string MCS_PERMIT_TAG = "MCS_PERMIT_TAG";

        #endregion
    }
}

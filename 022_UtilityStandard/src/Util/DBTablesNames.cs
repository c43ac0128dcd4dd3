/*
 * Holds a flat list of public static string fields whose values are upper-case identifiers, most
 * of them prefixed MCS_, MV_ or ACCOUNTING_, and read through the class name, for example
 * DBTablesNames.MCS_ADDRESS. Most fields carry a value equal to their own name, but a few differ,
 * so callers must rely on the value and not the field name. The fields are static and not
 * readonly, and each keeps the literal assigned here unless some code reassigns it.
 */
using System;

namespace Utility.Standard.Util
{

   /// <summary>
   /// Every data member is static, so an instance carries no state of its own and two instances see
   /// the same values.
   /// </summary>
   public class DBTablesNames
    {
       
        /// <summary>
        /// The constructor does nothing; creating an instance is not required before any field is
        /// read.
        /// </summary>
        public DBTablesNames()
        {
        }

        /// <summary>
        /// These fields are neither const nor readonly, so they are not compile-time constants and
        /// cannot serve as switch case labels or attribute arguments. Any assignment to one changes
        /// the value every later reader in the process sees.
        /// </summary>
        public static String MCS_ADDRESS = "MCS_ADDRESS";
        /// <summary>
        /// The field name says IRP but the value says IR, so code matching the stored text must
        /// compare against "MCS_IR_CLIENT", and renaming the field leaves the string unchanged.
        /// </summary>
        public static String MCS_IRP_CLIENT = "MCS_IR_CLIENT";
        /// <summary>
        /// The value ends in MLG rather than the MI of the field name; MCS_IR_COR_MLG further down
        /// uses MLG in both its name and its value.
        /// </summary>
        public static String MCS_IR_MI = "MCS_IR_MLG";
        public static String MCS_IR_VEH = "MCS_IR_VEH";
        public static String MCS_IR_FL = "MCS_IR_FL";
        public static String MCS_IR_REG = "MCS_IR_REG";
        public static String MCS_IR_REG_OWNER_ADDR = "MCS_IR_REG_OWNER_ADDR";
        /// <summary>
        /// The field name ends in SUPP but the value ends in a single-P SUP, the same spelling the
        /// value of MCS_IR_VEH_SUP_FEE uses.
        /// </summary>
        public static String MCS_IR_VEH_SUPP = "MCS_IR_VEH_SUP";
        public static String MCS_IR_VEH_INT = "MCS_IR_VEH_INT";
        public static String MCS_IR_WGT_GROUP = "MCS_IR_WGT_GROUP";
        public static String MCS_IR_WGT = "MCS_IR_WGT";
        public static String MCS_IR_SUP = "MCS_IR_SUP";
        /// <summary>
        /// This follows the same IRP-to-IR split as MCS_IRP_CLIENT, so the client entry and its
        /// history entry still share the MCS_IR_CLIENT stem in their values.
        /// </summary>
        public static String MCS_IRP_CLIENT_HIST = "MCS_IR_CLIENT_HIST";
        public static String MCS_IR_FL_HIST = "MCS_IR_FL_HIST";
        public static String MCS_IR_FL_VEH = "MCS_IR_FL_VEH";
        public static String MCS_INVOICE = "MCS_INVOICE";
        public static String MCS_IR_INV = "MCS_IR_INV";
        public static String MCS_IR_DAILY_DEP = "MCS_IR_DAILY_DEP";
        public static String MCS_IR_REF_TRANS = "MCS_IR_REF_TRANS";
        public static String MCS_IR_SUP_FEE = "MCS_IR_SUP_FEE";
        /// <summary>
        /// This IF-prefixed entry sits among IR entries; the file is not ordered by prefix, so
        /// position in the list says nothing about which family an entry belongs to.
        /// </summary>
        public static String MCS_IF_TAX_RETURN_FEES = "MCS_IF_TAX_RETURN_FEES";
        public static String MCS_IR_SRVC_TRANS_FEE = "MCS_IR_SRVC_TRANS_FEE";
        public static String MCS_IR_DISTRIB = "MCS_IR_DISTRIB";
        public static String MCS_CLIENT_BAL = "MCS_CLIENT_BAL";
        public static String MCS_CLIENT = "MCS_CLIENT";
        /// <summary>
        /// The entries from here through MCS_IR_COR_SUP insert COR_ after the IR_ prefix of a base
        /// name; for example, MCS_IR_VEH becomes MCS_IR_COR_VEH and MCS_IR_FL becomes
        /// MCS_IR_COR_FL.
        /// </summary>
        public static String MCS_IR_CORRECTION = "MCS_IR_CORRECTION";
        public static String MCS_IR_COR_FL = "MCS_IR_COR_FL";
        public static String MCS_IR_COR_VEH_SUP = "MCS_IR_COR_VEH_SUP";
        public static String MCS_IR_COR_VEH = "MCS_IR_COR_VEH";
        public static String MCS_IR_COR_ORI_VEH = "MCS_IR_COR_ORI_VEH";
        public static String MCS_IR_COR_REG = "MCS_IR_COR_REG";
        public static String MCS_IR_COR_REG_OWNER_ADDR = "MCS_IR_COR_REG_OWNER_ADDR";
        public static String MCS_IR_COR_SUP = "MCS_IR_COR_SUP";
        public static String MCS_IR_ENT_PAYMENT = "MCS_IR_ENT_PAYMENT";
        public static String MCS_IR_ENT_CLIENT_BAL = "MCS_IR_ENT_CLIENT_BAL";
        public static String MCS_IR_COR_MLG = "MCS_IR_COR_MLG";
        public static String MCS_IR_WEB_PROCESS = "MCS_IR_WEB_PROCESS";
        public static String MCS_IR_VEH_REFUND_FEE = "MCS_IR_VEH_REFUND_FEE";
        public static String MCS_REFUND_TRANS = "MCS_REFUND_TRANS";
        public static String MCS_IR_COR_SUP_FEE = "MCS_IR_COR_SUP_FEE";
        public static String MCS_PMT_CLIENT = "MCS_PMT_CLIENT";
        public static String MCS_PMT_SUP = "MCS_PMT_SUP";
        public static String MCS_PMT_PERMIT = "MCS_PMT_PERMIT";
        public static String MCS_IR_PHX_REG_FAIL = "MCS_IR_PHX_REG_FAIL";
        public static String MCS_COMMENT_HIST = "MCS_COMMENT_HIST";
        public static String MCS_COMMENT = "MCS_COMMENT";
        public static String MCS_IR_VEH_SUP_FEE = "MCS_IR_VEH_SUP_FEE";
        public static String MCS_IR_COR_VEH_SUP_FEE = "MCS_IR_COR_VEH_SUP_FEE";
        public static String MCS_IR_CLIENT_AUDIT_PERCENT = "MCS_IR_CLIENT_AUDIT_PERCENT";
        public static String MCS_IR_VEH_CREDIT = "MCS_IR_VEH_CREDIT";
        public static String MCS_IR_AUDIT_FEE_ADJUSTMENT = "MCS_IR_AUDIT_FEE_ADJUSTMENT";
        public static String MCS_IR_VEH_PMT_CREDIT = "MCS_IR_VEH_PMT_CREDIT";
        public static String MCS_IR_COR_VEH_PMT_CREDIT = "MCS_IR_COR_VEH_PMT_CREDIT";
        public static String MCS_PMT_VEH_SUP = "MCS_PMT_VEH_SUP";
        public static String MCS_PMT_SUP_FEE = "MCS_PMT_SUP_FEE";
        /// <summary>
        /// Unlike the other fee entries, this one adds a trailing _USD to the plain MCS_IR_SUP_FEE
        /// value, so the two are distinct strings.
        /// </summary>
        public static String MCS_IR_SUP_FEE_USD = "MCS_IR_SUP_FEE_USD";
        public static String MCS_IF_FL = "MCS_IF_FL";
        public static String MCS_IF_FUEL_TYPES = "MCS_IF_FUEL_TYPES";
        public static String MCS_IF_FUEL_TYPES_HIST = "MCS_IF_FUEL_TYPES_HIST";
        public static String MCS_PWR_ATTORNEY = "MCS_PWR_ATTORNEY";
        public static String MCS_PWR_ATTORNEY_HIST = "MCS_PWR_ATTORNEY_HIST";
        public static String MCS_IF_SUP = "MCS_IF_SUP";
        /// <summary>
        /// The field name ends in ADDRESS but the value is shortened to ADDR, matching the ADDR
        /// form of MCS_CLIENT_ADDR and MCS_PMT_OWNER_ADDR.
        /// </summary>
        public static String MCS_FL_ADDRESS = "MCS_FL_ADDR";
        public static String MCS_IF_FL_HIST = "MCS_IF_FL_HIST";
        public static String MCS_IF_CLIENT = "MCS_IF_CLIENT";
        public static String MCS_IF_OWNERS = "MCS_IF_OWNERS";
        public static String MCS_IF_CLIENT_OWNERS = "MCS_IF_CLIENT_OWNERS";
        public static String MCS_CLIENT_ADDR = "MCS_CLIENT_ADDR";
        public static String MCS_IF_JUR = "MCS_IF_JUR";
        public static String MCS_IF_SUP_FEE = "MCS_IF_SUP_FEE";
        public static String MCS_IF_PERMIT = "MCS_IF_PERMIT";
        /// <summary>
        /// MCS_IF_TAX_RETURN is the stem for the JUR, STATUS, STATUS_HIST and AUDIT entries here
        /// and the FEES entry above; each appends one suffix to the stem.
        /// </summary>
        public static String MCS_IF_TAX_RETURN = "MCS_IF_TAX_RETURN";
        public static String MCS_IF_TAX_RETURN_JUR = "MCS_IF_TAX_RETURN_JUR";
        public static String MCS_IF_TAX_RETURN_STATUS = "MCS_IF_TAX_RETURN_STATUS";
        public static String MCS_IF_TAX_RETURN_STATUS_HIST = "MCS_IF_TAX_RETURN_STATUS_HIST";
        public static String MCS_IF_SUP_REPRINT = "MCS_IF_SUP_REPRINT";
        public static String MCS_CLOSE_ACCOUNT_QUEUE = "MCS_CLOSE_ACCOUNT_QUEUE";
        public static String MCS_IR_BOND = "MCS_IR_BOND";
        public static String MCS_INVENTORY = "MCS_INVENTORY";
        public static String MCS_IR_VEH_VOLPE = "MCS_IR_VEH_VOLPE";
        public static String MCS_IF_TAX_RETURN_AUDIT = "MCS_IF_TAX_RETURN_AUDIT";
        public static String MCS_ESCROW_DEPOSIT = "MCS_ESCROW_DEPOSIT";
        /// <summary>
        /// This is the first MV_ entry; MV_ values are interleaved with MCS_ values rather than
        /// kept together.
        /// </summary>
        public static String MV_CART_SRVC_FEE = "MV_CART_SRVC_FEE";
        public static String MCS_IF_WEB_PROCESS = "MCS_IF_WEB_PROCESS";
        public static String MCS_IF_WEB_PROCESS_DOC = "MCS_IF_WEB_PROCESS_DOC";
        public static String MCS_DOCUMENT = "MCS_DOCUMENT";
        public static String MCS_DOCUMENT_REL_IRP = "MCS_DOCUMENT_REL_IRP";
        public static String MCS_COMMENT_REL_IRP = "MCS_COMMENT_REL_IRP";
        public static String MCS_COMMENT_REL_CPARS = "MCS_COMMENT_REL_CPARS";
        public static String MCS_PMT_OWNER_ADDR = "MCS_PMT_OWNER_ADDR";
        public static String MV_CART_INVOICE_PAY = "MV_CART_INVOICE_PAY";
        public static String MV_SESSION = "MV_SESSION";
        public static String MV_INVOICE_PAY = "MV_INVOICE_PAY";
        public static String MV_INVOICE = "MV_INVOICE";
   public static String MV_SRVC_TRANS = "MV_SRVC_TRANS";
   public static String MV_SRVC_TRANS_FEE = "MV_SRVC_TRANS_FEE";
   public static String MCS_COMMENT_REL_COMMON = "MCS_COMMENT_REL_COMMON";
        /// <summary>
        /// MCS_IR_CRED_ASSIGN has an OO counterpart, MCS_OO_CRED_ASSIGN, further down that differs
        /// only in the second segment.
        /// </summary>
        public static String MCS_IR_CRED_ASSIGN = "MCS_IR_CRED_ASSIGN";
        public static String MV_CART = "MV_CART";
        public static String MV_CASH_DR = "MV_CASH_DR";
        public static String MV_CASH_DR_HIST = "MV_CASH_DR_HIST";
        public static String MV_CD_RECON = "MV_CD_RECON";
        public static String MV_CD_RECON_HIST = "MV_CD_RECON_HIST";
        public static String MV_CD_RECON_PAY_TYPE = "MV_CD_RECON_PAY_TYPE";
        public static String MV_CUST_CR_ESCROW = "MV_CUST_CR_ESCROW";
        public static String MCS_MISCELLANEOUS = "MCS_MISCELLANEOUS";
        public static String MCS_MISCELLANEOUS_FEE = "MCS_MISCELLANEOUS_FEE";
        public static String MV_DENOMINATION = "MV_DENOMINATION";
        public static String MV_DEPOSIT = "MV_DEPOSIT";
        public static String MV_DEPOSIT_HIST = "MV_DEPOSIT_HIST";
        public static String MV_DEPOSIT_DENOMINATION = "MV_DEPOSIT_DENOMINATION";
        public static String MV_DEPOSIT_PAY_TYPE = "MV_DEPOSIT_PAY_TYPE";
        public static String MV_DEPOSIT_PAY_TYPE_HIST = "MV_DEPOSIT_PAY_TYPE_HIST";
        public static String MV_FIN_PAY = "MV_FIN_PAY";
        public static String MV_FIN_PAY_METHOD = "MV_FIN_PAY_METHOD";
        public static String MV_BUSINESS_DAY = "MV_BUSINESS_DAY";
        public static String MV_ROLE = "MV_ROLE";
        public static String MV_ROLE_FUNCTION = "MV_ROLE_FUNCTION";
        public static String MV_ROLE_TAB = "MV_ROLE_TAB";
        public static String MV_USER = "MV_USER";
        public static String MV_USER_ROLE = "MV_USER_ROLE";
        public static String MV_USER_SECURITY = "MV_USER_SECURITY";
        public static String MV_WEB_PAY = "MV_WEB_PAY";
        public static String MCS_COMMON_PAY = "MCS_COMMON_PAY";
        /// <summary>
        /// The ACCOUNTING_ entries have no MCS or MV prefix. Two of them are paired with an _ALIAS
        /// variant: TRANSACTION has TRANSACTION_ALIAS and ENTRY has ENTRY_ALIAS.
        /// </summary>
        public static String ACCOUNTING_CONTROL = "ACCOUNTING_CONTROL";
        public static String ACCOUNTING_ENTRY_ITEM = "ACCOUNTING_ENTRY_ITEM";
        public static String ACCOUNTING_TRANSACTION = "ACCOUNTING_TRANSACTION";
        public static String ACCOUNTING_TRANSACTION_ALIAS = "ACCOUNTING_TRANSACTION_ALIAS";
        public static String ACCOUNTING_ENTRY = "ACCOUNTING_ENTRY";
        public static String ACCOUNTING_ENTRY_ALIAS = "ACCOUNTING_ENTRY_ALIAS";
        public static String MCS_IR_SALES_TAX_DETAIL = "MCS_IR_SALES_TAX_DETAIL";
        public static String MCS_IR_USDOT_ADDR_CHANGE = "MCS_IR_USDOT_ADDR_CHANGE";
        /// <summary>
        /// The values from here through CARDPAYMENTUPDATE have no underscores and all end in
        /// UPDATE. Each value equals its field name, so matching them means comparing the exact
        /// characters as written here.
        /// </summary>
        public static String PLATERENEWALUPDATE = "PLATERENEWALUPDATE";
        public static String VEHICLEDATALICENSINGUPDATE = "VEHICLEDATALICENSINGUPDATE";
        public static String LCSINSERTFLEETUPDATE = "LCSINSERTFLEETUPDATE";
        public static String PLATETRANSFERUPDATE = "PLATETRANSFERUPDATE";
        public static String VALTAGREISSEUPDATE = "VALTAGREISSEUPDATE";
        public static String PLATEATTACHUPDATE = "PLATEATTACHUPDATE";
        public static String PLATESTATUSUPDATE = "PLATESTATUSUPDATE";
        public static String VEHICLETRANSFERUPDATE = "VEHICLETRANSFERUPDATE";
        public static String PERMITREISSUEUPDATE = "PERMITREISSUEUPDATE";
        public static String DENIALINFOUPDATE = "DENIALINFOUPDATE";
        public static String VEHICLESTATUSUPDATE = "VEHICLESTATUSUPDATE";
        public static String CARDPAYMENTUPDATE = "CARDPAYMENTUPDATE";
        /// <summary>
        /// The permit entries mostly use the full PERMIT segment, but MCS_PRMT_ROUTE_ENVELOPE,
        /// MCS_PRMT_BRIDGE_ANALYSIS, MCS_PRMT_BRDG_ANLYS_DTLS and MCS_PRMT_JSON_DATA use PRMT, so a
        /// search for either spelling alone finds only part of the family.
        /// </summary>
        public static String MCS_PERMIT_ODOW = "MCS_PERMIT_ODOW";
        public static String MCS_PERMIT_ODOW_HIST = "MCS_PERMIT_ODOW_HIST";
        public static String MCS_PERMIT_ODOW_SUP = "MCS_PERMIT_ODOW_SUP";
        public static String MCS_PERMIT_ODOW_LOAD_DIM = "MCS_PERMIT_ODOW_LOAD_DIM";
        public static String MCS_PERMIT_ODOW_LOAD_DIM_HIST = "MCS_PERMIT_ODOW_LOAD_DIM_HIST";
        public static String MCS_PERMIT_ROUTE = "MCS_PERMIT_ROUTE";
        public static String MCS_PRMT_ROUTE_ENVELOPE = "MCS_PRMT_ROUTE_ENVELOPE";
        public static String MCS_PERMIT_ROUTE_RESTRICTIONS = "MCS_PERMIT_ROUTE_RESTRICTIONS";
        public static String MCS_PERMIT_SPL_FIELD_VAL = "MCS_PERMIT_SPL_FIELD_VAL";
        public static String MCS_PERMIT_WEB_PROCESS = "MCS_PERMIT_WEB_PROCESS";
        public static String MCS_PERMIT_WEB_PROCESS_DOC = "MCS_PERMIT_WEB_PROCESS_DOC";
        public static String MCS_PERMIT_ODOW_SUP_DURATION = "MCS_PERMIT_ODOW_SUP_DURATION";
        public static String MCS_PERMIT_ODOW_SUP_FEE = "MCS_PERMIT_ODOW_SUP_FEE";
        public static String MCS_DOCUMENT_REL_CPARS = "MCS_DOCUMENT_REL_CPARS";
        public static String MCS_PERMIT_AXLE_WGT = "MCS_PERMIT_AXLE_WGT";
        public static String MCS_PERMIT_LOAD_CHART_VAL = "MCS_PERMIT_LOAD_CHART_VAL";
        public static String MCS_PERMIT_ODOW_COND = "MCS_PERMIT_ODOW_COND";
        public static String MCS_PERMIT_BRIDGE_CALC = "MCS_PERMIT_BRIDGE_CALC";
        public static String MCS_PERMIT_ATTACHMENTS = "MCS_PERMIT_ATTACHMENTS";
        public static String MCS_OO_CRED_ASSIGN = "MCS_OO_CRED_ASSIGN";
        /// <summary>
        /// The work-queue entries pair each base with a history value. The spelling of that suffix
        /// varies: MCS_WORK_QUEUE_HISTORY uses HISTORY, while MCS_WORK_QUEUE_ASSIGN_HIST uses HIST.
        /// </summary>
        public static String MCS_WORK_QUEUE = "MCS_WORK_QUEUE";
        public static String MCS_WORK_QUEUE_HISTORY = "MCS_WORK_QUEUE_HISTORY";
        public static String MCS_WORK_QUEUE_ASSIGN = "MCS_WORK_QUEUE_ASSIGN";
        public static String MCS_WORK_QUEUE_ASSIGN_HIST = "MCS_WORK_QUEUE_ASSIGN_HIST";
        public static String MCS_QUEUE_NOTIFICATION = "MCS_QUEUE_NOTIFICATION";
        public static String MCS_WORK_QUEUE_REASONS = "MCS_WORK_QUEUE_REASONS";
        /// <summary>
        /// MCS_PERMIT_CLIENT_HISTORY spells out HISTORY where most history entries in the list end
        /// in HIST, so the suffix cannot be derived by rule from the base name.
        /// </summary>
        public static String MCS_PERMIT_CLIENT = "MCS_PERMIT_CLIENT";
        public static String MCS_PERMIT_CLIENT_HISTORY = "MCS_PERMIT_CLIENT_HISTORY";
        public static String MCS_PERMIT_CLIENT_ADDR = "MCS_PERMIT_CLIENT_ADDR";
        public static String MCS_PERMIT_REPORT = "MCS_PERMIT_REPORT";
        public static String MCS_PERMIT_ODOW_VEH = "MCS_PERMIT_ODOW_VEH";
        public static String MCS_PERMIT_MONTHLY_INV = "MCS_PERMIT_MONTHLY_INV";
        public static String MCS_PERMIT_MONTHLY_STMT = "MCS_PERMIT_MONTHLY_STMT";
        public static String MCS_SAVE_ROUTE_TRIP = "MCS_SAVE_ROUTE_TRIP";
        public static String MCS_PERMIT_ANNUAL_TRIP = "MCS_PERMIT_ANNUAL_TRIP";
        public static String MCS_PERMIT_INSURANCE_DETAIL = "MCS_PERMIT_INSURANCE_DETAIL";
        public static String MCS_PERMIT_VEH_CONFIG = "MCS_PERMIT_VEH_CONFIG";
        public static String MCS_PERMIT_VEH_CONFIG_DET = "MCS_PERMIT_VEH_CONFIG_DET";
        public static String MCS_PERMIT_ODOW_VWA = "MCS_PERMIT_ODOW_VWA";
        public static String MCS_PRMT_BRIDGE_ANALYSIS = "MCS_PRMT_BRIDGE_ANALYSIS";
        public static String MCS_PRMT_BRDG_ANLYS_DTLS = "MCS_PRMT_BRDG_ANLYS_DTLS";
        public static String MCS_IR_PAYMENT_PLAN = "MCS_IR_PAYMENT_PLAN";
        public static String MCS_PRMT_JSON_DATA = "MCS_PRMT_JSON_DATA";
        /// <summary>
        /// The value "REGUPD" is far shorter than the field name, so code comparing stored text
        /// must use this field's value; the name alone does not show the literal.
        /// </summary>
        public static String REGISTRATION_UPDATE = "REGUPD";
        /// <summary>
        /// Like REGISTRATION_UPDATE, this value, "REGBACKOUT", is a short form and does not repeat
        /// the field name.
        /// </summary>
        public static String REGISTRATION_BACKOUT = "REGBACKOUT";
        public static String MCS_BATCH = "MCS_BATCH";
        /// <summary>
        /// The COMMENT_REL_ entries take suffixes IRP, CPARS, COMMON, IFTA, FTAX and LIC. The
        /// DOCUMENT_REL_ entries take only IRP, CPARS and IFTA.
        /// </summary>
        public static String MCS_COMMENT_REL_IFTA = "MCS_COMMENT_REL_IFTA";
        public static String MCS_DOCUMENT_REL_IFTA = "MCS_DOCUMENT_REL_IFTA";
        public static String MCS_COMMENT_REL_FTAX = "MCS_COMMENT_REL_FTAX";
        /// <summary>
        /// The MCS_FT_ entries repeat the client, owners, SUP and TAX_RETURN names of the MCS_IF_
        /// family with FT swapped in. For example, MCS_IF_TAX_RETURN_STATUS_HIST becomes
        /// MCS_FT_TAX_RETURN_STATUS_HIST.
        /// </summary>
        public static String MCS_FT_CLIENT = "MCS_FT_CLIENT";
        public static String MCS_FT_CLIENT_OWNERS = "MCS_FT_CLIENT_OWNERS";
        public static String MCS_FT_OWNERS = "MCS_FT_OWNERS";
        public static String MCS_FT_LOCATION = "MCS_FT_LOCATION";
        public static String MCS_FT_LOCATION_HIST = "MCS_FT_LOCATION_HIST";
        public static String MCS_FT_SUP = "MCS_FT_SUP";
        public static String MCS_FT_TAX_RETURN_STATUS = "MCS_FT_TAX_RETURN_STATUS";
        public static String MCS_FT_TAX_RETURN_STATUS_HIST = "MCS_FT_TAX_RETURN_STATUS_HIST";
        /// <summary>
        /// MCS_FT_TAX_RETURN_DETAIL has no IF-prefixed equivalent in this list, so the FT and IF
        /// families do not line up one for one.
        /// </summary>
        public static String MCS_FT_TAX_RETURN = "MCS_FT_TAX_RETURN";
        public static String MCS_FT_TAX_RETURN_FEES = "MCS_FT_TAX_RETURN_FEES";
        public static String MCS_FT_TAX_RETURN_DETAIL = "MCS_FT_TAX_RETURN_DETAIL";
        public static String MCS_COMMENT_REL_LIC = "MCS_COMMENT_REL_LIC";
        /// <summary>
        /// The MCS_LIC_ entries run to the end of the class. Only INSURANCE and INSURANCE_RELATION
        /// among them have _HIST partners.
        /// </summary>
        public static String MCS_LIC_CLIENT = "MCS_LIC_CLIENT";
        public static String MCS_LIC_HAZ_CLASS = "MCS_LIC_HAZ_CLASS";
        public static String MCS_LIC_INSURANCE = "MCS_LIC_INSURANCE";
        public static String MCS_LIC_INSURANCE_HIST = "MCS_LIC_INSURANCE_HIST";
        public static String MCS_LIC_INSURANCE_RELATION = "MCS_LIC_INSURANCE_RELATION";
        public static String MCS_LIC_INSURANCE_RELATION_HIST = "MCS_LIC_INSURANCE_RELATION_HIST";
        public static String MCS_LIC_LICENSE = "MCS_LIC_LICENSE";
        public static String MCS_LIC_OWNER_ADDR = "MCS_LIC_OWNER_ADDR";
        public static String MCS_LIC_SUP = "MCS_LIC_SUP";
        public static String MCS_LIC_SUP_FEE = "MCS_LIC_SUP_FEE";
        public static String MCS_LIC_VEH_SUP = "MCS_LIC_VEH_SUP";
        /// <summary>
        /// Like the rest of the list, this last entry has a value equal to its name and no history
        /// partner.
        /// </summary>
        public static String MCS_LIC_ORG_OFFICER_INFO = "MCS_LIC_ORG_OFFICER_INFO";
    }

    }

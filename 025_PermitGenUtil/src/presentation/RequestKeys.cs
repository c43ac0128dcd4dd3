/*
 * Defines string keys as public static fields of RequestKeys, so code can refer to a field instead
 * of repeating the literal text. Each value is fixed by its initializer. Most values repeat the
 * field's own name exactly, and a few differ in case.
 */
using System;

namespace PermitGenUtil.presentation
{
    /// <summary>
    /// The class has no instance state, so callers read keys through the type name. For example,
    /// RequestKeys.ACCOUNT yields "ACCOUNT".
    /// </summary>
    public class RequestKeys
    {    
		/// <summary>
		/// Creating an instance gives nothing beyond the static fields, which the runtime
		/// initializes before their first use.
		/// </summary>
		public RequestKeys() {
        }
		/// <summary>
		/// TASK and CHILD hold "task" and "isChild", not upper-case text. Any exact string
		/// comparison must therefore use these spellings rather than the field names.
		/// </summary>
		public static String TASK="task";
		public static String CHILD="isChild";
		public static String IRP_REQUEST_CONTEXT="IRP_REQUEST_CONTEXT";
		public static String IRP_CONTEXT="IRP_CONTEXT";
		public static String BILLING_DATA="BILLING_DATA";
		public static String MILEAGE_ARRAYLIST="MILEAGE_ARRAYLIST";
		public static String MILEAGE_BEAN="MILEAGE_BEAN";
		public static String NEW_ACCOUNT_MAIL_ADD_DTO="NEW_ACCOUNT_MAIL_ADD_DTO";
		public static String NEW_ACCOUNT_PHY_ADD_DTO="NEW_ACCOUNT_PHY_ADD_DTO";		
		public static String SEARCH_ACCT_RESULTS="SEARCH_ACCT_RESULTS";
		public static String SEARCH_ACCT_QUERY="SEARCH_ACCT_QUERY";
		public static String ACCOUNT="ACCOUNT";
		
		public static String  THOUGHT = "THOUGHT";
		/// <summary>
		/// ACTION and FORMACTION likewise hold "action" and "formAction", which differ from the
		/// names in case.
		/// </summary>
		public static String  ACTION="action";
		public static String  FORMACTION="formAction";
		public static String  NEW_ACCOUNT_DTO="NEW_ACCOUNT_DTO";
		public static String  NEW_FLEET_DTO="NEW_FLEET_DTO";
		public static String  NEW_FLEET_SHIP_ADD_DTO="NEW_FLEET_SHIP_ADD_DTO";
		public static String  SEARCH_FLEET_RESULTS="SEARCH_FLEET_RESULTS";
		
		public static String ACCOUNT_VIEW_DTO="ACCOUNT_VIEW_DTO";
		public static String MESSAGE_TO_USER="MESSAGE_TO_USER";

		public static String SEARCH_TREE="SEARCH_TREE";
		
		public static String SEARCH_MILEAGE_RESULTS="SEARCH_MILEAGE_RESULTS";
		
		public static String WEIGHT_GROUP_WEIGHTS="WEIGHT_GROUP_WEIGHTS";
		public static String WEIGHT_GROUP_DTO="WEIGHT_GROUP_DTO";

		public static String SEARCH_MILEAGE_RESULTS_VIEW="SEARCH_MILEAGE_RESULTS_VIEW";

		public static String ALL_ACCOUNTS = "ALL_ACCOUNTS";
		public static String ALL_USERS = "ALL_USERS";

		public static String NOTES_LIST ="NOTES_LIST";
		public static String NOTES_DTO ="NOTES_DTO";
		public static String FORGOT_PASSWORD = "FORGOT_PASSWORD";

		public static String USER_STATUS = "USER_STATUS";
		
		public static String SEARCH_WGT_GRP_RESULTS = "SEARCH_WGT_GRP_RESULTS";
		
		public static String SEARCH_WGT_RESULTS = "SEARCH_WGT_RESULTS";
		
		public static String BASE_JURISDICTION = "BASE_JURISDICTION";

		public static String WEIGHT_WEIGHTS="WEIGHT_WEIGHTS";

		/// <summary>
		/// The RE_ forms are separate keys with their own values, so a value stored under
		/// WEIGHT_GROUP_ALREADY_EXIST is not found under RE_WEIGHT_GROUP_ALREADY_EXIST.
		/// OLD_WEIGHT_GROUP_NO and RE_OLD_WEIGHT_GROUP_NO are separate in the same way.
		/// </summary>
		public static String WEIGHT_GROUP_ALREADY_EXIST="WEIGHT_GROUP_ALREADY_EXIST";

		public static String RE_WEIGHT_GROUP_ALREADY_EXIST="RE_WEIGHT_GROUP_ALREADY_EXIST";

		public static String OLD_WEIGHT_GROUP_NO="OLD_WEIGHT_GROUP_NO";

		public static String RE_OLD_WEIGHT_GROUP_NO="RE_OLD_WEIGHT_GROUP_NO";

		public static String MAX_WEIGHT="MAX_WEIGHT";
		
		public static String WEIGHT_GROUP_NO="WEIGHT_GROUP_NO";

		public static String SEARCH_SUPPLEMENT_RESULTS ="SEARCH_SUPPLEMENT_RESULTS";

		public static String TITLE ="TITLE";

		public static String VEHICLE_VIEW_DATA = "VEHICLE_VIEW_DATA";
		public static String DONE = "DONE";
		public static String  HIST_DETAIL="HIST_DETAIL";
		public static String  HIST_FL_DETAIL="HIST_FL_DETAIL";
		public static String  FORWARD_PAGE = "FORWARD_PAGE";

		public static String  VIN = "VIN";

		public static String  VEH_ID = "VEH_ID";
		public static String  UNIT_NBR = "UNIT_NBR";
		public static String  TITLE_NBR = "TITLE_NBR";
		public static String  OWNER = "OWNER";

		public static String  VEH_SEL_LENGTH = "VEH_SEL_LENGTH";
		
		public static String PAYMENT_VIEW_DATA ="PAYMENT_VIEW_DATA";
		public static String NOTES_FORM_DATA= "NOTES_FORM_DATA";
		public static String  SEARCH_VEHICLE_RESULTS="SEARCH_VEHICLE_RESULTS";
		
		public static String  SEARCH_RESULTS_LENGTH= "SEARCH_RESULTS_LENGTH";
		
		public static String  COMMON_SEARCH_RESULTS= "COMMON_SEARCH_RESULTS";
		
		public static String  FLEET_SEARCH_FLAG= "FLEET_SEARCH_FLAG";
		public static String  FLEET_SEARCH_LIST= "FLEET_SEARCH_LIST";
		public static String  CLIENT_SEARCH_LIST= "CLIENT_SEARCH_LIST";
		
		public static String  SUPP_SEARCH_LIST= "SUPP_SEARCH_LIST";
		
		public static String  WRONG_PASSWORD= "WRONG_PASSWORD";
		
		public static String  ACTIVE_VEH_SEARCH_LIST= "ACTIVE_VEH_SEARCH_LIST";

        /// <summary>
        /// Like every key here, its value is the field name spelled exactly, so the extra
        /// indentation on this line has no effect on the key.
        /// </summary>
        public static String  PAYMENT_COLLECTION_INPUT_LIST="PAYMENT_COLLECTION_INPUT_LIST";

		public static String  PAYMENT_COLLECTION_OUTPUT="PAYMENT_COLLECTION_OUTPUT";

		public static String  PRE_PAYMENT_OUTPUT="PRE_PAYMENT_OUTPUT";
		
		public static String  CVIEW="CVIEW";

		/// <summary>
		/// Keeps mixed case in both its name and its value, "USDOTNo".
		/// </summary>
		public static String USDOTNo="USDOTNo";

		public static String  TIN= "TIN";

		public static String  DAILY_SUMMARY_REPORT="DAILY_SUMMARY_REPORT";

		public static String  TRANSACTION_LOG_DATA="TRANSACTION_LOG_DATA";
		public static String  TRANSACTION_LOG_VEHICLE_DATA ="TRANSACTION_LOG_VEHICLE_DATA";
		public static String  TRANSACTION_LOG_SUP_DATA ="TRANSACTION_LOG_SUP_DATA";
		public static String  TRANSACTION_LOG_FL_DATA ="TRANSACTION_LOG_FL_DATA";

		public static String INVENTORY_DATA ="INVENTORY_DATA";
		public static String TEMP_PERMIT_VEH_DATA ="TEMP_PERMIT_VEH_DATA";

		public static String IF_SEARCH_SUPP_RESULTS = "IF_SEARCH_SUPP_RESULTS";

		public static String IF_ACCOUNT_CREDIT_REPORT="IF_ACCOUNT_CREDIT_REPORT";

		public static String IF_DAILY_SUMMARY_REPORT="IF_DAILY_SUMMARY_REPORT";

		public static String PAYMENT_COLLECTION_WIP_OBJ="PAYMENT_COLLECTION_WIP_OBJ";

		public static String POST_PAYMENT_FAILED="POST_PAYMENT_FAILED";

		/// <summary>
		/// No two fields in the class share a value, so keys taken from different fields never
		/// collide.
		/// </summary>
		public static String SUPP_NUMBER_FOR_AUDIT="SUPP_NUMBER_FOR_AUDIT";

	}

}

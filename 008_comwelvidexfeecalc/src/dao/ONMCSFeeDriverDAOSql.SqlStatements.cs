/*
 * Holds the SQL text and database object names used by this partial data-access class, and creates
 * the shared logger and instance it works through. Plain strings of the form "dbo.NAME" carry no
 * statement text, so they can only be run by name. The longer strings are full SELECT, INSERT and
 * UPDATE statements with named @ parameters. Many keys repeat a filter in a subquery under
 * numbered names such as _1, _2 and _3, and each of those must be bound separately, normally to
 * the same value. Names with an E_ or EU_ prefix mostly point at the COR_ and COR_ORI_ tables or
 * at procedures ending in _E, and they parallel the unprefixed set.
 */
using com.welvidex.feecalc.util;
using System.Data.SqlClient;


namespace com.welvidex.feecalc.dao
{
    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// Runs once, before the type is first used. C# runs static field initializers before the
        /// static constructor body, so every string below is already set when the instance is built
        /// here.
        /// </summary>
        static ONMCSFeeDriverDAOSql()
        {
            // The logger is assigned before the instance is created, so anything the instance
            // constructor logs already has a logger to use.
            logger = LogFactory.GetLogger(typeof(ONMCSFeeDriverDAOSql));

            // Builds the single instance kept in the static dao field, so callers share it rather
            // than creating their own.
            dao = new ONMCSFeeDriverDAOSql();
        }


        /// <summary>
        /// Names a procedure that takes no SQL text. It pairs with the INSERTVEHICLEFEE and
        /// INSERT_VEH_SUPPFEE names further down.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = "dbo.INSERTVEHICLEBASEFEE";

        /// <summary>
        /// This name and the following ones up to GetStaggeredInfoForKgs are used by name only.
        /// Their parameters and result shapes are defined by the database procedures.
        /// </summary>
        private static string FLEET_FEE_INFO = "dbo.GETFLEETFEE";

        private static string OLD_FLEET_INFO_CHC = "dbo.GETOLDFLEETFEE_CHC";

        private static string WEIGHT_GROUP_INFO = "dbo.GETALLWGTGROUP";

        private static string OLD_WEIGHT_GROUP_INFO_AUDIT = "dbo.GET_OLD_ALLWGTGROUP_AUDIT";

        private static string JURISDICTION_FEE_INFO = "dbo.GETJURISFEE";

        private static string ADJ_JURISDICTION_FEE_INFO = "dbo.GETJURISFEE_ADJ";

        private static string VEHICLE_FEE_INFO = "dbo.GETVEH_FEE_REC";

        private static string VEHICLE_INFO = "dbo.GETVEHICLES";

        private static string ADJ_VEHICLE_INFO = "dbo.GETVEHICLES_ADJ";

        private static string FTF_VEHICLE_INFO = "dbo.GETVEHICLES_FTF";

        private static string CHC_VEHICLE_INFO = "dbo.GETVEHICLES_CHC";

        private static string AMF_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_AMF";

        private static string ADX_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_ADX";

        private static string OLD_FLEET_FEE_INFO = "dbo.GETOLDFLEETFEE";

        private static string OLD_WEIGHT_GROUP_NBR = "dbo.GETWGTGRPNBR";

        private static string OLD_SUP_EFFDT_FOR_WGTCHG = "dbo.GETOLDSUPEFFDT";

        private static string OLD_WEIGHT_GROUP_FOR_WGTCHG = "dbo.GETOLDWEIGHT";

        private static string SUP_TYPE_GETINFO = "dbo.GETSUPTYPE";

        /// <summary>
        /// GETHANDCALC_INFO, GETHNDCLCJVINFO and INSERTHANDCALC form a separate group of procedure
        /// names. Keep their exact spelling, because the database resolves them by name.
        /// </summary>
        private static string GETHANDCALC_INFO = "dbo.GETHANDCALC_INFO";

        private static string GETHNDCLCJVINFO = "dbo.GETHNDCLCJVINFO"; 

        private static string INSERTHANDCALC = "dbo.INSERTHANDCALC";

        /// <summary>
        /// The three Staggered names use mixed case. A database whose collation is case-sensitive
        /// matches them only as written.
        /// </summary>
        private static string GetStaggeredInfo = "dbo.GetStaggeredInfo";

        private static string GetStaggeredFeeChangeDate = "dbo.GetStaggeredFeeChangeDate";

        private static string GetStaggeredInfoForKgs = "dbo.GetStaggeredInfoForKgs";



        private static string INSERTVEHICLEFEE = "dbo.INSERTVEHICLEFEE";

        private static string INSERT_VEH_SUPPFEE = "dbo.INSERT_VEH_SUPPFEE";

        private static string GET_EXCHANGE_RATE = "SELECT EXCHG_RATE AS EXCHANGE_RATE " +
                              "FROM [dbo].MCS_EXCHG_RATE " +
                              "WHERE  COUNTRY_CD = @COUNTRY_CODE_1 " +
                        "AND  EFF_DT     = ( SELECT  MAX(EFF_DT)  FROM [dbo].MCS_EXCHG_RATE " +
                                            "WHERE COUNTRY_CD = @COUNTRY_CODE_2 " +
                   "AND  EFF_DT <= @INVOICE_DATE)";

        private static string INSERT_ERROR_AUDIT_CREDIT = "dbo.INSERT_ERROR_AUDIT_CREDIT";

        private static string E_GET_SUPPLEMENT_lIST = "SELECT DISTINCT SUP_NBR "   +
                              "FROM dbo.MCS_IR_COR_VEH_SUP "  +
                    "WHERE (ACCOUNT_NBR=@ACCOUNT_NBR " +
                    "AND FL_NBR=@FL_NBR "              +
                    "AND FL_EXP_CCYY=@FL_EXP_CCYY "    +
                    "AND FL_EXP_MM=@FL_EXP_MM "        +
                    "AND SUP_NBR>=@SUP_NBR "           +
                    "AND COR_UID=@COR_UID)";

        /// <summary>
        /// Returns the vehicle IDs on exactly one supplement of a correction. This uses the same
        /// key as the supplement list above, but with = instead of &gt;= on SUP_NBR.
        /// </summary>
        private static string EU_GET_VEHICLE_lIST = "SELECT VEH_ID "             +
                              "FROM dbo.MCS_IR_COR_VEH_SUP " +
                    "WHERE (ACCOUNT_NBR=@ACCOUNT_NBR " +
                    "AND FL_NBR=@FL_NBR "              +
                    "AND FL_EXP_CCYY=@FL_EXP_CCYY "    +
                    "AND FL_EXP_MM=@FL_EXP_MM "        +
                    "AND SUP_NBR=@SUP_NBR "            +
                    "AND COR_UID=@COR_UID)";

        /// <summary>
        /// Copies fee rows from the COR_ORI_ table into the COR_ table for jurisdictions that have
        /// rows in COR_ORI_ but none in COR_ for the same account, fleet, supplement and
        /// correction. Each copied row sets IRP_FEE_M to 0 and CREDIT_M to IRP_FEE_M minus
        /// CREDIT_M. Example: fee 120 and credit 20 become fee 0 and credit 100. All three numbered
        /// parameter sets must carry the same key. After one run those jurisdictions exist in COR_,
        /// so a second run finds nothing new to copy.
        /// </summary>
        private static string E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE "   +
                           "(ACCOUNT_NBR,"    +
                           "FL_NBR,"          +
                           "FL_EXP_CCYY,"     +
                           "FL_EXP_MM,"       +
                           "COR_UID,"         +
                           "SUP_NBR,"         +
                           "VEH_ID,"          +
                           "JUR,"             +
                           "IRP_FEE_M,"       +
                           "IRP_FEE_2ND_M,"   +
                           "VEH_FULL_M,"      +
                           "CREDIT_M,"        +
                           "TRAILER_FEE_F,"   +
                           "PERMIT_FEE_M,"    +
                           "PERMIT_CRD_FEE_M," +
                           "ADVALOREM_TAX_M," +
                           "BASE_M,"          +
                           "BASE_EXTRA_M,"    +
                           "LAST_UPD_TS,"     +
                           "LAST_UPD_USERID," +
                           "OFFICE_ID,"       +
                           "EXCESS_CREDIT_M)" +
                "( SELECT ACCOUNT_NBR,"       +
                     "FL_NBR,"                +
                     "FL_EXP_CCYY,"           +
                     "FL_EXP_MM,"             +
                     "COR_UID,"               +
                     "SUP_NBR,"               +
                     "VEH_ID,"                +
                     "JUR,"                   +
                     "0,"                     +
                     "IRP_FEE_2ND_M,"         +
                     "VEH_FULL_M,"            +
                     "IRP_FEE_M-CREDIT_M,"    +
                     "TRAILER_FEE_F,"         +
                     "PERMIT_FEE_M,"          +
                     "PERMIT_CRD_FEE_M,"      +
                     "ADVALOREM_TAX_M,"       +
                     "BASE_M,"                +
                     "BASE_EXTRA_M,"          +
                     "LAST_UPD_TS,"           +
                     "LAST_UPD_USERID,"       +
                     "OFFICE_ID,"             +
                     "EXCESS_CREDIT_M "       +
                  "FROM MCS_IR_COR_ORI_VEH_FEE "      +
                  "WHERE (ACCOUNT_NBR=@ACCOUNT_NBR_1 "   +
                    "AND FL_NBR=@FL_NBR_1 "              +
                    "AND FL_EXP_CCYY=@FL_EXP_CCYY_1 "    +
                    "AND FL_EXP_MM=@FL_EXP_MM_1 "        +
                    "AND SUP_NBR=@SUP_NBR_1 "            +
                    "AND COR_UID=@COR_UID_1 "            +
                      "AND JUR IN (SELECT DISTINCT JUR " +
                       "FROM dbo.MCS_IR_COR_ORI_VEH_FEE "+
                       "WHERE ACCOUNT_NBR=@ACCOUNT_NBR_2 "+
                    "AND FL_NBR=@FL_NBR_2 "              +
                    "AND FL_EXP_CCYY=@FL_EXP_CCYY_2 "    +
                    "AND FL_EXP_MM=@FL_EXP_MM_2 "        +
                    "AND SUP_NBR=@SUP_NBR_2 "            +
                    "AND COR_UID=@COR_UID_2 "            +
                       "AND JUR NOT IN (SELECT DISTINCT JUR " +
                        "FROM dbo.MCS_IR_COR_VEH_FEE "+
                        "WHERE ACCOUNT_NBR=@ACCOUNT_NBR_3 "+
                    "AND FL_NBR=@FL_NBR_3 "              +
                    "AND FL_EXP_CCYY=@FL_EXP_CCYY_3 "    +
                    "AND FL_EXP_MM=@FL_EXP_MM_3 "        +
                    "AND SUP_NBR=@SUP_NBR_3 "            +
                    "AND COR_UID=@COR_UID_3)))) " ;

        private static string E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE "     +
                        "(ACCOUNT_NBR,"  +
                        "FL_NBR,"        +
                        "FL_EXP_CCYY,"   +
                        "FL_EXP_MM,"     +
                        "COR_UID,"       +
                        "SUP_NBR,"       +
                        "VEH_ID,"        +
                        "JUR,"           +
                        "IRP_FEE_M,"     +
                        "IRP_FEE_2ND_M," +
                        "VEH_FULL_M,"    +
                        "CREDIT_M,"      +
                        "TRAILER_FEE_F," +
                        "PERMIT_FEE_M,"  +
                        "PERMIT_CRD_FEE_M," +
                        "ADVALOREM_TAX_M,"  +
                        "BASE_M,"           +
                        "BASE_EXTRA_M,"     +
                        "LAST_UPD_TS,"      +
                        "LAST_UPD_USERID,"  +
                        "EXCESS_CREDIT_M,"  +
                        "OFFICE_ID)"        +
              "( SELECT ACCOUNT_NBR,"   +
                   "FL_NBR,"            +
                   "FL_EXP_CCYY,"       +
                   "FL_EXP_MM,"         +
                   "COR_UID,"           +
                   "SUP_NBR,"           +
                   "VEH_ID,"            +
                   "JUR,"               +
                   "0,"                 +
                   "IRP_FEE_2ND_M,"     +
                   "VEH_FULL_M,"        +
                   "IRP_FEE_M-CREDIT_M," +
                   "TRAILER_FEE_F,"     +
                   "PERMIT_FEE_M,"      +
                   "PERMIT_CRD_FEE_M,"  +
                   "ADVALOREM_TAX_M,"   +
                   "BASE_M,"            +
                   "BASE_EXTRA_M,"      +
                   "LAST_UPD_TS,"       +
                   "LAST_UPD_USERID,"   +
                   "EXCESS_CREDIT_M,"   +
                   "'' "                +
            "FROM MCS_IR_COR_ORI_VEH_FEE "   +
            "WHERE (SUP_NBR=@SUP_NBR "       +
              "AND SUP_NBR <> ( SELECT MIN(SUP_NBR) "        +
                     "FROM dbo.MCS_IR_COR_VEH_SUP "          +
                     "WHERE COR_UID=@COR_UID_1 ) "           +
                 "AND COR_UID=@COR_UID_2 "                   +
                     "AND VEH_ID IN (SELECT DISTINCT VEH_ID " +
                      "FROM dbo.MCS_IR_COR_VEH_SUP "         +
                      "WHERE COR_UID=@COR_UID_3 "            +
                        "AND SRVC_TYPE_IND ='AXF' "          +
                        "AND SUP_NBR =  (SELECT MIN(SUP_NBR) " +
                             "FROM dbo.MCS_IR_COR_VEH_SUP " +
                             "WHERE COR_UID=@COR_UID_4 " +
                        ")))) ";

        /// <summary>
        /// Copies every COR_ORI_ fee row of one vehicle on one supplement into COR_, covering all
        /// of its jurisdictions. Fee and credit are rewritten as in the statements above, so fee 80
        /// with credit 30 becomes fee 0 with credit 50. Unlike the AXF copy, OFFICE_ID is carried
        /// over from the source row.
        /// </summary>
        private static string EU_TRNASFER_VEHICLE_FEE = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE "  +
                      "(ACCOUNT_NBR,"   +
                      "FL_NBR,"         +
                      "FL_EXP_CCYY,"    +
                      "FL_EXP_MM,"      +
                      "COR_UID,"        +
                      "SUP_NBR,"        +
                      "VEH_ID,"         +
                      "JUR,"            +
                      "IRP_FEE_M,"      +
                      "IRP_FEE_2ND_M,"  +
                      "VEH_FULL_M,"     +
                      "CREDIT_M,"       +
                      "TRAILER_FEE_F,"  +
                      "PERMIT_FEE_M,"   +
                      "PERMIT_CRD_FEE_M," +
                      "ADVALOREM_TAX_M,"  +
                      "BASE_M,"           +
                      "BASE_EXTRA_M,"     +
                      "LAST_UPD_TS,"      +
                      "LAST_UPD_USERID,"  +
                      "OFFICE_ID,"        +
                      "EXCESS_CREDIT_M)"  +
             "( SELECT ACCOUNT_NBR,"  +
                  "FL_NBR,"           +
                  "FL_EXP_CCYY,"      +
                  "FL_EXP_MM,"        +
                  "COR_UID,"          +
                  "SUP_NBR,"          +
                  "VEH_ID,"           +
                  "JUR,"              +
                  "0,"                +
                  "IRP_FEE_2ND_M,"    +
                  "VEH_FULL_M,"       +
                  "IRP_FEE_M-CREDIT_M," +
                  "TRAILER_FEE_F,"    +
                  "PERMIT_FEE_M,"     +
                  "PERMIT_CRD_FEE_M," +
                  "ADVALOREM_TAX_M,"  +
                  "BASE_M,"           +
                  "BASE_EXTRA_M,"     +
                  "LAST_UPD_TS,"      +
                  "LAST_UPD_USERID,"  +
                  "office_id,"        +
                  "EXCESS_CREDIT_M "  +
            "FROM MCS_IR_COR_ORI_VEH_FEE "    +
            "WHERE (ACCOUNT_NBR=@ACCOUNT_NBR " +
              "AND FL_NBR=@FL_NBR "           +
              "AND FL_EXP_CCYY=@FL_EXP_CCYY " +
              "AND FL_EXP_MM=@FL_EXP_MM "     +
              "AND SUP_NBR=@SUP_NBR "         +
              "AND COR_UID=@COR_UID "         +
              "AND VEH_ID=@VEH_ID))" ;

        /// <summary>
        /// Reads the COR_ORI_ IRP fee for one vehicle, jurisdiction and supplement. It returns a
        /// row only when the same vehicle is marked SRVC_TYPE_IND 'AXT' on that supplement in
        /// COR_VEH_SUP, and no row otherwise. Each parameter name is reused in both the outer query
        /// and the subquery, so binding it once covers both uses.
        /// </summary>
        private static string E_GET_FEE_RETURN_SC1 = "SELECT IRP_FEE_M FROM DBO.MCS_IR_COR_ORI_VEH_FEE "+
               "WHERE (ACCOUNT_NBR=@ACCOUNTNBR " +
                "AND FL_NBR=@FLTNBR  "           +
                "AND FL_EXP_CCYY=@FLTEXPCCYY "   +
                "AND FL_EXP_MM=@FLTEXPMM  "      +
                "AND COR_UID=@CORUID "           +
                "AND JUR=@JUR "                  +
                "AND VEH_ID=@VEHID  "            +
                "AND  SUP_NBR = @SUP_NBR "       +
                "AND VEH_ID IN "                 +
           "(SELECT VEH_ID "                     +
            "FROM DBO.MCS_IR_COR_VEH_SUP "       +
            "WHERE (ACCOUNT_NBR=@ACCOUNTNBR  "   +
            "AND FL_NBR=@FLTNBR  "               +
            "AND FL_EXP_CCYY=@FLTEXPCCYY  "      +
            "AND FL_EXP_MM=@FLTEXPMM  "          +
            "AND COR_UID=@CORUID  "              +
            " AND  SUP_NBR = @SUP_NBR "          + 
            "AND SRVC_TYPE_IND='AXT'))"           +
               " )" ;

        private static string OLD_SUP_EFFDT_FOR_ADX = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D "+
                " FROM dbo.MCS_IR_VEH_SUP "  +
                 "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_1 "                +
                 "AND FL_NBR      = @FL_NBR_1 "                       +
                 "AND FL_EXP_CCYY = @FL_EXP_CCYY_1 "                  +
                 "AND FL_EXP_MM   = @FL_EXP_MM_1 "                    +
                 "AND VEH_ID      = @VEH_ID_1 "                       +
        "AND SUP_NBR IN (SELECT  MAX(S.SUP_NBR) " +
                    "FROM dbo.MCS_IR_REG R,"      +
                         "dbo.MCS_IR_VEH_SUP S "  +
                 "WHERE S.REG_ID = R.REG_ID "     +
                 "AND S.ACCOUNT_NBR = @ACCOUNT_NBR_2 " +
                 "AND S.FL_NBR      = @FL_NBR_2 "      +
                 "AND S.FL_EXP_CCYY = @FL_EXP_CCYY_2 " +
                 "AND S.FL_EXP_MM   =  @FL_EXP_MM_2 "  +
                 "AND S.VEH_ID      = @VEH_ID_2 "      +
                 "AND S.SUP_NBR < @SUP_NBR )";

        private static string E_OLD_SUP_EFFDT_FOR_ADX = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D "+
                  "FROM dbo.MCS_IR_COR_VEH_SUP " +
                  "WHERE COR_UID     = @COR_UID_1 " +
                  "AND VEH_ID      = @VEH_ID_1 "  +

        "AND SUP_NBR IN (SELECT  MAX(S.SUP_NBR) "     +
               "FROM dbo.MCS_IR_COR_REG R,"           +
               "dbo.MCS_IR_COR_VEH_SUP S "            +
        "WHERE S.REG_ID = R.REG_ID "                  +
              "AND S.COR_UID     = @COR_UID_2 "       +
              "AND S.VEH_ID      = @VEH_ID_2 "        +
              "AND S.SUP_NBR < = @SUP_NBR )";

        private static string E_OLD_SUP_EFFDT_FOR_ADX_ORI = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D " +
                   "FROM dbo.MCS_IR_COR_ORI_VEH_SUP " +
                   "WHERE COR_UID     =@COR_UID_3 " +
                  "AND VEH_ID      = @VEH_ID_3  "  +

          "AND SUP_NBR IN (SELECT  MAX(S.SUP_NBR) " +
           "FROM dbo.MCS_IR_COR_REG R," +
           "dbo.MCS_IR_COR_ORI_VEH_SUP S " +
          "WHERE S.REG_ID = R.REG_ID " +
              "AND S.COR_UID     = @COR_UID_4 " +
              "AND S.VEH_ID      = @VEH_ID_4 " +
              "AND S.SUP_NBR <= @SUP_NBR_1 )";

        /// <summary>
        /// Returns the type indicator of one supplement within one correction. If the pair does not
        /// exist, there is no row.
        /// </summary>
        private static string E_DETERMINE_SUP_TYPE = "SELECT SUP_TYPE_IND from DBO.MCS_IR_COR_SUP where (COR_UID=@COR_UID and SUP_NBR=@SUP_NBR)";

        /// <summary>
        /// Reads two flags from the correction header row for one COR_UID.
        /// </summary>
        private static string E_GET_AUDIT_REFUND_INDICATOR = "Select RECOMMEND_REFUND_F,  FULL_FEE_F from dbo.MCS_IR_CORRECTION where COR_UID=@COR_UID";

        private static string INSERT_ERROR_AUDIT_CREDIT_REFUND = "dbo.INSERT_ERROR_AUDIT_CREDIT_REFUND";

        private static string GET_PAYMENT_TYPE = "SELECT PAY_OPTION,\r\n" +
                         "  SUP_TYPE_IND,\r\n" +
                         "  SUP_NBR\r\n" +
                         "FROM dbo.MCS_IR_SUP\r\n" +
                         "WHERE ACCOUNT_NBR=@ACCOUNT_NBR_1\r\n" +
                     "AND FL_NBR       = @FL_NBR_1\r\n" +
                     "AND FL_EXP_CCYY  =@FL_EXP_CCYY_1\r\n" +
                     "AND FL_EXP_MM    =@FL_EXP_MM_1\r\n" +
                     "AND SUP_NBR      =\r\n" +
                           "  (SELECT MAX(SUP_NBR)\r\n" +
                           "  FROM MCS_IR_VEH_SUP\r\n" +
                           "  WHERE ACCOUNT_NBR   =@ACCOUNT_NBR_2\r\n" +
                           "  AND FL_NBR          =@FL_NBR_2\r\n" +
                           "  AND FL_EXP_CCYY     =@FL_EXP_CCYY_2\r\n" +
                           "  AND FL_EXP_MM       =@FL_EXP_MM_2\r\n" +
                           "  AND SUP_NBR        <=@SUP_NBR\r\n" +
                           "  AND VEH_ID          =@VEH_ID\r\n" +
                           "  AND (SRVC_TYPE_IND IN ('AVE','AAC','AFL','AXT','AFT','VCT','RWC')\r\n" +
                           "  OR (SUP_NBR         =0\r\n" +
                           "  AND SRVC_TYPE_IND  IN ('CVF')))\r\n" +
                           "  )";

        private static string GET_REFUND_DATE = "SELECT PLATE_RETURN_DT,CLAIM_RECEIPT_DT FROM dbo.MCS_IR_VEH_REFUND_FEE WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND VIN_ID=@VIN_IND";

        /// <summary>
        /// From here to E_SUP_TYPE_GETINFO the names mirror the procedure names above with an _E
        /// suffix or E_ prefix. Each is resolved by name, so spelling and suffix must match the
        /// database object exactly.
        /// </summary>
        private static string E_FLEET_FEE_INFO = "dbo.GETFLEETFEE_E";

        private static string E_FLEET_FEE_INFO_CHC = "dbo.GETFLEETFEE_E_CHC";

        private static string E_OLD_FLEET_INFO_CHC = "dbo.GETOLDFLEETFEE_CHC_E";

        private static string E_ADJ_JURISDICTION_FEE_INFO = "dbo.GETJURISFEE_ADJ_E";

        private static string E_JURISDICTION_FEE_INFO = "dbo.GETJURISFEE_E";

        private static string E_JURISDICTION_FEE_INFO_OLD = "dbo.GETJURISFEE_E_OLD";     

        private static string E_OLD_FLEET_FEE_INFO = "dbo.GETOLDFLEETFEE_E";

        private static string E_ADJ_VEHICLE_INFO = "dbo.GETVEHICLES_ADJ_E";

        private static string E_CHC_VEHICLE_INFO = "dbo.GETVEHICLES_CHC_E";

        private static string E_VEHICLE_INFO = "dbo.GETVEHICLES_E";

        private static string E_VEHICLE_FEE_INFO = "dbo.GETVEH_FEE_REC_E";

        private static string E_OLD_SUP_EFFDT_FOR_WGTCHG = "dbo.GETOLDSUPEFFDT_E";

        private static string E_AMF_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_AMF_E";

        private static string E_ADX_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_ADX_E";

        private static string E_OLD_WEIGHT_GROUP_INFO_AUDIT = "dbo.GET_OLD_ALLWGTGROUP_AUDIT_E";

        private static string E_WEIGHT_GROUP_INFO = "dbo.GETALLWGTGROUP_E";

        private static string E_OLD_WEIGHT_GROUP_FOR_WGTCHG = "dbo.GETOLDWEIGHT_E";

        /// <summary>
        /// Unlike its neighbours, this name has no unprefixed counterpart in this class.
        /// </summary>
        private static string E_INSERTVEHICLE_ERR_CORRECTION_FEE = "dbo.INSERT_COR_VEH_FEE_E";

        private static string E_FTF_VEHICLE_INFO = "dbo.GETVEHICLES_FTF_E";

        private static string E_OLD_WEIGHT_GROUP_NBR = "dbo.GETWGTGRPNBR_E";

        private static string E_SUP_TYPE_GETINFO = "dbo.GETSUPTYPE_E";

        private static string IS_SECOND_HALF_EXIST="Select * from dbo.mcs_ir_sup where account_nbr=@account_nbr and fl_nbr=@fl_nbr and fl_exp_ccyy=@fl_exp_ccyy and fl_exp_mm=@fl_exp_mm and sup_type_ind='SHP' and sup_nbr_xref=@sup_nbr_xref and sup_stat_ind in ('P','C','R') and sup_nbr<@sup_nbr";

        private static string GET_SUPP_EFF_DT_WHEN_ADDED = "SELECT SUP_EFF_DT AS SUPP_EFF_D  FROM dbo.MCS_IR_SUP WHERE\r\n" +
                        "                        ACCOUNT_NBR = @carrAcctNum AND\r\n" +
                        "                        FL_NBR          = @fleetNum AND\r\n" +
                        "                        FL_EXP_CCYY     = @fleetCCYY AND\r\n" +
                        "                        FL_EXP_MM       = @fleetMonth AND\r\n" +
                        "                        SUP_NBR         = (SELECT ISNULL(MAX(SUP_NBR), 0 )\r\n" +
                        "                                                    FROM   dbo.MCS_IR_VEH_SUP\r\n" +
                        "                                                    WHERE  ACCOUNT_NBR = @carrAcctNum\r\n" +
                        "                                                    AND  FL_NBR = @fleetNum\r\n" +
                        "                                                    AND  FL_EXP_CCYY = @fleetCCYY\r\n" +
                        "                                                    AND  FL_EXP_MM   = @fleetMonth\r\n" +
                        "                                                    AND  VEH_ID      =   @vehId\r\n" +
                        "                                                    AND  SUP_NBR <   @suppNum\r\n" +
                        "                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',\r\n" +
                        "                                                        'AFT','AXT','AAC','AFL')\r\n" +
                        "                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        private static string E_GET_SUPP_EFF_DT_WHEN_ADDED = "SELECT SUP_EFF_DT AS SUPP_EFF_D FROM [dbo].[MCS_IR_COR_SUP] WHERE\r\n" +
                            "                        ACCOUNT_NBR = @carrAcctNum AND\r\n" +
                            "                        COR_UID\t\t\t= @corUid AND\r\n" +
                            "                        FL_NBR          = @fleetNum AND\r\n" +
                            "                        FL_EXP_CCYY     = @fleetCCYY AND\r\n" +
                            "                        FL_EXP_MM       = @fleetMonth AND\r\n" +
                            "                        SUP_NBR         = (SELECT   ISNULL(MAX(SUP_NBR), 0 )\r\n" +
                            "                                                    FROM   dbo.MCS_IR_COR_VEH_SUP\r\n" +
                            "                                                    WHERE  ACCOUNT_NBR = @carrAcctNum\r\n" +
                            "                        \t\t\t\t\t\t\tAND COR_UID\t= @corUid\r\n" +
                            "                                                    AND  FL_NBR = @fleetNum\r\n" +
                            "                                                    AND  FL_EXP_CCYY = @fleetCCYY\r\n" +
                            "                                                    AND  FL_EXP_MM   = @fleetMonth\r\n" +
                            "                                                    AND  VEH_ID      =   @vehId\r\n" +
                            "                                                    AND  SUP_NBR <   @suppNum\r\n" +
                            "                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',\r\n" +
                            "                                                        'AFT','AXT','AAC','AFL')\r\n" +
                            "                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        /// <summary>
        /// Returns every special-fee row, across all fee types, for one vehicle and jurisdiction on
        /// one correction supplement from the COR_ORI_ table.
        /// </summary>
        private static string SQL_GET_COR_ORI_VEH_SPECIAL_FEES = "SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, VEH_ID, JUR, FEE_TYPE, IRP_FEE_M, CREDIT_M\r\n" +
                "                FROM   dbo.MCS_IR_COR_ORI_VEH_SPECIAL_FEES\r\n" +
                "                WHERE  ACCOUNT_NBR = @IN_AC_NO\r\n" +
                "                       AND FL_NBR = @IN_FL_NO\r\n" +
                "                       AND FL_EXP_CCYY = @IN_FL_YY\r\n" +
                "                       AND FL_EXP_MM = @IN_FL_MM\r\n" +
                "                       AND COR_UID = @IN_CORUID\r\n" +
                "                       AND SUP_NBR = @IN_SUP_NO\r\n" +
                "                       AND VEH_ID = @IN_VEH_ID\r\n" +
                "                       AND JUR = @IN_JUR; ";

        /// <summary>
        /// Copies a vehicle's COR_ORI_ special-fee rows into COR_ for all jurisdictions and fee
        /// types. It sets IRP_FEE_M to 0 and CREDIT_M to IRP_FEE_M minus CREDIT_M. Example: fee 50
        /// with credit 10 becomes fee 0 with credit 40, the same rule the base-fee copy uses.
        /// </summary>
        private static string EU_TRNASFER_VEHICLE_SPECIAL_FEE = "INSERT INTO dbo.MCS_IR_COR_VEH_SPECIAL_FEES "
            + "(ACCOUNT_NBR,"
            + "FL_NBR,"
            + "FL_EXP_CCYY,"
            + "FL_EXP_MM,"
            + "COR_UID,"
            + "SUP_NBR,"
            + "VEH_ID,"
            + "JUR,"
            + "FEE_TYPE,"
            + "IRP_FEE_M,"
            + "CREDIT_M,"
            + "LAST_UPD_TS,"
            + "LAST_UPD_USERID)"
            + "( SELECT ACCOUNT_NBR,"
            + "FL_NBR,"
            + "FL_EXP_CCYY,"
            + "FL_EXP_MM,"
            + "COR_UID,"
            + "SUP_NBR,"
            + "VEH_ID,"
            + "JUR,"
            + "FEE_TYPE,"
            + "0,"
            + "IRP_FEE_M-CREDIT_M,"
            + "LAST_UPD_TS,"
            + "LAST_UPD_USERID "
            + "FROM MCS_IR_COR_ORI_VEH_SPECIAL_FEES "
            + "WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Returns the rate periods that overlap a window when the window's start is bound to each
        /// _1 parameter and _3 begin, and its end to each _2 parameter and _3 end. A period
        /// qualifies if it begins inside the window, ends inside it, or spans it. Example: for a
        /// window of months 3 to 8, periods 1–4, 5–6 and 1–12 are returned, while 9–12 is not.
        /// </summary>
        private static string GET_INTEREST_RETE = "SELECT RATE,RATE_BEGIN_DT,RATE_END_DT "
            + " FROM dbo.MCS_IR_INT_RATE WHERE (RATE_BEGIN_DT >= @RATE_BEGIN_DT_1 AND RATE_BEGIN_DT <= @RATE_BEGIN_DT_2) OR (RATE_END_DT >= @RATE_END_DT_1 AND RATE_END_DT <= @RATE_END_DT_2) OR (RATE_BEGIN_DT <=  @RATE_BEGIN_DT_3 AND RATE_END_DT >= @RATE_END_DT_3 )";

        /// <summary>
        /// Reads a vehicle's interest row for one supplement, with every column.
        /// </summary>
        private static string GET_VEH_INTEREST_RECORD = "SELECT * FROM dbo.MCS_IR_VEH_INT "
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";

        /// <summary>
        /// Overwrites four interest fields on one vehicle's row for one supplement. If that row
        /// does not exist, the statement changes nothing and raises no error, so a row must already
        /// be present.
        /// </summary>
        private static string SET_VEH_INTEREST_RECORD = "UPDATE  dbo.MCS_IR_VEH_INT SET INT_ADD_DAYS = @INT_ADD_DAYS, BASE_JUR_FEE_M = @BASE_JUR_FEE_M, INT_M = @INT_M, INT_END_DT = @INT_END_DT "
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";

        /// <summary>
        /// The INSERT has no column list, so the ten values fill the table's columns in their
        /// declared order. The parameter order must therefore match the table layout.
        /// </summary>
        private static string SET_VEH_PENALTY_RECORD = "INSERT INTO dbo.MCS_IR_VEH_SUP_FEE VALUES (@ACCOUNT_NBR,@FL_NBR,@FL_EXP_CCYY,@FL_EXP_MM,@SUP_NBR,@VEH_ID,@ADM_FEE_TYPE,@ADM_FEE_M,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// Returns existing rows of one admin fee type for one vehicle on one supplement. A
        /// returned row shows that the fee is already recorded.
        /// </summary>
        private static string GET_ADMIN_FEE_PENALTY_RECORD = "SELECT * FROM  dbo.MCS_IR_VEH_SUP_FEE WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR AND ADM_FEE_TYPE = @ADM_FEE_TYPE AND VEH_ID = @VEH_ID ";

        private static string GET_ADMIN_FEE = "SELECT * FROM  dbo.MCS_SRVC_FEE WHERE BASE_JUR = @BASE_JUR AND ADM_FEE_TYPE = @ADM_FEE_TYPE AND SRVC_EFF_DT < @SRVC_EFF_DT AND SRVC_EXP_DT > @SRVC_EXP_DT ";

        /// <summary>
        /// Sets the trailer fee invoice date on one vehicle's supplement row. If no row matches,
        /// nothing changes.
        /// </summary>
        private static string SET_TRAILER_BILL_RECEIPT_DATE = "UPDATE  dbo.MCS_IR_VEH_SUP SET TRL_FEE_INV_DT = @TRL_FEE_INV_DT "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";
        /// <summary>
        /// Inserts one special-fee row into the master table. The caller supplies the timestamp as
        /// a parameter rather than the statement taking it from the database clock.
        /// </summary>
        private static string INSERTVEHICLESPECIALFEE = "INSERT INTO [dbo].MCS_IR_VEH_SPECIAL_FEES\r\n" +
                        "                        (ACCOUNT_NBR,\r\n" +
                        "                         FL_NBR,\r\n" +
                        "                         FL_EXP_CCYY,\r\n" +
                        "                         FL_EXP_MM,\r\n" +
                        "                         SUP_NBR,\r\n" +
                        "                         VEH_ID,\r\n" +
                        "                         JUR,\r\n" +
                        "                         FEE_TYPE,\r\n" +
                        "                         IRP_FEE_M,\r\n" +
                        "                         CREDIT_M,\r\n" +
                        "                         LAST_UPD_TS,\r\n" +
                        "                         LAST_UPD_USERID)\r\n" +
                        "            VALUES      (@carrAcctNum,\r\n" +
                        "                         @fltNbr,\r\n" +
                        "                         @fleetExpCCYY,\r\n" +
                        "                         @fleetExpMM,\r\n" +
                        "                         @supNbr,\r\n" +
                        "                         @vehicleId,\r\n" +
                        "                         @juris,\r\n" +
                        "                         @feeType,\r\n" +
                        "                         @fee_m,\r\n" +
                        "                         @credit_m,\r\n" +
                        "                         @v_current_timestamp,\r\n" +
                        "                         @lastUpdtUserId);";

        private static string E_INSERTVEHICLESPECIALFEE = "INSERT INTO [dbo].MCS_IR_COR_VEH_SPECIAL_FEES\r\n" +
                        "                        (ACCOUNT_NBR,\r\n" +
                        "                         FL_NBR,\r\n" +
                        "                         FL_EXP_CCYY,\r\n" +
                        "                         FL_EXP_MM,\r\n" +
                        "                         COR_UID,\r\n" +
                        "                         SUP_NBR,\r\n" +
                        "                         VEH_ID,\r\n" +
                        "                         JUR,\r\n" +
                        "                         FEE_TYPE,\r\n" +
                        "                         IRP_FEE_M,\r\n" +
                        "                         CREDIT_M,\r\n" +
                        "                         LAST_UPD_TS,\r\n" +
                        "                         LAST_UPD_USERID)\r\n" +
                        "            VALUES      (@carrAcctNum,\r\n" +
                        "                         @fltNbr,\r\n" +
                        "                         @fleetExpCCYY,\r\n" +
                        "                         @fleetExpMM,\r\n" +
                        "                         @in_corUid,\r\n" +
                        "                         @supNbr,\r\n" +
                        "                         @vehicleId,\r\n" +
                        "                         @juris,\r\n" +
                        "                         @feeType,\r\n" +
                        "                         @fee_m,\r\n" +
                        "                         @credit_m,\r\n" +
                        "                         @v_current_timestamp,\r\n" +
                        "                         @lastUpdtUserId);";

        /// <summary>
        /// Counts special-fee rows for the full key including FEE_TYPE. The UPDATE below matches on
        /// the same columns, so a count above zero means that update will change at least one row.
        /// </summary>
        private static string SQL_GET_COR_VEH_SPECIAL_FEES_COUNT = "SELECT Count(1)\r\n" +
                            "                FROM   dbo.MCS_IR_COR_VEH_SPECIAL_FEES\r\n" +
                            "                WHERE  ACCOUNT_NBR = @IN_AC_NO\r\n" +
                            "                       AND FL_NBR = @IN_FL_NO\r\n" +
                            "                       AND FL_EXP_CCYY = @IN_FL_YY\r\n" +
                            "                       AND FL_EXP_MM = @IN_FL_MM\r\n" +
                            "                       AND COR_UID = @IN_CORUID\r\n" +
                            "                       AND SUP_NBR = @IN_SUP_NO\r\n" +
                            "                       AND VEH_ID = @IN_VEH_ID\r\n" +
                            "                       AND JUR = @IN_JUR\r\n" +
                            "                       AND FEE_TYPE = @IN_FEE_TYPE;";

        private static string SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = "UPDATE dbo.MCS_IR_COR_VEH_SPECIAL_FEES\r\n" +
                            "                SET    CREDIT_M = CREDIT_M + @v_previousFee\r\n" +
                            "                WHERE  ACCOUNT_NBR = @IN_AC_NO\r\n" +
                            "                       AND FL_NBR = @IN_FL_NO\r\n" +
                            "                       AND FL_EXP_MM = @IN_FL_MM\r\n" +
                            "                       AND FL_EXP_CCYY = @IN_FL_YY\r\n" +
                            "                       AND COR_UID = @IN_CORUID\r\n" +
                            "                       AND SUP_NBR = @IN_SUP_NO\r\n" +
                            "                       AND VEH_ID = @IN_VEH_ID\r\n" +
                            "                       AND JUR = @IN_JUR\r\n" +
                            "                       AND FEE_TYPE = @IN_FEE_TYPE; ";

        private static string SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = "INSERT INTO dbo.MCS_IR_COR_VEH_SPECIAL_FEES\r\n" +
                            "                            (ACCOUNT_NBR,\r\n" +
                            "                             FL_NBR,\r\n" +
                            "                             FL_EXP_CCYY,\r\n" +
                            "                             FL_EXP_MM,\r\n" +
                            "                             COR_UID,\r\n" +
                            "                             SUP_NBR,\r\n" +
                            "                             VEH_ID,\r\n" +
                            "                             JUR,\r\n" +
                            "                             FEE_TYPE,\r\n" +
                            "                             IRP_FEE_M,\r\n" +
                            "                             CREDIT_M,\r\n" +
                            "                             LAST_UPD_TS,\r\n" +
                            "                             LAST_UPD_USERID)\r\n" +
                            "                VALUES      ( @IN_AC_NO,\r\n" +
                            "                              @IN_FL_NO,\r\n" +
                            "                              @IN_FL_YY,\r\n" +
                            "                              @IN_FL_MM,\r\n" +
                            "                              @IN_CORUID,\r\n" +
                            "                              @IN_SUP_NO,\r\n" +
                            "                              @IN_VEH_ID,\r\n" +
                            "                              @IN_JUR,\r\n" +
                            "                              @IN_FEE_TYPE,\r\n" +
                            "                              @IN_IRP_FEE_M,\r\n" +
                            "                              @IN_PREVIOUS_FEE,\r\n" +
                            "                              @IN_LAST_UPD_TS,\r\n" +
                            "                              @IN_LAST_UPD_USERID); ";

        /// <summary>
        /// Lists each distinct jurisdiction, calculation class and class effective date. Ordering
        /// by jurisdiction and then date puts each jurisdiction's latest class last in its group.
        /// </summary>
        private static string SQL_GET_ALL_FEE_CALCC = "SELECT DISTINCT JUR_CD, CALC_CLASS, CALC_CLASS_EFF_DT FROM MCS_IR_STAG_FEE_CALC F ORDER BY JUR_CD, CALC_CLASS_EFF_DT ;";

        private static string SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE = "SELECT TOP 1 MAX(VEH_WGT) AS MAX_WGT\r\n" +
                                   "                       FROM dbo.MCS_IR_STAG_RATE\r\n" +
                                   "                             WHERE \r\n" +
                                   "                                IRP_FEE_TYPE       =  @feetype AND\r\n" +
                                   "                                VEH_TYPE           =  @vehicletype AND \r\n" +
                                   "                                AXLES_SEATS        =  @axels_seats  AND\r\n" +
                                   "                                CARRIER_TYPE       =  @in_carrierType AND\r\n" +
                                   "                                COMMODITY_CLASS    =  @in_commodityclass  AND \r\n" +
                                   "                                YEARS_IN_SRVC      =  @in_yearsinservice  AND \r\n" +
                                   "                                JUR                =  @in_juris  AND \r\n" +
                                   "                                FEE_EFF_CCYYMM     <= @in_effec_ccyymm GROUP BY FEE_EFF_CCYYMM\r\n" +
                                   "ORDER BY FEE_EFF_CCYYMM DESC ";
    }
}

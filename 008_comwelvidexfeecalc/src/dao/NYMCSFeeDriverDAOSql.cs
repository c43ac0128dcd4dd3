/*
 * Reads and writes vehicle fee, credit, supplement and admin fee rows for a fee calculation,
 * through the instance getInstance returns. Each database method opens its own connection, runs
 * stored procedures or SQL text, and passes reader, command and connection to disConnect in a
 * finally block. getVehicles picks a procedure by fee computation type and supplement type and
 * maps rows into VehicleFee objects. It builds old vehicles through getOldVehicles_AMF or
 * getOldVehicles_ADX on separate connections, or hands fleet transfers to getVehicles_FTF. Methods
 * that test for audit or error correction switch to COR tables, _E procedures and a correction id.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace com.welvidex.feecalc.dao
{
    public class NYMCSFeeDriverDAOSql : MCSFeeDriverDAOSql
    {

        private static readonly ILog logger = LogFactory.GetLogger(typeof(NYMCSFeeDriverDAOSql));

        private Hashtable rateFeeMap = new Hashtable();

        /// <summary>
        /// Created during static initialization; getInstance returns this same object on every
        /// call, while the public constructor can still make others.
        /// </summary>
        private static NYMCSFeeDriverDAOSql dao = new NYMCSFeeDriverDAOSql();

        /// <summary>
        /// Procedure run by returnPreviouslyCalcFeesForECorrOrAudit with eight inputs and two
        /// outputs.
        /// </summary>
        private static string INSERT_ERROR_AUDIT_CREDIT = "dbo.INSERT_ERROR_AUDIT_CREDIT";

        /// <summary>
        /// Procedures read by getOldVehicles_ADX; the _E name is chosen for audit and
        /// error-correction runs and takes the extra corUid input, giving eight parameters instead
        /// of seven.
        /// </summary>
        private static string ADX_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_ADX";
        private static string E_ADX_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_ADX_E";
        /// <summary>
        /// Vehicle list procedures for getVehicles in audit and error-correction runs: _ADJ_E for
        /// ADD_JURISDICTION, _CHC_E for CHANGE_CARRIER_TYPE and GETVEHICLES_E for any other
        /// supplement type, each bound with nine parameters including corUid.
        /// </summary>
        private static string E_ADJ_VEHICLE_INFO = "dbo.GETVEHICLES_ADJ_E";
        private static string E_CHC_VEHICLE_INFO = "dbo.GETVEHICLES_CHC_E";
        private static string E_VEHICLE_INFO = "dbo.GETVEHICLES_E";
        /// <summary>
        /// Counterparts for regular runs, bound with eight parameters and no corUid.
        /// </summary>
        private static string ADJ_VEHICLE_INFO = "dbo.GETVEHICLES_ADJ";
        private static string CHC_VEHICLE_INFO = "dbo.GETVEHICLES_CHC";
        private static string VEHICLE_INFO = "dbo.GETVEHICLES";
        /// <summary>
        /// Copies original fee rows of a correction into MCS_IR_COR_VEH_FEE for each jurisdiction
        /// present in MCS_IR_COR_ORI_VEH_FEE for this account, fleet, expiry, supplement and
        /// correction but with no row yet in MCS_IR_COR_VEH_FEE. Each copy writes IRP_FEE_M as 0,
        /// moves the original IRP_FEE_M minus CREDIT_M into CREDIT_M and sets OFFICE_ID to '0'; an
        /// original fee 300 with credit 50 becomes fee 0 and credit 250. The key appears three
        /// times, suffixed _1, _2 and _3, one set per query level, matching the 18 parameters
        /// tranferDeletedJursFeesForErCorrOrAudit binds.
        /// </summary>
        private static string E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE " +
                                                                  "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
                                                                  "( " +
                                                                    "SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0' " +
                                                                    "FROM MCS_IR_COR_ORI_VEH_FEE WHERE " +
                                                                    "(ACCOUNT_NBR=@ACCOUNT_NBR_1 AND FL_NBR=@FL_NBR_1 AND FL_EXP_CCYY=@FL_EXP_CCYY_1 AND FL_EXP_MM=@FL_EXP_MM_1 AND SUP_NBR=@SUP_NBR_1 AND COR_UID=@COR_UID_1 AND " +
                                                                      "JUR IN (SELECT DISTINCT JUR FROM dbo.MCS_IR_COR_ORI_VEH_FEE WHERE ACCOUNT_NBR=@ACCOUNT_NBR_2 AND FL_NBR=@FL_NBR_2 AND FL_EXP_CCYY=@FL_EXP_CCYY_2 AND FL_EXP_MM=@FL_EXP_MM_2 AND SUP_NBR=@SUP_NBR_2 " +
                                                                      "AND COR_UID=@COR_UID_2 AND JUR NOT IN (SELECT DISTINCT JUR FROM dbo.MCS_IR_COR_VEH_FEE WHERE " +
                                                                      "ACCOUNT_NBR=@ACCOUNT_NBR_3 AND FL_NBR=@FL_NBR_3 AND FL_EXP_CCYY=@FL_EXP_CCYY_3 AND FL_EXP_MM=@FL_EXP_MM_3 " +
                                                                       "AND SUP_NBR=@SUP_NBR_3 AND COR_UID=@COR_UID_3)))) ";
        private static string E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE " +
                                                                  "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
                                                                  "( " +
                                                                    "SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0' " +
                                                                    "FROM MCS_IR_COR_ORI_VEH_FEE WHERE " +
                                                                    "(SUP_NBR=@SUP_NBR AND SUP_NBR <> ( SELECT MIN(SUP_NBR) FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_1 ) AND COR_UID=@COR_UID_2 AND " +
                                                                      "VEH_ID IN (SELECT DISTINCT VEH_ID FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_3 AND SRVC_TYPE_IND ='AXF' AND SUP_NBR " +
                                                                      "=  (SELECT MIN(SUP_NBR) FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_4 )))) ";

        /// <summary>
        /// Single-vehicle form of the copy, keyed by the full fleet and supplement key plus COR_UID
        /// and VEH_ID; transferVehFeeForUndo binds its seven parameters, and the inserted row again
        /// has IRP_FEE_M 0, CREDIT_M equal to the original net and OFFICE_ID '0'.
        /// </summary>
        private static String EU_TRNASFER_VEHICLE_FEE = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE " +
                                                                  "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
                                                                  "( " +
                                                                    "SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0' " +
                                                                    "FROM MCS_IR_COR_ORI_VEH_FEE WHERE " +
                                                                    "(ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND " +
                                                                      "VEH_ID=@VEH_ID))";

        /// <summary>
        /// Base fee counterpart for transferBaseVehFeeForUndo: every fee column of the copy is 0
        /// and each credit column receives the original fee minus the original credit, so
        /// DHBTF_REG_M 40 with DHBTF_REG_CR_M 10 turns into 0 and 30. OFFICE_ID, LAST_UPD_TS and
        /// LAST_UPD_USERID are copied unchanged, unlike the vehicle fee copy, which writes
        /// OFFICE_ID '0'.
        /// </summary>
        private static String EU_TRNASFER_BASE_VEHICLE_FEE = @"INSERT INTO dbo.[MCS_IR_COR_BASE_VEH_FEES]
                    ([ACCOUNT_NBR]
           ,[FL_NBR]
           ,[FL_EXP_CCYY]
           ,[FL_EXP_MM]
           ,[SUP_NBR]
           ,[VEH_ID]
           ,[COR_UID]
           ,[BASE_M]
           ,[LAST_UPD_TS]
           ,[LAST_UPD_USERID]
           ,[OFFICE_ID]
           ,[DHBTF_REG_M]
           ,[CLEAR_AIR_M]
           ,[DHBTF_EMM_M]
           ,[MTA_DIESEL_M]
           ,[MTA_M]
           ,[DHBTF_REG_CR_M]
           ,[DHBTF_EMM_CR_M]
           ,[CLEAR_AIR_CR_M]
           ,[BASE_CR_M]
           ,[MTA_DIESEL_CR_M]
           ,[MTA_CR_M])
        ( SELECT [ACCOUNT_NBR]
           ,[FL_NBR]
           ,[FL_EXP_CCYY]
           ,[FL_EXP_MM]
           ,[SUP_NBR]
           ,[VEH_ID]
           ,[COR_UID]
           ,0
           ,[LAST_UPD_TS]
           ,[LAST_UPD_USERID]
           ,[OFFICE_ID]
           ,0
           ,0
           ,0
           ,0
           ,0
           ,[DHBTF_REG_M] - [DHBTF_REG_CR_M]
           ,[DHBTF_EMM_M] - [DHBTF_EMM_CR_M]
           ,[CLEAR_AIR_M] - [CLEAR_AIR_CR_M]
           ,[BASE_M] - [BASE_CR_M]
           ,[MTA_DIESEL_M] - [MTA_DIESEL_CR_M]
           ,[MTA_M] - [MTA_CR_M]
        FROM [MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        private static String E_OLD_SUP_EFFDT_FOR_ADX = "SELECT "
                + " VEH_SUP_EFF_DT AS SUPP_EFF_D"
                + " FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID     = @COR_UID_1" + " AND VEH_ID      = @VEH_ID_1"
                + " AND SUP_NBR IN (SELECT " + " MAX(S.SUP_NBR)"
                + " FROM dbo.MCS_IR_COR_VEH_SUP S WHERE S.COR_UID     = @COR_UID_2" + " AND S.VEH_ID      = @VEH_ID_2"
                + " AND S.SUP_NBR < = @SUP_NBR )";

        private static String OLD_SUP_EFFDT_FOR_ADX = "SELECT " + " VEH_SUP_EFF_DT AS SUPP_EFF_D " + ""
                + " FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_1" + " AND FL_NBR      = @FL_NBR_1"
                + " AND FL_EXP_CCYY = @FL_EXP_CCYY_1" + " AND FL_EXP_MM   = @FL_EXP_MM_1" + " AND VEH_ID      = @VEH_ID_1"
                + " AND SUP_NBR IN (SELECT " + " MAX(S.SUP_NBR)"
                + " FROM dbo.MCS_IR_VEH_SUP S WHERE S.ACCOUNT_NBR = @ACCOUNT_NBR_2" + " AND S.FL_NBR      = @FL_NBR_2"
                + " AND S.FL_EXP_CCYY = @FL_EXP_CCYY_2" + " AND S.FL_EXP_MM   =  @FL_EXP_MM_2"
                + " AND S.VEH_ID      = @VEH_ID_2" + " AND S.SUP_NBR < @SUP_NBR )";

        /// <summary>
        /// Fallback for the correction case, run only when the query above returns no row; it reads
        /// MCS_IR_COR_ORI_VEH_SUP with the same at-or-below rule. Its placeholders end in _3, _4
        /// and _1 so they differ from the names already bound on the reused command.
        /// </summary>
        private static String E_OLD_SUP_EFFDT_FOR_ADX_ORI = "SELECT " + " VEH_SUP_EFF_DT AS SUPP_EFF_D"
                + " FROM dbo.MCS_IR_COR_ORI_VEH_SUP WHERE COR_UID     =@COR_UID_3" + " AND VEH_ID      = @VEH_ID_3 "
                + " AND SUP_NBR IN (SELECT " + " MAX(S.SUP_NBR)"
                + " FROM dbo.MCS_IR_COR_ORI_VEH_SUP S WHERE S.COR_UID     = @COR_UID_4" + " AND S.VEH_ID      = @VEH_ID_4"
                + " AND S.SUP_NBR <= @SUP_NBR_1 )";

        /// <summary>
        /// Procedure called by logVehicleBaseFee with 27 parameters.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = "dbo.INSERTVEHICLEBASEFEE";

        /// <summary>
        /// Procedures for getVehicles_FTF; the _E one is chosen only when the fee computation type
        /// is AUDIT and takes corUid as a thirteenth parameter.
        /// </summary>
        private static string FTF_VEHICLE_INFO = "dbo.GETVEHICLES_FTF";
        private static string E_FTF_VEHICLE_INFO = "dbo.GETVEHICLES_FTF_E";

        /// <summary>
        /// Procedure called by logVehicleCorBaseFee with 22 parameters, the last being the
        /// correction id.
        /// </summary>
        private static string INSERTVEHICLECORBASEFEE = "dbo.INSERTVEHICLECORBASEFEE";

        private static string GET_PAYMENT_TYPE = "SELECT PAY_OPTION," +

            "SUP_TYPE_IND," +
            "SUP_NBR " +
            "FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR=@ACCOUNT_NBR_1" +
           " AND FL_NBR       = @FL_NBR_1" +
           " AND FL_EXP_CCYY  =@FL_EXP_CCYY_1" +
           " AND FL_EXP_MM    =@FL_EXP_MM_1 " +
           " AND SUP_NBR      =(SELECT MAX(SUP_NBR) " +
           " FROM MCS_IR_VEH_SUP " +
           " WHERE ACCOUNT_NBR   =@ACCOUNT_NBR_2" +
           " AND FL_NBR          =@FL_NBR_2" +
           " AND FL_EXP_CCYY     =@FL_EXP_CCYY_2" +
           " AND FL_EXP_MM       =@FL_EXP_MM_2" +
           " AND SUP_NBR        <=@SUP_NBR" +
           " AND VEH_ID          =@VEH_ID" +
           " AND (SRVC_TYPE_IND IN ('AVE','AAC','AFL','AXT','AFT','VCT','RWC') " +
           " OR (SUP_NBR         =0 " +
           " AND SRVC_TYPE_IND  IN ('CVF')))" +
           ")";

        /// <summary>
        /// Procedures for getOldVehicles_AMF in audit and error-correction runs: the plain _E name
        /// when getEodLevel is "vehicle", the _E_AUD name for any other level.
        /// </summary>
        private static string E_AMF_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_AMF_E";
        private static string E_AMF_OLD_VEHICLE_INFO_AUDIT = "dbo.GETOLDVEHICLE_AMF_E_AUD";

        /// <summary>
        /// Regular-run procedure for getOldVehicles_AMF, bound with seven parameters.
        /// </summary>
        private static string AMF_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_AMF";

        /// <summary>
        /// Procedure called by logVehicleSuppFeeForErrorCorrection with twelve parameters.
        /// </summary>
        private static String INSERT_VEH_SUPPFEE_E = "dbo.INSERT_VEH_SUPPFEE_E";

        /// <summary>
        /// Does no work; the shared instance in dao is made through it.
        /// </summary>
        public NYMCSFeeDriverDAOSql()
        {

        }

        public static NYMCSFeeDriverDAOSql getInstance()
        {
            return dao;
        }

        /// <summary>
        /// Returns fee amounts keyed by SRVC_FEE_TYPE for the requested types that are in force on
        /// effectiveDate. The SQL is text with named parameters: one for the date and one per fee
        /// type, numbered from 0 in list order.
        /// </summary>
        public override Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, string baseJuris, string effectiveDate)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int result = 0;

            // For each fee type the correlated subquery keeps only the row with the latest
            // SRVC_FEE_TYPE_EFF_DT whose effective-to-expiry range covers the date, so a type with
            // two overlapping ranges still yields one row. Two rows sharing that same latest date
            // would give a duplicate key, Dictionary.Add would throw, and the general catch below
            // turns that into a new Exception.
            StringBuilder sql = new StringBuilder("SELECT SRVC_FEE_TYPE, SRVC_FEE_AMT FROM dbo.CD_SRVC_FEE_TYPE C WHERE ");
            sql.Append("@EFFECTIVE_DT BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT" +
                        @" AND SRVC_FEE_TYPE_EFF_DT = (Select MAX(SRVC_FEE_TYPE_EFF_DT) FROM dbo.CD_SRVC_FEE_TYPE
                                where SRVC_FEE_TYPE = C.SRVC_FEE_TYPE
                                and @EFFECTIVE_DT BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT)");

            string adminFeeType = "";
            List<string> adminFeeTypeValues = new List<string>();
            StringBuilder sb = new StringBuilder("");
            // Builds placeholders and values in step: the Count before each Add supplies the
            // index, so three types give "@ADM_FEE_TYPE_0,@ADM_FEE_TYPE_1,@ADM_FEE_TYPE_2," and
            // values at indexes 0 to 2, which the binding loop below names the same way.
            foreach (var item in adminFeeTypes)
            {
                adminFeeType = item;
                sb.Append("@ADM_FEE_TYPE_" + adminFeeTypeValues.Count + ",");
                adminFeeTypeValues.Add(adminFeeType);
            }
            // The shortest non-empty list, one placeholder plus comma, is 16 characters, so any
            // non-empty adminFeeTypes passes; an empty list leaves sb empty, no IN filter is
            // appended, and every fee type in force on the date is returned.
            if (sb != null && sb.Length > 3)
            {
                // Drops the trailing comma so the IN list parses.
                sb.Remove(sb.Length - 1, 1);
                sql.Append(" AND SRVC_FEE_TYPE IN (" + sb + ")");
            }

            Dictionary<string, decimal> result1;
            logger.Debug("Query = " + sql.ToString());
            result1 = new Dictionary<string, decimal>();
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;

                DbParameter effectiveDateParameter = cmd.CreateParameter();
                effectiveDateParameter.ParameterName = getParameterString("EFFECTIVE_DT");
                // A null date is bound as DBNull; BETWEEN against NULL is never true, so the query
                // then returns no rows and the method an empty dictionary.
                effectiveDateParameter.Value = (object)effectiveDate ?? DBNull.Value;
                cmd.Parameters.Add(effectiveDateParameter);
                for (int i = 0; i < adminFeeTypeValues.Count; i++)
                {
                    DbParameter feeTypeParameter = cmd.CreateParameter();
                    feeTypeParameter.ParameterName = getParameterString("ADM_FEE_TYPE_" + i);
                    // A null fee type is bound as an empty string rather than DBNull, so it only
                    // matches a fee type stored as an empty string.
                    feeTypeParameter.Value = (object)adminFeeTypeValues[i] ?? "";
                    cmd.Parameters.Add(feeTypeParameter);
                }

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Column 0 is the fee type and column 1 its amount, in SELECT order;
                    // Convert.ToDecimal throws on a NULL amount, which also lands in the general
                    // catch.
                    result1.Add(Convert.ToString(rs.GetValue(0)), Convert.ToDecimal(rs.GetValue(1)));
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                // The DbException is logged by stack trace and passed on as the same object, so
                // callers can still catch it by type.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                // disConnect receives the reader, command and connection even when some are still
                // null because the failure came before they were made.
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Returns the physical-address county codes of one fleet as HUT_CNTY_CD, a tilde and
        /// CNTY_CD, for example "A1~B2"; when no row matches, both parts stay empty and the result
        /// is just "~". Account, fleet and expiry values are integers written straight into the SQL
        /// text.
        /// </summary>
        public override string getFleetPhyAddrCounty(int accountNo, int fleetNo, int flExpYear, int flExpMonth)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            String phyAddrCounty = string.Empty;
            String phyAddrCountyCode = string.Empty;
            int result = 0;

            // County rows are joined on abbreviation: CD_COUNTY.CNTY_ABBR must equal the address's
            // CNTY_CD, and an address whose code has no county row gives no result.
            StringBuilder sql = new StringBuilder("Select County.HUT_CNTY_CD, FlAddr.CNTY_CD FROM MCS_FL_ADDR FlAddr ");
            sql.Append(" Inner Join CD_COUNTY County on County.CNTY_ABBR = FlAddr.CNTY_CD Where");
            sql.Append(" FlAddr.CAN = " + accountNo);
            sql.Append(" And FlAddr.FL_NBR = " + fleetNo);
            sql.Append(" And FlAddr.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And FlAddr.FL_EXP_MM = " + flExpMonth);
            // Only physical addresses, marked 'P', are considered, and the subquery narrows them
            // to the one with the highest UID1 for the same fleet.
            sql.Append(" And FlAddr.ADDR_TYPE_IND = 'P'");
            sql.Append(" And FlAddr.UID1 = (SELECT MAX(UID1) FROM MCS_FL_ADDR FlUidAddr Where");
            sql.Append(" FlUidAddr.CAN = " + accountNo);
            sql.Append(" And FlUidAddr.FL_NBR = " + fleetNo);
            sql.Append(" And FlUidAddr.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And FlUidAddr.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And FlUidAddr.ADDR_TYPE_IND = 'P')");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                // If the join yields several rows for that address, each read overwrites the last,
                // so the final row's codes are returned.
                while (rs.Read())
                {
                    phyAddrCountyCode = Convert.ToString(rs.GetValue(0));
                    phyAddrCounty = Convert.ToString(rs.GetValue(1));
                }
                logger.Debug("Query Result = " + phyAddrCountyCode + "~" + phyAddrCounty);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return phyAddrCountyCode + "~" + phyAddrCounty;
        }

        /// <summary>
        /// Returns the vehicles of one supplement as VehicleFee objects, passing startIndex and
        /// endIndex to the procedure. The procedure is chosen from the fee computation type and
        /// supplement type, and fleet transfer or renewal with a filled old fleet is handed to
        /// getVehicles_FTF. For each row other than service type AFF the method fills a new
        /// VehicleBase and, for weight change, carrier type change, amend, add-with-transfer and
        /// delete supplements, also fetches dates or an old VehicleBase while this reader stays
        /// open.
        /// </summary>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            List<VehicleFee> vehicleBaseInfo = new List<VehicleFee>();
            VehicleFee vehBase = null;
            VehicleBase newVehObj = null;
            VehicleBase oldVehObj = null;
            int vehicleCount = 0;
            int j = 0;

            // All key values are taken from query once, before the connection opens; suppType and
            // ferComputeType drive every later branch.
            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();
            String suppType = query.getSupplementType();
            String ferComputeType = query.getFeeComputationType();
            string serviceType = null;

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);

            logger.Debug("getVehicles --> " + "(accountNbr : " + carrAcctNum + " fleetNbr : " + fleetNum
                + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth + " supplementNbr : " + suppNum
                + " supplementType : " + suppType + ")");
            try
            {

                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;


                // Audit and error-correction runs call the _E procedures with nine parameters,
                // corUid before OUT_SQLCODE, and regular runs the plain ones with eight; the count
                // chosen here sizes the parameter array, so each branch must set it to match the
                // binding done further down.
                int parameterCount = 0;

                // Set the number of input/output parameters of the stored procedure.
                if (StringUtils.equalsIgnoreCaseOr(ferComputeType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // suppType is passed to StringUtils for these first tests, but the
                    // FLEET_TRANSFER, RENEWAL and later supplement tests call suppType.Equals,
                    // which is case-sensitive and needs a non-null suppType.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        parameterCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        cmd.CommandText = E_ADJ_VEHICLE_INFO;
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parameterCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        cmd.CommandText = E_CHC_VEHICLE_INFO;
                    }
                    else
                    {
                        // The hand-off needs an old fleet with non-zero number, expiry month and
                        // expiry year; a missing or partly empty old fleet falls through to
                        // GETVEHICLES_E.
                        if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) ||
                            suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                            query.getOldFleetBase() != null &&
                            query.getOldFleetBase().getFleetNumber() != 0 &&
                            query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                            query.getOldFleetBase().getFleetExpiryYear() != 0)
                        {
                            // getVehicles_FTF opens its own connection and reader, and in an
                            // error-correction run it calls its non-_E procedure since it tests
                            // only for AUDIT. Returning from inside the try still runs the finally
                            // block, which releases the connection opened here.
                            vehicleBaseInfo = getVehicles_FTF(query, startIndex, endIndex);
                            return vehicleBaseInfo;
                        }

                        parameterCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        cmd.CommandText = E_VEHICLE_INFO;
                    }
                }
                else
                {
                    // Regular-run branch with the same supplement-type split as above, without
                    // corUid.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        parameterCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        cmd.CommandText = ADJ_VEHICLE_INFO;
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parameterCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        cmd.CommandText = CHC_VEHICLE_INFO;
                    }
                    else
                    {
                        if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) ||
                            suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                            query.getOldFleetBase() != null &&
                            query.getOldFleetBase().getFleetNumber() != 0 &&
                            query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                            query.getOldFleetBase().getFleetExpiryYear() != 0)
                        {
                            // Same hand-off for regular runs; the finally block again releases
                            // this method's connection.
                            vehicleBaseInfo = getVehicles_FTF(query, startIndex, endIndex);
                            return vehicleBaseInfo;
                        }

                        logger.Debug("calling storedprocedure GETVEHICLES");
                        cmd.CommandText = VEHICLE_INFO;
                        parameterCount = 8;
                    }
                }

                // Parameters come from cmd.CreateParameter so they belong to the command's
                // provider, and are added to the command only after all are configured.
                DbParameter[] inParameters = new DbParameter[parameterCount];
                for (int i = 0; i < parameterCount; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }

                // Slots 0 to 6 are the same for every procedure; fleetMonth is bound before
                // fleetCCYY, and each name is built by getParameterString.
                inParameters[0].ParameterName = getParameterString("carrAcctNum");
                inParameters[0].Value = carrAcctNum;
                inParameters[1].ParameterName = getParameterString("fleetNum");
                inParameters[1].Value = fleetNum;
                inParameters[2].ParameterName = getParameterString("fleetMonth");
                inParameters[2].Value = fleetMonth;
                inParameters[3].ParameterName = getParameterString("fleetCCYY");
                inParameters[3].Value = fleetCCYY;
                inParameters[4].ParameterName = getParameterString("suppNum");
                inParameters[4].Value = suppNum;
                inParameters[5].ParameterName = getParameterString("startIndex");
                inParameters[5].Value = startIndex;
                inParameters[6].ParameterName = getParameterString("endIndex");
                inParameters[6].Value = endIndex;

                // This test repeats the one that set parameterCount, so index 8 exists only when
                // nine slots were made; corUid sits at 7 and OUT_SQLCODE at 8, while regular runs
                // put OUT_SQLCODE at 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,
                        FeeComputationTypes.ERROR_CORRECTION))
                {
                    inParameters[7].ParameterName = getParameterString("corUid");
                    inParameters[7].Value = query.getCorUid();
                    // OUT_SQLCODE is declared as an Int32 output so the procedure's output
                    // argument is bound.
                    inParameters[8].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[8].Direction = ParameterDirection.Output;
                    inParameters[8].DbType = DbType.Int32;
                }
                else
                {
                    inParameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[7].Direction = ParameterDirection.Output;
                    inParameters[7].DbType = DbType.Int32;
                }
                for (int i = 0; i < parameterCount; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                // One reader serves the whole loop; the helpers called per row run their own
                // queries on separate connections while it stays open.
                rs = cmd.ExecuteReader();
                while ((rs != null) && rs.Read())
                {
                    // Fresh VehicleFee and VehicleBase objects per row, so no value carries over
                    // from the previous vehicle.
                    vehBase = new VehicleFee();
                    newVehObj = new VehicleBase();
                    int recordsAffected = rs.RecordsAffected;

                    // Added new column BODY_STYLE_IND
                    String bodyStyleInd = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));

                    // The New York check below runs after setVehicleType, so for a TT body style
                    // in a New York run its TR type replaces whatever setVehicleType assigned, and
                    // IsNYTruckTractor records the change.
                    setVehicleType(newVehObj, bodyStyleInd);

                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.NEW_YORK) &&
                            StringUtils.equalsIgnoreCase(bodyStyleInd, VehicleTypes.TT))
                    {
						newVehObj.setVehicleType(VehicleTypes.TR);
						newVehObj.IsNYTruckTractor = true;
                    }

                    // Only body styles 3S and 5S get a next fee calculation year, taken from
                    // TRL_LST_FEE_CCYY with NULL read as an empty string; other styles leave it
                    // unset.
                    if (bodyStyleInd.Equals("3S") || bodyStyleInd.Equals("5S"))
                    {
                        newVehObj.setNextFeeCalcYear((rs["TRL_LST_FEE_CCYY"] == DBNull.Value) ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                    }

                    // BACK_WEIGHT_Q and BACK_MONTH_Q use typed getters, which throw on NULL;
                    // BACK_MONTH_Q is a 16-bit column widened to int.
                    newVehObj.setBackFeeWeight(rs.GetInt32(rs.GetOrdinal("BACK_WEIGHT_Q")));
                    newVehObj.setBackFeeMonth(Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("BACK_MONTH_Q"))));

                    // The personalised plate number is read only for the listed supplement types;
                    // for others it is left unset.
                    if (StringUtils.equalsIgnoreCaseOr(suppType, new string[] { "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV" }))
                    {
                        newVehObj.setPersonalisedPlateNumber((rs["PLATE_NBR"] == DBNull.Value) ? "" : rs["PLATE_NBR"].ToString());
                    }

                    newVehObj.setAdmFlag(rs.GetString(rs.GetOrdinal("ADM_F")));
                    // A NULL invoice date is stored as DateTime.MinValue; DELETE_DT further down
                    // follows the same rule.
                    newVehObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    // Sticker type and year map NULL to an empty string.
                    newVehObj.setStickerType((rs["STKR_TYPE"] == DBNull.Value) ? "" : rs["STKR_TYPE"].ToString());
                    newVehObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                    // Country plate number and type use GetString directly, so these columns must
                    // be non-null, unlike the sticker columns above.
                    newVehObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));

                    newVehObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    // CREDIT_MM_NBR goes through the inherited getIntValue rather than a typed
                    // getter.
                    newVehObj.setCreditMmNumber(getIntValue(rs, "CREDIT_MM_NBR"));
                    newVehObj.setCountyWeight(rs.GetInt32(rs.GetOrdinal("CNTY_WGT")));
                    // VEH_ID is an integer column turned into a string; the string is trimmed for
                    // setVehicleId and parsed back to int further down for helpers that take a
                    // number.
                    String vehicleId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehObj.setVehicleId(vehicleId.Trim());

                    String vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehObj.setVin(vin.Trim());

                    List<String> returnList = new List<string>();
                    // Runs GET_PAYMENT_TYPE on a separate connection for every row, so a page of n
                    // vehicles costs n extra round trips here alone.
                    returnList = getPaymentType(query, Convert.ToInt32(vehicleId));

                    newVehObj.setPlateReturnedFlag((rs["PLATE_RETURNED_F"] == DBNull.Value) ? "" : rs["PLATE_RETURNED_F"].ToString());
                    newVehObj.setDeletionDate((rs["DELETE_DT"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["DELETE_DT"]));

                    // Underweight related attributes
                    int vehId = Convert.ToInt32(vehicleId);
                    // REG_ID, SEATS_Q and FACTORY_M feed the underweight attributes; seats come
                    // from a 16-bit column and FACTORY_M goes through getDoubleValue.
                    int regId = rs.GetInt32(rs.GetOrdinal("REG_ID"));
                    newVehObj.setRegId(regId);
                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehObj.setSeats(seats);
                    newVehObj.setFactoryPrice(getDoubleValue(rs, "FACTORY_M"));

                    // PURCHASE_D must be non-null, since GetDateTime throws on NULL.
                    DateTime purchaseDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                    newVehObj.setPurchaseDate(purchaseDate);
                    decimal purchasePriceUSD = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                    // The decimal price is narrowed to float, so amounts past about seven
                    // significant digits lose precision; 12345678.91 is stored as 12345679.
                    newVehObj.setPurchasePrice((float)purchasePriceUSD);

                    decimal purchasePriceCAD = 0.0M;

                    com.welvidex.feecalc.busobj.Query tempQuery = new com.welvidex.feecalc.busobj.Query();
                    tempQuery.setInvoiceDate(purchaseDate);
                    // purchasePriceCAD is given the USD amount unchanged, so both purchase prices
                    // on the vehicle hold the same number.
                    purchasePriceCAD = purchasePriceUSD;
                    newVehObj.setPurchasePriceCad((float)purchasePriceCAD);

                    // Gross and unladen weight are 32-bit columns read with typed getters and must
                    // be non-null.
                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehObj.setGrossWeight(grossWeight);
                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehObj.setUnladenWeight(unladenWeight);
                    String fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                    newVehObj.setFuelType(fuelType);
                    // MODEL_CCYY goes through getIntValue here, while getVehicles_FTF and the
                    // old-vehicle readers parse it from a string.
                    int modelYear = getIntValue(rs, "MODEL_CCYY");
                    newVehObj.setModelYear(modelYear);
                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehObj.setAxels(axels);

                    // COMBINED_AXLES is read under that name here; the old-vehicle readers read
                    // COMBINED_AXLES_Q.
                    int combinedAxels = rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES"));
                    newVehObj.setCombinedAxels(combinedAxels);
                    Int16 weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehObj.setWeightGroupNumber(Convert.ToInt32(weightGroup));
                    DateTime feeCalcDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D is the fee computation date and the start of the month count
                    // below; it must be non-null.
                    feeCalcDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehObj.setFeeComputationDate(feeCalcDate);
                    int effMonth = feeCalcDate.Month;
                    int effYear = feeCalcDate.Year;
                    // Counts months from the effective month through the fleet expiry month, both
                    // included: with expiry month 6 of year Y+1 and an effective date in month 3
                    // of year Y, 6 + 12 + 1 - 3 = 16. An effective date in the expiry month itself
                    // gives 1, and a date after expiry gives zero or a negative count, which is
                    // passed on unchanged.
                    int totalMonth = (fleetMonth + ((fleetCCYY - effYear) * 12)) + 1 - effMonth;

                    logger.Debug("feeCompdate : " + feeCalcDate);
                    logger.Debug("effMonth : " + effMonth);
                    logger.Debug("effYear : " + effYear);
                    logger.Debug("totalMonth : " + totalMonth);

                    newVehObj.setMonths(totalMonth);
                    // Every kept vehicle starts with the second-half flag "N".
                    newVehObj.setSecondHalfFlag("N");
                    // The flag columns from here on use GetString and must be non-null.
                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String ralrorelTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehObj.setRalrorelSpecialTrackIndicator(ralrorelTrackInd);

                    String colSpecTrackInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehObj.setCalrarioSpecialTrackIndicator(colSpecTrackInd);
                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehObj.setPlateReturnedFlag(plateReturnedFlag);
                    String cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehObj.setCabCardFlag(cabCardFlag);
                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehObj.setAdmFlag(admFlag);

                    // The transfer-from fleet number and plate go on the VehicleFee wrapper, not
                    // on the VehicleBase.
                    String transferFromFleetNumber = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehBase.setTransferFromFleetNumber(transferFromFleetNumber);
                    String tranferPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehBase.setTransferFromPlateNumber(tranferPlateNumber);

                    // Set of new attributes added after 5.0.6 release
                    serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    // The row's service type decides below whether the row is kept and, for
                    // COMBINED supplements, which old-vehicle branch applies.
                    vehBase.setServiceType(serviceType);

                    // Rows with service type AFF are dropped: nothing after this point runs for
                    // them, and they are neither added to the list nor counted.
                    if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                    }
                    else
                    {
                        // SERVICE_TRANS_ID is kept in j for getOldVehicles_ADX, which takes it in
                        // place of the vehicle id.
                        j = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));

                        String personalisedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                        newVehObj.setPersonalizedFlag(personalisedFlag);
                        String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                        newVehObj.setDistinctiveTagFlag(distinctiveTagFlag);
                        String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                        newVehObj.setCitationFlag(citationFlag);
                        String changeOwnFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                        newVehObj.setChangeOwnerFlag(changeOwnFlag);

                        String replacementCompFlag = "N";
                        String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                        newVehObj.NewPlateF = newPlateFlag;
                        // NEW_PLATE_F, XFR_PLATE_TYPE and TMP_AUTH_F use GetString, while
                        // SPL_VEH_TYPE, NON_USE_F, REFUND_IND and LCS_BODY_TYPE go through the
                        // inherited getStringValue.
                        String tranferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                        String tmpAuthInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                        newVehObj.TearInd = tmpAuthInd;
                        String specialUseField = getStringValue(rs, "SPL_VEH_TYPE");
                        newVehObj.SpecialUseField = specialUseField;
                        String nonUseInd = getStringValue(rs, "NON_USE_F");
                        newVehObj.NonUseF = nonUseInd;
                        String refundInd = getStringValue(rs, "REFUND_IND");
                        newVehObj.RefundInd = refundInd;
                        String mainframeBodyStyle = getStringValue(rs, "LCS_BODY_TYPE");
                        newVehObj.MainFrameBodyStyle = mainframeBodyStyle;
                        // The tag becomes "Y" only when NEW_PLATE_F is exactly "Y" and both
                        // transfer plate number and type are non-blank after trimming; NEW_PLATE_F
                        // "Y", plate "ABC" and type "   " still give "N". getVehicles_FTF,
                        // getOldVehicles_AMF and getOldVehicles_ADX test length without trimming,
                        // so there a type of spaces gives "Y".
                        if (newPlateFlag != null && newPlateFlag.Equals("Y") && tranferPlateNumber != null
                            && tranferPlateNumber.Trim().Length > 0 && (tranferPlateType != null
                            && tranferPlateType.Trim().Length > 0))
                        {
                            replacementCompFlag = "Y";
                        }
                        newVehObj.setReplaceTag(replacementCompFlag);
                        // The penalty flag starts as "N" for every kept row.
                        String penaltyFlag = "N";
                        newVehObj.setPenaltyFlag(penaltyFlag);
                        // Audit and error-correction runs attach the VehicleFeeList that the
                        // inherited getVehicleFeeList returns for this vehicle id.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,
                            FeeComputationTypes.ERROR_CORRECTION))
                        {
                            VehicleFeeList vfList = getVehicleFeeList(query, vehicleId);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vfList);
                            newVehObj.setVehicleFeeList(vfList);
                        }

                        // SMB-376:Setting the following attribute for Wrecker vehicle determination
                        newVehObj.IsWrecker = isWreckVehicle(newVehObj);

                        // The new vehicle must be complete before the branches below, since they
                        // copy it or read its month count.
                        vehBase.setNewVehicleBase(newVehObj);

                        logger.Debug("getVehicles NewVehBaseObj : " + newVehObj);

                        // Weight and carrier-type changes build the old vehicle from the finished
                        // new one and change only its fee computation date to what
                        // getVehSupEffDtForWgtChange returns; both inherited date helpers take the
                        // vehicle id as a string.
                        if (suppType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) ||
                            suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            oldVehObj = getVehicleCopy(newVehObj);

                            DateTime calcDate = getVehSupEffDtForWgtChange(query, vehicleId);
                            oldVehObj.setFeeComputationDate(calcDate);

                            // Additional WC fix
                            DateTime suppEffDateWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            // The date when the vehicle was added, from getVehSupEffDtWhenAdded,
                            // is recorded on the old vehicle for weight and carrier-type changes.
                            oldVehObj.setVehSuppEffDtWhenAdded(suppEffDateWhenAdded);
                            vehBase.setOldVehicleBase(oldVehObj);

                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehObj);
                        }

                        // Amend supplements, or COMBINED ones whose row service type is
                        // AMEND_VEHICLE, read the old vehicle with getOldVehicles_AMF; its month
                        // count is then replaced by the new vehicle's, so both sides carry the
                        // same count.
                        if (suppType.Equals(SupplementServiceTypes.AMEND_VEHICLE) || (suppType.Equals(SupplementServiceTypes.COMBINED)
                                && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {

                            oldVehObj = new VehicleBase();
                            oldVehObj = getOldVehicles_AMF(query, vehId);
                            int oldMonths = newVehObj.getMonths();
                            oldVehObj.setMonths(oldMonths);

                            // Additional WC fix
                            DateTime suppEffDateWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            // The amend branch also records on the old vehicle the date when the
                            // vehicle was added.
                            oldVehObj.setVehSuppEffDtWhenAdded(suppEffDateWhenAdded);

                            vehBase.setOldVehicleBase(oldVehObj);

                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehObj);
                        }

                        // Add-with-transfer supplements, or COMBINED ones whose row service type
                        // is TRF, read the old vehicle by service transaction id. The old vehicle
                        // keeps the new vehicle's month count, and its fee computation date is
                        // replaced by getVehSupEffDtForAddWithTransfer looked up with the old
                        // vehicle's own id from the procedure, not the new vehicle's id.
                        if (StringUtils.equalsIgnoreCaseOr(suppType, SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                            (StringUtils.equalsIgnoreCaseOr(suppType, SupplementServiceTypes.COMBINED) &&
                            StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.TRF)))
                        {

                            oldVehObj = new VehicleBase();
                            // New attribute added after 5.0.6 release
                            oldVehObj = getOldVehicles_ADX(query, j);
                            int oldMonths = newVehObj.getMonths();
                            oldVehObj.setMonths(oldMonths);

                            // Additional ADX fix
                            String oldVehId = oldVehObj.getVehicleId();
                            DateTime suppEffDateWhenAdded = getVehSupEffDtForAddWithTransfer(query, oldVehId);
                            oldVehObj.setFeeComputationDate(suppEffDateWhenAdded);
                            vehBase.setOldVehicleBase(oldVehObj);

                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehObj);
                        }

                        // Deletions set the date when the vehicle was added on the new vehicle
                        // rather than on an old one.
                        if (suppType.Equals(SupplementServiceTypes.DELETE_VEHICLE) || (suppType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE)))
                        {
                            DateTime suppEffDateWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            newVehObj.setVehSuppEffDtWhenAdded(suppEffDateWhenAdded);
                        }
                        logger.Debug("getVehicles VehicleFee Obj : " + vehBase);
                        vehicleBaseInfo.Add(vehBase);
                        vehicleCount++;
                    }
                }
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return vehicleBaseInfo;
        }

        /// <summary>
        /// Returns CNTY_CREDIT_AMT of one vehicle supplement row from MCS_IR_VEH_SUP, or 0 when no
        /// row matches; with several matching rows the last one read wins. All key values are
        /// integers concatenated into the SQL text.
        /// </summary>
        public override decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            decimal result1;
            result1 = 0;
            int result = 0;

            StringBuilder sql = new StringBuilder("Select CNTY_CREDIT_AMT" +
                                " FROM MCS_IR_VEH_SUP vehSupp");
            sql.Append(" Where vehSupp.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And vehSupp.FL_NBR = " + fleetNo);
            sql.Append(" And vehSupp.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And vehSupp.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And vehSupp.SUP_NBR = " + supNbr);
            sql.Append(" And vehSupp.VEH_ID = " + vehId);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1 = getDecimalValue(rs, "CNTY_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Correction counterpart of getCountyCreditVehSup: reads MCS_IR_COR_VEH_SUP with COR_UID
        /// added to the key, and returns 0 when no row matches.
        /// </summary>
        public override decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            decimal result1;
            result1 = 0;
            int result = 0;

            StringBuilder sql = new StringBuilder("Select CNTY_CREDIT_AMT" +
                                " FROM MCS_IR_COR_VEH_SUP vehSupp");
            sql.Append(" Where vehSupp.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And vehSupp.FL_NBR = " + fleetNo);
            sql.Append(" And vehSupp.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And vehSupp.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And vehSupp.SUP_NBR = " + supNbr);
            sql.Append(" And vehSupp.VEH_ID = " + vehId);
            sql.Append(" And vehSupp.COR_UID = " + corUid);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1 = getDecimalValue(rs, "CNTY_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Totals what a vehicle's recorded fees for one supplement net to: IRP fee minus credit
        /// over the MCS_IR_VEH_FEES rows, plus the net of four base fee pairs, plus HUT admin fees.
        /// The SELECT is an aggregate without GROUP BY, so it yields one row even when nothing
        /// matches.
        /// </summary>
        public override decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            decimal result1;
            result1 = 0;
            int result = 0;

            // Changes incorporated as per SM feedback.
            StringBuilder sql = new StringBuilder("Select " +
                                                  "(SUM(VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) + " +                 
                                                  "SUM(BASEFEES.CLEAR_AIR_M - BASEFEES.CLEAR_AIR_CR_M) + " +
                                                    "SUM(BASEFEES.DHBTF_EMM_M - BASEFEES.DHBTF_EMM_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_DIESEL_M - MTA_DIESEL_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_M - BASEFEES.MTA_CR_M) + COALESCE(SUM(VSUPFEE.ADM_FEE_M), 0)) as 'AMT_TO_CONSUME' FROM MCS_IR_VEH_FEES VEHFEES ");
            // The base fee join carries VEHFEES.JUR = 'NY' in its ON clause, so base fees attach
            // only to the NY row while other jurisdictions stay in the IRP sum. With NY net 100,
            // another jurisdiction net 40, base nets 30 and HUT 5, the result is 175. If no NY row
            // finds a base fee row, each base SUM is NULL and so is the total, since only the HUT
            // term is wrapped in COALESCE.
            sql.Append("LEFT OUTER JOIN MCS_IR_BASE_VEH_FEES BASEFEES ON BASEFEES.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND BASEFEES.FL_NBR = VEHFEES.FL_NBR AND BASEFEES.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
                       " AND BASEFEES.FL_EXP_MM = VEHFEES.FL_EXP_MM AND BASEFEES.SUP_NBR = VEHFEES.SUP_NBR AND BASEFEES.VEH_ID = VEHFEES.VEH_ID AND VEHFEES.JUR = 'NY'");
            // HUT rows are summed per vehicle before the join, so each fee row is matched at most
            // once and the IRP and base nets are added only once.
            sql.Append(" LEFT OUTER JOIN (SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, SUM(ADM_FEE_M) AS ADM_FEE_M FROM MCS_IR_VEH_SUP_FEE WHERE ADM_FEE_TYPE LIKE ('HUT%')" +
                        " GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID) VSUPFEE ON VSUPFEE.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND VSUPFEE.FL_NBR = VEHFEES.FL_NBR AND VSUPFEE.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
                        " AND VSUPFEE.SUP_NBR = VEHFEES.SUP_NBR AND VSUPFEE.VEH_ID = VEHFEES.VEH_ID AND VEHFEES.JUR = 'NY'");
            // The WHERE clause fixes the vehicle and supplement but not the jurisdiction, which is
            // what lets non-NY IRP rows count.
            sql.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And VEHFEES.FL_NBR = " + fleetNo);
            sql.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And VEHFEES.SUP_NBR = " + supNbr);
            sql.Append(" And VEHFEES.VEH_ID = " + vehId);


            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1 = getDecimalValue(rs, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        //QC-8230 - Adding separate method for calculating internal credits

        public override decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Same total as getTotalVehFees except that JUR = 'NY' sits in the WHERE clause, so
            // only the NY row is summed: the example that gives 175 there gives 100 + 30 + 5 = 135
            // here.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            decimal result1;
            result1 = 0;
            int result = 0;

            // Changes incorporated as per SM feedback.
            StringBuilder sql = new StringBuilder("Select " +
                                                  "(SUM(VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) + " +
                                                  "SUM(BASEFEES.CLEAR_AIR_M - BASEFEES.CLEAR_AIR_CR_M) + " +
                                                    "SUM(BASEFEES.DHBTF_EMM_M - BASEFEES.DHBTF_EMM_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_DIESEL_M - MTA_DIESEL_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_M - BASEFEES.MTA_CR_M) + COALESCE(SUM(VSUPFEE.ADM_FEE_M), 0)) as 'AMT_TO_CONSUME' FROM MCS_IR_VEH_FEES VEHFEES ");
            // The joins here carry no jurisdiction condition; the WHERE filter on NY does that for
            // all three tables.
            sql.Append("LEFT OUTER JOIN MCS_IR_BASE_VEH_FEES BASEFEES ON BASEFEES.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND BASEFEES.FL_NBR = VEHFEES.FL_NBR AND BASEFEES.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
                       " AND BASEFEES.FL_EXP_MM = VEHFEES.FL_EXP_MM AND BASEFEES.SUP_NBR = VEHFEES.SUP_NBR AND BASEFEES.VEH_ID = VEHFEES.VEH_ID");
            sql.Append(" LEFT OUTER JOIN (SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, SUM(ADM_FEE_M) AS ADM_FEE_M FROM MCS_IR_VEH_SUP_FEE WHERE ADM_FEE_TYPE LIKE ('HUT%')" +
                        " GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID) VSUPFEE ON VSUPFEE.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND VSUPFEE.FL_NBR = VEHFEES.FL_NBR AND VSUPFEE.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
                        " AND VSUPFEE.SUP_NBR = VEHFEES.SUP_NBR AND VSUPFEE.VEH_ID = VEHFEES.VEH_ID");
            sql.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And VEHFEES.FL_NBR = " + fleetNo);
            sql.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And VEHFEES.SUP_NBR = " + supNbr);
            sql.Append(" And VEHFEES.VEH_ID = " + vehId);
            sql.Append(" AND VEHFEES.JUR = 'NY'");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1 = getDecimalValue(rs, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Correction counterpart of getTotalVehFees over the COR fee tables: COR_UID is part of
        /// both joins and of the WHERE clause, and the NY condition again sits in the ON clauses,
        /// so IRP rows of every jurisdiction are summed.
        /// </summary>
        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            decimal result1;
            result1 = 0;
            int result = 0;

            // Changes incorporated as per SM feedback.
            StringBuilder sql = new StringBuilder("Select " +
                                                    "(SUM(VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) + " +
                                                  "SUM(BASEFEES.CLEAR_AIR_M - BASEFEES.CLEAR_AIR_CR_M) + " +
                                                    "SUM(BASEFEES.DHBTF_EMM_M - BASEFEES.DHBTF_EMM_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_DIESEL_M - MTA_DIESEL_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_M - BASEFEES.MTA_CR_M) + COALESCE(SUM(VSUPFEE.ADM_FEE_M), 0)) as 'AMT_TO_CONSUME' FROM MCS_IR_COR_VEH_FEE VEHFEES ");
            sql.Append("LEFT OUTER JOIN MCS_IR_COR_BASE_VEH_FEES BASEFEES ON BASEFEES.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND BASEFEES.FL_NBR = VEHFEES.FL_NBR AND BASEFEES.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
					   " AND BASEFEES.FL_EXP_MM = VEHFEES.FL_EXP_MM AND BASEFEES.SUP_NBR = VEHFEES.SUP_NBR AND BASEFEES.VEH_ID = VEHFEES.VEH_ID AND BASEFEES.COR_UID = VEHFEES.COR_UID AND VEHFEES.JUR = 'NY'");
            // The HUT subquery also groups by COR_UID, so fees of different corrections for the
            // same vehicle are not added together.
            sql.Append(" LEFT OUTER JOIN (SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, COR_UID, SUM(ADM_FEE_M) AS ADM_FEE_M FROM MCS_IR_COR_VEH_SUP_FEE WHERE ADM_FEE_TYPE LIKE ('HUT%')" +
						" GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, COR_UID) VSUPFEE ON VSUPFEE.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND VSUPFEE.FL_NBR = VEHFEES.FL_NBR AND VSUPFEE.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
						" AND VSUPFEE.SUP_NBR = VEHFEES.SUP_NBR AND VSUPFEE.VEH_ID = VEHFEES.VEH_ID AND VSUPFEE.COR_UID = VEHFEES.COR_UID AND VEHFEES.JUR = 'NY'");
            sql.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And VEHFEES.FL_NBR = " + fleetNo);
            sql.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And VEHFEES.SUP_NBR = " + supNbr);
            sql.Append(" And VEHFEES.VEH_ID = " + vehId);
            sql.Append(" And VEHFEES.COR_UID = " + corUid);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1 = getDecimalValue(rs, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Correction counterpart of getTotalVehRegFees2: COR tables joined on COR_UID, with NY
        /// filtered in the WHERE clause so only the NY row counts.
        /// </summary>
        public override decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            decimal result1;
            result1 = 0;
            int result = 0;

            // Changes incorporated as per SM feedback.
            StringBuilder sql = new StringBuilder("Select " +
                                                    "(SUM(VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) + " +
                                                  "SUM(BASEFEES.CLEAR_AIR_M - BASEFEES.CLEAR_AIR_CR_M) + " +
                                                    "SUM(BASEFEES.DHBTF_EMM_M - BASEFEES.DHBTF_EMM_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_DIESEL_M - MTA_DIESEL_CR_M) + " +
                                                    "SUM(BASEFEES.MTA_M - BASEFEES.MTA_CR_M) + COALESCE(SUM(VSUPFEE.ADM_FEE_M), 0)) as 'AMT_TO_CONSUME' FROM MCS_IR_COR_VEH_FEE VEHFEES ");
            sql.Append("LEFT OUTER JOIN MCS_IR_COR_BASE_VEH_FEES BASEFEES ON BASEFEES.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND BASEFEES.FL_NBR = VEHFEES.FL_NBR AND BASEFEES.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
                        " AND BASEFEES.FL_EXP_MM = VEHFEES.FL_EXP_MM AND BASEFEES.SUP_NBR = VEHFEES.SUP_NBR AND BASEFEES.VEH_ID = VEHFEES.VEH_ID AND BASEFEES.COR_UID = VEHFEES.COR_UID");
            sql.Append(" LEFT OUTER JOIN (SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, COR_UID, SUM(ADM_FEE_M) AS ADM_FEE_M FROM MCS_IR_COR_VEH_SUP_FEE WHERE ADM_FEE_TYPE LIKE ('HUT%')" +
                       " GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, COR_UID) VSUPFEE ON VSUPFEE.ACCOUNT_NBR = VEHFEES.ACCOUNT_NBR AND VSUPFEE.FL_NBR = VEHFEES.FL_NBR AND VSUPFEE.FL_EXP_CCYY = VEHFEES.FL_EXP_CCYY" +
                       " AND VSUPFEE.SUP_NBR = VEHFEES.SUP_NBR AND VSUPFEE.VEH_ID = VEHFEES.VEH_ID AND VSUPFEE.COR_UID = VEHFEES.COR_UID");
            sql.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And VEHFEES.FL_NBR = " + fleetNo);
            sql.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And VEHFEES.SUP_NBR = " + supNbr);
            sql.Append(" And VEHFEES.VEH_ID = " + vehId);
            sql.Append(" And VEHFEES.COR_UID = " + corUid);
            sql.Append(" AND VEHFEES.JUR = 'NY'");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1 = getDecimalValue(rs, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Writes amountToUpdate into CNTY_CREDIT_CON_AMT of the matching MCS_IR_VEH_SUP rows, with
        /// the amount concatenated into the SQL text in its string form. The number of rows changed
        /// is only logged, so a call that matches nothing completes without error.
        /// </summary>
        public override void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0.0M)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int result = 0;

            // Changes to fix the issue #SMB-493
            StringBuilder sql = new StringBuilder("Update MCS_IR_VEH_SUP SET CNTY_CREDIT_CON_AMT = " + amountToUpdate);
            sql.Append(" Where ACCOUNT_NBR = " + accountNo);
            sql.Append(" And FL_NBR = " + fleetNo);
            sql.Append(" And FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And FL_EXP_MM = " + flExpMonth);
            sql.Append(" And SUP_NBR = " + supNbr);
            sql.Append(" And VEH_ID = " + vehId);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                // ExecuteNonQuery returns the number of rows updated; it is logged, not returned.
                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Correction counterpart of updateVehSuppForExternalCredit, writing MCS_IR_COR_VEH_SUP
        /// with COR_UID added to the key.
        /// </summary>
        public override void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0.0M)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int result = 0;

            StringBuilder sql = new StringBuilder("Update MCS_IR_COR_VEH_SUP SET CNTY_CREDIT_CON_AMT = " + amountToUpdate);
            sql.Append(" Where ACCOUNT_NBR = " + accountNo);
            sql.Append(" And FL_NBR = " + fleetNo);
            sql.Append(" And FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And FL_EXP_MM = " + flExpMonth);
            sql.Append(" And SUP_NBR = " + supNbr);
            sql.Append(" And VEH_ID = " + vehId);
            sql.Append(" And COR_UID = " + corUid);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");
        }
        
        /// <summary>
        /// Reads the credit recorded against a consuming supplement and vehicle: the WHERE clause
        /// matches CON_SUP_NBR and CON_VEH_ID, not SUP_NBR and VEH_ID. Returns a new VehicleCredit
        /// with its default values when no row matches.
        /// </summary>
        public override VehicleCredit getInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            VehicleCredit result1 = new VehicleCredit();
            int result = 0;

            StringBuilder sql = new StringBuilder("Select" +
                                " VehCred.ORIG_CRDT_M, VehCred.CRDT_START_DT, VehCred.CRDT_END_DT FROM MCS_IR_VEH_CREDIT VehCred");
            sql.Append(" Where VehCred.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And VehCred.FL_NBR = " + fleetNo);
            sql.Append(" And VehCred.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And VehCred.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And VehCred.CON_SUP_NBR = " + supNbr);
            sql.Append(" And VehCred.CON_VEH_ID = " + vehId);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Each read overwrites all three fields, so with a second credit row for the
                    // same key the last row read wins.
                    result1.OriginalCredit = getDecimalValue(rs, "ORIG_CRDT_M");
                    // The dates are read as strings through getStringValue and parsed with
                    // Convert.ToDateTime, so the parse follows the current culture's date format.
                    result1.CrdtStartDt = Convert.ToDateTime(getStringValue(rs, "CRDT_START_DT"));
                    result1.CrdtEndDt = Convert.ToDateTime(getStringValue(rs, "CRDT_END_DT"));
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        //METHOD FOR CALLING INSERT_ERROR_AUDIT_CREDIT SP
        public override int returnPreviouslyCalcFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
        {
            // Calls INSERT_ERROR_AUDIT_CREDIT for one vehicle and jurisdiction of a correction,
            // keyed by the query's fleet key, supplement and correction id.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            int result_cc = 0;

            try
            {

                String refundInd = getAuditRefundIndicator(query);

                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERT_ERROR_AUDIT_CREDIT;

                // Ten slots: eight inputs, then the Int32 OUT_SQLCODE and the string
                // OUT_TABLE_NAME outputs.
                DbParameter[] inParameters = new DbParameter[10];
                for (int i = 0; i < 10; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                inParameters[0].ParameterName = getParameterString("IN_AC_NO");
                inParameters[0].Value = query.getCarrierAccountNumber();
                inParameters[1].ParameterName = getParameterString("IN_FL_NO");
                inParameters[1].Value = query.getFleetNumber();
                inParameters[2].ParameterName = getParameterString("IN_FL_MM");
                inParameters[2].Value = query.getRegMonth();
                inParameters[3].ParameterName = getParameterString("IN_FL_YY");
                inParameters[3].Value = query.getRegYear();
                inParameters[4].ParameterName = getParameterString("IN_SUP_NO");
                inParameters[4].Value = query.getSupplementNumber();
                inParameters[5].ParameterName = getParameterString("IN_CORUID");
                inParameters[5].Value = query.getCorUid();
                inParameters[6].ParameterName = getParameterString("IN_VEH_ID");
                // The vehicle id string must parse as an int; otherwise Convert.ToInt32 throws a
                // FormatException, which the general catch turns into a new Exception naming the
                // procedure.
                inParameters[6].Value = Convert.ToInt32(vb.getVehicleId());
                inParameters[7].ParameterName = getParameterString("IN_JUR");
                inParameters[7].Value = juris.getJurisdiction();
                inParameters[8].ParameterName = getParameterString("OUT_SQLCODE");
                inParameters[8].DbType = DbType.Int32;
                inParameters[8].Direction = ParameterDirection.Output;
                inParameters[9].ParameterName = getParameterString("OUT_TABLE_NAME");
                inParameters[9].DbType = DbType.String;
                inParameters[9].Direction = ParameterDirection.Output;
                // Size caps the table name the procedure can hand back at 30 characters.
                inParameters[9].Size = 30;

                for (int i = 0; i < 10; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERT_ERROR_AUDIT_CREDIT);
            }
            finally

            {
                disConnect(null, cmd, connection);
            }
            return result_cc;

        }

        /// <summary>
        /// Runs the same MCS_IR_VEH_CREDIT query as getInternalCreditAmount, keyed by the consuming
        /// supplement and vehicle, with the same no-row and last-row rules.
        /// </summary>
        public override VehicleCredit getInternalCreditAmountForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            VehicleCredit result1 = new VehicleCredit();
            int result = 0;

            StringBuilder sql = new StringBuilder("Select" +
                                " VehCred.ORIG_CRDT_M, VehCred.CRDT_START_DT, VehCred.CRDT_END_DT FROM MCS_IR_VEH_CREDIT VehCred");
            sql.Append(" Where VehCred.ACCOUNT_NBR = " + accountNo);
            sql.Append(" And VehCred.FL_NBR = " + fleetNo);
            sql.Append(" And VehCred.FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And VehCred.FL_EXP_MM = " + flExpMonth);
            sql.Append(" And VehCred.CON_SUP_NBR = " + supNbr);
            sql.Append(" And VehCred.CON_VEH_ID = " + vehId);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    result1.OriginalCredit = getDecimalValue(rs, "ORIG_CRDT_M");
                    result1.CrdtStartDt = Convert.ToDateTime(getStringValue(rs, "CRDT_START_DT"));
                    result1.CrdtEndDt = Convert.ToDateTime(getStringValue(rs, "CRDT_END_DT"));
                }
                logger.Debug("Query Result = " + result1);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");

            return result1;
        }

        /// <summary>
        /// Marks the credit rows consumed by this supplement and vehicle: CON_CRDT_M gets
        /// amountToUpdate, CON_DT the current local time and CRDT_STATUS_IND 'CON'. Every row with
        /// that consuming key is updated.
        /// </summary>
        public override void updateInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int result = 0;

            // The decimal amount is written into the text in its string form.
            StringBuilder sql = new StringBuilder("Update MCS_IR_VEH_CREDIT SET CON_CRDT_M = " + amountToUpdate);
            // DateTime.Now is written as a quoted string in the current culture's format, so the
            // database must be able to read that format as a date.
            sql.Append(" ,CON_DT = '" + DateTime.Now + "'");
            sql.Append(" ,CRDT_STATUS_IND = 'CON'");
            sql.Append(" Where ACCOUNT_NBR = " + accountNo);
            sql.Append(" And FL_NBR = " + fleetNo);
            sql.Append(" And FL_EXP_CCYY = " + flExpYear);
            sql.Append(" And FL_EXP_MM = " + flExpMonth);
            sql.Append(" And CON_SUP_NBR = " + supNbr);
            sql.Append(" And CON_VEH_ID = " + vehId);

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;
                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Adds one row to MCS_IR_SUP_FEE for the supplement, with ADM_FEE_M set to the negated
        /// amount, ORI_FEE_M 0.00, WAIVE_F 'N' and OFFICE_ID a single space. Fee type and user id
        /// are bound as parameters; the key numbers, amount and timestamp are written into the
        /// text.
        /// </summary>
        public override void insertIntoSuppFee(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, string adminFeeType, decimal amountToUpdate, string userId)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int result = 0;

            StringBuilder sql = new StringBuilder("Insert Into MCS_IR_SUP_FEE" +
                                "(ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, ADM_FEE_TYPE, ADM_FEE_M, ORI_FEE_M, WAIVE_F, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID)" +
                                " Values(");
            // The key integers are quoted, so the database converts them from strings to the
            // column types.
            sql.Append("'" + accountNo + "',");
            sql.Append("'" + fleetNo + "',");
            sql.Append("'" + flExpYear + "',");
            sql.Append("'" + flExpMonth + "',");
            sql.Append("'" + supNbr + "',");
            sql.Append("@ADM_FEE_TYPE,");
            // The minus sign is written in front of the amount: amountToUpdate 25.00 is stored as
            // -25.00.
            sql.Append("-" + amountToUpdate + ",");
            sql.Append("0.00,");
            sql.Append("'N',");
            sql.Append("'" + DateTime.Now + "',");
            sql.Append("@LAST_UPD_USERID,");
            sql.Append("' ')");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = sql.ToString();
                cmd.CommandType = CommandType.Text;

                DbParameter feeTypeParameter = cmd.CreateParameter();
                feeTypeParameter.ParameterName = getParameterString("ADM_FEE_TYPE");
                // A null fee type or user id is bound as an empty string.
                feeTypeParameter.Value = adminFeeType ?? "";
                cmd.Parameters.Add(feeTypeParameter);
                DbParameter userIdParameter = cmd.CreateParameter();
                userIdParameter.ParameterName = getParameterString("LAST_UPD_USERID");
                userIdParameter.Value = userId ?? "";
                cmd.Parameters.Add(userIdParameter);

                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(sql + " :: " + result);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Runs E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED for the request's key and returns the
        /// number of rows inserted. Because the statement skips jurisdictions already in
        /// MCS_IR_COR_VEH_FEE, a second call for the same key finds nothing left to copy and
        /// returns 0.
        /// </summary>
        public override int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand cmd = null;
            int result = 0;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED;

                // Six key values bound three times each, suffixes _1 to _3, matching the three
                // query levels of the SQL.
                DbParameter[] inParameters = new DbParameter[18];
                for (int i = 0; i < 18; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                inParameters[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                inParameters[0].Value = feeRequest.getAccountNumber();
                inParameters[1].ParameterName = getParameterString("FL_NBR_1");
                inParameters[1].Value = feeRequest.getFleetNumber();
                inParameters[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                inParameters[2].Value = feeRequest.getFleetExpiryCCYY();
                inParameters[3].ParameterName = getParameterString("FL_EXP_MM_1");
                inParameters[3].Value = feeRequest.getFleetExpiryMonth();
                inParameters[4].ParameterName = getParameterString("SUP_NBR_1");
                inParameters[4].Value = feeRequest.getSupplementNumber();
                inParameters[5].ParameterName = getParameterString("COR_UID_1");
                inParameters[5].Value = feeRequest.getCorUid();
                inParameters[6].ParameterName = getParameterString("ACCOUNT_NBR_2");
                inParameters[6].Value = feeRequest.getAccountNumber();
                inParameters[7].ParameterName = getParameterString("FL_NBR_2");
                inParameters[7].Value = feeRequest.getFleetNumber();
                inParameters[8].ParameterName = getParameterString("FL_EXP_CCYY_2");
                inParameters[8].Value = feeRequest.getFleetExpiryCCYY();
                inParameters[9].ParameterName = getParameterString("FL_EXP_MM_2");
                inParameters[9].Value = feeRequest.getFleetExpiryMonth();
                inParameters[10].ParameterName = getParameterString("SUP_NBR_2");
                inParameters[10].Value = feeRequest.getSupplementNumber();
                inParameters[11].ParameterName = getParameterString("COR_UID_2");
                inParameters[11].Value = feeRequest.getCorUid();
                inParameters[12].ParameterName = getParameterString("ACCOUNT_NBR_3");
                inParameters[12].Value = feeRequest.getAccountNumber();
                inParameters[13].ParameterName = getParameterString("FL_NBR_3");
                inParameters[13].Value = feeRequest.getFleetNumber();
                inParameters[14].ParameterName = getParameterString("FL_EXP_CCYY_3");
                inParameters[14].Value = feeRequest.getFleetExpiryCCYY();
                inParameters[15].ParameterName = getParameterString("FL_EXP_MM_3");
                inParameters[15].Value = feeRequest.getFleetExpiryMonth();
                inParameters[16].ParameterName = getParameterString("SUP_NBR_3");
                inParameters[16].Value = feeRequest.getSupplementNumber();
                inParameters[17].ParameterName = getParameterString("COR_UID_3");
                inParameters[17].Value = feeRequest.getCorUid();

                for (int i = 0; i < 18; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }
                // ExecuteNonQuery's count of inserted rows becomes the method's result.
                result = Convert.ToInt32(cmd.ExecuteNonQuery());
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED);
            }
            finally

            {
                disConnect(null, cmd, connection);
            }
            return result;
        }

        /// <summary>
        /// Runs E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF for the request's supplement and correction and
        /// returns the number of rows inserted. The statement has no test for rows already in
        /// MCS_IR_COR_VEH_FEE, so each call inserts the matched rows again.
        /// </summary>
        public override int tranferAxfVehFeesForErCorr(FeeRequest feeRequest)
        {
            logger.Debug("Entering into MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");
            DbConnection connection = null;
            DbCommand cmd = null;
            int result = 0;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF;

                DbParameter[] inParameters = new DbParameter[5];
                for (int i = 0; i < 5; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                // Only the supplement number and the correction id are bound; the statement has no
                // account or fleet filter.
                inParameters[0].ParameterName = getParameterString("SUP_NBR");
                inParameters[0].Value = feeRequest.getSupplementNumber();
                inParameters[1].ParameterName = getParameterString("COR_UID_1");
                inParameters[1].Value = feeRequest.getCorUid();
                inParameters[2].ParameterName = getParameterString("COR_UID_2");
                inParameters[2].Value = feeRequest.getCorUid();
                inParameters[3].ParameterName = getParameterString("COR_UID_3");
                inParameters[3].Value = feeRequest.getCorUid();
                inParameters[4].ParameterName = getParameterString("COR_UID_4");
                inParameters[4].Value = feeRequest.getCorUid();

                for (int i = 0; i < 5; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }
                result = cmd.ExecuteNonQuery();
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF);
            }
            finally

            {
                disConnect(null, cmd, connection);
            }
            logger.Debug("Exiting from MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");
            return result;

        }

        /// <summary>
        /// Copies one vehicle's original fee rows of a correction back as credits through
        /// EU_TRNASFER_VEHICLE_FEE; the number of rows copied is not returned, and zero rows is not
        /// an error.
        /// </summary>
        public override void transferVehFeeForUndo(Query query, String vehId)
        {
            logger.Debug("ENTRY in transferVehFeeForUndo in DaoSql");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = EU_TRNASFER_VEHICLE_FEE;

                DbParameter[] inParameters = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                inParameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                inParameters[0].Value = query.getCarrierAccountNumber();
                inParameters[1].ParameterName = getParameterString("FL_NBR");
                // Fleet number, expiry year, expiry month and supplement number are converted to
                // 16-bit values; a value above 32767 throws an OverflowException, which the
                // general catch turns into a new Exception.
                inParameters[1].Value = Convert.ToInt16(query.getFleetNumber());
                inParameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                inParameters[2].Value = Convert.ToInt16(query.getRegYear());
                inParameters[3].ParameterName = getParameterString("FL_EXP_MM");
                inParameters[3].Value = Convert.ToInt16(query.getRegMonth());
                inParameters[4].ParameterName = getParameterString("SUP_NBR");
                inParameters[4].Value = Convert.ToInt16(query.getSupplementNumber());
                inParameters[5].ParameterName = getParameterString("COR_UID");
                inParameters[5].Value = query.getCorUid();
                inParameters[6].ParameterName = getParameterString("VEH_ID");
                // vehId must parse as an int.
                inParameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }
                cmd.ExecuteNonQuery();
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_FEE);
            }
            finally

            {
                disConnect(null, cmd, connection);
            }

            logger.Debug("EXIT  from transferVehFeeForUndo in DaoSql");
        }

        /// <summary>
        /// Base fee counterpart of transferVehFeeForUndo, running EU_TRNASFER_BASE_VEHICLE_FEE with
        /// the same seven parameters and the same 16-bit conversions.
        /// </summary>
        public override void transferBaseVehFeeForUndo(Query query, String vehId)
        {
            logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;

                DbParameter[] inParameters = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                inParameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                inParameters[0].Value = query.getCarrierAccountNumber();
                inParameters[1].ParameterName = getParameterString("FL_NBR");
                inParameters[1].Value = Convert.ToInt16(query.getFleetNumber());
                inParameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                inParameters[2].Value = Convert.ToInt16(query.getRegYear());
                inParameters[3].ParameterName = getParameterString("FL_EXP_MM");
                inParameters[3].Value = Convert.ToInt16(query.getRegMonth());
                inParameters[4].ParameterName = getParameterString("SUP_NBR");
                inParameters[4].Value = Convert.ToInt16(query.getSupplementNumber());
                inParameters[5].ParameterName = getParameterString("COR_UID");
                inParameters[5].Value = query.getCorUid();
                inParameters[6].ParameterName = getParameterString("VEH_ID");
                inParameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }
                cmd.ExecuteNonQuery();
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_BASE_VEHICLE_FEE);
            }
            finally

            {
                disConnect(null, cmd, connection);
            }

            logger.Debug("EXIT  from transferBaseVehFeeForUndo in DaoSql");
        }

        /// <summary>
        /// Returns the effective date of the vehicle's latest earlier supplement row, or
        /// DateTime.MinValue when none is found. Audit and error-correction runs search the
        /// correction table up to and including the current supplement and fall back to the
        /// original correction table; regular runs search MCS_IR_VEH_SUP strictly before the
        /// current supplement, with no fallback.
        /// </summary>
        public override DateTime getVehSupEffDtForAddWithTransfer(Query query, string vehId)
        {
            logger.Debug("ENTRY getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAOSql");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader prRS = null;
            DbDataReader rs = null;

            DateTime result = DateTime.MinValue;
            // vehId must parse as an int; it is bound twice, once for the outer query and once for
            // the MAX subquery.
            int vehicleId = Convert.ToInt32(vehId);
            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();
            int corUid = query.getCorUid();

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // Five parameters: correction id and vehicle id twice each, for the outer
                    // query and the MAX subquery, then the supplement number.
                    cmd.CommandText = E_OLD_SUP_EFFDT_FOR_ADX;

                    DbParameter[] inParameters = new DbParameter[5];
                    for (int i = 0; i < 5; i++)
                    {
                        inParameters[i] = cmd.CreateParameter();
                    }
                    inParameters[0].ParameterName = getParameterString("COR_UID_1");
                    inParameters[0].Value = query.getCorUid();
                    inParameters[1].ParameterName = getParameterString("VEH_ID_1");
                    inParameters[1].Value = vehicleId;
                    inParameters[2].ParameterName = getParameterString("COR_UID_2");
                    inParameters[2].Value = query.getCorUid();
                    inParameters[3].ParameterName = getParameterString("VEH_ID_2");
                    inParameters[3].Value = vehicleId;
                    inParameters[4].ParameterName = getParameterString("SUP_NBR");
                    inParameters[4].Value = suppNum;

                    for (int i = 0; i < 5; i++)
                    {
                        cmd.Parameters.Add(inParameters[i]);
                    }
                    prRS = cmd.ExecuteReader();
                }
                else
                {
                    // Eleven parameters: the five-part key twice, then the supplement number.
                    cmd.CommandText = OLD_SUP_EFFDT_FOR_ADX;

                    DbParameter[] inParameters = new DbParameter[11];
                    for (int i = 0; i < 11; i++)
                    {
                        inParameters[i] = cmd.CreateParameter();
                    }
                    inParameters[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                    inParameters[0].Value = carrAcctNum;
                    inParameters[1].ParameterName = getParameterString("FL_NBR_1");
                    inParameters[1].Value = fleetNum;
                    inParameters[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                    inParameters[2].Value = fleetCCYY;
                    inParameters[3].ParameterName = getParameterString("FL_EXP_MM_1");
                    inParameters[3].Value = fleetMonth;
                    inParameters[4].ParameterName = getParameterString("VEH_ID_1");
                    inParameters[4].Value = vehicleId;
                    inParameters[5].ParameterName = getParameterString("ACCOUNT_NBR_2");
                    inParameters[5].Value = carrAcctNum;
                    inParameters[6].ParameterName = getParameterString("FL_NBR_2");
                    inParameters[6].Value = fleetNum;
                    inParameters[7].ParameterName = getParameterString("FL_EXP_CCYY_2");
                    inParameters[7].Value = fleetCCYY;
                    inParameters[8].ParameterName = getParameterString("FL_EXP_MM_2");
                    inParameters[8].Value = fleetMonth;
                    inParameters[9].ParameterName = getParameterString("VEH_ID_2");
                    inParameters[9].Value = vehicleId;
                    inParameters[10].ParameterName = getParameterString("SUP_NBR");
                    inParameters[10].Value = suppNum;

                    for (int i = 0; i < 11; i++)
                    {
                        cmd.Parameters.Add(inParameters[i]);
                    }
                    prRS = cmd.ExecuteReader();
                }
                // Only the first row is read; if the chosen supplement holds more than one row for
                // the vehicle, the first one the database returns decides.
                if (prRS.Read())
                {
                    // SUPP_EFF_D is the alias all three queries give VEH_SUP_EFF_DT.
                    result = Convert.ToDateTime(prRS["SUPP_EFF_D"]);
                }
                else
                {
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        // The first reader is closed before the command runs again, so the
                        // connection is free for the second reader.
                        prRS.Close();
                        // The earlier five parameters stay on cmd; the fallback adds five more
                        // under different names, which is why its SQL uses _3, _4 and SUP_NBR_1
                        // and refers only to the new ones.
                        cmd.CommandText = E_OLD_SUP_EFFDT_FOR_ADX_ORI;

                        DbParameter[] inParameters = new DbParameter[5];
                        for (int i = 0; i < 5; i++)
                        {
                            inParameters[i] = cmd.CreateParameter();
                        }
                        inParameters[0].ParameterName = getParameterString("COR_UID_3");
                        inParameters[0].Value = query.getCorUid();
                        inParameters[1].ParameterName = getParameterString("VEH_ID_3");
                        inParameters[1].Value = vehicleId;
                        inParameters[2].ParameterName = getParameterString("COR_UID_4");
                        inParameters[2].Value = query.getCorUid();
                        inParameters[3].ParameterName = getParameterString("VEH_ID_4");
                        inParameters[3].Value = vehicleId;
                        inParameters[4].ParameterName = getParameterString("SUP_NBR_1");
                        inParameters[4].Value = suppNum;

                        for (int i = 0; i < 5; i++)
                        {
                            cmd.Parameters.Add(inParameters[i]);
                        }
                        // If the fallback also finds nothing, result stays DateTime.MinValue.
                        prRS = cmd.ExecuteReader();
                        if (prRS.Read())
                        {
                            result = Convert.ToDateTime(prRS["SUPP_EFF_D"]);
                        }
                    }
                }
            }
            catch (DbException e)
            {
                // The logged message includes the query object and vehicle id; the exception
                // itself passes on unchanged.
                logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, e);
                throw e;
            }
            catch (Exception e)
            {
                logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, e);
                throw new Exception("Exception while executing the query :: " + OLD_SUP_EFFDT_FOR_ADX);
            }
            finally
            {
                // disConnect gets whichever reader is current; the first one was already closed
                // before the fallback ran.
                disConnect(prRS, cmd, connection);
            }
            logger.Debug("EXIT getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO");
            return result;
        }

        /// <summary>
        /// Stores the base fee amounts of a VehicleFeeBaseRecord through INSERTVEHICLEBASEFEE and
        /// returns ExecuteNonQuery's count, which depends on the procedure's own row counting.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);

            Query inputQuery = record.getQuery();

            int cnt = 0;
            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTVEHICLEBASEFEE;

                // OUT_SQLCODE sits at index 15 among the inputs; it is declared as an Int32 output
                // with no value.
                DbParameter[] inParameters = new DbParameter[27];
                for (int i = 0; i < 27; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                inParameters[0].ParameterName = getParameterString("qid");
                inParameters[0].Value = inputQuery.getQueryId();
                inParameters[1].ParameterName = getParameterString("carrAcctNum");
                inParameters[1].Value = inputQuery.getCarrierAccountNumber();
                inParameters[2].ParameterName = getParameterString("fltNbr");
                inParameters[2].Value = inputQuery.getFleetNumber();
                inParameters[3].ParameterName = getParameterString("fleetExpCCYY");
                inParameters[3].Value = inputQuery.getRegYear();
                inParameters[4].ParameterName = getParameterString("fleetExpMM");
                inParameters[4].Value = inputQuery.getRegMonth();
                inParameters[5].ParameterName = getParameterString("supNbr");
                inParameters[5].Value = inputQuery.getSupplementNumber();
                inParameters[6].ParameterName = getParameterString("in_vinlist");
                // The record's vehicle ids are joined into one string separated by '|' for the
                // procedure's in_vinlist argument.
                inParameters[6].Value = getListAsString(record.getVehicleIds(), '|');
                inParameters[7].ParameterName = getParameterString("IRP_FEE_2ND_M");
                inParameters[7].Value = Convert.ToDecimal(record.getIrpFeeSecondM());
                inParameters[8].ParameterName = getParameterString("TRAILER_FEE_F");
                // A null trailer fee flag is sent as an empty string.
                inParameters[8].Value = (record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag());
                inParameters[9].ParameterName = getParameterString("PERMIT_CRD_FEE_M");
                inParameters[9].Value = Convert.ToDecimal(record.getPermitCreditFeeM());
                inParameters[10].ParameterName = getParameterString("ADVALOREM_TAX_M");
                inParameters[10].Value = Convert.ToDecimal(record.getAdvaloremTaxM());
                inParameters[11].ParameterName = getParameterString("BASE_M");
                // BASE_M is stored net of the DHBTF registration fee: each is rounded to cents,
                // midpoint away from zero, before subtracting, so a base of 150.125 and a DHBTF
                // fee of 25.5 give 150.13 - 25.50 = 124.63.
                inParameters[11].Value = Decimal.Round((decimal)record.getBaseM(), 2, MidpointRounding.AwayFromZero) - Decimal.Round((decimal)record.DHBTFRegFee, 2, MidpointRounding.AwayFromZero);
                inParameters[12].ParameterName = getParameterString("BASE_EXTRA_M");
                inParameters[12].Value = Convert.ToDecimal(record.getBaseExtraM());
                inParameters[13].ParameterName = getParameterString("TAG_CREDIT_M");
                inParameters[13].Value = Convert.ToDecimal(record.getTagCreditM());
                inParameters[14].ParameterName = getParameterString("lastUpdtUserId");
                inParameters[14].Value = "FeeCalc";
                inParameters[15].ParameterName = getParameterString("OUT_SQLCODE");
                inParameters[15].DbType = DbType.Int32;
                inParameters[15].Direction = ParameterDirection.Output;
                inParameters[16].ParameterName = getParameterString("DHBTF_REG_M");
                // The DHBTF registration fee and credit are sent whole in their own columns, so
                // the amounts taken off BASE_M and BASE_CR_M still reach the table.
                inParameters[16].Value = Convert.ToDecimal(record.DHBTFRegFee);
                inParameters[17].ParameterName = getParameterString("CLEAR_AIR_M");
                inParameters[17].Value = Convert.ToDecimal(record.CleanAirFee);
                inParameters[18].ParameterName = getParameterString("DHBTF_EMM_M");
                inParameters[18].Value = Convert.ToDecimal(record.DHBTFEmm);
                inParameters[19].ParameterName = getParameterString("MTA_DIESEL_M");
                inParameters[19].Value = Convert.ToDecimal(record.MtaDiesel);
                inParameters[20].ParameterName = getParameterString("MTA_M");
                inParameters[20].Value = Convert.ToDecimal(record.MTA);
                inParameters[21].ParameterName = getParameterString("DHBTF_REG_CR_M");
                inParameters[21].Value = Convert.ToDecimal(record.DHBTFRegCredit);
                inParameters[22].ParameterName = getParameterString("DHBTF_EMM_CR_M");
                inParameters[22].Value = Convert.ToDecimal(record.DHBTFEmmCredit);
                inParameters[23].ParameterName = getParameterString("CLEAR_AIR_CR_M");
                inParameters[23].Value = Convert.ToDecimal(record.CleanAirCredit);
                inParameters[24].ParameterName = getParameterString("BASE_CR_M");
                // BASE_CR_M is netted the same way against the DHBTF registration credit: 60.125
                // and 10.375 round to 60.13 and 10.38, giving 49.75.
                inParameters[24].Value = Decimal.Round((decimal)record.BaseCredit, 2, MidpointRounding.AwayFromZero) - Decimal.Round((decimal)record.DHBTFRegCredit, 2, MidpointRounding.AwayFromZero);
                inParameters[25].ParameterName = getParameterString("MTA_DIESEL_CR_M");
                inParameters[25].Value = Convert.ToDecimal(record.MtaDieselCredit);
                inParameters[26].ParameterName = getParameterString("MTA_CR_M");
                inParameters[26].Value = Convert.ToDecimal(record.MTACredit);

                for (int i = 0; i < 27; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                cnt = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + cnt);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally

            {
                disConnect(null,cmd, connection);
            }

            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + cnt);
            logger.Debug("EXIT");

            return cnt;
        }

        /// <summary>
        /// Reads vehicles for fleet transfer or renewal, binding the current fleet key and the old
        /// fleet's number, supplement, expiry month and year. Outside AUDIT runs each vehicle also
        /// gets an old VehicleBase copied from the new one, with the old fleet's weight group and
        /// month count.
        /// </summary>
        public List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            List<VehicleFee> vehicleBaseInfo = new List<VehicleFee>();
            VehicleFee vehBase = null;
            VehicleBase newVehObj = null;
            VehicleBase oldVehObj = null;
            int vehicleCount = 0;
            int j = 0;

            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();
            // These reads run before the try, so a null getOldFleetBase throws a
            // NullReferenceException before any connection opens and bypasses the catch blocks;
            // getVehicles checks for null before calling.
            int oldFleetNum = query.getOldFleetBase().getFleetNumber();
            int oldSuppNum = query.getOldFleetBase().getSupplementNumber();
            int oldFleetExpYear = query.getOldFleetBase().getFleetExpiryYear();
            int oldFleetExpMonth = query.getOldFleetBase().getFleetExpiryMonth();
            String suppType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> " + "(accountNbr : " + carrAcctNum + " fleetNbr : " + fleetNum
                + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth + " supplementNbr : " + suppNum
                + " supplementType : " + suppType + " xfrFrmFltNbr : " + oldFleetNum + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();

                DbParameter[] inParameters = null;
                cmd.CommandType = CommandType.StoredProcedure;

                int parameterCount = 0;
                // Only AUDIT selects the _E procedure; an ERROR_CORRECTION run takes the regular
                // one with twelve parameters.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    parameterCount = 13;
                    cmd.CommandText = E_FTF_VEHICLE_INFO;
                    inParameters = new DbParameter[parameterCount];
                }
                else
                {
                    parameterCount = 12;
                    cmd.CommandText = FTF_VEHICLE_INFO;
                    inParameters = new DbParameter[parameterCount];
                }
                for (int i = 0; i < parameterCount; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }

                inParameters[0].ParameterName = getParameterString("carrAcctNum");
                inParameters[0].Value = carrAcctNum;
                inParameters[1].ParameterName = getParameterString("fleetNum");
                inParameters[1].Value = fleetNum;
                inParameters[2].ParameterName = getParameterString("fleetMonth");
                inParameters[2].Value = fleetMonth;
                inParameters[3].ParameterName = getParameterString("fleetCCYY");
                inParameters[3].Value = fleetCCYY;
                inParameters[4].ParameterName = getParameterString("suppNum");
                inParameters[4].Value = suppNum;
                inParameters[5].ParameterName = getParameterString("startIndex");
                inParameters[5].Value = startIndex;
                inParameters[6].ParameterName = getParameterString("endIndex");
                inParameters[6].Value = endIndex;
                // Slots 7 to 10 carry the old fleet; index 11 is corUid or OUT_SQLCODE depending
                // on the same AUDIT test that set parameterCount.
                inParameters[7].ParameterName = getParameterString("xfrFromfleetNum");
                inParameters[7].Value = oldFleetNum;
                inParameters[8].ParameterName = getParameterString("xfrFromsupNum");
                inParameters[8].Value = oldSuppNum;
                inParameters[9].ParameterName = getParameterString("xfrFromfleetMonth");
                inParameters[9].Value = oldFleetExpMonth;
                inParameters[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                inParameters[10].Value = oldFleetExpYear;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    inParameters[11].ParameterName = getParameterString("corUid");
                    inParameters[11].Value = query.getCorUid();
                    inParameters[12].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[12].Direction = ParameterDirection.Output;
                    inParameters[12].DbType = DbType.Int32;
                }
                else
                {
                    inParameters[11].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[11].Direction = ParameterDirection.Output;
                    inParameters[11].DbType = DbType.Int32;
                }

                for (int i = 0; i < parameterCount; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                // getOldWgtGrpNbr is called per row outside AUDIT runs while this reader is still
                // open.
                rs = cmd.ExecuteReader();
                while ((rs != null) && rs.Read())
                {
            		// Fresh objects for each row; outside AUDIT runs the oldVehObj made here is
            		// replaced by the copy built from the new vehicle.
            		vehBase = new VehicleFee();
                    newVehObj = new VehicleBase();
					oldVehObj = new VehicleBase();

                    // Sticker type and year go to the new vehicle. The old vehicle copy made
                    // below is given them from it.
                    newVehObj.setStickerType((rs["STKR_TYPE"] == DBNull.Value) ? "" : rs["STKR_TYPE"].ToString());
                    newVehObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                    // Plate columns use GetString and must be non-null.
                    newVehObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    // CREDIT_MM_NBR goes through getShortValue here, where getVehicles uses
                    // getIntValue.
                    newVehObj.setCreditMmNumber(getShortValue(rs, "CREDIT_MM_NBR"));

                    newVehObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    oldVehObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    // The vehicle id and VIN are stored without trimming here, unlike getVehicles.
                    String vehicleId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehObj.setVehicleId(vehicleId);

                    int vehId = Convert.ToInt32(vehicleId);
                    String vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehObj.setVin(vin);

                    // Added new column BODY_STYLE_IND
                    String bodyStyleInd = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    // As in getVehicles, the New York check runs after setVehicleType, so a TT
                    // body style ends as TR with IsNYTruckTractor set.
                    setVehicleType(newVehObj, bodyStyleInd);

                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.NEW_YORK) &&
                         StringUtils.equalsIgnoreCase(bodyStyleInd, VehicleTypes.TT))
                    {
						newVehObj.setVehicleType(VehicleTypes.TR);
						newVehObj.IsNYTruckTractor = true;
                    }

                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehObj.setSeats(seats);
                    // The decimal factory price is narrowed to float before setFactoryPrice, where
                    // getVehicles passes getDoubleValue's result.
                    float factoryPrice = (float)getDecimalValue(rs, "FACTORY_M");
                    newVehObj.setFactoryPrice(factoryPrice);

                    decimal purchasePriceUSD = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                    newVehObj.setPurchasePrice((float)purchasePriceUSD);

                    DateTime purchaseDate = rs.GetDateTime(rs.GetOrdinal("PURCHASE_D"));
                    newVehObj.setPurchaseDate(purchaseDate);

                    decimal purchasePriceCAD = 0.0M;
                    com.welvidex.feecalc.busobj.Query tempQuery = new com.welvidex.feecalc.busobj.Query();

                    tempQuery.setInvoiceDate(purchaseDate);
                    // As in getVehicles, the CAD purchase price repeats the USD amount.
                    purchasePriceCAD = purchasePriceUSD;
                    newVehObj.setPurchasePriceCad((float)purchasePriceCAD);

                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehObj.setGrossWeight(grossWeight);
                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehObj.setUnladenWeight(unladenWeight);
                    String fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));

                    newVehObj.setFuelType(fuelType);
                    // MODEL_CCYY is read as a string and parsed; non-numeric text throws
                    // FormatException, which the general catch turns into a new Exception.
                    int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                    newVehObj.setModelYear(modelYear);
                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehObj.setAxels(axels);

                    // WEIGHT_GROUP_NBR is a 16-bit column widened to int; outside AUDIT runs the
                    // old vehicle gets its own group from getOldWgtGrpNbr.
                    Int16 weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehObj.setWeightGroupNumber(Convert.ToInt32(weightGroup));

                    DateTime feeCalcDate = DateTime.MinValue;
                    feeCalcDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehObj.setFeeComputationDate(feeCalcDate);
                    int effMonth = feeCalcDate.Month;
                    int effYear = feeCalcDate.Year;
                    // Same month count as getVehicles, against the current fleet's expiry.
                    int totalMonth = (fleetMonth + ((fleetCCYY - effYear) * 12)) + 1 - effMonth;

                    newVehObj.setMonths(totalMonth);
                    newVehObj.setSecondHalfFlag("N");
                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String ralrorelTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehObj.setRalrorelSpecialTrackIndicator(ralrorelTrackInd);

                    String colSpecTrackInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehObj.setCalrarioSpecialTrackIndicator(colSpecTrackInd);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehObj.setPlateReturnedFlag(plateReturnedFlag);
                    String cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehObj.setCabCardFlag(cabCardFlag);
                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehObj.setAdmFlag(admFlag);
                    // Transfer-from fleet and plate go on the VehicleFee wrapper, as in
                    // getVehicles.
                    String transferFromFleetNumber = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehBase.setTransferFromFleetNumber(transferFromFleetNumber);
                    String tranferPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehBase.setTransferFromPlateNumber(tranferPlateNumber);

                    // Set of new attributes added after 5.0.6 release
                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehBase.setServiceType(serviceType);
                    // The service transaction id is read and logged; the old vehicle here is
                    // derived from the new one rather than fetched by that id.
                    j = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));
                    String personalisedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehObj.setPersonalizedFlag(personalisedFlag);
                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehObj.setCitationFlag(citationFlag);
                    String changeOwnFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehObj.setChangeOwnerFlag(changeOwnFlag);

                    String replacementCompFlag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String tranferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));

                    String mainframeBodyStyle = getStringValue(rs, "LCS_BODY_TYPE");
                    newVehObj.MainFrameBodyStyle = mainframeBodyStyle;

                    // Same replacement-tag rule as getVehicles but without trimming, so a transfer
                    // plate type made of spaces still counts as present.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && tranferPlateNumber != null
                                &&  tranferPlateNumber.Length > 0 && (tranferPlateType != null
                                && tranferPlateType.Length > 0))
                    {
                        replacementCompFlag = "Y";
                    }
                    newVehObj.setReplaceTag(replacementCompFlag);

                    String penaltyFlag = "N";

                    newVehObj.setPenaltyFlag(penaltyFlag);

                    // Set Temporary Authority Indicator

                    newVehObj.TearInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));

                    // SMB-376:Setting the following attribute for Wrecker vehicle determination
                    newVehObj.IsWrecker = isWreckVehicle(newVehObj);

                    // The new vehicle is attached before the old one is derived from it.
                    vehBase.setNewVehicleBase(newVehObj);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId + " VIN_I : " + vin + " BODY_STYLE_I : "
                        + bodyStyleInd + " SEATS_Q : " + seats + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePriceUSD
                        + " PURCHASE_D : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight
                        + " VEH_SUPP_EFF_D : " + feeCalcDate + " UNLADEN_WIGHT_Q : " + unladenWeight
                        + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels
                        + " WEIGHT_GROUP_NBR : " + weightGroup
                        + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelTrackInd + " MCO_F : " + mcoFlag
                        + " PLATE_RETURNED_F : " + plateReturnedFlag + " XFR_FRM_FLT_NBR : " + transferFromFleetNumber
                        + " XFR_PLATE_NBR : " + tranferPlateNumber + " SERVICE_TYPE_I : " + serviceType
                        + " SERVICE_TRANS_ID : " + j + " PERSONALIZED_F : " + personalisedFlag
                        + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag
                        + " CHNG_OWNER_F : " + changeOwnFlag + " NEW_PLATE_F : " + newPlateFlag
                        + " XFR_PLATE_TYPE : " + tranferPlateType + ")");

                    // SET OLD VEH Values(Start) :

                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                    { // while auditing this will not get used.
                        // The old vehicle starts as a copy of the new one; sticker type and year
                        // are then set from it explicitly, and only the weight group and months
                        // change for the old fleet.
                        oldVehObj = getVehicleCopy(newVehObj);
                        oldVehObj.setStickerType(newVehObj.getStickerType());
                        oldVehObj.setStickerCCYY(newVehObj.getStickerCCYY());
                        // 1 : weight
                        int oldWeightGroupNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query
                                .getOldFleetBase().getFleetNumber(), query.getOldFleetBase().getFleetExpiryMonth(),
                                query.getOldFleetBase().getFleetExpiryYear(), query.getOldFleetBase().getSupplementNumber(),
                            vehId, query);

                        // 2 : weight group number
                        oldVehObj.setWeightGroupNumber(oldWeightGroupNbr);

                        // 3 : months
                        int oldMonths = (oldFleetExpMonth + ((oldFleetExpYear - effYear) * 12)) + 1 - effMonth;
                        // Months from the same effective month to the old fleet's expiry:
                        // effective month 3 of year Y and old expiry month 3 of year Y+1 give 3 +
                        // 12 + 1 - 3 = 13.
                        oldVehObj.setMonths(oldMonths);

                        // In AUDIT runs this is skipped and no old vehicle is attached to the
                        // VehicleFee.
                        vehBase.setOldVehicleBase(oldVehObj);
                    }

                    // SET OLD VEH Values(End) :
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehBase.getOldVehicleBase()?.ToString());

                    logger.Debug("!!!!! VehicleFee Obj : " + vehBase);

                    // Every row is kept here; there is no AFF filter as in getVehicles.
                    vehicleBaseInfo.Add(vehBase);
                    vehicleCount++;
                }
                // An empty result is only logged, and the empty list is returned.
                if (vehicleCount == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }
                logger.Debug("vehicleList<><><><>:" + vehicleBaseInfo);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }
            return vehicleBaseInfo;
        }

        /// <summary>
        /// Correction counterpart of logVehicleBaseFee through INSERTVEHICLECORBASEFEE, with 22
        /// parameters and no IRP second-half, trailer, permit, ad valorem, extra base or tag credit
        /// values.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);

            Query inputQuery = record.getQuery();

            int cnt = 0;
            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTVEHICLECORBASEFEE;

                DbParameter[] inParameters = new DbParameter[22];
                for (int i = 0; i < 22; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }
                inParameters[0].ParameterName = getParameterString("qid");
                inParameters[0].Value = inputQuery.getQueryId();
                inParameters[1].ParameterName = getParameterString("carrAcctNum");
                inParameters[1].Value = inputQuery.getCarrierAccountNumber();
                inParameters[2].ParameterName = getParameterString("fltNbr");
                inParameters[2].Value = inputQuery.getFleetNumber();
                inParameters[3].ParameterName = getParameterString("fleetExpCCYY");
                inParameters[3].Value = inputQuery.getRegYear();
                inParameters[4].ParameterName = getParameterString("fleetExpMM");
                inParameters[4].Value = inputQuery.getRegMonth();
                inParameters[5].ParameterName = getParameterString("supNbr");
                inParameters[5].Value = inputQuery.getSupplementNumber();
                inParameters[6].ParameterName = getParameterString("in_vinlist");
                inParameters[6].Value = getListAsString(record.getVehicleIds(), '|');
                inParameters[7].ParameterName = getParameterString("BASE_M");
                // BASE_M is netted against the DHBTF registration fee with the same rounding as in
                // logVehicleBaseFee.
                inParameters[7].Value = Decimal.Round((decimal)record.getBaseM(), 2, MidpointRounding.AwayFromZero) - Decimal.Round((decimal)record.DHBTFRegFee, 2, MidpointRounding.AwayFromZero);
                inParameters[8].ParameterName = getParameterString("lastUpdtUserId");
                inParameters[8].Value = "FeeCalc";
                inParameters[9].ParameterName = getParameterString("OUT_SQLCODE");
                inParameters[9].DbType = DbType.Int32;
                inParameters[9].Direction = ParameterDirection.Output;
                inParameters[10].ParameterName = getParameterString("DHBTF_REG_M");
                inParameters[10].Value = Convert.ToDecimal(record.DHBTFRegFee);
                inParameters[11].ParameterName = getParameterString("CLEAR_AIR_M");
                inParameters[11].Value = Convert.ToDecimal(record.CleanAirFee);
                inParameters[12].ParameterName = getParameterString("DHBTF_EMM_M");
                inParameters[12].Value = Convert.ToDecimal(record.DHBTFEmm);
                inParameters[13].ParameterName = getParameterString("MTA_DIESEL_M");
                inParameters[13].Value = Convert.ToDecimal(record.MtaDiesel);
                inParameters[14].ParameterName = getParameterString("MTA_M");
                inParameters[14].Value = Convert.ToDecimal(record.MTA);
                inParameters[15].ParameterName = getParameterString("DHBTF_REG_CR_M");
                inParameters[15].Value = Convert.ToDecimal(record.DHBTFRegCredit);
                inParameters[16].ParameterName = getParameterString("DHBTF_EMM_CR_M");
                inParameters[16].Value = Convert.ToDecimal(record.DHBTFEmmCredit);
                inParameters[17].ParameterName = getParameterString("CLEAR_AIR_CR_M");
                inParameters[17].Value = Convert.ToDecimal(record.CleanAirCredit);
                inParameters[18].ParameterName = getParameterString("BASE_CR_M");
                // BASE_CR_M is sent as the full base credit, without the DHBTF registration credit
                // taken off as logVehicleBaseFee does; a base credit of 60.125 is sent as it is.
                inParameters[18].Value = Convert.ToDecimal(record.BaseCredit);
                inParameters[19].ParameterName = getParameterString("MTA_DIESEL_CR_M");
                inParameters[19].Value = Convert.ToDecimal(record.MtaDieselCredit);
                inParameters[20].ParameterName = getParameterString("MTA_CR_M");
                inParameters[20].Value = Convert.ToDecimal(record.MTACredit);
                inParameters[21].ParameterName = getParameterString("in_corUid");
                // The correction id is sent as a decimal.
                inParameters[21].Value = Convert.ToDecimal(inputQuery.getCorUid());

                for (int i = 0; i < 22; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                cnt = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + cnt);
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally

            {
                disConnect(null, cmd, connection);
            }

            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + cnt);
            logger.Debug("EXIT");

            return cnt;
        }

        /// <summary>
        /// Returns a flat list of three strings per matching row: PAY_OPTION, SUP_TYPE_IND and
        /// SUP_NBR, in that order; one row gives [option, type, number] and no match an empty list.
        /// Runs on its own connection and is called once per vehicle from getVehicles.
        /// </summary>
        public List<String> getPaymentType(Query query, int vehid)
        {
            logger.Debug("ENTRY");

            String payOption = null;
            string suppTypeInd = null;
            string suppNbr = null;

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            List<String> returnList = new List<String>();
            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();
            Int16 supNbr = 0;

            logger.Debug("getSupType --> " + "(accountNbr : " + carrAcctNum + " fleetNbr : " + fleetNum
                + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth + " supplementNbr : " + suppNum + ")");
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;

                DbParameter[] inParameters = null;
                // Ten parameters: the four-part fleet key twice, then the supplement number and
                // vehicle id.
                int parameterCount = 10;
                cmd.CommandText = GET_PAYMENT_TYPE;

                inParameters = new DbParameter[parameterCount];

                for (int i = 0; i < parameterCount; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }

                // In the first key set the array puts month before year, the reverse of their
                // order in GET_PAYMENT_TYPE, so the command relies on parameters being matched by
                // name, not position.
                inParameters[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                inParameters[0].Value = carrAcctNum;
                inParameters[1].ParameterName = getParameterString("FL_NBR_1");
                inParameters[1].Value = fleetNum;
                inParameters[2].ParameterName = getParameterString("FL_EXP_MM_1");
                inParameters[2].Value = fleetMonth;
                inParameters[3].ParameterName = getParameterString("FL_EXP_CCYY_1");
                inParameters[3].Value = fleetCCYY;

                inParameters[4].ParameterName = getParameterString("ACCOUNT_NBR_2");
                inParameters[4].Value = carrAcctNum;
                inParameters[5].ParameterName = getParameterString("FL_NBR_2");
                inParameters[5].Value = fleetNum;
                inParameters[6].ParameterName = getParameterString("FL_EXP_CCYY_2");
                inParameters[6].Value = fleetCCYY;
                inParameters[7].ParameterName = getParameterString("FL_EXP_MM_2");
                inParameters[7].Value = fleetMonth;
                inParameters[8].ParameterName = getParameterString("SUP_NBR");
                inParameters[8].Value = suppNum;
                inParameters[9].ParameterName = getParameterString("VEH_ID");
                inParameters[9].Value = vehid;

                for (int i = 0; i < parameterCount; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }
                rs = cmd.ExecuteReader();
                // The reader is read until empty, so each matching row adds its own three entries.
                while (rs.Read() && rs != null)
                {
                    payOption = rs.GetString(rs.GetOrdinal("PAY_OPTION"));
                    returnList.Add(payOption);
                    suppTypeInd = rs.GetString(rs.GetOrdinal("SUP_TYPE_IND"));
                    returnList.Add(suppTypeInd);
                    // SUP_NBR passes through Int16, so the string holds its plain number, such as
                    // "3".
                    supNbr = Convert.ToInt16(rs["SUP_NBR"]);
                    returnList.Add(supNbr.ToString());

                    logger.Debug("getPaymentType --> " + "(GET_PAYMENT_TYPE : " + payOption + ")");

                }
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GET_PAYMENT_TYPE);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            return returnList;
        }

        /// <summary>
        /// Builds the old VehicleBase for an amend from three result sets of one procedure call:
        /// supplement flags, vehicle attributes, then fee attributes. Within each set every row
        /// overwrites the same object, so the last row wins; a missing or empty set leaves its
        /// attributes at the VehicleBase defaults.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");
            VehicleFee vehBase = null;
            VehicleBase oldVehObj = null;

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            // The current fleet key from query selects the old vehicle, together with the vehId
            // argument.
            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();

            logger.Debug("getOldVehicles_AMF --> " + "(accountNbr : " + carrAcctNum + " fleetNbr : " + fleetNum
                + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth + " supplementNbr : " + suppNum + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                DbParameter[] inParameters = null;
                cmd.CommandType = CommandType.StoredProcedure;

                int parameterCount = 0;

                // Set the number of input/output parameters of the stored procedure.
                if (StringUtils
                        .equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {

                    // Audit and error-correction runs pick the procedure by EOD level: "vehicle"
                    // selects _E, any other level _E_AUD; both take corUid as the seventh of eight
                    // parameters.
                    parameterCount = 8;
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), "vehicle"))
                    {
                        cmd.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        cmd.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    inParameters = new DbParameter[parameterCount];
                }
                else
                {
                    parameterCount = 7;
                    cmd.CommandText = AMF_OLD_VEHICLE_INFO;
                    inParameters = new DbParameter[parameterCount];
                }

                for (int i = 0; i < parameterCount; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }

                inParameters[0].ParameterName = getParameterString("carrAcctNum");
                inParameters[0].Value = carrAcctNum;
                inParameters[1].ParameterName = getParameterString("fleetNum");
                inParameters[1].Value = fleetNum;
                inParameters[2].ParameterName = getParameterString("fleetMonth");
                inParameters[2].Value = fleetMonth;
                inParameters[3].ParameterName = getParameterString("fleetCCYY");
                inParameters[3].Value = fleetCCYY;
                inParameters[4].ParameterName = getParameterString("suppNum");
                inParameters[4].Value = suppNum;
                inParameters[5].ParameterName = getParameterString("vehId");
                inParameters[5].Value = vehId;

                // Same test as above, so the index layout matches the array size: corUid at 6 and
                // OUT_SQLCODE at 7, or OUT_SQLCODE at 6.
                if (StringUtils
                        .equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    inParameters[6].ParameterName = getParameterString("corUid");
                    inParameters[6].Value = query.getCorUid();
                    inParameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[7].Direction = ParameterDirection.Output;
                    inParameters[7].DbType = DbType.Int32;
                }
                else
                {
                    inParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[6].Direction = ParameterDirection.Output;
                    inParameters[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < parameterCount; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                rs = cmd.ExecuteReader();
                vehBase = new VehicleFee();
                // Created before reading, so the method returns an object even when the procedure
                // yields no rows.
                oldVehObj = new VehicleBase();
                while (rs != null && rs.Read())
                {
                    // Every row sets the same id, taken from the argument rather than the row.
                    string vehicleId = Convert.ToString(vehId);
                    oldVehObj.setVehicleId(vehicleId);

                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehBase.setServiceType(serviceType);

                    // A NULL invoice date again becomes DateTime.MinValue.
                    oldVehObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldVehObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldVehObj.setAdmFlag(admFlag);
                    String ralrorelTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehObj.setRalrorelSpecialTrackIndicator(ralrorelTrackInd);

                    String colSpecTrackInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehObj.setCalrarioSpecialTrackIndicator(colSpecTrackInd);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldVehObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime vehSvcTS = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));

                    oldVehObj.setSecondHalfFlag("N");

                    String personalisedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldVehObj.setPersonalizedFlag(personalisedFlag);
                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldVehObj.setCitationFlag(citationFlag);
                    String changeOwnFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldVehObj.setChangeOwnerFlag(changeOwnFlag);

                    String replacementCompFlag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String tranferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    String tranferPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));

                    // Replacement-tag rule without trimming, as in getVehicles_FTF.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && tranferPlateNumber != null
                        && tranferPlateNumber.Length > 0 && (tranferPlateType != null && tranferPlateType.Length > 0))
                    {
                        replacementCompFlag = "Y";
                    }

                    oldVehObj.setReplaceTag(replacementCompFlag);

                    String penaltyFlag = "N";
                    oldVehObj.setPenaltyFlag(penaltyFlag);

                    logger.Debug("getOldVehicles_AMF --> " + " SERVICE_TYPE_I : " + serviceType
                        + " VEH_SUPP_EFF_D : "
                    + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : "
                    + ralrorelTrackInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag
                    + " PERSONALIZED_F : " + personalisedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                    + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnFlag + " NEW_PLATE_F : " + newPlateFlag
                    + " XFR_PLATE_TYPE : " + tranferPlateType + " XFR_PLATE_NBR : " + tranferPlateNumber + " )");
                }

                int count = 0;
                // NextResult moves to the second set; if there is none, the vehicle attributes are
                // skipped and stay unset.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        // Vehicle attributes from the second set; MODEL_CCYY is parsed from a
                        // string and throws on non-numeric text.
                        String vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldVehObj.setVin(vin);
                        int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehObj.setUnladenWeight(unladenWeight);
                        String fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                        oldVehObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldVehObj.setModelYear(modelYear);
                        int axels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("AXLES_Q")));
                        oldVehObj.setAxels(axels);
                        String bodyStyleInd = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));

                        // The New York TT override follows setVehicleType, as in getVehicles.
                        setVehicleType(oldVehObj, bodyStyleInd);

                        if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.NEW_YORK) &&
                             StringUtils.equalsIgnoreCase(bodyStyleInd, VehicleTypes.TT))
                        {
                            oldVehObj.setVehicleType(VehicleTypes.TR);
                            oldVehObj.IsNYTruckTractor = true;
                        }

                        int seats = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("SEATS_Q")));
                        oldVehObj.setSeats(seats);
                        // COMBINED_AXLES_Q is the column name in this set.
                        int combinedAxels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehObj.setCombinedAxels(combinedAxels);

                        oldVehObj.SpecialUseField = getStringValue(rs, "SPL_VEH_TYPE");

                        // isWreckVehicle, called next, reads SpecialUseField and
                        // MainFrameBodyStyle as well as the type, so all three are set before it.
                        oldVehObj.MainFrameBodyStyle = getStringValue(rs, "LCS_BODY_TYPE");

                        // SMB-376:Setting the following attribute for Wrecker vehicle determination
                        oldVehObj.IsWrecker = isWreckVehicle(oldVehObj);
                        count++;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> " + "(VEH_ID : " + vehId
                            + " VIN_I : " + vin + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType
                            + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : " + bodyStyleInd + " SEATS_Q : "
                            + seats + "COMBINED_AXLES_Q :" + combinedAxels + ")");
                    }
                }

                // Third set: sticker, fee date, price, weight and trailer data.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        // Sticker values map NULL to an empty string.
                        oldVehObj.setStickerType((rs["STKR_TYPE"] == DBNull.Value) ? "" : rs["STKR_TYPE"].ToString());
                        oldVehObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                        DateTime feeCalcDate = DateTime.MinValue;
                        feeCalcDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                        oldVehObj.setFeeComputationDate(feeCalcDate);
                        int effMonth = feeCalcDate.Month;
                        int effYear = feeCalcDate.Year;
                        // Months are counted against the current fleet's expiry as in getVehicles;
                        // getVehicles then overwrites them with the new vehicle's count.
                        int totalMonth = (fleetMonth + ((fleetCCYY - effYear) * 12)) + 1 - effMonth;

                        oldVehObj.setMonths(totalMonth);

                        float factoryPrice = (float)getDecimalValue(rs, "FACTORY_M");
                        oldVehObj.setFactoryPrice(factoryPrice);

                        // Purchase price is narrowed to float, and the CAD price repeats the USD
                        // amount, as in getVehicles.
                        decimal purchasePriceUSD = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehObj.setPurchasePrice((float)purchasePriceUSD);

                        DateTime purchaseDate = rs.GetDateTime(rs.GetOrdinal("PURCHASE_D"));
                        oldVehObj.setPurchaseDate(purchaseDate);

                        decimal purchasePriceCAD = 0.0M;
                        com.welvidex.feecalc.busobj.Query tempQuery = new com.welvidex.feecalc.busobj.Query();
                        tempQuery.setInvoiceDate(purchaseDate);
                        purchasePriceCAD = purchasePriceUSD;
                        oldVehObj.setPurchasePriceCad((float)purchasePriceCAD);

                        int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehObj.setGrossWeight(grossWeight);
                        Int16 weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehObj.setWeightGroupNumber(Convert.ToInt32(weightGroup));

                        string bodySTyleInd = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_IND")));

                        // The next fee calculation year is set only for body styles 3S and 5S,
                        // read here from the BODY_STYLE_IND column.
                        if (bodySTyleInd.Equals("3S") || bodySTyleInd.Equals("5S"))
                        {
                            oldVehObj.setNextFeeCalcYear((rs["TRL_LST_FEE_CCYY"] == DBNull.Value) ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                        }

                        logger.Debug("(getOldVehicles_AMF -->  " + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePriceUSD
                            + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }
            // Returned even when no set had rows, as an unfilled VehicleBase.
            return oldVehObj;
        }

        /// <summary>
        /// Stores the admin fees of a correction through INSERT_VEH_SUPPFEE_E and returns
        /// ExecuteNonQuery's count; vehicle ids are joined with '|', and fee types and fee values
        /// each become one string through inherited helpers.
        /// </summary>
        public override int logVehicleSuppFeeForErrorCorrection(VehicleSuppFeeRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleSuppFeeRecord --> " + record);

            Query inputQuery = record.getQuery();

            int cnt = 0;
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandText = INSERT_VEH_SUPPFEE_E;
                cmd.CommandType = CommandType.StoredProcedure;

                DbParameter[] inParameters = new DbParameter[12];
                for (int i = 0; i < 12; i++)
                    inParameters[i] = cmd.CreateParameter();

                inParameters[0].ParameterName = getParameterString("queryId");
                inParameters[0].Value = inputQuery.getQueryId();
                inParameters[1].ParameterName = getParameterString("carrAcctNum");
                inParameters[1].Value = inputQuery.getCarrierAccountNumber();
                inParameters[2].ParameterName = getParameterString("fltNbr");
                inParameters[2].Value = inputQuery.getFleetNumber();
                inParameters[3].ParameterName = getParameterString("fleetExpCCYY");
                inParameters[3].Value = inputQuery.getRegYear();
                inParameters[4].ParameterName = getParameterString("fleetExpMM");
                inParameters[4].Value = inputQuery.getRegMonth();
                inParameters[5].ParameterName = getParameterString("supNbr");
                inParameters[5].Value = inputQuery.getSupplementNumber();
                inParameters[6].ParameterName = getParameterString("corUid");
                inParameters[6].Value = inputQuery.getCorUid();
                inParameters[7].ParameterName = getParameterString("in_vinlist");
                inParameters[7].Value = getListAsString(record.getVehicleIds(), '|');
                inParameters[8].ParameterName = getParameterString("feeTypeList");
                // The record's lists are copied into ArrayList objects before being turned into
                // strings.
                inParameters[8].Value = getAdminFeeTypesAsString(new ArrayList(record.getAdminFeeTypes()));
                inParameters[9].ParameterName = getParameterString("feeRateList");
                inParameters[9].Value = getAdminFeeValuesAsString(new ArrayList(record.getAdminFeeValues()));
                inParameters[10].ParameterName = getParameterString("lastUpdtUserId");
                inParameters[10].Value = "FeeCalc";
                inParameters[11].ParameterName = getParameterString("OUT_SQLCODE");
                inParameters[11].Direction = ParameterDirection.Output;
                inParameters[11].DbType = DbType.Int32;

                for (int i = 0; i < 12; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                cnt = cmd.ExecuteNonQuery();
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERT_VEH_SUPPFEE_E);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }

            logger.Debug(INSERT_VEH_SUPPFEE_E + " :: " + cnt);
            logger.Debug("EXIT");

            return cnt;
        }

        /// <summary>
        /// Builds the old VehicleBase for an add-with-transfer from one procedure call, selected by
        /// service transaction id rather than vehicle id. The first set gives the old vehicle id,
        /// flags and fee date, the second its attributes, the third its weight group and prices;
        /// when the third set yields no row, a fourth set is read for the same fields.
        /// </summary>
        public VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");
            VehicleBase oldVehObj = null;

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();

            DbParameter[] inParameters = null;

            logger.Debug("getOldVehicles_ADX --> " + "(accountNbr : " + carrAcctNum + " fleetNbr : " + fleetNum
                + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth + " supplementNbr : " + suppNum + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                int parameterCount = 0;

                // Set the number of input/output parameters of the stored procedure.
                if (StringUtils
                        .equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {

                    // Audit and error correction use the _E procedure with corUid at index 6 and
                    // OUT_SQLCODE at 7; regular runs put OUT_SQLCODE at 6.
                    parameterCount = 8;
                    cmd.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    inParameters = new DbParameter[parameterCount];
                }
                else
                {
                    parameterCount = 7;
                    cmd.CommandText = ADX_OLD_VEHICLE_INFO;
                    inParameters = new DbParameter[parameterCount];
                }

                for (int i = 0; i < parameterCount; i++)
                {
                    inParameters[i] = cmd.CreateParameter();
                }

                inParameters[0].ParameterName = getParameterString("carrAcctNum");
                inParameters[0].Value = carrAcctNum;
                inParameters[1].ParameterName = getParameterString("fleetNum");
                inParameters[1].Value = fleetNum;
                inParameters[2].ParameterName = getParameterString("fleetMonth");
                inParameters[2].Value = fleetMonth;
                inParameters[3].ParameterName = getParameterString("fleetCCYY");
                inParameters[3].Value = fleetCCYY;
                inParameters[4].ParameterName = getParameterString("suppNum");
                inParameters[4].Value = suppNum;
                // srvcTransId takes the place of the vehicle id that getOldVehicles_AMF binds.
                inParameters[5].ParameterName = getParameterString("srvcTransId");
                inParameters[5].Value = srvcTransId;

                if (StringUtils
                        .equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {

                    inParameters[6].ParameterName = getParameterString("corUid");
                    inParameters[6].Value = query.getCorUid();
                    inParameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[7].Direction = ParameterDirection.Output;
                    inParameters[7].DbType = DbType.Int32;

                }
                else
                {
                    inParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    inParameters[6].Direction = ParameterDirection.Output;
                    inParameters[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < parameterCount; i++)
                {
                    cmd.Parameters.Add(inParameters[i]);
                }

                rs = cmd.ExecuteReader();
                // Created before reading, so an empty result still returns an object.
                oldVehObj = new VehicleBase();

                while (rs != null && rs.Read())
                {
                    // The old vehicle's id comes from the procedure, not the caller; getVehicles
                    // then uses it to look up the old supplement date.
                    int vehId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                    string vehicleId = Convert.ToString(vehId);
                    oldVehObj.setVehicleId(vehicleId);

                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));

                    // The second-half flag starts as "N", as for the new vehicle.
                    oldVehObj.setSecondHalfFlag("N");

                    oldVehObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    DateTime feeCalcDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D must be non-null.
                    feeCalcDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldVehObj.setFeeComputationDate(feeCalcDate);
                    int effMonth = feeCalcDate.Month;
                    int effYear = feeCalcDate.Year;
                    // Months and fee computation date set here are replaced by getVehicles, which
                    // copies the new vehicle's months and looks up a new date.
                    int totalMonth = (fleetMonth + ((fleetCCYY - effYear) * 12)) + 1 - effMonth;

                    oldVehObj.setMonths(totalMonth);

                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldVehObj.setAdmFlag(admFlag);

                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldVehObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String ralrorelTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehObj.setRalrorelSpecialTrackIndicator(ralrorelTrackInd);

                    String colSpecTrackInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehObj.setCalrarioSpecialTrackIndicator(colSpecTrackInd);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldVehObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime vehSvcTS = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));

                    String personalisedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldVehObj.setPersonalizedFlag(personalisedFlag);
                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldVehObj.setCitationFlag(citationFlag);
                    String changeOwnFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldVehObj.setChangeOwnerFlag(changeOwnFlag);

                    String replacementCompFlag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String tranferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    String tranferPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));

                    // Replacement-tag rule without trimming, as in getVehicles_FTF.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && tranferPlateNumber != null
                         && tranferPlateNumber.Length > 0 && (tranferPlateType != null && tranferPlateType.Length > 0))
                    {
                        replacementCompFlag = "Y";
                    }

                    oldVehObj.setReplaceTag(replacementCompFlag);

                    String penaltyFlag = "N";
                    oldVehObj.setPenaltyFlag(penaltyFlag);

                    logger.Debug("getOldVehicles_ADX --> " + " SERVICE_TYPE_I : " + serviceType
                        + " VEH_SUPP_EFF_D : "

                    + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : "
                    + ralrorelTrackInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag + " PERSONALIZED_F : "
                    + personalisedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag
                    + " CHNG_OWNER_F : " + changeOwnFlag + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + tranferPlateType
                    + " XFR_PLATE_NBR : " + tranferPlateNumber + " )");
                }

                // Second set: attributes of the old vehicle.
                int count = 0;
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        int vehId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        String vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldVehObj.setVin(vin);
                        int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehObj.setUnladenWeight(unladenWeight);
                        String fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                        oldVehObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldVehObj.setModelYear(modelYear);
                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q go through Convert.ToInt32 on the
                        // raw value, which accepts any numeric column type but throws on NULL.
                        int axels = Convert.ToInt32(rs["AXLES_Q"]);
                        oldVehObj.setAxels(axels);
                        String bodyStyleInd = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_I")));
						
                        // The New York TT override again follows setVehicleType.
                        setVehicleType(oldVehObj, bodyStyleInd);

						if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.NEW_YORK) &&
							 StringUtils.equalsIgnoreCase(bodyStyleInd, VehicleTypes.TT))
						{
							oldVehObj.setVehicleType(VehicleTypes.TR);
							oldVehObj.IsNYTruckTractor = true;
						}

                        // Both fields isWreckVehicle reads besides the type are set before it
                        // runs.
                        oldVehObj.SpecialUseField = getStringValue(rs, "SPL_VEH_TYPE");
                        string mainFrameStyle = getStringValue(rs, "LCS_BODY_TYPE");
                        oldVehObj.MainFrameBodyStyle = mainFrameStyle;

                        int seats = Convert.ToInt32(rs["SEATS_Q"]);
                        oldVehObj.setSeats(seats);
                        int combinedAxels = Convert.ToInt32(rs["COMBINED_AXLES_Q"]);
                        oldVehObj.setCombinedAxels(combinedAxels);

                        // SMB-376:Setting the following attribute for Wrecker vehicle determination
                        oldVehObj.IsWrecker = isWreckVehicle(oldVehObj);
                        count++;
                    }
                }

                // secondRow records whether the third set gave a row; if it did, the fourth set is
                // never read, and if not, the fourth set supplies the same fields.
                bool secondRow = false;
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        secondRow = true;

                        // Third set: sticker, weight group and price data.
                        oldVehObj.setStickerType((rs["STKR_TYPE"] == DBNull.Value) ? "" : rs["STKR_TYPE"].ToString());
                        oldVehObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                        int vehId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        Int16 weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehObj.setWeightGroupNumber(Convert.ToInt32(weightGroup));

                        decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                        // The factory price is passed as double here.
                        oldVehObj.setFactoryPrice((double)factoryPrice);

                        decimal purchasePriceUSD = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehObj.setPurchasePrice((float)purchasePriceUSD);

                        DateTime purchaseDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                        // The purchase date is stored without its time part here, unlike the other
                        // readers.
                        oldVehObj.setPurchaseDate(purchaseDate.Date);

                        decimal purchasePriceCAD = 0.0M;
                        com.welvidex.feecalc.busobj.Query tempQuery = new com.welvidex.feecalc.busobj.Query();
                        tempQuery.setInvoiceDate(purchaseDate);
                        // The CAD price again repeats the USD amount.
                        purchasePriceCAD = purchasePriceUSD;
                        oldVehObj.setPurchasePriceCad((float)purchasePriceCAD);
                        // GROSS_WEIGHT_Q goes through getIntValue in this method.
                        int grossWeight = getIntValue(rs, "GROSS_WEIGHT_Q");
                        oldVehObj.setGrossWeight(grossWeight);
                        logger.Debug("(getOldVehicles_ADX --> " + "VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice + " PURCHASE_M : "
                        + purchasePriceUSD + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }

                // With an empty or missing third set, secondRow is still false and NextResult
                // moves on; a third set with rows skips this block.
                if (!secondRow && rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        secondRow = true;

                        oldVehObj.setStickerType((rs["STKR_TYPE"] == DBNull.Value) ? "" : rs["STKR_TYPE"].ToString());
                        oldVehObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                        int vehId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        Int16 weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehObj.setWeightGroupNumber(Convert.ToInt32(weightGroup));

                        decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                        oldVehObj.setFactoryPrice((double)factoryPrice);

                        decimal purchasePriceUSD = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehObj.setPurchasePrice((float)purchasePriceUSD);

                        DateTime purchaseDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                        oldVehObj.setPurchaseDate(purchaseDate.Date);

                        decimal purchasePriceCAD = 0.0M;
                        com.welvidex.feecalc.busobj.Query tempQuery = new com.welvidex.feecalc.busobj.Query();
                        tempQuery.setInvoiceDate(purchaseDate);
                        purchasePriceCAD = purchasePriceUSD;
                        oldVehObj.setPurchasePriceCad((float)purchasePriceCAD);
                        int grossWeight = getIntValue(rs, "GROSS_WEIGHT_Q");
                        oldVehObj.setGrossWeight(grossWeight);
                        logger.Debug("(getOldVehicles_ADX --> " + "VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice + " PURCHASE_M : "
                        + purchasePriceUSD + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }

            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally

            {
                disConnect(rs, cmd, connection);
            }
            // The caller gets the object even when every set was empty.
            return oldVehObj;
        }

        /// <summary>
        /// Determines wrecker vehicles
        /// </summary>
        private static bool isWreckVehicle(VehicleBase vehicle)
        {
            // Only a vehicle of type TK can be a wrecker; it then qualifies by a special use field
            // of "W" or, failing that, by a mainframe body style equal to TnRVehicleTypes.TOW.
            // Type TK with "W" gives true; type TR with "W" gives false, as does TK with an empty
            // special use and any body style but TOW. The result depends on all three fields being
            // set when it is called.
            bool result = false;
            if (StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK))
            {
                if (!String.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, new string[] { "W" }))
                {
                    result = true;
                }
                else if (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[] { TnRVehicleTypes.TOW }))
                {
                    result = true;
                }
            }
            return result;
        }

    }
}

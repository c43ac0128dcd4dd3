/*
 * Reads fleet, vehicle, administrative-fee and earlier CMV-fee data from SQL Server, and writes
 * base-fee and correction fee rows, for the fee calculator. Each public method opens its own
 * connection with getDatabaseConnectionSql, fills a positional DbParameter array whose names go
 * through getParameterString, runs one stored procedure or inline statement, and copies reader
 * columns onto business objects. A finally block then releases the reader, command and connection
 * through disConnect. For AUDIT or ERROR_CORRECTION computations most lookups switch to an "_E"
 * variant that reads correction data and takes a corUid before OUT_SQLCODE. getVehicles is the
 * main vehicle loader; depending on the supplement type it hands off to getVehicles_FTF or fills
 * old vehicle bases through getOldVehicles_AMF and getOldVehicles_ADX.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Overrides the fee-driver lookups of MCSFeeDriverDAOSql with SQL Server procedures and
    /// statements, and adds getVehicles_FTF and getOldVehicles_ADX as public helpers that
    /// getVehicles calls. Connections, commands and readers are always locals, so no database state
    /// carries over from one call to the next.
    /// </summary>
    public class KSMCSFeeDriverDaoSql : MCSFeeDriverDAOSql
    {
        /// <summary>
        /// One logger for the whole class. Entry, exit and query text go to Debug, DbException
        /// stack traces go to Error, and other exceptions go to Warn before they are wrapped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(KSMCSFeeDriverDaoSql));

        /// <summary>
        /// Created eagerly when the type is initialised and handed out by getInstance, so every
        /// caller uses this one object and any instance field it holds.
        /// </summary>
        private static KSMCSFeeDriverDaoSql dao = new KSMCSFeeDriverDaoSql();

        private Hashtable rateFeeMap = new Hashtable();

        private static string GET_VEH_INFO_WHEN_ADDED = "SELECT R.KS_TITLE_IND  FROM dbo.MCS_IR_VEH_SUP VS, dbo.MCS_IR_REG R WHERE" +
                        " VS.REG_ID = R.REG_ID AND " +
                        " VS.ACCOUNT_NBR = @carrAcctNum AND" +
                        " VS.FL_NBR          = @fleetNum AND" +
                        " VS.FL_EXP_CCYY     = @fleetCCYY AND" +
                        " VS.FL_EXP_MM       = @fleetMonth AND" +
                        " VS.VEH_ID       = @vehId AND" +
                        " VS.SUP_NBR         = (SELECT ISNULL(MAX(SUP_NBR), 0 )" +
                                                    " FROM   dbo.MCS_IR_VEH_SUP" +
                                                    " WHERE  ACCOUNT_NBR = @carrAcctNum" +
                                                    " AND  FL_NBR = @fleetNum" +
                                                    " AND  FL_EXP_CCYY = @fleetCCYY" +
                                                    " AND  FL_EXP_MM   = @fleetMonth" +
                                                    " AND  VEH_ID      =   @vehId" +
                                                    " AND  SUP_NBR <   @suppNum" +
                                                    " AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC'," +
                                                        "'AFT','AXT','AAC','AFL')" +
                                                    " or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        private static string E_GET_VEH_INFO_WHEN_ADDED = "SELECT R.KS_TITLE_IND FROM dbo.MCS_IR_COR_VEH_SUP VS, dbo.MCS_IR_REG R WHERE" +
                "                        VS.REG_ID = R.REG_ID AND" +
                "                        VS.ACCOUNT_NBR = @carrAcctNum AND" +
                "\t\t\t\t\t\tVS.COR_UID\t\t\t= @corUid AND" +
                "                        VS.FL_NBR          = @fleetNum AND" +
                "                        VS.FL_EXP_CCYY     = @fleetCCYY AND" +
                "                        VS.FL_EXP_MM       = @fleetMonth AND" +
                "                        VS.VEH_ID       = @vehId AND" +
                "                        VS.SUP_NBR         = (SELECT   ISNULL(MAX(SUP_NBR), 0 )" +
                "                                                    FROM   dbo.MCS_IR_COR_VEH_SUP" +
                "                                                    WHERE  ACCOUNT_NBR = @carrAcctNum" +
        "\t\t\t\t\t\t\tAND COR_UID\t= @corUid"+
                "                                                    AND  FL_NBR = @fleetNum" +
                "                                                    AND  FL_EXP_CCYY = @fleetCCYY" +
                "                                                    AND  FL_EXP_MM   = @fleetMonth" +
                "                                                    AND  VEH_ID      =   @vehId" +
                "                                                    AND  SUP_NBR <   @suppNum" +
                "                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC'," +
                "                                                        'AFT','AXT','AAC','AFL')" +
                "                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        /// <summary>
        /// INSERTVEHICLEBASEFEE is run by logVehicleBaseFee with 25 parameters.
        /// INSERTVEHICLECORBASEFEE is run by logVehicleCorBaseFee with 22, one of which is
        /// in_corUid. Both are called as CommandType.StoredProcedure, so these strings must be the
        /// exact procedure names.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = "dbo.INSERTVEHICLEBASEFEE";
        private static string INSERTVEHICLECORBASEFEE = "dbo.INSERTVEHICLECORBASEFEE";
        /// <summary>
        /// Names ending in _E, and the _E_CHC and _E_AUD forms, are used when the fee computation
        /// type is AUDIT or ERROR_CORRECTION. Their callers bind corUid immediately before
        /// OUT_SQLCODE, which adds one parameter compared with the plain procedure of the same
        /// family.
        /// </summary>
        private static string E_ADJ_VEHICLE_INFO = "dbo.GETVEHICLES_ADJ_E";
        private static string E_CHC_VEHICLE_INFO = "dbo.GETVEHICLES_CHC_E";
        private static string E_VEHICLE_INFO = "dbo.GETVEHICLES_E";
        private static string ADJ_VEHICLE_INFO = "dbo.GETVEHICLES_ADJ";
        private static string CHC_VEHICLE_INFO = "dbo.GETVEHICLES_CHC";
        private static string VEHICLE_INFO = "dbo.GETVEHICLES";
        private static string E_FLEET_FEE_INFO_CHC = "dbo.GETFLEETFEE_E_CHC";
        private static string E_FLEET_FEE_INFO = "dbo.GETFLEETFEE_E";
        private static string FLEET_FEE_INFO = "dbo.GETFLEETFEE";
        private static string E_AMF_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_AMF_E";
        /// <summary>
        /// getOldVehicles_AMF uses the _AUD variant for audit or error correction whenever the
        /// query's EOD level is not "vehicle". Both AMF variants take the same eight parameters.
        /// </summary>
        private static string E_AMF_OLD_VEHICLE_INFO_AUDIT = "dbo.GETOLDVEHICLE_AMF_E_AUD";
        private static string AMF_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_AMF";

        /// <summary>
        /// Inserts into MCS_IR_COR_VEH_FEE a copy of each original fee row of the supplement and
        /// correction whose JUR is no longer among the correction's current fee rows. The copy
        /// stores 0 in IRP_FEE_M, puts IRP_FEE_M - CREDIT_M into CREDIT_M and sets OFFICE_ID to
        /// '0'. Example: an original row with IRP_FEE_M 120 and CREDIT_M 20 goes in with IRP_FEE_M
        /// 0 and CREDIT_M 100. The key appears with suffix _1 for the outer filter and _2 for the
        /// NOT IN subquery, so all twelve values must be bound.
        /// </summary>
        private static string E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
            "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M," +
            "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0' " +
            "FROM MCS_IR_COR_ORI_VEH_FEE WHERE  " +
            "(ACCOUNT_NBR=@ACCOUNT_NBR_1 AND FL_NBR=@FL_NBR_1 AND FL_EXP_CCYY=@FL_EXP_CCYY_1 AND FL_EXP_MM=@FL_EXP_MM_1 AND SUP_NBR=@SUP_NBR_1 AND COR_UID=@COR_UID_1 AND JUR NOT IN " +
            "(SELECT DISTINCT JUR FROM dbo.MCS_IR_COR_VEH_FEE WHERE  ACCOUNT_NBR=@ACCOUNT_NBR_2 AND FL_NBR=@FL_NBR_2 AND FL_EXP_CCYY=@FL_EXP_CCYY_2 AND FL_EXP_MM=@FL_EXP_MM_2 AND SUP_NBR=@SUP_NBR_2 AND COR_UID=@COR_UID_2))) ";

        private static string E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
            "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID," +
            "'0' FROM MCS_IR_COR_ORI_VEH_FEE WHERE  (SUP_NBR=@SUP_NBR AND SUP_NBR <> ( SELECT MIN(SUP_NBR) FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_1 ) "+
            "AND COR_UID=@COR_UID_2 AND VEH_ID IN (SELECT DISTINCT VEH_ID FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_3 AND SRVC_TYPE_IND ='AXF' AND SUP_NBR =  " +
            "(SELECT MIN(SUP_NBR) FROM dbo.MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_4 )))) ";

        /// <summary>
        /// Copies one vehicle's original fee rows for the supplement and correction into
        /// MCS_IR_COR_VEH_FEE. IRP_FEE_M becomes 0, CREDIT_M becomes IRP_FEE_M - CREDIT_M,
        /// OFFICE_ID becomes '0' and EXCESS_CREDIT_M becomes 0. Each key column is used once, so
        /// seven parameters cover it, the last being VEH_ID.
        /// </summary>
        private static string EU_TRNASFER_VEHICLE_FEE = "INSERT INTO dbo.MCS_IR_COR_VEH_FEE (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID, EXCESS_CREDIT_M)" +
            "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0', 0" +
            " FROM MCS_IR_COR_ORI_VEH_FEE WHERE  (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Copies one vehicle's original base-fee row into MCS_IR_COR_BASE_VEH_FEES, keeping its
        /// key, timestamps, user and OFFICE_ID. All amounts are set to 0, except that CMV_CREDIT_M
        /// receives CMV_FEE - CMV_CREDIT_M, matched by column position. Example: CMV_FEE 50 and
        /// CMV_CREDIT_M 10 are inserted as CMV_FEE 0 and CMV_CREDIT_M 40. The embedded CRLF breaks
        /// are whitespace to SQL Server.
        /// </summary>
        private static string EU_TRNASFER_BASE_VEHICLE_FEE = "INSERT INTO dbo.[MCS_IR_COR_BASE_VEH_FEES]\r\n                    ([ACCOUNT_NBR]\r\n           ,[FL_NBR]\r\n           ,[FL_EXP_CCYY]\r\n           ,[FL_EXP_MM]\r\n           ,[SUP_NBR]\r\n           ,[VEH_ID]\r\n           ,[COR_UID]\r\n           ,[BASE_M]\r\n           ,[LAST_UPD_TS]\r\n           ,[LAST_UPD_USERID]\r\n           ,[OFFICE_ID]\r\n           ,[DHBTF_REG_M]\r\n           ,[CLEAR_AIR_M]\r\n           ,[DHBTF_EMM_M]\r\n           ,[CMV_CREDIT_M]\r\n           ,[CMV_FEE]\r\n           ,[DHBTF_REG_CR_M]\r\n           ,[DHBTF_EMM_CR_M]\r\n           ,[CLEAR_AIR_CR_M]\r\n           ,[BASE_CR_M]           \r\n           )\r\n        ( SELECT [ACCOUNT_NBR]\r\n           ,[FL_NBR]\r\n           ,[FL_EXP_CCYY]\r\n           ,[FL_EXP_MM]\r\n           ,[SUP_NBR]\r\n           ,[VEH_ID]\r\n           ,[COR_UID]\r\n           ,0\r\n           ,[LAST_UPD_TS]\r\n           ,[LAST_UPD_USERID]\r\n           ,[OFFICE_ID]\r\n           ,0\r\n           ,0\r\n           ,0\r\n           ,[CMV_FEE] - [CMV_CREDIT_M]\r\n           ,0\r\n           ,0\r\n           ,0\r\n           ,0\r\n           ,0           \r\n        FROM [MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE  (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Vehicle procedures for fleet transfers, run by getVehicles_FTF. The _E form is chosen
        /// only for AUDIT and takes 13 parameters; every other computation type, ERROR_CORRECTION
        /// included, gets the plain 12-parameter form.
        /// </summary>
        private static string FTF_VEHICLE_INFO = "dbo.GETVEHICLES_FTF";
        private static string E_FTF_VEHICLE_INFO = "dbo.GETVEHICLES_FTF_E";

        /// <summary>
        /// Old-vehicle procedures run by getOldVehicles_ADX, keyed by a service transaction id.
        /// They can return up to four result sets, and the method reads them in order.
        /// </summary>
        private static string E_ADX_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_ADX_E";
        private static string ADX_OLD_VEHICLE_INFO = "dbo.GETOLDVEHICLE_ADX";

        private static string GET_PREVIOUS_SUPP_CMV_FEES = "SELECT CMV_FEE, CLEAR_AIR_CR_M FROM dbo.MCS_IR_VEH_SUP vs, dbo.MCS_IR_BASE_VEH_FEES bvf" +
                 " WHERE  vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR" +
                        " AND vs.FL_NBR = bvf.FL_NBR" +
                        " AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY" +
                        " AND vs.FL_EXP_MM = bvf.FL_EXP_MM" +
                        " AND vs.SUP_NBR = bvf.SUP_NBR" +
                        " AND vs.VEH_ID = bvf.VEH_ID" +
                        " AND vs.ACCOUNT_NBR = @ACCOUNT_NBR" +
                        " AND vs.FL_NBR = @FL_NBR" +
                        " AND vs.FL_EXP_CCYY = @FL_EXP_CCYY" +
                        " AND vs.FL_EXP_MM = @FL_EXP_MM" +
                        " AND vs.VEH_ID = @VEH_ID" +
                        " AND vs.SUP_NBR = (SELECT Max(vs1.SUP_NBR)" +
                                          " FROM   MCS_IR_VEH_SUP vs1, dbo.MCS_IR_VEH_FEES vf" +
                                          " WHERE  vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR" +
                                                 " AND vs1.FL_NBR = vs.FL_NBR" +
                                                 " AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY" +
                                                 " AND vs1.FL_EXP_MM = vs.FL_EXP_MM" +
                                                 " AND vs1.VEH_ID = vs.VEH_ID" +
                                                 " AND vs1.SUP_NBR < @SUP_NBR" +
                                                 " AND vs1.SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT'," +
                                                                        " 'AFT', 'RWC', 'CVF', 'CFF', 'CWT' )" +
                                                 " AND vf.ACCOUNT_NBR = vs1.ACCOUNT_NBR" +
                                                 " AND vf.FL_NBR = vs1.FL_NBR" +
                                                 " AND vf.FL_EXP_CCYY = vs1.FL_EXP_CCYY" +
                                                 " AND vf.FL_EXP_MM = vs1.FL_EXP_MM" +
                                                 " AND vf.SUP_NBR = vs1.SUP_NBR" +
                                                 " AND vf.VEH_ID = vs1.VEH_ID" +
                                                 " AND vf.JUR = @BASEJURIS" +
                                                 " AND (vf.IRP_FEE_M != 0 OR vf.CREDIT_M != 0))";


        private static string GET_MAX_SUP_FEES_IN_CASE_OF_VIN_COORECTION_VEHICLE = @"SELECT  bv.*
FROM   MCS_IR_VEH_SUP A1,
       MCS_IR_VEH_SUP A2,
       MCS_IR_BASE_VEH_FEES bv
WHERE      A1.ACCOUNT_NBR = A2.ACCOUNT_NBR
       AND A1.FL_NBR = A2.FL_NBR
       AND a1.FL_EXP_CCYY = a2.FL_EXP_CCYY
       AND a1.FL_EXP_MM = a2.FL_EXP_MM
       AND A1.SUP_NBR = A2.SUP_NBR
       AND A1.SRVC_TRANS_ID = A2.SRVC_TRANS_ID
       AND A1.SRVC_TYPE_IND = 'VCF'
       AND A2.SRVC_TYPE_IND = 'VCT'
       AND bv.ACCOUNT_NBR = A1.TFR_FROM_AC_NBR
       AND bv.FL_NBR = a1.TFR_FROM_FL_NBR
       AND bv.FL_EXP_CCYY = a1.TFR_FROM_FL_CCYY
       AND bv.FL_EXP_MM = a1.TFR_FROM_FL_MM       
       AND bv.VEH_ID = a1.VEH_ID
       AND A2.ACCOUNT_NBR = @ACCOUNT_NBR 
       AND A2.FL_NBR = @FL_NBR
       AND A2.FL_EXP_CCYY = @FL_EXP_CCYY
       AND A2.FL_EXP_MM = @FL_EXP_MM
       AND A2.VEH_ID = @VEH_ID
       AND A2.SUP_NBR < @SUP_NBR
       AND bv.SUP_NBR = (SELECT Max(vs1.SUP_NBR)
                         FROM   MCS_IR_VEH_SUP vs1,
                                dbo.MCS_IR_base_VEH_FEES vf
                         WHERE  vs1.ACCOUNT_NBR = A1.TFR_FROM_AC_NBR
                                AND vs1.FL_NBR = A1.TFR_FROM_FL_NBR
                                AND vs1.FL_EXP_CCYY = A1.TFR_FROM_FL_CCYY
                                AND vs1.FL_EXP_MM = A1.TFR_FROM_FL_MM
                                AND vs1.VEH_ID = A1.VEH_ID
                                AND vs1.SUP_NBR <= A1.SUP_NBR
                                AND vs1.SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT',
                                                           'AFT', 'RWC', 'CVF', 'CFF', 'CWT ' )
                                AND vf.ACCOUNT_NBR = vs1.ACCOUNT_NBR
                                AND vf.FL_NBR = vs1.FL_NBR
                                AND vf.FL_EXP_CCYY = vs1.FL_EXP_CCYY
                                AND vf.FL_EXP_MM = vs1.FL_EXP_MM
                                AND vf.SUP_NBR = vs1.SUP_NBR
                                AND vf.VEH_ID = vs1.VEH_ID
                                AND ( vf.CMV_FEE != 0
                                       OR vf.CMV_CREDIT_M != 0 )) ;";

        /// <summary>
        /// Returns the instance created in the static field initialiser, so repeated calls yield
        /// the same object.
        /// </summary>
        public static KSMCSFeeDriverDaoSql getInstance()
        {
            return dao;
        }

        /// <summary>
        /// Gets the admin fees.
        /// </summary>
        /// <param name="adminFeeTypes">The admin fee types.</param>
        /// <param name="baseJuris">The base juris.</param>
        /// <param name="effectiveDate">The effective date.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override Dictionary<string, decimal> getAdminFees(List<String> adminFeeTypes, String baseJuris, string effectiveDate)
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            int count = 0;

            // For each fee type this keeps only the row whose effective-to-expiry window contains
            // @effectiveDate and whose effective date is the latest such date. Overlapping windows
            // therefore resolve to the newest one. The table is qualified with BasicDao.SCHEMA_CD,
            // and the same @effectiveDate parameter serves the outer filter and the correlated
            // subquery.
            StringBuilder query = new StringBuilder("SELECT SRVC_FEE_TYPE, SRVC_FEE_AMT FROM " + BasicDao.SCHEMA_CD + ".CD_SRVC_FEE_TYPE C WHERE ");
            query.Append("@effectiveDate BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT" +
                        " AND SRVC_FEE_TYPE_EFF_DT = (Select MAX(SRVC_FEE_TYPE_EFF_DT) FROM " + BasicDao.SCHEMA_CD + ".CD_SRVC_FEE_TYPE" +
                                " where SRVC_FEE_TYPE = C.SRVC_FEE_TYPE" +
                                " and @effectiveDate BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT)");

            var adminFees = "";
            StringBuilder fees = new StringBuilder("");
            List<String> feeValues = new List<String>();
            // Writes one numbered placeholder per requested type, and stores its value at the same
            // index. Example: types "A" and "B" give the text "@adminFee0,@adminFee1," and
            // feeValues ["A","B"]. A null entry still gets a placeholder and is bound as an empty
            // string, so it matches only a fee type stored as empty.
            foreach (String adminFee in adminFeeTypes)
            {
                adminFees = adminFee;
                fees.Append("@adminFee").Append(feeValues.Count).Append(",");
                feeValues.Add(adminFees ?? "");
            }
            // Removes the trailing comma and adds the IN filter. One type already yields
            // "@adminFee0," of length 11, so the > 3 test passes for any non-empty list. With an
            // empty list the builder stays empty, no filter is added, and every fee type valid on
            // the date is returned.
            if(fees != null && fees.Length > 3)
            {
                fees.Remove(fees.Length - 1, 1);
                query.Append(" AND SRVC_FEE_TYPE IN (").Append(fees).Append(")");
            }


            logger.Debug("Query = " + query.ToString());

            // Maps SRVC_FEE_TYPE to SRVC_FEE_AMT. It stays empty when no row matches, so callers
            // must check for a key rather than assume it is present.
            var result = new Dictionary<string, decimal>();

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandText = query.ToString();
                commStmt.CommandType = System.Data.CommandType.Text;

                System.Data.Common.DbParameter dateParam = commStmt.CreateParameter();
                dateParam.ParameterName = getParameterString("effectiveDate");
                // A null date is sent as DBNull. In SQL, BETWEEN with NULL is never true, so the
                // query then returns no rows and the dictionary comes back empty.
                dateParam.Value = (object)effectiveDate ?? DBNull.Value;
                commStmt.Parameters.Add(dateParam);

                // Binds feeValues[i] under adminFee plus i, the same index used when the
                // placeholder text was written. Both loops must keep the same order and numbering,
                // or placeholders would lack values or get the wrong type.
                for (int i = 0; i < feeValues.Count; i++)
                {
                    System.Data.Common.DbParameter feeParam = commStmt.CreateParameter();
                    feeParam.ParameterName = getParameterString("adminFee" + i);
                    feeParam.Value = feeValues[i];
                    commStmt.Parameters.Add(feeParam);
                }

                rs = commStmt.ExecuteReader();

                
                while (rs.Read())
                {
                    // Dictionary.Add throws if the same SRVC_FEE_TYPE comes back twice, for
                    // example two rows sharing the latest effective date. That ArgumentException
                    // lands in the general catch and reaches the caller as a plain Exception
                    // holding only the query text.
                    result.Add(Convert.ToString(rs.GetValue(0)), Convert.ToDecimal(rs.GetValue(1)));
                }
                
                
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException e)
            {
                // A DbException is logged and passed on to the caller. Any other exception is
                // logged at Warn and replaced by a new Exception whose message carries the SQL
                // text but not the original exception.
                logger.Error(e.StackTrace);
                throw e;                
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + query);
            }
            finally
            {
                // Runs on success and on failure, so the reader, command and connection opened for
                // this lookup are released before any exception leaves the method.
                this.disConnect(rs, commStmt, connection);
            }
            logger.Debug(query + " :: " + count);
            logger.Debug("EXIT");
            return result;
        }
        /// <summary>
        /// Logs the vehicle base fee.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // The fleet key and supplement come from the record's Query. The record's vehicle ids
            // are joined with '|' into the single in_vinlist value, so one procedure call covers
            // every listed vehicle.
            Query query = record.getQuery();
            int result = 0;
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = INSERTVEHICLEBASEFEE;

                // The array size must equal the number of slots filled below, because every
                // element is added to the command at the end. Adding or dropping a procedure
                // argument means changing this size and the index numbering together.
                System.Data.Common.DbParameter[] parameters = new System.Data.Common.DbParameter[25];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = command.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("qid");
                parameters[0].Value = query.getQueryId();

                parameters[1].ParameterName = getParameterString("carrAcctNum");
                parameters[1].Value = query.getCarrierAccountNumber();

                parameters[2].ParameterName = getParameterString("fltNbr");
                parameters[2].Value = query.getFleetNumber();

                parameters[3].ParameterName = getParameterString("fleetExpCCYY");
                parameters[3].Value = query.getRegYear();

                parameters[4].ParameterName = getParameterString("fleetExpMM");
                parameters[4].Value = query.getRegMonth();

                parameters[5].ParameterName = getParameterString("supNbr");
                parameters[5].Value = query.getSupplementNumber();

                parameters[6].ParameterName = getParameterString("in_vinlist");
                // The procedure receives the whole vehicle list as one delimited string rather
                // than one call per vehicle, so the separator must match what INSERTVEHICLEBASEFEE
                // splits on.
                parameters[6].Value = getListAsString(record.getVehicleIds(), '|');
                
                // Most amount arguments are fixed at 0.00, a double literal. The only amounts
                // taken from the record are the three CMV values further down.
                parameters[7].ParameterName = getParameterString("IRP_FEE_2ND_M");
                parameters[7].Value = 0.00;

                parameters[8].ParameterName = getParameterString("TRAILER_FEE_F");
                // A null trailer-fee flag is sent as an empty string rather than DBNull, so the
                // procedure always receives a string value.
                parameters[8].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();

                parameters[9].ParameterName = getParameterString("PERMIT_CRD_FEE_M");
                parameters[9].Value = 0.00;

                parameters[10].ParameterName = getParameterString("ADVALOREM_TAX_M");
                parameters[10].Value = 0.00;

                parameters[11].ParameterName = getParameterString("BASE_M");
                parameters[11].Value = 0.00;

                parameters[12].ParameterName = getParameterString("BASE_EXTRA_M");
                parameters[12].Value = 0.00;

                parameters[13].ParameterName = getParameterString("TAG_CREDIT_M");
                parameters[13].Value = 0.00;

                parameters[14].ParameterName = getParameterString("lastUpdtUserId");
                parameters[14].Value = "FeeCalc";

                // OUT_SQLCODE is an Int32 output with no input value. It sits in the middle of the
                // array, which is harmless because each argument carries its own name.
                parameters[15].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[15].DbType = System.Data.DbType.Int32;
                parameters[15].Direction = System.Data.ParameterDirection.Output;

                parameters[16].ParameterName = getParameterString("DHBTF_REG_M");
                parameters[16].Value = 0.00;

                parameters[17].ParameterName = getParameterString("CLEAR_AIR_M");
                parameters[17].Value = 0.00;

                parameters[18].ParameterName = getParameterString("DHBTF_EMM_M");
                parameters[18].Value = 0.00;

                parameters[19].ParameterName = getParameterString("MTA_DIESEL_M");
                // The record's CMV values go to differently named arguments: CMVCreditFee to
                // MTA_DIESEL_M, CMVFee to MTA_M, and, further down, CMVDiscountPerc to
                // CLEAR_AIR_CR_M. Each is converted to decimal before binding.
                parameters[19].Value = Convert.ToDecimal(record.CMVCreditFee);

                parameters[20].ParameterName = getParameterString("MTA_M");
                parameters[20].Value = Convert.ToDecimal(record.CMVFee);

                parameters[21].ParameterName = getParameterString("DHBTF_REG_CR_M");
                parameters[21].Value = 0.00;

                parameters[22].ParameterName = getParameterString("DHBTF_EMM_CR_M");
                parameters[22].Value = 0.00;

                parameters[23].ParameterName = getParameterString("CLEAR_AIR_CR_M");
                parameters[23].Value = Convert.ToDecimal(record.CMVDiscountPerc);

                parameters[24].ParameterName = getParameterString("BASE_CR_M");
                parameters[24].Value = 0.00;

                for (int i = 0; i < parameters.Length; i++)
                {
                    command.Parameters.Add(parameters[i]);
                }

                // The count returned is what SQL Server reports for the procedure's statements. It
                // is -1 if the procedure suppresses row counts, and the caller gets that value
                // unchanged.
                result = command.ExecuteNonQuery();


                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // Null is passed for the reader because ExecuteNonQuery opens none; the command
                // and connection are still released.
                this.disConnect(null, command, connection);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Logs the vehicle base fee.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // Same flow as logVehicleBaseFee, but it calls INSERTVEHICLECORBASEFEE. The IRP
            // second-half, trailer flag, permit credit, ad valorem, base extra and tag credit
            // arguments are left out. MTA_DIESEL_CR_M, MTA_CR_M and in_corUid are added, which
            // brings the count from 25 to 22.
            Query query = record.getQuery();
            int result = 0;
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = INSERTVEHICLECORBASEFEE;

                // The 22 slots are filled below in index order, ending with in_corUid at index 21.
                // The array length and the last index must change together.
                System.Data.Common.DbParameter[] parameters = new System.Data.Common.DbParameter[22];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = command.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("qid");
                parameters[0].Value = query.getQueryId();

                parameters[1].ParameterName = getParameterString("carrAcctNum");
                parameters[1].Value = query.getCarrierAccountNumber();

                parameters[2].ParameterName = getParameterString("fltNbr");
                parameters[2].Value = query.getFleetNumber();

                parameters[3].ParameterName = getParameterString("fleetExpCCYY");
                parameters[3].Value = query.getRegYear();

                parameters[4].ParameterName = getParameterString("fleetExpMM");
                parameters[4].Value = query.getRegMonth();

                parameters[5].ParameterName = getParameterString("supNbr");
                parameters[5].Value = query.getSupplementNumber();

                parameters[6].ParameterName = getParameterString("in_vinlist");
                parameters[6].Value = getListAsString(record.getVehicleIds(), '|');



                parameters[7].ParameterName = getParameterString("BASE_M");
                parameters[7].Value = 0.00;

                parameters[8].ParameterName = getParameterString("lastUpdtUserId");
                parameters[8].Value = "FeeCalc";

                parameters[9].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[9].DbType = System.Data.DbType.Int32;
                parameters[9].Direction = System.Data.ParameterDirection.Output;

                parameters[10].ParameterName = getParameterString("DHBTF_REG_M");
                parameters[10].Value = 0.00;

                parameters[11].ParameterName = getParameterString("CLEAR_AIR_M");
                parameters[11].Value = 0.00;

                parameters[12].ParameterName = getParameterString("DHBTF_EMM_M");
                parameters[12].Value = 0.00;

                parameters[13].ParameterName = getParameterString("MTA_DIESEL_M");
                parameters[13].Value = Convert.ToDecimal(record.CMVCreditFee);

                parameters[14].ParameterName = getParameterString("MTA_M");
                parameters[14].Value = Convert.ToDecimal(record.CMVFee);

                parameters[15].ParameterName = getParameterString("DHBTF_REG_CR_M");
                parameters[15].Value = 0.00;

                parameters[16].ParameterName = getParameterString("DHBTF_EMM_CR_M");
                parameters[16].Value = 0.00;

                parameters[17].ParameterName = getParameterString("CLEAR_AIR_CR_M");
                parameters[17].Value = Convert.ToDecimal(record.CMVDiscountPerc);

                parameters[18].ParameterName = getParameterString("BASE_CR_M");
                parameters[18].Value = 0.00;

                parameters[19].ParameterName = getParameterString("MTA_DIESEL_CR_M");
                parameters[19].Value = 0.00;

                parameters[20].ParameterName = getParameterString("MTA_CR_M");
                parameters[20].Value = 0.00;

                parameters[21].ParameterName = getParameterString("in_corUid");
                // The correction uid is converted to decimal before binding, while the other
                // methods here bind getCorUid() as returned.
                parameters[21].Value = Convert.ToDecimal(query.getCorUid());

                for (int i = 0; i < parameters.Length; i++)
                {
                    command.Parameters.Add(parameters[i]);
                }

                result = command.ExecuteNonQuery();


                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                this.disConnect(null, command, connection);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Gets the vehicles.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="endIndex">End index.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj           = null;
            VehicleBase newVehBaseObj       = null;
            VehicleBase oldVehBaseObj       = null;
            int j                           = 0;
            int m                           = 0;
            // The fleet key, supplement number and type, and fee computation type are read from
            // the Query once. They feed the parameters and the month calculation for every row.
            int accountNo                   = query.getCarrierAccountNumber();
            int fleetNo                     = query.getFleetNumber();
            int fltExpYear                  = query.getRegYear();
            int fltExpMonth                 = query.getRegMonth();
            int suppNo                      = query.getSupplementNumber();
            string suppType                 = query.getSupplementType();
            string feeComputationType       = query.getFeeComputationType();
            string serviceType              = null;
            logger.Debug("Start Index : " + startIndex.ToString() + " End Index: " + endIndex.ToString());
            logger.Debug("getVehicles --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() +
                    " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() +
                    " supplementNbr : " + suppNo.ToString() + " supplementType : " + suppType + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.StoredProcedure;

                // This array is replaced in each branch below. Its size follows the chosen
                // procedure: 9 for the _E procedures, which take corUid and OUT_SQLCODE, and 8 for
                // the plain ones, which take only OUT_SQLCODE.
                var parameters = new System.Data.Common.DbParameter[9];
                var paramNum = 0;
                // AUDIT and ERROR_CORRECTION select the correction procedures. The same test
                // decides below whether slot 7 holds corUid or OUT_SQLCODE, so the two checks must
                // agree with paramNum.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramNum = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        commStmt.CommandText = E_ADJ_VEHICLE_INFO;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramNum = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        commStmt.CommandText = E_CHC_VEHICLE_INFO;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                    else if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                        (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                        query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // The early return leaves the command built so far unused. The finally
                        // block still releases it and the connection. getVehicles_FTF applies its
                        // own rule, AUDIT only, for choosing its correction procedure.
                        vehicleList = this.getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleList;
                    }
                    else
                    {
                        paramNum = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        commStmt.CommandText = E_VEHICLE_INFO;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                }
                else
                {
                    // The non-correction branch mirrors the one above with 8 parameters, one fewer
                    // because no corUid is sent.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramNum = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        commStmt.CommandText = ADJ_VEHICLE_INFO;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramNum = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        commStmt.CommandText = CHC_VEHICLE_INFO;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                    else if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                        (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                        query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        vehicleList = this.getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleList;
                    }
                    else
                    {
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        commStmt.CommandText = VEHICLE_INFO;
                        paramNum = 8;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                }
                // Only paramNum parameters are created. Slots 0 to 6 have the same names and
                // values for all four procedures, and only slots 7 and 8 differ.
                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }
                
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;
                
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value         = fleetNo;
                
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value         = fltExpMonth;
                
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value         = fltExpYear;
                
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value         = suppNo;

                // startIndex and endIndex are passed to the procedure unchanged. This method does
                // no paging or range checks of its own, so any row limit comes from the procedure.
                parameters[5].ParameterName = getParameterString("startIndex");
                parameters[5].Value         = startIndex;
                
                parameters[6].ParameterName = getParameterString("endIndex");
                parameters[6].Value         = endIndex;

                // Must match the branch that sized the array. A correction procedure gets corUid
                // in slot 7 and OUT_SQLCODE in slot 8; a plain procedure gets OUT_SQLCODE in slot
                // 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    parameters[7].ParameterName = getParameterString("corUid");
                    parameters[7].Value = query.getCorUid();

                    parameters[8].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[8].Direction = System.Data.ParameterDirection.Output;
                    parameters[8].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < paramNum; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }


                // Each row of the single result set describes one vehicle on the supplement; no
                // further result sets are read here.
                rs = commStmt.ExecuteReader();
                

                // Builds one VehicleFee per row. Each row also calls getPaymentType and, for some
                // supplement types, getVehicleFeeList, getVehSupEffDtForWgtChange,
                // getVehSupEffDtWhenAdded, getOldVehicles_AMF or getOldVehicles_ADX. All of these
                // run while this reader is still open.
                while (rs != null && rs.Read())
                {
                    vehFeeObj   = new VehicleFee();
                    newVehBaseObj = new VehicleBase();
                    
                    int affectedRecords = rs.RecordsAffected;
                    
                    // Columns read with GetString, GetInt16, GetInt32, GetDecimal or GetDateTime
                    // throw if the value is DBNull, so those columns must be non-null in every
                    // row. Columns read through rs[...] are checked against DBNull first and fall
                    // back to "" or DateTime.MinValue.
                    String BodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(newVehBaseObj, BodyStyle);

                    // Only body styles 3S and 5S get a next fee calculation year; for any other
                    // style the VehicleBase keeps whatever value it starts with.
                    if (BodyStyle.Equals("3S") || BodyStyle.Equals("5S"))
                    {
                        newVehBaseObj.setNextFeeCalcYear((rs["TRL_LST_FEE_CCYY"] == System.DBNull.Value) ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                    }

                    newVehBaseObj.setBackFeeWeight(rs.GetInt32(rs.GetOrdinal("BACK_WEIGHT_Q")));
                    newVehBaseObj.setBackFeeMonth(Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("BACK_MONTH_Q"))));
                    newVehBaseObj.setBackFeePenaltyDt(getDateTimeValue(rs, "BCK_FEE_PENALTY_DT"));

                    // The plate number is read only for the listed supplement types, compared
                    // case-insensitively. A NULL plate number is stored as an empty string.
                    if (StringUtils.equalsIgnoreCaseOr(suppType, new String[] { "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV" }))
                    {
                        newVehBaseObj.setPersonalisedPlateNumber((rs["PLATE_NBR"] == System.DBNull.Value) ? "" : rs["PLATE_NBR"].ToString());
                    }

                    newVehBaseObj.setAdmFlag(rs.GetString(rs.GetOrdinal("ADM_F")));

                    //Only for Trailers
                    newVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == System.DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    newVehBaseObj.setStickerCCYY((rs["STKR_CCYY"] == System.DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                    newVehBaseObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehBaseObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    newVehBaseObj.setCreditMmNumber(getIntValue(rs, "CREDIT_MM_NBR"));
                    newVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));
                    newVehBaseObj.setCountyWeight(rs.GetInt32(rs.GetOrdinal("CNTY_WGT")));
                    
                    // VEH_ID is an integer column. It is stored as a string on the VehicleBase and
                    // parsed back to int for getPaymentType and vId.
                    String vehicleId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehBaseObj.setVehicleId(vehicleId.Trim());

                    String vinNumber = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehBaseObj.setVin(vinNumber.Trim());

                    List<String> paymentTypeList = new List<string>();
                    paymentTypeList = this.getPaymentType(query, Convert.ToInt32(vehicleId));

                    newVehBaseObj.setPlateReturnedFlag((rs["PLATE_RETURNED_F"] == System.DBNull.Value) ? "" : rs["PLATE_RETURNED_F"].ToString());
                    newVehBaseObj.setDeletionDate((rs["DELETE_DT"] == System.DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["DELETE_DT"]));

                    // vId is the numeric vehicle id passed to getOldVehicles_AMF for amend-vehicle
                    // supplements.
                    int vId = Convert.ToInt32(vehicleId);
                    int regId = rs.GetInt32(rs.GetOrdinal("REG_ID"));
                    newVehBaseObj.setRegId(regId);
                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehBaseObj.setSeats(seats);
                    newVehBaseObj.setFactoryPrice(getDoubleValue(rs, "FACTORY_M"));
                    
                    DateTime purchaseDt = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                    newVehBaseObj.setPurchaseDate(purchaseDt);
                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                    newVehBaseObj.setPurchasePrice((float)purchasePrice);
                    // PurchasePriceCad gets the same amount as PurchasePrice, narrowed from
                    // decimal to float.
                    decimal purchasePriceCad = 0;
                    Query objTemp = new Query();
                    objTemp.setInvoiceDate(purchaseDt);
                    purchasePriceCad = purchasePrice;
                    newVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehBaseObj.setGrossWeight(grossWeight);

                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehBaseObj.setUnladenWeight(unladenWeight);

                    String fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                    newVehBaseObj.setFuelType(fuelType);

                    int modelYear = getIntValue(rs, "MODEL_CCYY");
                    newVehBaseObj.setModelYear(modelYear);

                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehBaseObj.setAxels(axels);

                    int combinedAxels = rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES"));
                    newVehBaseObj.setCombinedAxels(combinedAxels);

                    short weightGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                    DateTime vehSuppEffDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D must be non-null. It becomes the fee computation date, and
                    // its month and year drive the month count below.
                    vehSuppEffDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));;
                    newVehBaseObj.setFeeComputationDate(vehSuppEffDate);

                    int effMonth = vehSuppEffDate.Month;
                    int effYear = vehSuppEffDate.Year;

                    // Counts months from the effective month through the fleet expiry month,
                    // counting both ends. Example: effective month 3 of year Y and expiry month 2
                    // of year Y+1 give 2 + 12 + 1 - 3 = 12. An effective month equal to the expiry
                    // month gives 1. An effective date after expiry gives 0 or less, which is
                    // stored unchanged.
                    int totalMonth = (fltExpMonth + ((fltExpYear - effYear) * 12)) + 1 - effMonth;
                    logger.Debug("feeCompdate : " + vehSuppEffDate.ToString());
                    logger.Debug("effMonth : " + effMonth.ToString());
                    logger.Debug("effYear : " + effYear.ToString());
                    logger.Debug("totalMonth : " + totalMonth.ToString());

                    newVehBaseObj.setMonths(totalMonth);
                    // Every new vehicle base built here gets second-half flag "N"; nothing in this
                    // method sets it otherwise.
                    newVehBaseObj.setSecondHalfFlag("N");



                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ralrorelSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrkIndicator);

                    String calrarioSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrkIndicator);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehBaseObj.setMcoFlag(mcoFlag);

                    // This sets the plate-returned flag again, using an empty string when
                    // PLATE_RETURNED_F is NULL, as above.
                    String plateReturnedFlag = (rs["PLATE_RETURNED_F"] == System.DBNull.Value) ? "" : rs["PLATE_RETURNED_F"].ToString();
                    newVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    String cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehBaseObj.setCabCardFlag(cabCardFlag);

                    String ADMFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(ADMFlag);


                    // The transfer-from fleet number is read as a 16-bit integer and kept as a
                    // string on the VehicleFee, not on the VehicleBase.
                    String transferFromFleetNo = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNo);

                    String transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);

                    serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);


                    // For a row whose service type is AFF, compared case-insensitively, nothing is
                    // added to the list. All the remaining reads and the Add are inside the else
                    // branch, so such rows are dropped after only the fields above are read.
                    if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                    }
                    else
                    {

                    // j holds the row's service transaction id. It is the key that
                    // getOldVehicles_ADX uses for ADD_WITH_TRANSFER supplements.
                    j = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));

                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehBaseObj.setCitationFlag(citationFlag);

                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    newVehBaseObj.NewPlateF = newPlateFlag;
                    String tearInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                    newVehBaseObj.TearInd = tearInd;
                    String lienHolder = getStringValue(rs, "LIEN_HOLDER");
                    newVehBaseObj.LienHolder = lienHolder;
                    // These three values are assigned through properties rather than setter
                    // methods. KS_TITLE_IND is stored as NewDalvaroTitleReq, and getStringValue is
                    // used so the reads go through the base-class helper.
                    String newKSTitleReq = getStringValue(rs, "KS_TITLE_IND");
                    newVehBaseObj.NewDalvaroTitleReq = newKSTitleReq;
                    // TitlelesseeIndicator is filled from the OVERWEIGHT_F column, so a change to
                    // either name must keep this mapping.
                    String titlelesseeInd = getStringValue(rs, "OVERWEIGHT_F");
                    newVehBaseObj.TitlelesseeIndicator = titlelesseeInd;

                    String transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));

                    // The replace tag becomes "Y" only when NEW_PLATE_F is exactly "Y"
                    // (case-sensitive) and both the transfer-from plate number and plate type are
                    // non-blank after trimming. Example: "Y" with plate "AB12" and type "  " stays
                    // "N".
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") &&
                            transferFromPlateNumber != null && transferFromPlateNumber.Trim().Length > 0 &&
                            transferFromPlateType != null && transferFromPlateType.Trim().Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    newVehBaseObj.setReplaceTag(replaceTag);

                                
                    // The penalty flag is always "N" for vehicles loaded here.
                    String penaltyFlag = "N";
                    newVehBaseObj.setPenaltyFlag(penaltyFlag);

                    newVehBaseObj.NonUseF = getStringValue(rs, "NON_USE_F");

                    // For audit or error correction, the vehicle's existing fee list, fetched by
                    // getVehicleFeeList for this vehicle id, is attached to the new base so that
                    // later steps can compare against it.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                            new String[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                    {
                        VehicleFeeList vehFeeList = getVehicleFeeList(query, vehicleId);
                        logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehFeeList);
                        newVehBaseObj.setVehicleFeeList(vehFeeList);
                    }

                    vehFeeObj.setNewVehicleBase(newVehBaseObj);

                    logger.Debug("getVehicles NewVehBaseObj : " + newVehBaseObj);

                    // WEIGHT_CHANGE and CHANGE_CARRIER_TYPE (case-sensitive) build the old base as
                    // a copy of the new one. Only its fee computation date and its date-when-added
                    // are then replaced with values looked up for this vehicle.
                    if (suppType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        oldVehBaseObj = this.getVehicleCopy(newVehBaseObj);
                        DateTime vehSuppEffDt = getVehSupEffDtForWgtChange(query, vehicleId);
                        oldVehBaseObj.setFeeComputationDate(vehSuppEffDt);
                        DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                        oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBaseObj);
                    }

                    // AMEND_VEHICLE, or a COMBINED supplement whose row has the amend-vehicle
                    // service type, loads the earlier vehicle through getOldVehicles_AMF. The new
                    // base's month count then overwrites the one that method computed, so both
                    // bases are charged over the same period. serviceType must be non-null for the
                    // COMBINED test.
                    if (suppType.Equals(SupplementServiceTypes.AMEND_VEHICLE) || 
                            (suppType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        oldVehBaseObj = new VehicleBase();
                        oldVehBaseObj = getOldVehicles_AMF(query, vId);
                        int backFeeMonth = newVehBaseObj.getMonths();
                        oldVehBaseObj.setMonths(backFeeMonth);
                        DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                        oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBaseObj);
                    }

                    // ADD_WITH_TRANSFER loads the transferred-from vehicle by service transaction
                    // id j and gives it the new base's month count. Its fee computation date is
                    // then looked up using the old vehicle's own id, which is read back from that
                    // lookup.
                    if (suppType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {
                        oldVehBaseObj = new VehicleBase();
                        oldVehBaseObj = getOldVehicles_ADX(query, j);
                        int backFeeMonths = newVehBaseObj.getMonths();
                        oldVehBaseObj.setMonths(backFeeMonths);

                        String vehicleId1 = oldVehBaseObj.getVehicleId();

                        DateTime vehSuppEffDt = getVehSupEffDtForAddWithTransfer(query , vehicleId1);
                        oldVehBaseObj.setFeeComputationDate(vehSuppEffDt);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBaseObj);
                    }

                    logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);
                    // Only rows that passed the AFF check reach here; m counts them.
                    vehicleList.Add(vehFeeObj);
                    m++;
                    }
                }

                

            }


            catch (System.Data.Common.DbException e)
            {
                // Both handlers pass the exception on without logging or wrapping, while the
                // finally block still closes the reader, command and connection.
                throw e;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            // The list is empty when the procedure returns no rows or every row was an AFF
            // service.
            return vehicleList;
        }

        /// <summary>
        /// Gets the fleet fee.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override FleetFee getFleetFee(Query query)
        {
            logger.Debug("ENTRY");
            // feeObj and flBaseObj are created once. If the procedure returns several rows, each
            // row overwrites the same FleetBase and the last one wins. With no rows, NewFleet is
            // never assigned.
            FleetFee feeObj                     = new FleetFee();
            FleetBase flBaseObj                 = new FleetBase();
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            int count                           = -1;
            int accountNo                       = query.getCarrierAccountNumber();
            int fleetNo                         = query.getFleetNumber();
            int fltExpYear                      = query.getRegYear();
            int fltExpMonth                     = query.getRegMonth();
            int suppNo                          = query.getSupplementNumber();
            int corUid                      = query.getCorUid();
            logger.Debug("getFleetFee --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() +
                    " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() +
                    " supplementNbr : " + suppNo.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.StoredProcedure;

                // For audit or error correction, a CHANGE_CARRIER_TYPE supplement selects
                // GETFLEETFEE_E_CHC and anything else selects GETFLEETFEE_E. Both take 7
                // parameters, while the plain GETFLEETFEE takes 6.
                var parameters = new System.Data.Common.DbParameter[6];
                var paramNum = 0;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramNum = 7;
                        commStmt.CommandText = E_FLEET_FEE_INFO_CHC;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                    else
                    {
                        paramNum = 7;
                        commStmt.CommandText = E_FLEET_FEE_INFO;
                        parameters = new System.Data.Common.DbParameter[paramNum];
                    }
                }
                else
                {
                    paramNum = 6;
                    commStmt.CommandText = FLEET_FEE_INFO;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }

                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value         = fleetNo;

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value         = fltExpMonth;

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = fltExpYear;

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = suppNo;

                // Both correction branches bind corUid at slot 5 and OUT_SQLCODE at slot 6; only
                // the procedure chosen above differs.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parameters[5].ParameterName = getParameterString("corUid");
                        parameters[5].Value = corUid;

                        parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                        parameters[6].Direction = System.Data.ParameterDirection.Output;
                        parameters[6].DbType = System.Data.DbType.Int32;
                    }
                    else
                    {
                        parameters[5].ParameterName = getParameterString("corUid");
                        parameters[5].Value = corUid;

                        parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                        parameters[6].Direction = System.Data.ParameterDirection.Output;
                        parameters[6].DbType = System.Data.DbType.Int32;
                    }
                }
                else
                {
                    parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[5].Direction = System.Data.ParameterDirection.Output;
                    parameters[5].DbType = System.Data.DbType.Int32;
                }
                for (int i = 0; i < paramNum; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }

                rs = commStmt.ExecuteReader();


                // Reads whatever rows the procedure returns, normally one per fleet supplement,
                // into the shared FleetBase.
                while (rs != null && rs.Read())
                {
                    String fltType = rs.GetString(rs.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    flBaseObj.setCarrierType(fltType);

                    String commodityClass = rs.GetString(rs.GetOrdinal("COMMODITY_CLASS_I"));
                    flBaseObj.setCommadityClass(commodityClass);
                    DateTime effectiveDt = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    flBaseObj.setEffectiveDate(effectiveDt);

                    String intraInterFl = rs.GetString(rs.GetOrdinal("WY_INTRA_ST_F"));
                    flBaseObj.setWyIntraStF(intraInterFl);

                    String shippingOverrideF = rs.GetString(rs.GetOrdinal("MAIL_F"));
                    flBaseObj.setShippingOverrideF(shippingOverrideF);

                    // The expiry month, expiry year and fleet number come from the query, not from
                    // the row, and total travel is reset to 0 for every row.
                    flBaseObj.setFleetExpiryMonth(query.getRegMonth());
                    flBaseObj.setFleetExpiryYear(query.getRegYear());

                    flBaseObj.setTotalTravel(0);
                    flBaseObj.setFleetNumber(fleetNo);

                    String suppType = rs.GetString(rs.GetOrdinal("SUPP_TYPE_I"));
                    
                    //Added for CMV -- base fee calculation
                    flBaseObj.CMVFleetType = rs.GetString(rs.GetOrdinal("CMV_FL_TYPE"));
                    flBaseObj.CustomHarvester = rs.GetString(rs.GetOrdinal("CUSTOM_HARVEST_F"));
                    flBaseObj.CMVFeeExempt = rs.GetString(rs.GetOrdinal("CMV_FEE_EXEMPT_F"));

                    feeObj.setSupplementType(suppType);
                    feeObj.setNewFleet(flBaseObj);

                    // CMV_DISC_PERC must be a non-null integer and IS_CMV_DISC_AVAILABLE a
                    // non-null string. FL_EFF_DT is read only when checkIfExists reports it for
                    // this reader, so procedures that do not return that column still load.
                    flBaseObj.DiscountedCMVPerc = rs.GetInt32(rs.GetOrdinal("CMV_DISC_PERC"));
                    flBaseObj.IsDiscountedCMV = rs.GetString(rs.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    if (checkIfExists(rs, "FL_EFF_DT"))
                        flBaseObj.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
                    logger.Debug("getFleetFee --> (FLT_CARRIER_TYPE_I : " + fltType +
                            " COMMODITY_CLASS_I : " + commodityClass +
                            " SUPP_EFF_D : " + effectiveDt.ToString() +
                            " SUPP_TYPE_I : " + suppType +
                            " FLT_NBR : " + fleetNo.ToString() +
                            " WY_INTRA_ST_F : " + intraInterFl + ")");

                    // The supplement type taken from the row, compared case-sensitively, decides
                    // whether getOldFleetForCHC runs. It executes its own query while this reader
                    // is still open.
                    if (suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        feeObj.setOldFleet(getOldFleetForCHC(query));
                    }
                }

                



            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            // Runs after the query, so an old fleet already present on the Query replaces the one
            // set from getOldFleetForCHC. The CHC lookup's result survives only when the Query
            // carries no old fleet.
            if (query != null && query.getOldFleetBase() != null)
            {
                feeObj.setOldFleet(query.getOldFleetBase());
            }
            return feeObj;
        }

        /// <summary>
        /// Gets the old vehicles_ AMF.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="vehId">The vehicle id.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");
            VehicleFee vehFeeObj                = null;
            VehicleBase oldVehBaseObj           = null;
            System.Data.Common.DbConnection connection     = null;
            System.Data.Common.DbCommand commStmt          = null;
            System.Data.Common.DbDataReader rs             = null;
            int accountNo                       = query.getCarrierAccountNumber();
            int fleetNo                         = query.getFleetNumber();
            int fltExpYear                      = query.getRegYear();
            int fltExpMonth                     = query.getRegMonth();
            int suppNo                          = query.getSupplementNumber();
            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() +
                    " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() +
                    " supplementNbr : " + suppNo.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();

                var parameters = new System.Data.Common.DbParameter[8];

                commStmt.CommandType = System.Data.CommandType.StoredProcedure;
                var paramNum = 0;
                // Audit or error correction uses 8 parameters. An EOD level of "vehicle"
                // (case-insensitive) selects GETOLDVEHICLE_AMF_E, and any other level selects
                // GETOLDVEHICLE_AMF_E_AUD. Every other computation type uses GETOLDVEHICLE_AMF
                // with 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    paramNum = 8;
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), new String[] { "vehicle" }))
                    {
                        commStmt.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    }
                    else 
                    {
                        commStmt.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                else {
                    paramNum = 7;
                    commStmt.CommandText = AMF_OLD_VEHICLE_INFO;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                

                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;


                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNo;
                
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fltExpMonth;
                
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = fltExpYear;
                
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = suppNo;

                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();

                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }

                


                for (int i = 0; i < paramNum; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }



                // The procedure yields up to three result sets, read in order: service flags, then
                // vehicle attributes, then price and date data. Each set writes into the same
                // oldVehBaseObj, so within a set the last row wins.
                rs = commStmt.ExecuteReader();

                // Both objects exist before any row is read, so an empty result still returns a
                // non-null VehicleBase with its default values. vehFeeObj receives only the
                // service type, and only oldVehBaseObj is returned.
                vehFeeObj           = new VehicleFee();
                oldVehBaseObj       = new VehicleBase();

                while (rs != null && rs.Read())
                {
                    // The vehicle id comes from the argument, not from the row.
                    String vehicleId = Convert.ToString(vehId);
                    oldVehBaseObj.setVehicleId(vehicleId);

                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"]== System.DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ADMFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(ADMFlag);



                    String ralrorelSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrkIndicator);

                    String calrarioSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrkIndicator);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(mcoFlag);

                    // Unlike getVehicles, PLATE_RETURNED_F is read with GetString here, so a NULL
                    // in that column throws and reaches the caller as the wrapped Exception.
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime vehSvcDate = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));

                    oldVehBaseObj.setSecondHalfFlag("N");

                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);

                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                        
                    String transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    // Same replace-tag rule as getVehicles, except that the lengths are tested
                    // without trimming, so a plate number of only spaces counts as present.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") &&
                            transferFromPlateNumber != null && transferFromPlateNumber.Length > 0 &&
                            transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);

                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));

                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType +
                            " VEH_SUPP_EFF_D : " +
                            " CALRARIO_F : " + calrarioFlag +
                            " CALRARIO_TRL_F : " + calrarioTrlFlag +
                            " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrkIndicator +
                            " MCO_F : " + mcoFlag +
                            " PLATE_RETURNED_F : " + plateReturnedFlag +
                            " PERSONALIZED_F : " + personalizedFlag +
                            " DISTINCTIVE_TAG_F : " + distinctiveTagFlag +
                            " CITATION_F : " + citationFlag +
                            " CHNG_OWNER_F : " + changeOwnerFlag +
                            " NEW_PLATE_F : " + newPlateFlag +
                            " XFR_PLATE_TYPE : " + transferFromPlateType +
                            " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }

                 int count = 0;
                // If the procedure returns no second result set, the VIN, weights, fuel, model
                // year, axles, body style and seats keep their defaults.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        String vinNbr = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vinNbr);

                        int unladenWgt = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(unladenWgt);

                        String fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                        oldVehBaseObj.setFuelType(fuelType);

                        // MODEL_CCYY is a string column in this set and is parsed with
                        // Convert.ToInt32. Non-numeric text throws a FormatException, which the
                        // general catch replaces with the wrapped Exception.
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldVehBaseObj.setModelYear(modelYear);

                        int axels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("AXLES_Q")));
                        oldVehBaseObj.setAxels(axels);

                        String bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                        setVehicleType(oldVehBaseObj, bodyStyle);

                        int seats = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("SEATS_Q")));
                        oldVehBaseObj.setSeats(seats);

                        int combinedAxels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehBaseObj.setCombinedAxels(combinedAxels);

                        count++;

                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId.ToString() +
                        " VIN_I : " + vinNbr +
                        " UNLADEN_WIGHT_Q : " + unladenWgt.ToString() +
                        " FUEL_TYPE_IND : " + fuelType +
                        " MODEL_CCYY : " + modelYear.ToString() +
                        " AXLES_Q : " + axels.ToString() +
                        " BODY_STYLE_I : " + bodyStyle +
                        " SEATS_Q : " + seats.ToString() +
                        "COMBINED_AXLES_Q :" + combinedAxels.ToString() + ")");


                    }
                }




                // The third result set supplies the sticker year, fee computation date, prices,
                // gross weight and weight group. Its absence leaves those at their defaults.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        oldVehBaseObj.setStickerCCYY((rs["STKR_CCYY"] == System.DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                        DateTime feeCompDate = DateTime.MinValue;
                        feeCompDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                        oldVehBaseObj.setFeeComputationDate(feeCompDate);

                        int effMonth = feeCompDate.Month;
                        int effYear = feeCompDate.Year;

                        // Same inclusive month count as getVehicles, based on this set's
                        // VEH_SUPP_EFF_D. For amend-vehicle supplements, getVehicles then replaces
                        // it with the new vehicle's count.
                        int totalMonth = (fltExpMonth + ((fltExpYear - effYear) * 12)) + 1 - effMonth;
                        oldVehBaseObj.setMonths(totalMonth);
                        float factoryPrice = (float)getDecimalValue(rs, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice(factoryPrice);

                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePrice);

                        DateTime purDate = rs.GetDateTime(rs.GetOrdinal("PURCHASE_D"));
                        oldVehBaseObj.setPurchaseDate(purDate);

                        decimal purchasePriceCad = 0;
                        Query objTemp = new Query();
                        objTemp.setInvoiceDate(purDate);

                        purchasePriceCad = purchasePrice;
                        oldVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWgt = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehBaseObj.setGrossWeight(grossWgt);                     

                        short weightGrpNbr =  rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        // This set names the body style column BODY_STYLE_IND, while the second
                        // set uses BODY_STYLE_I. It is used here only to decide whether
                        // TRL_LST_FEE_CCYY is read.
                        String bodyStyle = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_IND")));
                        if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))
                        {
                            oldVehBaseObj.setNextFeeCalcYear((rs["TRL_LST_FEE_CCYY"] == System.DBNull.Value) ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                        }
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice.ToString() +
                                        " PURCHASE_M : " + purchasePrice.ToString() +
                                        " PURCHASE_D  : " + purDate.ToString() +
                                        " GROSS_WEIGHT_Q : " + grossWgt.ToString() +
                                        ")");
                    }
                }




            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            return oldVehBaseObj;
        }


        /// <summary>
        /// Trasfers the deleted jurs fees for er corr or audit.
        /// </summary>
        /// <param name="feeRequest">The fee request.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest)
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            int result = 0;
            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.Text;
                // Inline insert-select built from E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED. The six
                // key values of the fee request are each bound twice, once with _1 for the outer
                // filter and once with _2 for the subquery.
                commStmt.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED;

                System.Data.Common.DbParameter[] parameters = new System.Data.Common.DbParameter[12];
                for (int i = 0; i < 12; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                parameters[0].Value = feeRequest.getAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR_1");
                parameters[1].Value = feeRequest.getFleetNumber();

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                parameters[2].Value = feeRequest.getFleetExpiryCCYY();

                parameters[3].ParameterName = getParameterString("FL_EXP_MM_1");
                parameters[3].Value = feeRequest.getFleetExpiryMonth();

                parameters[4].ParameterName = getParameterString("SUP_NBR_1");
                parameters[4].Value = feeRequest.getSupplementNumber();

                parameters[5].ParameterName = getParameterString("COR_UID_1");
                parameters[5].Value = feeRequest.getCorUid();

                parameters[6].ParameterName = getParameterString("ACCOUNT_NBR_2");
                parameters[6].Value = feeRequest.getAccountNumber();

                parameters[7].ParameterName = getParameterString("FL_NBR_2");
                parameters[7].Value = feeRequest.getFleetNumber();

                parameters[8].ParameterName = getParameterString("FL_EXP_CCYY_2");
                parameters[8].Value = feeRequest.getFleetExpiryCCYY();

                parameters[9].ParameterName = getParameterString("FL_EXP_MM_2");
                parameters[9].Value = feeRequest.getFleetExpiryMonth();

                parameters[10].ParameterName = getParameterString("SUP_NBR_2");
                parameters[10].Value = feeRequest.getSupplementNumber();

                parameters[11].ParameterName = getParameterString("COR_UID_2");
                parameters[11].Value = feeRequest.getCorUid();

                for (int i = 0; i < 12; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }
                // Returns how many fee rows were copied. That is 0 when every original
                // jurisdiction still has a current correction fee row.
                result = Convert.ToInt32(commStmt.ExecuteNonQuery());
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED);
            }
            finally
            {
                this.disConnect(null, commStmt, connection);
            }
            return result;
        }

        /// <summary>
        /// Tranfers the axf veh fees for er corr.
        /// </summary>
        /// <param name="feeRequest">The fee request.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override int tranferAxfVehFeesForErCorr(FeeRequest feeRequest)
        {
            logger.Debug("Entering into MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            int result = 0;
            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.Text;
                commStmt.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF;
                // Only the supplement number and the correction uid are needed. The uid fills four
                // placeholders, so the same value is bound four times.
                System.Data.Common.DbParameter[] parameters = new System.Data.Common.DbParameter[5];
                for (int i = 0; i < 5; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("SUP_NBR");
                parameters[0].Value = feeRequest.getSupplementNumber();

                parameters[1].ParameterName = getParameterString("COR_UID_1");
                parameters[1].Value = feeRequest.getCorUid();

                parameters[2].ParameterName = getParameterString("COR_UID_2");
                parameters[2].Value = feeRequest.getCorUid();

                parameters[3].ParameterName = getParameterString("COR_UID_3");
                parameters[3].Value = feeRequest.getCorUid();

                parameters[4].ParameterName = getParameterString("COR_UID_4");
                parameters[4].Value = feeRequest.getCorUid();

                for (int i = 0; i < 5; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }
                // 0 when the supplement is the correction's lowest, or when no vehicle has an AXF
                // row at that lowest supplement.
                result = commStmt.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF);
            }
            finally
            {
                this.disConnect(null, commStmt, connection);
            }
            logger.Debug("Exiting from MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");
            return result;
        }

        /// <summary>
        /// Transfers the vehicle fee for undo.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="vehId">The vehicle id.</param>
        /// <exception cref="System.Exception"></exception>
        public override void transferVehFeeForUndo(Query query, string vehId)
        {
            logger.Debug("ENTRY in transferVehFeeForUndo in DaoSql");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.Text;
                commStmt.CommandText = EU_TRNASFER_VEHICLE_FEE;

                // Fleet number, expiry year, expiry month and supplement are narrowed to Int16.
                // Convert.ToInt16 throws OverflowException above 32767, and that error reaches the
                // caller as the wrapped Exception.
                System.Data.Common.DbParameter[] parameters = new System.Data.Common.DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[2].Value = Convert.ToInt16(query.getRegYear());

                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());

                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[5].ParameterName = getParameterString("COR_UID");
                parameters[5].Value = query.getCorUid();

                parameters[6].ParameterName = getParameterString("VEH_ID");
                // vehId must be numeric text: Convert.ToInt32 throws on anything else and turns
                // null into 0.
                parameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }

                // The inserted row count is not returned, so a caller cannot tell whether any fee
                // rows were copied.
                commStmt.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_FEE);
            }
            finally
            {
                this.disConnect(null, commStmt, connection);
            }
            logger.Debug("EXIT  from transferVehFeeForUndo in DaoSql");
        }

        /// <summary>
        /// Transfers the base vehicle fee for undo.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="vehId">The vehicle id.</param>
        /// <exception cref="System.Exception"></exception>
        public override void transferBaseVehFeeForUndo(Query query, string vehId)
        {
            logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.Text;
                // Same binding as transferVehFeeForUndo, applied to the base-fee copy. The two
                // methods share the parameter list, and together they restore a vehicle's
                // jurisdiction fee rows and its base-fee row.
                commStmt.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;

                System.Data.Common.DbParameter[] parameters = new System.Data.Common.DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[2].Value = Convert.ToInt16(query.getRegYear());

                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());

                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[5].ParameterName = getParameterString("COR_UID");
                parameters[5].Value = query.getCorUid();

                parameters[6].ParameterName = getParameterString("VEH_ID");
                parameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }

                commStmt.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + EU_TRNASFER_BASE_VEHICLE_FEE);
            }
            finally
            {
                this.disConnect(null, commStmt, connection);
            }
            logger.Debug("EXIT  from transferBaseVehFeeForUndo in DaoSql");
        }

        /// <summary>
        /// Gets the vehicles_ FTF.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="endIndex">End index.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase newVehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int j = 0;
            int m = 0;
            int accountNo      = query.getCarrierAccountNumber();
            int fleetNo        = query.getFleetNumber();
            int fltExpYear     = query.getRegYear();
            int fltExpMonth    = query.getRegMonth();
            int suppNo         = query.getSupplementNumber();
            // The old fleet base must be non-null, because four values are read from it before any
            // query runs. getVehicles checks that it is present and has a nonzero fleet number and
            // expiry before calling. The supplement number is passed without a check.
            int xfrFromFltNo = query.getOldFleetBase().getFleetNumber();
            int xfrFromSupNo = query.getOldFleetBase().getSupplementNumber();
            int xfrFromFltCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFromFltMonth = query.getOldFleetBase().getFleetExpiryMonth();
            string suppType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() +
                    " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() +
                    " supplementNbr : " + suppNo.ToString() + " supplementType : " + suppType +
                    " xfrFrmFltNbr : " + xfrFromFltNo.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                
                var parameters = new System.Data.Common.DbParameter[12];
                commStmt.CommandType = System.Data.CommandType.StoredProcedure;
                var paramNum = 0;
                // Only AUDIT selects GETVEHICLES_FTF_E with 13 parameters, corUid before
                // OUT_SQLCODE. ERROR_CORRECTION, though routed here by getVehicles, uses the plain
                // 12-parameter procedure.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] {FeeComputationTypes.AUDIT}))
                {
                    paramNum = 13;
                    commStmt.CommandText = E_FTF_VEHICLE_INFO;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                else
                {
                    paramNum = 12;
                    commStmt.CommandText = FTF_VEHICLE_INFO;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                

                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNo;

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fltExpMonth;

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = fltExpYear;

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = suppNo;

                parameters[5].ParameterName = getParameterString("startIndex");
                parameters[5].Value = startIndex;

                parameters[6].ParameterName = getParameterString("endIndex");
                parameters[6].Value = endIndex;

                // Slots 7 to 10 carry the transfer-from fleet key taken from the old fleet base,
                // so the procedure can relate vehicles on the new fleet to their source fleet.
                parameters[7].ParameterName = getParameterString("xfrFromfleetNum");
                parameters[7].Value = xfrFromFltNo;

                parameters[8].ParameterName = getParameterString("xfrFromsupNum");
                parameters[8].Value = xfrFromSupNo;

                parameters[9].ParameterName = getParameterString("xfrFromfleetMonth");
                parameters[9].Value = xfrFromFltMonth;

                parameters[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                parameters[10].Value = xfrFromFltCCYY;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT }))
                {
                    parameters[11].ParameterName = getParameterString("corUid");
                    parameters[11].Value = query.getCorUid();

                    parameters[12].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[12].Direction = System.Data.ParameterDirection.Output;
                    parameters[12].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[11].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[11].Direction = System.Data.ParameterDirection.Output;
                    parameters[11].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < paramNum; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }
                rs = commStmt.ExecuteReader();


                // Builds one VehicleFee per row. Unlike getVehicles there is no AFF skip, no
                // payment-type lookup and no fee-list attachment.
                while (rs != null && rs.Read())
                {

                    vehFeeObj = new VehicleFee();
                    newVehBaseObj = new VehicleBase();
                    oldVehBaseObj = new VehicleBase();

                    newVehBaseObj.setStickerCCYY((rs["STKR_CCYY"] == System.DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                    
                    newVehBaseObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehBaseObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    // CREDIT_MM_NBR is read with getShortValue here, while getVehicles reads it
                    // with getIntValue.
                    newVehBaseObj.setCreditMmNumber(getShortValue(rs, "CREDIT_MM_NBR"));
                    newVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));

                    //Only for Trailers
                    newVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == System.DBNull.Value) ?
                        DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    // The old base starts with only the trailer invoice date. For non-audit runs
                    // it is replaced below by a copy of the new base, and for audit runs it is
                    // never attached to the VehicleFee.
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == System.DBNull.Value) ?
                        DateTime.MinValue : rs["TRL_FEE_INV_DT"]));


                    String vehicleId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehBaseObj.setVehicleId(vehicleId);

                    int vId = Convert.ToInt32(vehicleId);

                    String vinNumber = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehBaseObj.setVin(vinNumber);

                    String bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(newVehBaseObj, bodyStyle);

                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehBaseObj.setSeats(seats);

                    float factoryPrice = (float)getDecimalValue(rs, "FACTORY_M");
                    newVehBaseObj.setFactoryPrice(factoryPrice);

                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                    newVehBaseObj.setPurchasePrice((float)purchasePrice);

                    DateTime purchaseDt = rs.GetDateTime(rs.GetOrdinal("PURCHASE_D"));
                    newVehBaseObj.setPurchaseDate(purchaseDt);

                    decimal purchasePriceCad = 0;
                    Query objTemp = new Query();
                    objTemp.setInvoiceDate(purchaseDt);

                    purchasePriceCad = purchasePrice;
                    newVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehBaseObj.setGrossWeight(grossWeight);

                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehBaseObj.setUnladenWeight(unladenWeight);

                    String fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                    newVehBaseObj.setFuelType(fuelType);

                    // MODEL_CCYY arrives as a string from this procedure and is parsed.
                    // Non-numeric text fails the whole call through the general catch.
                    int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                    newVehBaseObj.setModelYear(modelYear);

                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehBaseObj.setAxels(axels);

                    short weightGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                    DateTime vehSuppEffDate = DateTime.MinValue;
                    vehSuppEffDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));;
                    newVehBaseObj.setFeeComputationDate(vehSuppEffDate);

                    int effMonth = vehSuppEffDate.Month;
                    int effYear = vehSuppEffDate.Year;

                    int totalMonth = (fltExpMonth + ((fltExpYear - effYear) * 12)) + 1 - effMonth;

                    newVehBaseObj.setMonths(totalMonth);
                    newVehBaseObj.setSecondHalfFlag("N");


                    

                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ralrorelSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrkIndicator);

                    String calrarioSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrkIndicator);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehBaseObj.setMcoFlag(mcoFlag);

                    // PLATE_RETURNED_F is read with GetString, so a NULL throws here, unlike the
                    // DBNull-checked read in getVehicles.
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    String cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehBaseObj.setCabCardFlag(cabCardFlag);

                    String ADMFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(ADMFlag);

                    String transferFromFleetNo = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNo);

                    String transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);

                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    j = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));

                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehBaseObj.setCitationFlag(citationFlag);

                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    newVehBaseObj.NewPlateF = newPlateFlag;

                    String transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));

                    if (newPlateFlag != null && newPlateFlag.Equals("Y") &&
                            transferFromPlateNumber != null && transferFromPlateNumber.Length > 0 &&
                            transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    newVehBaseObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    newVehBaseObj.setPenaltyFlag(penaltyFlag);

                    // TMP_AUTH_F and KS_TITLE_IND are read with GetString, so this procedure must
                    // return both as non-null. getVehicles uses getStringValue for the title
                    // indicator.
                    newVehBaseObj.TearInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                    newVehBaseObj.NewDalvaroTitleReq = rs.GetString(rs.GetOrdinal("KS_TITLE_IND"));

                    vehFeeObj.setNewVehicleBase(newVehBaseObj);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId +
                            " VIN_I : " + vinNumber +
                            " BODY_STYLE_I : " + bodyStyle +
                            " SEATS_Q : " + seats.ToString() +
                            " FACTORY_M : " + factoryPrice.ToString() +
                            " PURCHASE_M : " + purchasePrice.ToString() +
                            " PURCHASE_D : " + purchaseDt.ToString() +
                            " GROSS_WEIGHT_Q : " + grossWeight.ToString() +
                            " VEH_SUPP_EFF_D : " + vehSuppEffDate.ToString() +
                            " UNLADEN_WIGHT_Q : " + unladenWeight.ToString() +
                            " FUEL_TYPE_IND : " + fuelType +
                            " MODEL_CCYY : " + modelYear.ToString() +
                            " AXLES_Q : " + axels.ToString() +
                            " WEIGHT_GROUP_NBR : " + weightGrpNbr.ToString() +
                            " CALRARIO_F : " + calrarioFlag +
                            " CALRARIO_TRL_F : " + calrarioTrlFlag +
                            " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrkIndicator +
                            " MCO_F : " + mcoFlag +
                            " PLATE_RETURNED_F : " + plateReturnedFlag  +
                            " XFR_FRM_FLT_NBR : " + transferFromFleetNo +
                            " XFR_PLATE_NBR : " + transferFromPlateNumber +
                            " SERVICE_TYPE_I : " + serviceType +
                            " SERVICE_TRANS_ID : " + j.ToString() +
                            " PERSONALIZED_F : " + personalizedFlag +
                            " DISTINCTIVE_TAG_F : " + distinctiveTagFlag +
                            " CITATION_F : " + citationFlag +
                            " CHNG_OWNER_F : " + changeOwnerFlag +
                            " NEW_PLATE_F : " + newPlateFlag +
                            " XFR_PLATE_TYPE : " + transferFromPlateType + ")");



                    // For non-audit runs, the old base is a copy of the new one, with the permit
                    // flag and sticker year set again from the new base. Its weight group is then
                    // replaced by getOldWgtGrpNbr for this vehicle on the old fleet, so the two
                    // bases can differ in weight group. Audit runs attach no old base.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] {FeeComputationTypes.AUDIT}))
                    {
                        oldVehBaseObj = getVehicleCopy(newVehBaseObj);
                        oldVehBaseObj.setChargeReplateVehiclePermitFlag(newVehBaseObj.getChargeReplateVehiclePermitFlag());
                        oldVehBaseObj.setStickerCCYY(newVehBaseObj.getStickerCCYY());
                        int weightGroupNumber = this.getOldWgtGrpNbr(query.getCarrierAccountNumber(),query.getOldFleetBase().getFleetNumber(),query.getOldFleetBase().getFleetExpiryMonth(),
                                query.getOldFleetBase().getFleetExpiryYear(),query.getOldFleetBase().getSupplementNumber(),vId,query);
                        oldVehBaseObj.setWeightGroupNumber(weightGroupNumber);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                    }
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());

                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    vehicleList.Add(vehFeeObj);
                    m++;
                }
                // m counts the rows read. With zero rows only a debug message is written and the
                // empty list is returned.
                if (m == 0) {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }
                

                logger.Debug("vehicleList<><><><>:" + vehicleList);

            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            return vehicleList;
        }

        /// <summary>
        /// Gets the old vehicles_ ADX.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="srvcTransId">The SRVC tran id.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");
            VehicleBase oldVehBaseObj = null;
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo   = query.getFleetNumber();
            int fltExpYear = query.getRegYear();
            int fltExpMonth = query.getRegMonth();
            int suppNo = query.getSupplementNumber();

            System.Data.Common.DbParameter[] parameters = null;
            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() + 
                    " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() + 
                    " supplementNbr : " + suppNo.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.StoredProcedure;

                var paramNum = 0;
                // Audit or error correction takes 8 parameters with corUid in slot 6; otherwise 7
                // with OUT_SQLCODE in slot 6.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramNum = 8;
                    commStmt.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                else {
                    paramNum = 7;
                    commStmt.CommandText = ADX_OLD_VEHICLE_INFO;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                

                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNo;

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fltExpMonth;

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = fltExpYear;

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = suppNo;

                parameters[5].ParameterName = getParameterString("srvcTransId");
                // The lookup is keyed by service transaction id, not vehicle id. The vehicle id is
                // read back from the first result set and is what getVehicles uses for the fee
                // computation date.
                parameters[5].Value = srvcTransId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();

                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }

                

                for (int i = 0; i < paramNum; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }

                // Up to four result sets: service flags, then vehicle attributes, then price and
                // weight data in the third set, or in the fourth when the third has no rows. Every
                // set writes into the one oldVehBaseObj, which is returned with defaults if
                // nothing is read.
                rs = commStmt.ExecuteReader();

                oldVehBaseObj = new VehicleBase();

                while (rs != null && rs.Read())
                {
                    int vId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                    String vehicleId = Convert.ToString(vId);
                    oldVehBaseObj.setVehicleId(vehicleId);

                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    oldVehBaseObj.setSecondHalfFlag("N");

                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"]== System.DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    DateTime vehSuppEffDt = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldVehBaseObj.setFeeComputationDate(vehSuppEffDt);

                    int effMonth = vehSuppEffDt.Month;
                    int effYear = vehSuppEffDt.Year;

                    // Inclusive month count from the old vehicle's effective month to the fleet
                    // expiry. getVehicles replaces it with the new vehicle's count after this
                    // returns.
                    int totalMonth = ((fltExpMonth) + ((fltExpYear - effYear) * 12)) + 1 - effMonth;
                    oldVehBaseObj.setMonths(totalMonth);


                    String ADMFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(ADMFlag);

                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ralrorelSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrkIndicator);

                    String calrarioSpecialTrkIndicator = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrkIndicator);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime vehSvcDate = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));

                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);

                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    String transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") &&
                            transferFromPlateNumber != null && transferFromPlateNumber.Length > 0 &&
                            transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);

                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType +
                            " VEH_SUPP_EFF_D : " +
                            " CALRARIO_F : " + calrarioFlag +
                            " CALRARIO_TRL_F : " + calrarioTrlFlag +
                            " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrkIndicator +
                            " MCO_F : " + mcoFlag +
                            " PLATE_RETURNED_F : " + plateReturnedFlag +
                            " PERSONALIZED_F : " + personalizedFlag +
                            " DISTINCTIVE_TAG_F : " + distinctiveTagFlag +
                            " CITATION_F : " + citationFlag +
                            " CHNG_OWNER_F : " + changeOwnerFlag +
                            " NEW_PLATE_F : " + newPlateFlag +
                            " XFR_PLATE_TYPE : " + transferFromPlateType +
                            " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }




                int count = 0;
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        int vid = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        String vinNbr = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vinNbr);

                        int unladenWgt = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(unladenWgt);

                        String fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                        oldVehBaseObj.setFuelType(fuelType);

                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldVehBaseObj.setModelYear(modelYear);

                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q go through Convert.ToInt32 on the
                        // raw value, so any numeric column type is accepted, while DBNull throws
                        // InvalidCastException.
                        int axels = Convert.ToInt32(rs["AXLES_Q"]);
                        oldVehBaseObj.setAxels(axels);

                        String bodyStyle = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(oldVehBaseObj, bodyStyle);

                        int seats = Convert.ToInt32(rs["SEATS_Q"]);
                        oldVehBaseObj.setSeats(seats);

                        int combinedAxels = Convert.ToInt32(rs["COMBINED_AXLES_Q"]);
                        oldVehBaseObj.setCombinedAxels(combinedAxels);

                        count++;
                        
                    }
                }

                // Records whether the third result set had at least one row. Only when it had none
                // is a fourth set read. Example: an empty third set followed by a one-row fourth
                // set still fills the sticker year, weight group, prices and gross weight.
                bool weightGrpSet = false;
                if(rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        weightGrpSet = true;

                        oldVehBaseObj.setStickerCCYY((rs["STKR_CCYY"] == System.DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                        int vehid = rs.GetInt32(rs.GetOrdinal("VEH_ID"));

                        short weightGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice((double)factoryPrice);

                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePrice);

                        DateTime purDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                        // Only the date part of the purchase date is stored, and the factory price
                        // is kept as a double here, not the float used in the AMF path.
                        oldVehBaseObj.setPurchaseDate(purDate.Date);

                        decimal purchasePriceCad = 0;
                        Query objTemp = new Query();
                        objTemp.setInvoiceDate(purDate);

                        purchasePriceCad = purchasePrice;
                        oldVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWgt = getIntValue(rs, "GROSS_WEIGHT_Q");
                        oldVehBaseObj.setGrossWeight(grossWgt);
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehid +
                                        " FACTORY_M : " + factoryPrice.ToString() +
                                        " PURCHASE_M : " + purchasePrice.ToString() +
                                        " PURCHASE_D  : " + purDate.ToString() +
                                        " GROSS_WEIGHT_Q : " + grossWgt.ToString() + ")");
                    }
                }

                // Short-circuit order matters: when the third set had rows, NextResult is not
                // called, so a fourth set, if any, is never examined.
                if(!weightGrpSet && rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        weightGrpSet = true;

                        oldVehBaseObj.setStickerCCYY((rs["STKR_CCYY"] == System.DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                        int vehid = rs.GetInt32(rs.GetOrdinal("VEH_ID"));

                        short weightGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice((double)factoryPrice);

                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePrice);

                        DateTime purDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                        oldVehBaseObj.setPurchaseDate(purDate.Date);

                        decimal purchasePriceCad = 0;
                        Query objTemp = new Query();
                        objTemp.setInvoiceDate(purDate);

                        purchasePriceCad = purchasePrice;
                        oldVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWgt = getIntValue(rs, "GROSS_WEIGHT_Q");
                        oldVehBaseObj.setGrossWeight(grossWgt);
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehid +
                            " FACTORY_M : " + factoryPrice.ToString() +
                            " PURCHASE_M : " + purchasePrice.ToString() +
                            " PURCHASE_D  : " + purDate.ToString() +
                            " GROSS_WEIGHT_Q : " + grossWgt.ToString() + ")");
                    }
                }

            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            return oldVehBaseObj;
        }

        /// <summary>
        /// Gets the power units weight.
        /// </summary>
        /// <param name="accountNo">The account no.</param>
        /// <param name="flExpYear">The fl exp year.</param>
        /// <returns></returns>
        public override bool getPowerUnitsWeight(int accountNo, int flExpYear)
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            List<int> weightList = new List<int>();
            int GVW = 0;
            bool result = false;
            // Finds the largest gross weight among the account's registrations for the expiry
            // year. The listed body styles are excluded, and only each vehicle's row with the
            // highest SEQ_NBR counts. Account and year are appended to the SQL text as integers
            // rather than bound.
            StringBuilder query = new StringBuilder("Select MAX(GROSS_WGT_LBS) as GVW from MCS_IR_REG r");
            query.Append(" inner join MCS_IR_VEH v on v.VEH_ID = r.VEH_ID and v.BODY_STYLE_IND not in ('ST', 'UTS', 'UTL', 'SMT')");
            query.Append(" and v.SEQ_NBR = (select MAX(seq_nbr) from MCS_IR_VEH v1 where v1.VEH_ID = v.VEH_ID)");
            query.Append(" where r.ACCOUNT_NBR = " + accountNo);
            query.Append(" and r.FL_EXP_CCYY = "+flExpYear);

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandText = query.ToString();
                commStmt.CommandType = System.Data.CommandType.Text;

                rs = commStmt.ExecuteReader();

                // MAX yields a single row, so the loop runs at most once in practice. The result
                // is true only when GVW is at least 54000: 54000 gives true and 53999 gives false.
                while (rs != null && rs.Read())
                {
                    GVW = getIntValue(rs, "GVW");
                    if (GVW < 54000)
                        result = false;
                    else
                        result = true;

                    if (result)
                        break;
                }
                                
                
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + query);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            logger.Debug(query + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Gets the old fleet fee.
        /// </summary>
        /// <param name="acNbr">The ac NBR.</param>
        /// <param name="fltNbr">The FLT NBR.</param>
        /// <param name="expMM">The exp MM.</param>
        /// <param name="expCCYY">The exp CCYY.</param>
        /// <param name="supNbr">The sup NBR.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override FleetBase getOldFleetFee(int acNbr, int fltNbr, int expMM, int expCCYY, int supNbr)
        {
            logger.Debug("ENTRY");
            FleetBase oldFleetBase = new FleetBase();
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            logger.Debug("getOldFleetFee input  --> (XFR_FRM_ACCT_NBR : " + acNbr.ToString() +
                    " XFR_FRM_FLT_NBR : " + fltNbr.ToString() + " XFR_FRM_FLT_CCYY : " + expCCYY.ToString() +
                    " XFR_FRM_FLT_MM : " + expMM.ToString() + " XFR_FRM_SUPP_NBR : " + supNbr.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                // Always the plain GETFLEETFEE procedure with 6 parameters, whatever the fee
                // computation type, keyed by the transfer-from account, fleet, expiry and
                // supplement passed in.
                commStmt.CommandText = FLEET_FEE_INFO;
                commStmt.CommandType = System.Data.CommandType.StoredProcedure;

                var parameters = new System.Data.Common.DbParameter[6];
                for (int i = 0; i < 6; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = acNbr;

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fltNbr;

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = expMM;

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = expCCYY;

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supNbr;

                parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[5].Direction = System.Data.ParameterDirection.Output;
                parameters[5].DbType = System.Data.DbType.Int32;



                for (int i = 0; i < 6; i++)
                    commStmt.Parameters.Add(parameters[i]);

                rs = commStmt.ExecuteReader();

                // Each row overwrites the same FleetBase. With no rows the returned object keeps
                // its defaults, and the fleet number, expiry and supplement are not filled in from
                // the arguments.
                while (rs != null && rs.Read())
                {
                    String fltType = rs.GetString(rs.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    oldFleetBase.setCarrierType(fltType);

                    String commodityClass = rs.GetString(rs.GetOrdinal("COMMODITY_CLASS_I"));
                    oldFleetBase.setCommadityClass(commodityClass);

                    DateTime effectiveDt = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    oldFleetBase.setEffectiveDate(effectiveDt);

                    oldFleetBase.setTotalTravel(0);

                    String intraInterFl = rs.GetString(rs.GetOrdinal("WY_INTRA_ST_F"));
                    oldFleetBase.setWyIntraStF(intraInterFl);

                    oldFleetBase.CustomHarvester = rs.GetString(rs.GetOrdinal("CUSTOM_HARVEST_F"));

                    oldFleetBase.setFleetNumber(fltNbr);
                    oldFleetBase.setFleetExpiryYear(expCCYY);
                    oldFleetBase.setFleetExpiryMonth(expMM);
                    oldFleetBase.setSupplementNumber(supNbr);

                    oldFleetBase.DiscountedCMVPerc = rs.GetInt32(rs.GetOrdinal("CMV_DISC_PERC"));
                    oldFleetBase.IsDiscountedCMV = rs.GetString(rs.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    if (checkIfExists(rs, "FL_EFF_DT"))
                        oldFleetBase.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
                    logger.Debug("getOldFleetFee -->  (XFR_FRM_ACCT_NBR : " + acNbr.ToString() +
                            " XFR_FRM_FLT_NBR : " + fltNbr.ToString() +
                            " XFR_FRM_FLT_CCYY : " + expCCYY.ToString() +
                            " XFR_FRM_FLT_MM : " + expMM.ToString() +
                            " XFR_FRM_SUPP_NBR : " + supNbr.ToString() +
                            " FLT_CARRIER_TYPE_I : " + fltType +
                            " COMMODITY_CLASS_I : " + commodityClass +
                            " SUPP_EFF_D : " + effectiveDt.ToString() +
                            " WY_INTRA_ST_F : " + intraInterFl + ")");
                }


                

            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }

            logger.Debug("getOldFleetFee Before return --> oldFleetBase : " + oldFleetBase);
            return oldFleetBase;
        }

        /// <summary>
        /// Gets the old fleet for CHC.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override FleetBase getOldFleetForCHC(Query query)
        {
            logger.Debug("ENTRY");
            FleetBase fltBaseObj        = new FleetBase();
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            int accountNo               = query.getCarrierAccountNumber();
            int fleetNo                 = query.getFleetNumber();
            int fltExpYear              = query.getRegYear();
            int fltExpMonth             = query.getRegMonth();
            int suppNo                  = query.getSupplementNumber();
            int corUid              = query.getCorUid();
            logger.Debug("getOldFleetForCHC --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() +
                    " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() + " supplementNbr : " + suppNo.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.StoredProcedure;
                var parameters = new System.Data.Common.DbParameter[7];
                var paramNum = 0;
                // Audit or error correction uses the correction procedure with corUid and 7
                // parameters; otherwise the plain one with 6. The key is the current fleet and
                // supplement from the Query.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    paramNum = 7;
                    commStmt.CommandText = E_OLD_FLEET_INFO_CHC;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }
                else
                {
                    paramNum = 6;
                    commStmt.CommandText = OLD_FLEET_INFO_CHC;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }

                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value         = fleetNo;

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value         = fltExpMonth;

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value         = fltExpYear;

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value         = suppNo;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[5].ParameterName = getParameterString("corUid");
                    parameters[5].Value = corUid;

                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[5].Direction = System.Data.ParameterDirection.Output;
                    parameters[5].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < paramNum; i++)
                {
                    commStmt.Parameters.Add(parameters[i]);
                }

                rs = commStmt.ExecuteReader();



                while (rs != null && rs.Read())
                {
                    // Carrier type and commodity class come from the row's OLD_CARRIER_TYPE_I and
                    // OLD_COMMDT_CLASS_I columns, not the current ones. That is what makes this
                    // FleetBase the old fleet that getFleetFee attaches.
                    String oldCarrierType = rs.GetString(rs.GetOrdinal("OLD_CARRIER_TYPE_I"));
                    fltBaseObj.setCarrierType(oldCarrierType);

                    String oldCommodityType = rs.GetString(rs.GetOrdinal("OLD_COMMDT_CLASS_I"));
                    fltBaseObj.setCommadityClass(oldCommodityType);

                    DateTime effectiveDt = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    fltBaseObj.setEffectiveDate(effectiveDt);

                    // Convert.ToString turns a NULL WY_INTRA_ST_F into an empty string instead of
                    // throwing, unlike the GetString reads in the other fleet lookups.
                    fltBaseObj.setWyIntraStF(Convert.ToString(rs["WY_INTRA_ST_F"]));

                    fltBaseObj.setTotalTravel(0);

                    fltBaseObj.setFleetNumber(fleetNo);

                    fltBaseObj.DiscountedCMVPerc = rs.GetInt32(rs.GetOrdinal("CMV_DISC_PERC"));
                    fltBaseObj.IsDiscountedCMV = rs.GetString(rs.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    fltBaseObj.CMVFeeExempt = rs.GetString(rs.GetOrdinal("CMV_FEE_EXEMPT_F"));
                    if (checkIfExists(rs, "FL_EFF_DT"))
                        fltBaseObj.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));

                    logger.Debug("getOldFleetForCHC --> (OLD_CARRIER_TYPE_I : " + oldCarrierType +
                            " OLD_COMMDT_CLASS_I : " + oldCommodityType +
                            " FLT_NBR : " + fleetNo.ToString() +
                            " SUPP_EFF_D : " + effectiveDt.ToString() + ")");
                }


                

            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + OLD_FLEET_INFO_CHC);
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }
            return fltBaseObj;
        }

        /// <summary>
        /// Gets the vehicle information when added.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="vehId">The vehicle id.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override Dictionary<String, Object> getVehInfoWhenAdded(Query query, string vehId)
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader rs = null;
            Dictionary<String, Object> resultSet = new Dictionary<string, object>();
            int vehicleID           = Convert.ToInt32(vehId);
            int accountNo           = query.getCarrierAccountNumber();
            int fleetNo             = query.getFleetNumber();
            int fltExpYear          = query.getRegYear();
            int fltExpMonth         = query.getRegMonth();
            int suppNo              = query.getSupplementNumber();
            logger.Debug("getVehInfoWhenAdded --> (accountNbr : " + accountNo.ToString() + " fleetNbr : " + fleetNo.ToString() +
                            " flteetExpCCYY : " + fltExpYear.ToString() + " fleetExpMM : " + fltExpMonth.ToString() + " supplementNbr : " + suppNo.ToString() +
                             " vehId : " + vehicleID.ToString() + ")");

            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandType = System.Data.CommandType.Text;



                // Audit or error correction runs E_GET_VEH_INFO_WHEN_ADDED with 8 parameters,
                // adding corUid. Other computation types run GET_VEH_INFO_WHEN_ADDED with 7. In
                // both cases OUT_SQLCODE is the last slot.
                var parameters = new System.Data.Common.DbParameter[8];
                var paramNum = 0;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramNum = 8;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                    commStmt.CommandText = E_GET_VEH_INFO_WHEN_ADDED;
                }
                else
                {
                    paramNum = 7;
                    commStmt.CommandText = GET_VEH_INFO_WHEN_ADDED;
                    parameters = new System.Data.Common.DbParameter[paramNum];
                }

                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNo;

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNo;

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fltExpMonth;

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = fltExpYear;

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value         = suppNo;

                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehicleID;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();

                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < paramNum; i++)
                    commStmt.Parameters.Add(parameters[i]);

                rs = commStmt.ExecuteReader();

                // The result uses the fixed key KS_TITLE_IND. A second row would make Add throw,
                // which the general catch wraps. With no row the dictionary is empty, so callers
                // must check for the key.
                while (rs != null && rs.Read())
                {
                    String ksTitleInd = getStringValue(rs, "KS_TITLE_IND");
                    logger.Debug("getVehInfoWhenAdded --> (KS_TITLE_IND : " + ksTitleInd + " )");
                    resultSet.Add("KS_TITLE_IND", ksTitleInd);
                }


                

            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The wrapped message shows whichever statement text was set on the command, or
                // the plain query if the command was never created.
                throw new System.Exception("Exception while executing the query :: " + (commStmt != null ? commStmt.CommandText : GET_VEH_INFO_WHEN_ADDED));
            }
            finally
            {
                this.disConnect(rs, commStmt, connection);
            }        
            return resultSet;
        }

        /// <summary>
        /// Gets the previous supplement CMV fees.
        /// </summary>
        /// <param name="accountNo">The account no.</param>
        /// <param name="fleetNo">The fleet no.</param>
        /// <param name="flExpYear">The fl exp year.</param>
        /// <param name="flExpMonth">The fl exp month.</param>
        /// <param name="supNbr">The sup NBR.</param>
        /// <param name="vehId">The vehicle id.</param>
        /// <param name="baseJuris">The base juris.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override List<Double> getPreviousSupplementCMVFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr,
                int vehId, string baseJuris)          
        {
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader result = null;
            double count = 0;
            double count1 = 0;
            int paramNum = 7;
            List<Double> list = new List<Double>();
            
            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                commStmt.CommandText = GET_PREVIOUS_SUPP_CMV_FEES;
                commStmt.CommandType = System.Data.CommandType.Text;                

                var parameters = new System.Data.Common.DbParameter[paramNum];
                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }
                // index++ after each Value assignment moves to the next slot. The names must match
                // the @ placeholders in GET_PREVIOUS_SUPP_CMV_FEES, and BASEJURIS is the only one
                // used solely in the subquery.
                int index = 0;
                parameters[index].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[index++].Value = accountNo;

                parameters[index].ParameterName = getParameterString("FL_NBR");
                parameters[index++].Value = fleetNo;

                parameters[index].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[index++].Value = flExpYear;

                parameters[index].ParameterName = getParameterString("FL_EXP_MM");
                parameters[index++].Value = flExpMonth;

                parameters[index].ParameterName = getParameterString("SUP_NBR");
                parameters[index++].Value = supNbr;

                parameters[index].ParameterName = getParameterString("VEH_ID");
                parameters[index++].Value = vehId;

                parameters[index].ParameterName = getParameterString("BASEJURIS");
                parameters[index++].Value = baseJuris;

                commStmt.Parameters.AddRange(parameters);

                result = commStmt.ExecuteReader() ;

                // Only the first row is read. When a row exists the list holds two entries,
                // CMV_FEE then CLEAR_AIR_CR_M, and otherwise it is empty, so callers must check
                // Count before indexing.
                if (result != null && result.Read())
                {
                    count = getDoubleValue(result, "CMV_FEE");
                    count1 = getDoubleValue(result, "CLEAR_AIR_CR_M");
                    list.Add(count);
                    list.Add(count1);                    
                }
                logger.Debug("Query Result = " + count);
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + GET_PREVIOUS_SUPP_CMV_FEES);
            }
            finally
            {
                this.disConnect(result, commStmt, connection);
            }
            logger.Debug(GET_PREVIOUS_SUPP_CMV_FEES + " :: " + count);
            logger.Debug("EXIT");
            return list;
        }

        /// <summary>
        /// Gets the previous supplement CMV fees vin correction.
        /// </summary>
        /// <param name="accountNo">The account no.</param>
        /// <param name="fleetNo">The fleet no.</param>
        /// <param name="flExpYear">The fl exp year.</param>
        /// <param name="flExpMonth">The fl exp month.</param>
        /// <param name="supNbr">The sup NBR.</param>
        /// <param name="vehId">The vehicle id.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public override List<Double> getPreviousSupplementCMVFeesVINCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr,
                int vehId)
        {
            logger.Debug("ENTRY getPreviousSupplementCMVFeesVINCorrection");
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbCommand commStmt = null;
            System.Data.Common.DbDataReader result = null;
            double count = 0;
            double count1 = 0;
            int paramNum = 6;
            List<Double> list = new List<Double>();
            
            try
            {
                connection = this.getDatabaseConnectionSql();
                commStmt = connection.CreateCommand();
                // Takes the same first six parameters as getPreviousSupplementCMVFees but no base
                // jurisdiction. This query picks the source supplement by nonzero CMV fee or
                // credit rather than by a jurisdiction's IRP fee.
                commStmt.CommandText = GET_MAX_SUP_FEES_IN_CASE_OF_VIN_COORECTION_VEHICLE;
                commStmt.CommandType = System.Data.CommandType.Text;                

                var parameters = new System.Data.Common.DbParameter[paramNum];
                for (int i = 0; i < paramNum; i++)
                {
                    parameters[i] = commStmt.CreateParameter();
                }
                int index = 0;
                parameters[index].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[index++].Value = accountNo;

                parameters[index].ParameterName = getParameterString("FL_NBR");
                parameters[index++].Value = fleetNo;

                parameters[index].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[index++].Value = flExpYear;

                parameters[index].ParameterName = getParameterString("FL_EXP_MM");
                parameters[index++].Value = flExpMonth;

                parameters[index].ParameterName = getParameterString("SUP_NBR");
                parameters[index++].Value = supNbr;

                parameters[index].ParameterName = getParameterString("VEH_ID");
                parameters[index++].Value = vehId;

                commStmt.Parameters.AddRange(parameters);

                result = commStmt.ExecuteReader() ;

                // Same two-entry or empty result as the previous-supplement lookup. It reads only
                // CMV_FEE and CLEAR_AIR_CR_M from the first bv.* row and ignores the rest.
                if (result != null && result.Read())
                {
                    count = getDoubleValue(result, "CMV_FEE");
                    count1 = getDoubleValue(result, "CLEAR_AIR_CR_M");
                    list.Add(count);
                    list.Add(count1);                    
                }
                logger.Info("Query Result = " + count);
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + GET_MAX_SUP_FEES_IN_CASE_OF_VIN_COORECTION_VEHICLE);
            }
            finally
            {
                this.disConnect(result, commStmt, connection);
            }
            logger.Debug(GET_PREVIOUS_SUPP_CMV_FEES + " :: " + count);
            logger.Debug("EXIT getPreviousSupplementCMVFeesVINCorrection");
            return list;
        }
        

    }
}

/*
 * Reads vehicle, fleet and weight-group data for fee calculation from SQL Server through stored
 * procedures and parameterized text commands, writes computed vehicle fees, and copies stored fee
 * rows into correction tables for undo. Most readers choose between a regular procedure and an E_
 * variant when the fee computation type is AUDIT or ERROR_CORRECTION (ignoring case). The E_
 * variant takes a corUid input in front of the trailing OUT_SQLCODE output, so its parameter array
 * is one slot longer. getVehicles is the main entry: for each returned row it builds a new
 * VehicleBase and, depending on the supplement type, an old one from getOldVehicles_AMF,
 * getOldVehicles_ADX or a copy, and it hands fleet-transfer and renewal cases to getVehicles_FTF.
 * Every method obtains its own connection from getDatabaseConnectionSql and passes reader, command
 * and connection to disConnect in a finally block; the class keeps no state besides its static
 * logger and SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// IDCRSFeeDriverDaoSql, listed first, is the base class whose members the override methods
    /// replace, and MCSFeeDriverDAO is an interface. Helpers such as getDatabaseConnectionSql,
    /// getParameterString, CreateDBParameter, PopulateDBParameter, getIntValue, getStringValue,
    /// getVehicleCopy and disConnect are not defined here and come from that base. getFacPriceNV is
    /// the only public method added here without override.
    /// </summary>
    public class ABMCSFeeDriverDAOSql: IDCRSFeeDriverDaoSql, MCSFeeDriverDAO
    {
        /// <summary>
        /// One logger shared by all instances; methods log their inputs at debug level, and the
        /// catch blocks log failures at error or warn level before rethrowing.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ABMCSFeeDriverDAOSql));
        /// <summary>
        /// Fleet fee procedure names used by getFleetFee: the _E_CHC one for AUDIT or
        /// ERROR_CORRECTION with a change-of-carrier-type supplement, the _E one for any other
        /// AUDIT or ERROR_CORRECTION run, and GETFLEETFEE for every other fee computation type.
        /// </summary>
        private static string E_FLEET_FEE_INFO_CHC = "dbo.GETFLEETFEE_E_CHC";
        private static string E_FLEET_FEE_INFO = "dbo.GETFLEETFEE_E";
        private static string FLEET_FEE_INFO = "dbo.GETFLEETFEE";
        private static string NVFACPRICEQUERY = "SELECT TOP 1 FACTORY_M AS NV_FACTORY_PRICE FROM  dbo.MCS_IR_NEW_FACTORY_PRICE WHERE BODY_STYLE = @BODY_STYLE AND VEH_CCYY <= @VEH_CCYY AND AXLES = @AXLES ORDER BY VEH_CCYY DESC";


        /// <summary>
        /// Text INSERT for logVehicleSpecialFee. Its thirteen @ placeholders are filled by name,
        /// and that method creates an array of the same size, so adding a column means changing
        /// both. LAST_UPD_TS takes a value supplied by the application rather than a server-side
        /// timestamp.
        /// </summary>
        private static string INSERTVEHICLESPECIALFEE = @"INSERT INTO [dbo].MCS_IR_VEH_SPCL_FEES
                        (ACCOUNT_NBR,
                         FL_NBR,
                         FL_EXP_CCYY,
                         FL_EXP_MM,
                         SUP_NBR,
                         VEH_ID,
                         JUR,
                         FEE_TYPE,
                         IRP_FEE_M,
                         CREDIT_M,
                         EXCESS_CREDIT_M,
                         LAST_UPD_TS,
                         LAST_UPD_USERID)
            VALUES      (@carrAcctNum,
                         @fltNbr,
                         @fleetExpCCYY,
                         @fleetExpMM,
                         @supNbr,
                         @vehicleId,
                         @juris,
                         @feeType,
                         @fee_m,
                         @credit_m,
                         @excess_credit_m,
                         @v_current_timestamp,
                         @lastUpdtUserId);";

        /// <summary>
        /// INSERT ... SELECT run by transferBaseVehFeeForUndo. It copies one vehicle's rows for one
        /// correction from MCS_IR_COR_ORI_BASE_VEH_FEES into MCS_IR_COR_BASE_VEH_FEES, writing 0
        /// into every fee amount column and the original fee minus its credit into the matching
        /// credit column; WEIGHT_EXCESS_CREDIT_M and BASE_CNTY_REG_M also get 0. Example: BASE_M
        /// 120 with BASE_CREDIT_M 20 is written as BASE_M 0 and BASE_CREDIT_M 100. The select list
        /// is positional, so its 23 expressions must stay in the order of the 23 target columns.
        /// </summary>
        private static string EU_TRNASFER_BASE_VEHICLE_FEE =
            @"INSERT INTO dbo.[MCS_IR_COR_BASE_VEH_FEES]
                    ([ACCOUNT_NBR],
             [FL_NBR],
             [FL_EXP_CCYY],
             [FL_EXP_MM],
             [SUP_NBR],
             [VEH_ID],
             [COR_UID],
             [LAST_UPD_TS],
             [LAST_UPD_USERID],
             [OFFICE_ID],
             [BASE_M],
             [BASE_CREDIT_M],
             [WEIGHT_FEE_M],
             [WEIGHT_CREDIT_M],
             [AGE_FEE_M],
             [AGE_CREDIT_M],
             [LIGHT_VEH_FEE_M],
             [LIGHT_VEH_CREDIT_M],
             [WEIGHT_EXCESS_CREDIT_M],
             [BASE_CNTY_REG_M],
             [BASE_CNTY_REG_CREDIT_M],             
             [EQUAL_HWY_FEE_M],
             [EQUAL_HWY_FEE_CREDIT_M])
        ( SELECT [ACCOUNT_NBR],
        [FL_NBR],
        [FL_EXP_CCYY],
        [FL_EXP_MM],
        [SUP_NBR],
        [VEH_ID],
        [COR_UID],
        [LAST_UPD_TS],
        [LAST_UPD_USERID],
        [OFFICE_ID],
        0,
        [BASE_M] - [BASE_CREDIT_M],
        0,
        [WEIGHT_FEE_M] - [WEIGHT_CREDIT_M],
        0,
        [AGE_FEE_M] - [AGE_CREDIT_M],
        0,
        [LIGHT_VEH_FEE_M] - [LIGHT_VEH_CREDIT_M],
        0,0,
        [BASE_CNTY_REG_M] - [BASE_CNTY_REG_CREDIT_M],
        0,        
        [EQUAL_HWY_FEE_M] - [EQUAL_HWY_FEE_CREDIT_M]
        FROM [MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        private static string GET_VEH_INFO_WHEN_ADDED =
            @"SELECT VS.ACCOUNT_NBR,VS.FL_NBR, VS.FL_EXP_CCYY,VS.FL_EXP_MM,VS.SUP_NBR,VS.SRVC_TYPE_IND,VS.VEH_ID, VS.VEH_SUP_EFF_DT  FROM dbo.MCS_IR_VEH_SUP VS, dbo.MCS_IR_REG R WHERE
                        VS.REG_ID = R.REG_ID AND 
                        VS.ACCOUNT_NBR = @carrAcctNum AND
                        VS.FL_NBR          = @fleetNum AND
                        VS.FL_EXP_CCYY     = @fleetCCYY AND
                        VS.FL_EXP_MM       = @fleetMonth AND
                        VS.VEH_ID       = @vehId AND
                        VS.SUP_NBR         = (SELECT ISNULL(MAX(SUP_NBR), 0 )
                                                    FROM   dbo.MCS_IR_VEH_SUP
                                                    WHERE  ACCOUNT_NBR = @carrAcctNum
                                                    AND  FL_NBR = @fleetNum
                                                    AND  FL_EXP_CCYY = @fleetCCYY
                                                    AND  FL_EXP_MM   = @fleetMonth
                                                    AND  VEH_ID      =   @vehId
                                                    AND  SUP_NBR <   @suppNum
                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',
                                                        'AFT','AXT','AAC','AFL','VCT')
                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        private static string E_GET_VEH_INFO_WHEN_ADDED =
            @"SELECT VS.ACCOUNT_NBR,VS.FL_NBR, VS.FL_EXP_CCYY,VS.FL_EXP_MM,VS.SUP_NBR,VS.SRVC_TYPE_IND,VS.VEH_ID, VS.VEH_SUP_EFF_DT FROM dbo.MCS_IR_COR_VEH_SUP VS, dbo.MCS_IR_REG R WHERE
                        VS.REG_ID = R.REG_ID AND
                        VS.ACCOUNT_NBR = @carrAcctNum AND
                        VS.COR_UID			= @corUid AND
                        VS.FL_NBR          = @fleetNum AND
                        VS.FL_EXP_CCYY     = @fleetCCYY AND
                        VS.FL_EXP_MM       = @fleetMonth AND
                        VS.VEH_ID       = @vehId AND
                        VS.SUP_NBR         = (SELECT   ISNULL(MAX(SUP_NBR), 0 )
                                                    FROM   dbo.MCS_IR_COR_VEH_SUP
                                                    WHERE  ACCOUNT_NBR = @carrAcctNum
                        							AND COR_UID	= @corUid
                                                    AND  FL_NBR = @fleetNum
                                                    AND  FL_EXP_CCYY = @fleetCCYY
                                                    AND  FL_EXP_MM   = @fleetMonth
                                                    AND  VEH_ID      =   @vehId
                                                    AND  SUP_NBR <   @suppNum
                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',
                                                        'AFT','AXT','AAC','AFL','VCT')
                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        /// <summary>
        /// Procedure in the BasicDao.SCHEMA_TRANS schema that logVehicleErrorCorrectionAuditFee
        /// calls with 21 parameters, the last being OUT_SQLCODE.
        /// </summary>
        private static string E_INSERTVEHICLE_ERR_CORRECTION_FEE = BasicDao.SCHEMA_TRANS + ".INSERT_COR_VEH_FEE_E";

        /// <summary>
        /// INSERT ... SELECT run by transferVehFeeForUndo, copying one vehicle's per-jurisdiction
        /// rows from MCS_IR_COR_ORI_VEH_FEES to MCS_IR_COR_VEH_FEES in the BasicDao.SCHEMA_TRANS
        /// schema. IRP_FEE_M, EXCESS_CREDIT_M and TAX_FEE_M become 0, CREDIT_M becomes IRP_FEE_M
        /// minus CREDIT_M, TAX_CREDIT_M becomes TAX_FEE_M minus TAX_CREDIT_M, OFFICE_ID becomes the
        /// string '0', and the rest are copied as they are. Example: IRP_FEE_M 250 with CREDIT_M 50
        /// is written as IRP_FEE_M 0 and CREDIT_M 200.
        /// </summary>
        private static string EU_TRNASFER_VEHICLE_FEE =
            "INSERT INTO " +
            BasicDao.SCHEMA_TRANS +
            ".MCS_IR_COR_VEH_FEES (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID, EXCESS_CREDIT_M,TAX_FEE_M,TAX_CREDIT_M)( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0', 0,0,TAX_FEE_M-TAX_CREDIT_M FROM " +
            BasicDao.SCHEMA_TRANS +
            ".MCS_IR_COR_ORI_VEH_FEES WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";


        private static string GET_OLD_BILL_RECEIPT_DATE =
            @"SELECT TOP 1 S.ACCOUNT_NBR,
                                                           S.FL_NBR,
                                                           S.FL_EXP_CCYY,
                                                           S.FL_EXP_MM,
                                                           S.SUP_NBR,
                                                           VS.VEH_ID,
                                                           S.BILL_RECEIPT_DT
                                                    FROM   MCS_IR_SUP S,
                                                           MCS_IR_VEH_SUP VS
                                                    WHERE  S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                           AND S.FL_NBR = VS.FL_NBR
                                                           AND S.FL_EXP_MM = VS.FL_EXP_MM
                                                           AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                                           AND S.SUP_NBR = VS.SUP_NBR
                                                           AND S.ACCOUNT_NBR = @ACCOUNT_NBR
                                                           AND S.FL_NBR = @FL_NBR
                                                           AND S.FL_EXP_CCYY = @FL_EXP_CCYY
                                                           AND S.FL_EXP_MM = @FL_EXP_MM
                                                           AND VS.VEH_ID = @VEH_ID
                                                           AND S.SUP_NBR < @SUP_NBR
                                                           AND (S.SUP_TYPE_IND IN( 'AAC', 'AFL', 'AVE', 'AXV', 'VCV', 'CMB') 
                                                           OR (S.SUP_TYPE_IND = 'RWC' AND VS.SRVC_TYPE_IND IN('RWC','AVE','CVF'))) 
                                                    ORDER  BY SUP_NBR DESC";
        // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            // Loads the vehicles of one supplement and returns one VehicleFee per row; startIndex
            // and endIndex go to the procedure as parameters. Each VehicleFee gets a new base and,
            // for weight-change, change-of-carrier-type, amend and add-with-transfer supplements,
            // an old base as well. Fleet transfer and renewal with a filled-in old fleet are
            // handed to getVehicles_FTF instead. Rows with service type AFF are left out, and the
            // list is empty, not null, when nothing comes back.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase newVehFeeObj = null;
            VehicleBase oldVehFeeObj = null;

            // Overwritten on every row from SERVICE_TRANS_ID; only the add-with-transfer branch
            // uses it, to find the vehicle's record in the old fleet.
            int vehSrvcTransId = 0;
            int count = 0;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // The supplement type chooses both the procedure and which old-base branch runs for
            // each row. Later tests call Equals on it directly, so they compare case-sensitively
            // while the StringUtils tests ignore case.
            string supplementType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();
            string tempServiceType = null;

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + ")");

            try
            {
                // The connection and command are created before the procedure is chosen, so the
                // branches that hand over to getVehicles_FTF have created them too; the finally
                // block still passes them to disConnect after that early return, with a null
                // reader.
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;

                // AUDIT and ERROR_CORRECTION use the E_ procedures from WVMCSFeeDriverDaoSql,
                // which take corUid as an extra input, so their arrays hold 9 parameters against 8
                // for the regular ones. The same test is made again when slot 7 is filled, and the
                // two tests must agree, since the array length is fixed here.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // ADD_JURISDICTION and CHANGE_CARRIER_TYPE are matched ignoring case, while
                    // the fleet-transfer and renewal test that follows uses case-sensitive Equals,
                    // so a transfer code in a different case is read through the general
                    // procedure.
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        nbrOfParameters = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        cmd.CommandText = WVMCSFeeDriverDaoSql.E_ADJ_VEHICLE_INFO;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        nbrOfParameters = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        cmd.CommandText = WVMCSFeeDriverDaoSql.E_CHC_VEHICLE_INFO;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Hand-over happens only when the old fleet base exists and its fleet
                        // number, expiry month and expiry year are all non-zero; a transfer or
                        // renewal without that data is read through the general procedure like any
                        // other supplement. Returning here still runs the finally block below.
                        vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFeeList;
                    }
                    else
                    {
                        nbrOfParameters = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        cmd.CommandText = WVMCSFeeDriverDaoSql.E_VEHICLE_INFO;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        nbrOfParameters = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        cmd.CommandText = WVMCSFeeDriverDaoSql.ADJ_VEHICLE_INFO;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        nbrOfParameters = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        cmd.CommandText = WVMCSFeeDriverDaoSql.CHC_VEHICLE_INFO;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Same hand-over for the regular path. getVehicles_FTF chooses its E_
                        // procedure only for AUDIT, so an ERROR_CORRECTION transfer that reaches
                        // it from the branch above runs its regular procedure without corUid.
                        vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFeeList;
                    }
                    else
                    {
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        cmd.CommandText = WVMCSFeeDriverDaoSql.VEHICLE_INFO;
                        nbrOfParameters = 8;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                }
                // Parameters are created by the command itself, so they are the provider's
                // parameter type before names and values are set.
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                // Slots 0 to 6 carry the same seven inputs for every procedure chosen above, in
                // this order; names pass through getParameterString, and startIndex and endIndex
                // are sent as the ints given by the caller.
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("startIndex");
                dbparams[5].Value = startIndex;
                dbparams[6].ParameterName = getParameterString("endIndex");
                dbparams[6].Value = endIndex;

                // For the E_ procedures slot 7 is corUid and slot 8 the Int32 OUT_SQLCODE output;
                // for the regular ones slot 7 is the output.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[7].ParameterName = getParameterString("corUid");
                    dbparams[7].Value = query.getCorUid();
                    dbparams[8].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[8].Direction = ParameterDirection.Output;
                    dbparams[8].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[7].Direction = ParameterDirection.Output;
                    dbparams[7].DbType = DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }

                // Columns are read by name through GetOrdinal, so their order in the result does
                // not matter, but every name used below must exist or GetOrdinal throws
                // IndexOutOfRangeException. Direct GetString, GetDecimal and GetDateTime calls
                // throw on NULL, so those columns must be filled; the columns guarded with DBNull
                // checks fall back to "N", "" or DateTime.MinValue instead.
                rs = cmd.ExecuteReader();
                while (rs != null && rs.Read())
                {

                    // New VehicleFee and VehicleBase objects per row. oldVehFeeObj is declared
                    // outside the loop but is only attached inside the branches that assign it, so
                    // a vehicle outside those branches is never given an earlier row's old base.
                    vehFeeObj = new VehicleFee();
                    newVehFeeObj = new VehicleBase();

                    int recordsAffected = rs.RecordsAffected;
                    
                    // OriginalVehicleType keeps the raw BODY_STYLE_I value, and both it and
                    // WreckerFlag are set on the object before setVehicleType runs on it.
                    string bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    newVehFeeObj.OriginalVehicleType = bodyStyle;
                    newVehFeeObj.WreckerFlag = rs.GetString(rs.GetOrdinal("WRECKER_F"));
                    setVehicleType(newVehFeeObj, bodyStyle);

                    // Only body styles exactly "3S" or "5S" get a next fee calculation year from
                    // TRL_LST_FEE_CCYY, with "" when it is NULL; other styles leave it unset.
                    if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))
                    {
                        newVehFeeObj.setNextFeeCalcYear((rs["TRL_LST_FEE_CCYY"] == DBNull.Value) ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                    }
                    // A NULL special permit flag becomes "N"; the new sticker and luggage flags
                    // below follow the same rule, so each of the three always has a value.
                    string specialPermitFlag = (rs["SPL_PMT_F"] == DBNull.Value) ? "N" : rs["SPL_PMT_F"].ToString();
                    newVehFeeObj.SpecialPermitFlag = specialPermitFlag;

                    string newStickerFlag = (rs["NEW_STKR_F"] == DBNull.Value) ? "N" : rs["NEW_STKR_F"].ToString();
                    newVehFeeObj.NewStickerFlag = newStickerFlag;

                    string luggageRack = (rs["LUGGAGE_F"] == DBNull.Value) ? "N" : rs["LUGGAGE_F"].ToString();
                    newVehFeeObj.LuggageRack = luggageRack;

                    // getStringValue's result is trimmed and a null becomes "", so RegulationCode
                    // on the new base is never null.
                    string regulationCode = getStringValue(rs, "REGULATION_CODE");
                    newVehFeeObj.RegulationCode = regulationCode == null ? "" : regulationCode.Trim();

                    newVehFeeObj.setBackFeeWeight(getIntValue(rs, "BACK_WEIGHT_Q"));   // BACK_WEIGHT_Q  WHWEIB
                    newVehFeeObj.setBackFeeMonth(getIntValue(rs, "BACK_MONTH_Q"));    // BACK_MONTH_Q    WHWEIM
                    newVehFeeObj.setBackFeePenaltyDt(getDateTimeValue(rs, "BCK_FEE_PENALTY_DT"));   // BCK_FEE_PENALTY_DT WHBFDT
                    // The personalised plate number is read only for these seven supplement types,
                    // matched ignoring case; a NULL plate gives "", and other supplement types
                    // leave it unset.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        newVehFeeObj.setPersonalisedPlateNumber((rs["PLATE_NBR"] == DBNull.Value) ? "" : rs["PLATE_NBR"].ToString());
                    }


                    // ADM_F is read with GetString, so it must not be NULL; it is set again later
                    // from the same column with the same value.
                    newVehFeeObj.setAdmFlag(rs.GetString(rs.GetOrdinal("ADM_F")));
                    // A NULL trailer fee invoice date becomes DateTime.MinValue, which serves as
                    // the no-date value; DELETE_DT below gets the same treatment.
                    newVehFeeObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    // A NULL sticker year becomes "", while the county plate number and type that
                    // follow are read with GetString and must be present.
                    newVehFeeObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                    newVehFeeObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehFeeObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    // The credit month number and county weight go through getIntValue, and the
                    // two override flags through getStringValue, so these helpers decide what a
                    // NULL becomes for them.
                    newVehFeeObj.setCreditMmNumber(getIntValue(rs, "CREDIT_MM_NBR"));
                    newVehFeeObj.OverrideStickerFee = getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                    newVehFeeObj.OverrideTAFee = getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                    newVehFeeObj.setCountyWeight(getIntValue(rs, "CNTY_WGT"));
                    // VEH_ID is read as an int and kept as a string on the base; it is parsed back
                    // with Convert.ToInt32 for getPaymentType and for vehicleId, which cannot fail
                    // because the string was produced from an int.
                    string vehId = Convert.ToString(getIntValue(rs, "VEH_ID"));
                    newVehFeeObj.setVehicleId(vehId.Trim());
                    string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehFeeObj.setVin(vin.Trim());

                    List<String> paymentList = new List<String>();

                    paymentList = getPaymentType(query, Convert.ToInt32(vehId));
                    // PLATE_RETURNED_F set here with a NULL guard is overwritten a few lines later
                    // by a GetString read of the same column, which throws on NULL, so the column
                    // must be non-null for the row to load.
                    newVehFeeObj.setPlateReturnedFlag((rs["PLATE_RETURNED_F"] == DBNull.Value) ? "" : rs["PLATE_RETURNED_F"].ToString());
                    newVehFeeObj.setDeletionDate((rs["DELETE_DT"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["DELETE_DT"]));

                    int vehicleId = Convert.ToInt32(vehId);
                    // REG_ID and SEATS_Q come through getIntValue, and FACTORY_M through
                    // getDoubleValue.
                    int regId = getIntValue(rs, "REG_ID");
                    newVehFeeObj.setRegId(regId);
                    int seats = getIntValue(rs, "SEATS_Q");
                    newVehFeeObj.setSeats(seats);
                    newVehFeeObj.setFactoryPrice(getDoubleValue(rs, "FACTORY_M"));
                    DateTime purchaseDate = getDateTimeValue(rs, "PURCHASE_D");
                    newVehFeeObj.setPurchaseDate(purchaseDate);
                    // PURCH_M_USD and PURCH_M_CAD are read as decimal and narrowed to float, which
                    // keeps about seven significant digits. Example: 123456.78 is stored as
                    // 123456.78125, and 12345678.90 becomes 12345679.
                    decimal purchasePriceUsd = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));

                    newVehFeeObj.setPurchasePrice((float)purchasePriceUsd);
                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                    newVehFeeObj.setPurchasePriceCad((float)purchasePrice);
                    Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDate);
                    newVehFeeObj.setPurchasePriceCad((float)purchasePrice);

                    int grossWeight = getIntValue(rs, "GROSS_WEIGHT_Q");
                    newVehFeeObj.setGrossWeight(grossWeight);
                    int unladenWeightLbs = getIntValue(rs, "UNLADEN_WEIGHT_Q");
                    // The column value is passed to FeeUtil.convertKgToLb for the pound weight and
                    // stored unchanged as the kilogram weight, so UNLADEN_WEIGHT_Q must hold
                    // kilograms.
                    newVehFeeObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeightLbs));
                    newVehFeeObj.setUnladenWeightInKg(unladenWeightLbs);

                    string fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                    newVehFeeObj.setFuelType(fuelType);
                    // Model year and axle count come through getIntValue here; getVehicles_FTF
                    // reads the same columns with typed getters instead.
                    int modelYear = getIntValue(rs, "MODEL_CCYY");
                    newVehFeeObj.setModelYear(modelYear);
                    int axels = getIntValue(rs, "AXLES_Q");
                    newVehFeeObj.setAxels(axels);
                    // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle - begin
                    int combinedAxles = getIntValue(rs, "COMBINED_AXLES");
                    newVehFeeObj.setCombinedAxels(combinedAxles);
                    // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle - end
                    short wgtGrpNbrShort = getShortValue(rs, "WEIGHT_GROUP_NBR");
                    newVehFeeObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbrShort));
                    DateTime feeCompDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D is read with GetDateTime and must be non-null; it becomes the
                    // fee computation date and the start month of the month count below.
                    feeCompDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehFeeObj.setFeeComputationDate(feeCompDate);

                    // The second-half flag is always "N" for bases built here.
                    newVehFeeObj.setSecondHalfFlag("N");
                    // These flags are all read with GetString, so each column must be present and
                    // non-null or the whole call fails with the reader's exception.
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehFeeObj.setCalrarioFlag(calrarioFlag);
                    string colTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehFeeObj.setCalrarioTrailerFlag(colTrailerFlag);
                    string specialTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehFeeObj.setRalrorelSpecialTrackIndicator(specialTrackInd);
                    string colSpecialTruckInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehFeeObj.setCalrarioSpecialTrackIndicator(colSpecialTruckInd);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehFeeObj.setMcoFlag(mcoFlag);
                    string plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehFeeObj.setPlateReturnedFlag(plateReturnedFlag);
                    string cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehFeeObj.setCabCardFlag(cabCardFlag);
                    DateTime cabCardIssueDt = getDateTimeValue(rs, "CAB_CARD_ISSUE_DT");
                    newVehFeeObj.setCabCardIssueDt(cabCardIssueDt);
                    string admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehFeeObj.setAdmFlag(admFlag);

                    // The transfer-from fleet number is read as a short and kept as its decimal
                    // string, so 3 becomes "3".
                    string transferFromFleetNumber = Convert.ToString(getShortValue(rs, "XFR_FRM_FLT_NBR"));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNumber);
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);
                    // tempServiceType is the row's own service type, which can differ from the
                    // supplement type; the AFF check and the COMBINED test below both depend on
                    // it.
                    tempServiceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(tempServiceType);

                    // AFF rows are dropped after most of their columns are read and after
                    // getPaymentType has been called for them, but before the month count; nothing
                    // built for them reaches the list.
                    if (StringUtils.equalsIgnoreCase(tempServiceType, "AFF"))
                    {
                        continue;
                    }
                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    int totalMonth = 0;

                    // The month count runs from the effective month through the fleet expiry month
                    // inclusive, except for DELETE_VEHICLE, which leaves out the effective month.
                    // Example with expiry month 6 in the year after the effective year and
                    // effective month 11: 6 + 12 + 1 - 11 = 8 months, and a deletion gives 7. An
                    // effective date later than the expiry gives zero or a negative count, which
                    // is stored as it is.
                    if (vehFeeObj.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                    {
                        totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) - effMonth;
                    }
                    else
                    {
                        totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                    }
                    logger.Debug("feeCompdate : " + feeCompDate);
                    logger.Debug("effMonth : " + effMonth);
                    logger.Debug("effYear : " + effYear);
                    logger.Debug("totalMonth : " + totalMonth);
                    newVehFeeObj.setMonths(totalMonth);

                    // Read here and used only in the add-with-transfer branch to look up the
                    // old-fleet record.
                    vehSrvcTransId = getIntValue(rs, "SERVICE_TRANS_ID");
                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehFeeObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehFeeObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehFeeObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehFeeObj.setChangeOwnerFlag(changeOwnerFlag);
                    // The replate tag starts at "N" and is raised only by the test below.
                    string replateTag = "N";
                    string NewPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    newVehFeeObj.NewPlateF = NewPlateF;
                    string TearInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                    newVehFeeObj.TearInd = TearInd;

                    string LienHolder = getStringValue(rs, "LIEN_HOLDER");
                    newVehFeeObj.LienHolder = LienHolder;

                    string xferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    // The tag becomes "Y" only when NEW_PLATE_F is exactly "Y" and both the
                    // transfer plate number and the transfer plate type are non-blank after
                    // trimming. Example: NEW_PLATE_F "Y" with plate "ABC" and a type of spaces
                    // gives "N".
                    if (NewPlateF != null && NewPlateF.Equals("Y") && transferFromPlateNumber != null &&
                        transferFromPlateNumber.Trim().Length > 0 && xferPlateType != null && xferPlateType.Trim().Length > 0)
                    {
                        replateTag = "Y";
                    }
                    newVehFeeObj.setReplaceTag(replateTag);

                    // The penalty flag is always "N" on bases built here.
                    string penaltyFlag = "N";
                    newVehFeeObj.setPenaltyFlag(penaltyFlag);

                    //QC1789 - 2008/06/18 - Non-Use Fee
                    newVehFeeObj.NonUseF = getStringValue(rs, "NON_USE_F");

                    // For AUDIT and ERROR_CORRECTION, the fee list from getVehicleFeeList for this
                    // vehicle id is attached to the new base, one extra lookup per row.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        VehicleFeeList vehicleFeeList_temp = getVehicleFeeList(query, vehId);
                        logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehicleFeeList_temp);
                        newVehFeeObj.setVehicleFeeList(vehicleFeeList_temp);
                    }
                    // BASE_JUR_CREDIT_WAIVE_F is read with GetString and must be non-null.
                    newVehFeeObj.BaseJurCreditWaiveF = rs.GetString(rs.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    // The new base is attached before the old-base branches run, since the
                    // weight-change branch copies it and the amend and add-with-transfer branches
                    // take its month count.
                    vehFeeObj.setNewVehicleBase(newVehFeeObj);
                    logger.Debug("getVehicles NewVehBaseObj : " + newVehFeeObj);


                    //For WGT CHG or CHC, old base & new base are different, get newVehBase as usual
                    //but old base will have to set different values

                    if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        // The old base starts as getVehicleCopy of the new base; only its fee
                        // computation date, regulation code and when-added date are then set here.
                        // The fee computation date comes from getVehSupEffDtForWgtChange and the
                        // when-added date from getVehSupEffDtWhenAdded, both looked up by the
                        // row's vehicle id.
                        oldVehFeeObj = getVehicleCopy(newVehFeeObj);
                        DateTime vehSuppEffDtForWgtChange = getVehSupEffDtForWgtChange(query, vehId);
                        oldVehFeeObj.setFeeComputationDate(vehSuppEffDtForWgtChange);
                        oldVehFeeObj.RegulationCode = (regulationCode == null ? "" : regulationCode.Trim());
                        DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehId);
                        oldVehFeeObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                        vehFeeObj.setOldVehicleBase(oldVehFeeObj);
                        logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehFeeObj);
                    }

                    //For AME, Advance Tax has to be recalculated as tear is changed from Y 2 N, 
                    //but veh info for ADT return from DAO is with old value of tear
                    if (StringUtils.equalsIgnoreCaseOr(supplementType,SupplementServiceTypes.AMEND_VEHICLE,SupplementServiceTypes.AME) || supplementType.Equals(SupplementServiceTypes.COMBINED) && tempServiceType.Equals(SupplementServiceTypes.AMEND_VEHICLE))
                    {
                        // Reached for AMEND_VEHICLE or AME supplements (ignoring case), or for a
                        // COMBINED supplement whose row has service type AMEND_VEHICLE, because &&
                        // binds tighter than ||. The VehicleBase created first is replaced by the
                        // one getOldVehicles_AMF returns, and the new base's month count then
                        // overwrites the count that method computed.
                        oldVehFeeObj = new VehicleBase();
                        oldVehFeeObj = getOldVehicles_AMF(query, vehicleId);

                        int oldMonths = newVehFeeObj.getMonths();
                        oldVehFeeObj.setMonths(oldMonths);
                        DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehId);
                        oldVehFeeObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                        vehFeeObj.setOldVehicleBase(oldVehFeeObj);
                        logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehFeeObj);
                    }
                    if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {
                        // getOldVehicles_ADX finds the old-fleet record through the row's
                        // SERVICE_TRANS_ID and returns its own VehicleBase in place of the one
                        // just created. Its month count is replaced by the new base's.
                        oldVehFeeObj = new VehicleBase();
                        oldVehFeeObj = getOldVehicles_ADX(query, vehSrvcTransId);
                        int oldMonths = newVehFeeObj.getMonths();
                        oldVehFeeObj.setMonths(oldMonths);
                        // The fee computation date lookup uses the vehicle id read from the
                        // old-fleet record, not this row's VEH_ID, so the transferred vehicle's
                        // old-fleet effective date drives the old base.
                        string oldFltVehId = oldVehFeeObj.getVehicleId();
                        DateTime vehSuppEffDtForAddWithTransfer = getVehSupEffDtForAddWithTransfer(query, oldFltVehId);

                        oldVehFeeObj.setFeeComputationDate(vehSuppEffDtForAddWithTransfer);
                        vehFeeObj.setOldVehicleBase(oldVehFeeObj);
                        logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehFeeObj);
                    }
                    logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);
                    // Only rows that pass the AFF check are added, in the order the procedure
                    // returns them.
                    vehicleFeeList.Add(vehFeeObj);
                    count++;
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
                // Runs on every path, including the early returns and exceptions, so the reader,
                // command and connection of this method always reach disConnect.
                disConnect(rs, cmd, connection);
            }

            return vehicleFeeList;
        }

        /// <summary>
        /// Returns the factory price for a body style, model year and axle count from
        /// MCS_IR_NEW_FACTORY_PRICE, or 0 when no row matches. VEH_CCYY is sent as a string and
        /// AXLES as a short, so Convert.ToInt16 throws OverflowException for an axle count above
        /// 32767. A DbException is logged and rethrown; any other exception is logged and replaced
        /// by a new Exception whose message names the query.
        /// </summary>
        public double getFacPriceNV(String vehType, int modelYear, int axles)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            // Stays 0 when the query finds no row, so callers cannot tell a missing price from a
            // stored price of 0.
            double nv_fac_price = 0;
            logger.Debug("Query = " + NVFACPRICEQUERY);
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = NVFACPRICEQUERY;
                DbParameter[] dbparams = new DbParameter[3];

                for (int i = 0; i < dbparams.Length; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("BODY_STYLE");
                dbparams[0].Value = vehType;
                dbparams[1].ParameterName = getParameterString("VEH_CCYY");
                dbparams[1].Value = Convert.ToString(modelYear);
                dbparams[2].ParameterName = getParameterString("AXLES");
                dbparams[2].Value = Convert.ToInt16(axles);

                for (int i = 0; i < dbparams.Length; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    //USE NEW TABLE FOR WITCH THERE ARE NO GAS/NON-GAS DISTINCTION
                    nv_fac_price = Convert.ToDouble(rs["NV_FACTORY_PRICE"]);
                    logger.Debug("NV_FACTORY_PRICE =  " + nv_fac_price + " FROM  IRP_NEW_FACT_PRICE ");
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
                throw new Exception("Exception while executing the query :: "
                        + NVFACPRICEQUERY);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            logger.Debug("EXIT");
            return nv_fac_price;
        }


        // add for FTF bug
        public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            // Reads the vehicles of a fleet transfer or renewal, passing both the new fleet's
            // identifiers and the old fleet's number, supplement number, expiry month and expiry
            // year. Each row's new base is built much as in getVehicles; outside AUDIT each
            // vehicle also gets an old base copied from the new one but carrying the old fleet's
            // weight group. No rows are skipped here and the month count has no deletion case.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase newVehFeeObj = null;
            VehicleBase oldVehFeeObj = null;
            int vehSrvcTransId = 0;
            int count = 0;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            // query.getOldFleetBase() is used without a null test, so callers must supply it;
            // getVehicles only calls here after checking that it exists with a non-zero fleet
            // number, expiry month and expiry year.
            int oldFltfleetNbr = query.getOldFleetBase().getFleetNumber();
            int oldFltsuppNbr = query.getOldFleetBase().getSupplementNumber();
            int oldFltflteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int oldFltfleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
            string supplementType = query.getSupplementType();
            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY +
                                        " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr +
                                        " supplementType : " + supplementType + " xfrFrmFltNbr : " + oldFltfleetNbr + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                DbParameter[] dbparams = null;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                int nbrOfParameters = 0;
                // Only AUDIT selects the E_ procedure with corUid (13 parameters);
                // ERROR_CORRECTION and every other type use the regular one with 12, unlike the
                // other methods here that branch on the fee computation type and treat the two
                // alike.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    nbrOfParameters = 13;
                    cmd.CommandText = WVMCSFeeDriverDaoSql.E_FTF_VEHICLE_INFO;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                else
                {
                    nbrOfParameters = 12;
                    cmd.CommandText = WVMCSFeeDriverDaoSql.FTF_VEHICLE_INFO;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("startIndex");
                dbparams[5].Value = startIndex;
                dbparams[6].ParameterName = getParameterString("endIndex");
                dbparams[6].Value = endIndex;
                // Slots 7 to 10 carry the old fleet's number, supplement number, expiry month and
                // expiry year in that order; corUid, when present, and the output follow.
                dbparams[7].ParameterName = getParameterString("xfrFromfleetNum");
                dbparams[7].Value = oldFltfleetNbr;
                dbparams[8].ParameterName = getParameterString("xfrFromsupNum");
                dbparams[8].Value = oldFltsuppNbr;
                dbparams[9].ParameterName = getParameterString("xfrFromfleetMonth");
                dbparams[9].Value = oldFltfleetExpMM;
                dbparams[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                dbparams[10].Value = oldFltflteetExpCCYY;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    dbparams[11].ParameterName = getParameterString("corUid");
                    dbparams[11].Value = query.getCorUid();
                    dbparams[12].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[12].Direction = System.Data.ParameterDirection.Output;
                    dbparams[12].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[11].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[11].Direction = System.Data.ParameterDirection.Output;
                    dbparams[11].DbType = DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                    cmd.Parameters.Add(dbparams[i]);

                rs = cmd.ExecuteReader();
                while (rs != null && rs.Read())
                {

                    vehFeeObj = new VehicleFee();
                    newVehFeeObj = new VehicleBase();
                    // The sticker year goes on the new base; the old base copied from it below
                    // is given it too.
                    oldVehFeeObj = new VehicleBase();
                    //QC 5624 : Reff. QC5456
                    newVehFeeObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                    // County plate number and type are read with GetString and must be non-null;
                    // the credit month number goes through getShortValue here, where getVehicles
                    // uses getIntValue.
                    newVehFeeObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehFeeObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    newVehFeeObj.setCreditMmNumber(getShortValue(rs, "CREDIT_MM_NBR"));
                    newVehFeeObj.OverrideStickerFee = getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                    newVehFeeObj.OverrideTAFee = getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");

                    newVehFeeObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    oldVehFeeObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    // VEH_ID is read with GetInt32, so a NULL or non-int column throws before
                    // anything else of the row is used.
                    string vehId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehFeeObj.setVehicleId(vehId);
                    int vehicleId = Convert.ToInt32(vehId);

                    string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehFeeObj.setVin(vin);

                    string bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    newVehFeeObj.WreckerFlag = rs.GetString(rs.GetOrdinal("WRECKER_F"));
                    newVehFeeObj.OriginalVehicleType = bodyStyle;
                    setVehicleType(newVehFeeObj, bodyStyle);
                    // Numeric columns are read with typed getters here: GetInt16 for SEATS_Q,
                    // AXLES_Q and WEIGHT_GROUP_NBR, GetInt32 for the weights. These throw when a
                    // column is NULL or has a different SQL type, where getVehicles goes through
                    // helpers.
                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehFeeObj.setSeats(seats);
                    // FACTORY_M comes as decimal through getDecimalValue and is narrowed to float,
                    // while getVehicles reads it through getDoubleValue.
                    float factoryPrice = (float)getDecimalValue(rs, "FACTORY_M");
                    newVehFeeObj.setFactoryPrice(factoryPrice);
                    decimal purchasePriceUsd = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                    newVehFeeObj.setPurchasePrice((float)purchasePriceUsd);
                    DateTime purchaseDate = getDateTimeValue(rs, "PURCHASE_D");
                    newVehFeeObj.setPurchaseDate(purchaseDate);
                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                    Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDate);
                    newVehFeeObj.setPurchasePriceCad((float)purchasePrice);

                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehFeeObj.setGrossWeight(grossWeight);
                    // Treated as kilograms, as in getVehicles: converted for the pound weight and
                    // stored unchanged as the kilogram weight.
                    int unladenWeightLbs = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehFeeObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeightLbs));
                    newVehFeeObj.setUnladenWeightInKg(unladenWeightLbs);

                    string fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                    newVehFeeObj.setFuelType(fuelType);
                    // MODEL_CCYY is read as a string and parsed, so a non-numeric value throws
                    // FormatException.
                    int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                    newVehFeeObj.setModelYear(modelYear);
                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehFeeObj.setAxels(axels);
                    short wgtGrpNbrShort = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehFeeObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbrShort));
                    DateTime feeCompDate = DateTime.MinValue;
                    feeCompDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehFeeObj.setFeeComputationDate(feeCompDate);


                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    // Same inclusive count as getVehicles, with no deletion case: expiry month 6
                    // in the year after the effective year and effective month 11 give 8.
                    int totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                    newVehFeeObj.setMonths(totalMonth);
                    newVehFeeObj.setSecondHalfFlag("N");
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehFeeObj.setCalrarioFlag(calrarioFlag);
                    string colTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehFeeObj.setCalrarioTrailerFlag(colTrailerFlag);
                    string specialTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehFeeObj.setRalrorelSpecialTrackIndicator(specialTrackInd);
                    string colSpecialTruckInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehFeeObj.setCalrarioSpecialTrackIndicator(colSpecialTruckInd);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehFeeObj.setMcoFlag(mcoFlag);
                    string plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehFeeObj.setPlateReturnedFlag(plateReturnedFlag);
                    string cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehFeeObj.setCabCardFlag(cabCardFlag);
                    string admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehFeeObj.setAdmFlag(admFlag);

                    // The transfer-from fleet number must be a non-null smallint here, since it is
                    // read with GetInt16.
                    string transferFromFleetNumber = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNumber);
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);
                    string tempServiceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(tempServiceType);
                    // Read for the debug line; this method does no add-with-transfer lookup.
                    vehSrvcTransId = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));
                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehFeeObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehFeeObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehFeeObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehFeeObj.setChangeOwnerFlag(changeOwnerFlag);
                    string replateTag = "N";
                    string NewPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    newVehFeeObj.NewPlateF = NewPlateF;
                    string newStickerFlag = (rs["NEW_STKR_F"] == DBNull.Value) ? "N" : rs["NEW_STKR_F"].ToString();
                    newVehFeeObj.NewStickerFlag = newStickerFlag;
                    string xferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    // Same rule as getVehicles, except that the lengths are not trimmed, so a
                    // plate number or type of spaces counts as present.
                    if (NewPlateF != null && NewPlateF.Equals("Y") && transferFromPlateNumber != null &&
                        transferFromPlateNumber.Length > 0 && xferPlateType != null && xferPlateType.Length > 0)
                    {
                        replateTag = "Y";
                    }
                    newVehFeeObj.setReplaceTag(replateTag);

                    string penaltyFlag = "N";
                    newVehFeeObj.setPenaltyFlag(penaltyFlag);
                    // The waive flag, temporary authority flag and regulation code are set on the
                    // new base only; in the non-audit path the copy below carries them to the old
                    // base as getVehicleCopy does.
                    newVehFeeObj.BaseJurCreditWaiveF = rs.GetString(rs.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    newVehFeeObj.TearInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                    string regulationCode = getStringValue(rs, "REGULATION_CODE");
                    newVehFeeObj.RegulationCode = regulationCode == null ? "" : regulationCode.Trim();
                    // The new base is attached before the old-base copy is made from it.
                    vehFeeObj.setNewVehicleBase(newVehFeeObj);
                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehId + " VIN_I : " + vin +
                                                " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + seats +
                                                " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePriceUsd +
                                                " PURCHASE_D : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight +
                                                " VEH_SUPP_EFF_D : " + feeCompDate + " UNLADEN_WIGHT_Q : " + unladenWeightLbs +
                                                " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYear +
                                                " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " + wgtGrpNbrShort +
                                                " CALRARIO_F : " + calrarioFlag +
                                                " CALRARIO_TRL_F : " + colTrailerFlag +
                                                " RALROREL_SPECIAL_TRK_I : " + specialTrackInd +
                                                " MCO_F : " + mcoFlag +
                                                " PLATE_RETURNED_F : " + plateReturnedFlag +
                                                " XFR_FRM_FLT_NBR : " + transferFromFleetNumber +
                                                " XFR_PLATE_NBR : " + transferFromPlateNumber +
                                                " SERVICE_TYPE_I : " + tempServiceType + " SERVICE_TRANS_ID : " + vehSrvcTransId +
                                                " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag +
                                                " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag +
                                                " NEW_PLATE_F : " + NewPlateF + " XFR_PLATE_TYPE : " + xferPlateType + ")");


                    //getOldWgtGrpNbr might not return the right value for FTF
                    //getOldWgtGrpNbr uses the current fleet info in WGT regulation, and subtract from it the vehicle weight
                    //to determine the weight group, for FTF the weight group has to be obtained from the fee period before
                    //for example:
                    //For new Wgt Grp for Feb 2013, if FTF happened in April, you can't get it from the weight group table 
                    //use the fleet weight table anymore
                    //Vehicle weight: 69320
                    //
                    //Feb 2013, WGT GRP 40
                    //JAN 2015  WGT_GRP 0 ==> 80001 to 84000
                    //FTF DATE - APRIL 15
                    //SO NEW WGT GRP 40
                    //
                    //getOldWgtGrpNbr uses the current values in WGT GRP regulation for totalWeight-vehicleWeight
                    //if FTF and back fee come in the same day, that would get the wrong weight group
                    //Need to use getOldWgtGrpNbr for other services since 1) Fleet transfer can't be the only service
                    //                                                     2) Fleet transfers's Old Weight group info is not
                    //                                                        stored in Vehicle/Back Fee Regulation
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                    {
                        // Built only outside AUDIT; in AUDIT the VehicleFee gets no old base from
                        // this method and the VehicleBase allocated at the top of the loop is
                        // dropped. The copy's weight group comes from getOldWgtGrpNbr, called with
                        // the carrier account, the old fleet's number, expiry month, expiry year
                        // and supplement number, the vehicle id and the query.
                        oldVehFeeObj = getVehicleCopy(newVehFeeObj);
                        oldVehFeeObj.setStickerCCYY(newVehFeeObj.getStickerCCYY());

                        //2013 - If AUDIT need to use E_WGT tables - QC9592
                        int oldWtGrpNbrInt = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(),
                                         query.getOldFleetBase().getFleetExpiryMonth(), query.getOldFleetBase().getFleetExpiryYear(),
                                         query.getOldFleetBase().getSupplementNumber(), vehicleId, query);
                        oldVehFeeObj.setWeightGroupNumber(oldWtGrpNbrInt);
                        oldVehFeeObj.RegulationCode = (regulationCode == null ? "" : regulationCode.Trim());
                        vehFeeObj.setOldVehicleBase(oldVehFeeObj);
                    }

                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());
                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    vehicleFeeList.Add(vehFeeObj);
                    count++;
                }
                // A zero count is only logged; the caller gets an empty list.
                if (count == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }
                logger.Debug("vehicleList<><><><>:" + vehicleFeeList);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + WVMCSFeeDriverDaoSql.VEHICLE_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }

            return vehicleFeeList;
        }

        /// <summary>
        /// Builds the old-fleet VehicleBase for an add-with-transfer vehicle from a procedure that
        /// returns up to four result sets, read in order: the service record, the vehicle record,
        /// then sticker, weight-group and price data from the third set or, when the third is
        /// empty, from the fourth. The base is created after the call, so the caller always gets a
        /// non-null object, with default values for anything no row supplied.
        /// </summary>
        public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");
            VehicleBase oldFltVehFeeObj = null;
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            DbParameter[] dbparams = null;
            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr + " fleetNbr : " +
                                                      fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                                                      fleetExpMM + " supplementNbr : " + supplementNbr + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                int nbrOfParameters = 0;
                // AUDIT and ERROR_CORRECTION use E_ADX_OLD_VEHICLE_INFO with corUid in slot 6 and
                // the output in slot 7; otherwise slot 6 is the output and the array holds 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 8;
                    cmd.CommandText = WVMCSFeeDriverDaoSql.E_ADX_OLD_VEHICLE_INFO;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                else
                {
                    nbrOfParameters = 7;
                    cmd.CommandText = WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("srvcTransId");
                // The service transaction id, rather than a vehicle id, selects the record, since
                // the vehicle's id in the old fleet is only learned from the first result set.
                dbparams[5].Value = srvcTransId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[6].ParameterName = getParameterString("corUid");
                    dbparams[6].Value = query.getCorUid();
                    dbparams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[7].Direction = System.Data.ParameterDirection.Output;
                    dbparams[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                    dbparams[6].DbType = System.Data.DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }

                rs = cmd.ExecuteReader();
                oldFltVehFeeObj = new VehicleBase();
                // First result set: the service record. With several rows, each overwrites the
                // same fields and the last row wins; its VEH_ID becomes the old vehicle id that
                // getVehicles uses for its effective-date lookup.
                while (rs != null && rs.Read())
                {
                    int dbVehId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                    string vehId = Convert.ToString(dbVehId);
                    oldFltVehFeeObj.setVehicleId(vehId);
                    string tempServiceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    oldFltVehFeeObj.setSecondHalfFlag("N");
                    oldFltVehFeeObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    // The fee computation date and month count set from this row are both replaced
                    // by getVehicles for the add-with-transfer case.
                    DateTime feeCompDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldFltVehFeeObj.setFeeComputationDate(feeCompDate);
                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    // Counted against the new fleet's expiry from the query: expiry month 6 in the
                    // year after the effective year with effective month 11 gives 8.
                    int months = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                    oldFltVehFeeObj.setMonths(months);
                    string admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldFltVehFeeObj.setAdmFlag(admFlag);
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldFltVehFeeObj.setCalrarioFlag(calrarioFlag);
                    string colTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldFltVehFeeObj.setCalrarioTrailerFlag(colTrailerFlag);
                    string specialTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldFltVehFeeObj.setRalrorelSpecialTrackIndicator(specialTrackInd);
                    string colSpecialTruckInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldFltVehFeeObj.setCalrarioSpecialTrackIndicator(colSpecialTruckInd);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldFltVehFeeObj.setMcoFlag(mcoFlag);
                    string plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldFltVehFeeObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime vehSuppEffDtWhenAdded = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));

                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldFltVehFeeObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldFltVehFeeObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldFltVehFeeObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldFltVehFeeObj.setChangeOwnerFlag(changeOwnerFlag);
                    string replateTag = "N";
                    string NewPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    // Same replate rule as the other readers, with untrimmed lengths, so values of
                    // spaces count as present.
                    string xferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    if (NewPlateF != null && NewPlateF.Equals("Y") && transferFromPlateNumber != null &&
                        transferFromPlateNumber.Length > 0 && xferPlateType != null && xferPlateType.Length > 0)
                    {
                        replateTag = "Y";
                    }
                    oldFltVehFeeObj.setReplaceTag(replateTag);

                    string penaltyFlag = "N";
                    oldFltVehFeeObj.setPenaltyFlag(penaltyFlag);
                    oldFltVehFeeObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));
                    string regulationCode = getStringValue(rs, "REGULATION_CODE");
                    oldFltVehFeeObj.RegulationCode = regulationCode == null ? "" : regulationCode.Trim();
                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + tempServiceType + " VEH_SUPP_EFF_D : "
                            + " CALRARIO_F : "
                            + calrarioFlag + " CALRARIO_TRL_F : " + colTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + specialTrackInd +
                            " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag
                            + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                            + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + NewPlateF + " XFR_PLATE_TYPE : " + xferPlateType +
                            " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }
                int count = 0;
                // Second result set: the vehicle record. NextResult returns false when the
                // procedure produced no further set, and these fields then keep their defaults.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        //vehicle table
                        int dbVehicleId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldFltVehFeeObj.setVin(vin);
                        // Treated as kilograms: converted for the pound weight and stored
                        // unchanged as the kilogram weight.
                        int unladenWeightLbs = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldFltVehFeeObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeightLbs));
                        oldFltVehFeeObj.setUnladenWeightInKg(unladenWeightLbs);
                        string fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                        oldFltVehFeeObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldFltVehFeeObj.setModelYear(modelYear);
                        // AXLES_Q and SEATS_Q go through Convert.ToInt32 on the indexer, so any
                        // numeric SQL type works, but a NULL throws InvalidCastException.
                        int axels = Convert.ToInt32(rs["AXLES_Q"]);
                        oldFltVehFeeObj.setAxels(axels);
                        string bodyStyle = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_I")));
                        oldFltVehFeeObj.OriginalVehicleType = bodyStyle;
                        oldFltVehFeeObj.WreckerFlag = rs.GetString(rs.GetOrdinal("WRECKER_F"));
                        setVehicleType(oldFltVehFeeObj, bodyStyle);
                        int seats = Convert.ToInt32(rs["SEATS_Q"]);
                        oldFltVehFeeObj.setSeats(seats);
                        // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle - begin
                        int combinedAxles = Convert.ToInt32(rs["COMBINED_AXLES_Q"]);
                        oldFltVehFeeObj.setCombinedAxels(combinedAxles);
                        // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle - end
                        count++;
                    }
                }
                // Records whether the third result set had any row; it decides whether the fourth
                // set is read at all.
                bool isAmfUsed = false;

                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        isAmfUsed = true;
                        // Third result set: sticker year, weight group, prices, flags and gross
                        // weight from the first of the two sources; several rows overwrite one
                        // another.
                        oldFltVehFeeObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                        decimal vehicleId1 = (decimal)rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        decimal oldFltWgtGrpNbrDec = (decimal)rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldFltVehFeeObj.setWeightGroupNumber(Convert.ToInt32(oldFltWgtGrpNbrDec));
                        decimal oldFltFctryPrice = getDecimalValue(rs, "FACTORY_M");
                        oldFltVehFeeObj.setFactoryPrice((double)oldFltFctryPrice);
                        decimal oldFltPurchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                        oldFltVehFeeObj.setPurchasePrice((float)oldFltPurchasePrice);

                        // SPL_PMT_F is tested for DBNull through the indexer before GetString
                        // reads it, so a NULL becomes "N".
                        string specialPermitFlag = (rs["SPL_PMT_F"] == DBNull.Value) ? "N" : rs.GetString(rs.GetOrdinal("SPL_PMT_F"));
                        oldFltVehFeeObj.SpecialPermitFlag = specialPermitFlag;
                        string newStickerFlag = (rs["NEW_STKR_F"] == DBNull.Value) ? "N" : rs["NEW_STKR_F"].ToString();
                        oldFltVehFeeObj.NewStickerFlag = newStickerFlag;
                        DateTime oldFltPurchaseDate = getDateTimeValue(rs, "PURCHASE_D");
                        // .Date drops the time of day from the purchase date, where getVehicles
                        // stores it as read.
                        oldFltVehFeeObj.setPurchaseDate(oldFltPurchaseDate.Date);
                        decimal oldFltPurchasePrice1 = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                        Query toFetchCAD = new Query();
                        toFetchCAD.setInvoiceDate(oldFltPurchaseDate);
                        oldFltVehFeeObj.setPurchasePriceCad((float)oldFltPurchasePrice1);
                        int oldFltGrossWeight = getIntValue(rs, "GROSS_WEIGHT_Q");
                        oldFltVehFeeObj.setGrossWeight(oldFltGrossWeight);
                        // Only this third-set branch sets BaseJurCreditWaiveF; when the fourth set
                        // is used, the flag keeps its default.
                        oldFltVehFeeObj.BaseJurCreditWaiveF = rs.GetString(rs.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehicleId1 +
                                                  " FACTORY_M : " + oldFltFctryPrice + " PURCHASE_M : " + oldFltPurchasePrice +
                                                  " PURCHASE_D  : " + oldFltPurchaseDate + " GROSS_WEIGHT_Q : " + oldFltGrossWeight + ")");

                    }
                }
                // The fourth set supplies the same fields from a second source and is read only
                // when the third was empty; if the third had rows, any fourth set is left unread.
                if (!isAmfUsed)
                { // from MCSV1
                    if (rs.NextResult())
                    {
                        while (rs != null && rs.Read())
                        {
                            oldFltVehFeeObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());

                            int vehicleId2 = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                            short oldFltWgtGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                            oldFltVehFeeObj.setWeightGroupNumber(Convert.ToInt32(oldFltWgtGrpNbr));

                            decimal oldFltFctryPrice = getDecimalValue(rs, "FACTORY_M");
                            oldFltVehFeeObj.setFactoryPrice((double)oldFltFctryPrice);
                            decimal oldFltPurchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                            oldFltVehFeeObj.setPurchasePrice((float)oldFltPurchasePrice);

                            string specialPermitFlag = (rs["SPL_PMT_F"] == DBNull.Value) ? "N" : rs.GetString(rs.GetOrdinal("SPL_PMT_F"));
                            oldFltVehFeeObj.SpecialPermitFlag = specialPermitFlag;
                            string newStickerFlag = (rs["NEW_STKR_F"] == DBNull.Value) ? "N" : rs["NEW_STKR_F"].ToString();
                            oldFltVehFeeObj.NewStickerFlag = newStickerFlag;
                            DateTime oldFltPurchaseDate = getDateTimeValue(rs, "PURCHASE_D");
                            oldFltVehFeeObj.setPurchaseDate(oldFltPurchaseDate.Date);
                            decimal oldFltPurchasePrice1 = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                            Query toFetchCAD = new Query();
                            toFetchCAD.setInvoiceDate(oldFltPurchaseDate);
                            oldFltVehFeeObj.setPurchasePriceCad((float)oldFltPurchasePrice1);
                            // Gross weight is read with GetInt32 in this branch, so it must be a
                            // non-null int, where the third-set branch uses getIntValue.
                            int oldFltGrossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                            oldFltVehFeeObj.setGrossWeight(oldFltGrossWeight);
                            logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehicleId2 +
                                                      " FACTORY_M : " + oldFltFctryPrice + " PURCHASE_M : " + oldFltPurchasePrice +
                                                      " PURCHASE_D  : " + oldFltPurchaseDate + " GROSS_WEIGHT_Q : " + oldFltGrossWeight + ")");
                        }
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
                throw new Exception("Exception while executing the query :: "
                        + WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return oldFltVehFeeObj;
        }

        /// <summary>
        /// Builds the old VehicleBase for an amend from three result sets read in order: the
        /// service record, the vehicle record, and the history record with sticker year, effective
        /// date, prices and weights. The vehicle id comes from the argument, not the rows, and the
        /// returned object is never null, even when every set is empty.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");
            VehicleFee oldFltVehFeeObj = null;
            VehicleBase oldVehBaseObj = null;
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr +
                                                " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM +
                                                " supplementNbr : " + supplementNbr + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                DbParameter[] dbparams = null;
                cmd.CommandType = CommandType.StoredProcedure;

                int nbrOfParameters = 0;
                // For AUDIT and ERROR_CORRECTION, an EOD level of "vehicle" (ignoring case)
                // selects E_AMF_OLD_VEHICLE_INFO and any other level selects
                // E_AMF_OLD_VEHICLE_INFO_AUDIT; both take corUid, so the array holds 8 against 7
                // for the regular procedure.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 8;
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), "vehicle"))
                    {
                        cmd.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        cmd.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    dbparams = new DbParameter[nbrOfParameters];
                }
                else
                {
                    nbrOfParameters = 7;
                    cmd.CommandText = WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("vehId");
                // The vehicle id goes in slot 5, ahead of corUid and the output.
                dbparams[5].Value = vehId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[6].ParameterName = getParameterString("corUid");
                    dbparams[6].Value = query.getCorUid();
                    dbparams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[7].Direction = System.Data.ParameterDirection.Output;
                    dbparams[7].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                    dbparams[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }

                rs = cmd.ExecuteReader();
                oldFltVehFeeObj = new VehicleFee();
                oldVehBaseObj = new VehicleBase();
                // First result set: service record; with several rows the last one wins.
                while (rs != null && rs.Read())
                {
                    string vehicleId1 = Convert.ToString(vehId);
                    oldVehBaseObj.setVehicleId(vehicleId1);
                    string tempServiceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    oldFltVehFeeObj.setServiceType(tempServiceType);
                    // A NULL trailer fee invoice date becomes DateTime.MinValue, the no-date value
                    // used elsewhere in this class.
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value) ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(calrarioFlag);
                    string colTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(colTrailerFlag);
                    string admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(admFlag);
                    string specialTrackInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(specialTrackInd);
                    string colSpecialTruckInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(colSpecialTruckInd);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(mcoFlag);
                    string plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime vehSuppEffDtWhenAdded = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));
                    oldVehBaseObj.setSecondHalfFlag("N");

                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    string replateTag = "N";
                    string NewPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    string xferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    // Same replate rule as getOldVehicles_ADX, with untrimmed lengths.
                    if (NewPlateF != null && NewPlateF.Equals("Y") && transferFromPlateNumber != null &&
                        transferFromPlateNumber.Length > 0 && xferPlateType != null && xferPlateType.Length > 0)
                    {
                        replateTag = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replateTag);

                    string penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);

                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));
                    string regulationCode = getStringValue(rs, "REGULATION_CODE");
                    oldVehBaseObj.RegulationCode = regulationCode == null ? "" : regulationCode.Trim();

                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + tempServiceType + " VEH_SUPP_EFF_D : "
                            + " CALRARIO_F : "
                            + calrarioFlag + " CALRARIO_TRL_F : " + colTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + specialTrackInd +
                            " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag
                            + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                            + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + NewPlateF + " XFR_PLATE_TYPE : " + xferPlateType +
                            " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");

                }

                int count = 0;
                // Second result set: the vehicle record. AXLES_Q, SEATS_Q and COMBINED_AXLES_Q are
                // read with GetInt16 here, so they must be non-null smallints.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        //vehicle table
                        string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vin);
                        // Treated as kilograms: converted for the pound weight and stored
                        // unchanged as the kilogram weight.
                        int unladenWeightLbs = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeightLbs));
                        oldVehBaseObj.setUnladenWeightInKg(unladenWeightLbs);
                        string fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                        oldVehBaseObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldVehBaseObj.setModelYear(modelYear);
                        int axels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("AXLES_Q")));
                        oldVehBaseObj.setAxels(axels);
                        string bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                        oldVehBaseObj.WreckerFlag = rs.GetString(rs.GetOrdinal("WRECKER_F"));
                        oldVehBaseObj.OriginalVehicleType = bodyStyle;
                        setVehicleType(oldVehBaseObj, bodyStyle);
                        int seats = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("SEATS_Q")));
                        oldVehBaseObj.setSeats(seats);
                        // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle - begin
                        int combinedAxles = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehBaseObj.setCombinedAxels(combinedAxles);
                        // WV-ABM Z41 Item #2 - Weight Change For Apportion Vehicle - end
                        count++;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " +
                               vehId +
                               " VIN_I : " + vin + " UNLADEN_WIGHT_Q : " + unladenWeightLbs +
                               " FUEL_TYPE_IND : " + fuelType +
                               " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + seats + "COMBINED_AXLES_Q :" + combinedAxles + ")");
                    }
                }
                if (rs.NextResult()) //for getting from MCS V2 history tables
                {
                    while (rs != null && rs.Read())
                    {
                        //sticker
                        oldVehBaseObj.setStickerCCYY((rs["STKR_CCYY"] == DBNull.Value) ? "" : rs["STKR_CCYY"].ToString());
                        DateTime oldFltPurchaseDate = DateTime.MinValue;
                        // The value read into oldFltPurchaseDate is VEH_SUPP_EFF_D, the history
                        // row's effective date; it becomes the fee computation date and the start
                        // of the month count, which getVehicles then replaces with the new base's
                        // count.
                        oldFltPurchaseDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));

                        oldVehBaseObj.setFeeComputationDate(oldFltPurchaseDate);

                        int effMonth = oldFltPurchaseDate.Month;
                        int effYear = oldFltPurchaseDate.Year;
                        // Example: expiry month 6 in the year after the effective year and
                        // effective month 11 give 6 + 12 + 1 - 11 = 8.
                        int months = fleetExpMM +
                                ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                        oldVehBaseObj.setMonths(months);

                        float oldFltFctryPrice = (float)getDecimalValue(rs, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice(oldFltFctryPrice);
                        decimal purchasePriceUsd = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePriceUsd);
                        DateTime oldPurchaseDate = getDateTimeValue(rs, "PURCHASE_D");
                        oldVehBaseObj.setPurchaseDate(oldPurchaseDate);
                        decimal oldPurchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                        Query toFetchCAD = new Query();
                        toFetchCAD.setInvoiceDate(oldPurchaseDate);

                        // SPL_PMT_F is tested for DBNull first, so a NULL becomes "N" while a
                        // value is read with GetString.
                        string specialPermitFlag = (rs["SPL_PMT_F"] == DBNull.Value) ? "N" : rs.GetString(rs.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = specialPermitFlag;
                        oldVehBaseObj.setPurchasePriceCad((float)oldPurchasePrice);
                        int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehBaseObj.setGrossWeight(grossWeight);
                        short wgtGrpNbrShort = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbrShort));
                        // The body style here comes from BODY_STYLE_IND in the history set, not
                        // BODY_STYLE_I from the vehicle set; only exactly "3S" or "5S" gets a next
                        // fee calculation year.
                        string bodyStyleInd = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_IND")));
                        if (bodyStyleInd.Equals("3S") || bodyStyleInd.Equals("5S"))
                        {
                            oldVehBaseObj.setNextFeeCalcYear((rs["TRL_LST_FEE_CCYY"] == DBNull.Value) ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                        }
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + oldFltFctryPrice +
                                                    " PURCHASE_M : " + purchasePriceUsd +
                                                    " PURCHASE_D  : " + oldPurchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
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
                throw new Exception("Exception while executing the query :: "
                        + WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return oldVehBaseObj;
        }

        /// <summary>
        /// Writes one computed fee row for a jurisdiction through the INSERTVEHICLEFEE procedure,
        /// passing the record's vehicle ids as one '|'-separated string from getListAsString. It
        /// returns ExecuteNonQuery's count, which for a stored procedure is whatever the server
        /// reports and is -1 when the procedure suppresses row counts. The last-update user id is
        /// always "FeeCalc".
        /// </summary>
        public override int logVehicleFee(VehicleFeeRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRecord --> " + record);
            Query query = record.getQuery();
            int returnResult = 0;
            DbConnection connection = null;
            DbCommand cmd = null;
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = MCSFeeDriverDAOSql.INSERTVEHICLEFEE;
                // The array is sized to 16 and filled in order through index++, so adding a
                // parameter means raising this count too; the fill order is the order the
                // parameters are added to the command.
                DbParameter[] dbparams = CreateDBParameter(cmd, 16);

                int index = 0;
                PopulateDBParameter(dbparams[index++], "qid", query.getQueryId());
                PopulateDBParameter(dbparams[index++], "carrAcctNum",
                            query.getCarrierAccountNumber());
                // Fleet number, expiry year, expiry month and supplement number are narrowed with
                // Convert.ToInt16, which throws OverflowException above 32767; the carrier account
                // stays an int.
                PopulateDBParameter(dbparams[index++], "fltNbr",
                            Convert.ToInt16(query.getFleetNumber()));
                PopulateDBParameter(dbparams[index++], "fleetExpCCYY",
                            Convert.ToInt16(query.getRegYear()));
                PopulateDBParameter(dbparams[index++], "fleetExpMM",
                            Convert.ToInt16(query.getRegMonth()));
                PopulateDBParameter(dbparams[index++], "supNbr",
                            Convert.ToInt16(query.getSupplementNumber()));
                PopulateDBParameter(dbparams[index++], "in_vinlist",
                              getListAsString(record.getVehicleIds(), '|'));

                PopulateDBParameter(dbparams[index++], "juris",
                             record.getJurisdiction());

                // Every amount is converted to decimal; the EV tax fee and tax credit are sent in
                // their own parameters next to fee_m and credit_m, which are passed as the record
                // holds them.
                PopulateDBParameter(dbparams[index++], "fee_m",
                             Convert.ToDecimal(record.getFeeAmount()));

                PopulateDBParameter(dbparams[index++], "vech_full_m",
                             Convert.ToDecimal(record.getVehFullAmount()));

                PopulateDBParameter(dbparams[index++], "credit_m",
                             Convert.ToDecimal(record.getCreditAmount()));

                PopulateDBParameter(dbparams[index++], "credit_excess_m",
                              Convert.ToDecimal(record.getCreditExcessAmount()));

                PopulateDBParameter(dbparams[index++], "tax_fee_m",
                              Convert.ToDecimal(record.getEVTaxFee()));

                PopulateDBParameter(dbparams[index++], "tax_credit_m",
                              Convert.ToDecimal(record.getEVTaxCredit()));

                PopulateDBParameter(dbparams[index++], "lastUpdtUserId",
                        "FeeCalc");
                // The Int32 OUT_SQLCODE output closes the list as the sixteenth parameter.
                PopulateDBParameterForOutput(dbparams[index++], "OUT_SQLCODE",
                        DbType.Int32);


                cmd.Parameters.AddRange(dbparams);
                returnResult = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + returnResult);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.INSERTVEHICLEFEE);
            }
            finally
            {
                disConnect(null, cmd, connection);

            }

            logger.Debug(MCSFeeDriverDAOSql.INSERTVEHICLEFEE + " :: " + returnResult);
            logger.Debug("EXIT");
            return returnResult;
        }

        /// <summary>
        /// Inserts one special-fee row for a vehicle, jurisdiction and fee type with a
        /// parameterized INSERT; the amounts are passed as double and the fleet fields as int,
        /// without the Int16 narrowing logVehicleFee applies. It returns the affected-row count,
        /// normally 1. The debug line logs every argument except excessCreditM.
        /// </summary>
        public override int logVehicleSpecialFee(
               Query query,
               int vehicleId,
               string jur,
               string feeType,
               double feeM,
               double creditM,
               double excessCreditM)
        {
            logger.Debug("Entering logVehicleSpecialFee()");
            logger.Debug(string.Format(
                        "Account No.: {0}, "
                        + "Fleet No.: {1}, "
                        + "Reg Year: {2}, " + "Reg Month: {3}, "
                        + "Supp No.: {4}, " + "Vehicle Id: {5}, "
                        + "Jur: {6}, " + "Fee Type: {7}, "
                        + "Fee M: {8}, " + "Credit M: {9}",
                        query.getCarrierAccountNumber(),
                        query.getFleetNumber(),
                        query.getRegYear(),
                        query.getRegMonth(),
                        query.getSupplementNumber(),
                        vehicleId,
                        jur,
                        feeType,
                        feeM,
                        creditM));

            int result = 0;
            DbConnection connection = null;
            DbCommand cmd = null;
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = INSERTVEHICLESPECIALFEE;
                // Thirteen parameters, matching the thirteen placeholders in
                // INSERTVEHICLESPECIALFEE, filled in order through index++.
                DbParameter[] dbparams = CreateDBParameter(cmd, 13);

                int index = 0;
                PopulateDBParameter(dbparams[index++], "carrAcctNum",
                        query.getCarrierAccountNumber());
                PopulateDBParameter(dbparams[index++], "fltNbr",
                        query.getFleetNumber());
                PopulateDBParameter(dbparams[index++], "fleetExpCCYY",
                        query.getRegYear());
                PopulateDBParameter(dbparams[index++], "fleetExpMM",
                        query.getRegMonth());
                PopulateDBParameter(dbparams[index++], "supNbr",
                        query.getSupplementNumber());
                PopulateDBParameter(dbparams[index++], "vehicleId",
                        vehicleId);
                PopulateDBParameter(dbparams[index++], "juris",
                        jur);
                PopulateDBParameter(dbparams[index++], "feeType",
                        feeType);
                PopulateDBParameter(dbparams[index++], "fee_m",
                        feeM);
                PopulateDBParameter(dbparams[index++], "credit_m",
                        creditM);
                PopulateDBParameter(dbparams[index++], "excess_credit_m",
                                        excessCreditM);
                // LAST_UPD_TS is the application server's local clock from DateTime.Now, not the
                // database's time.
                PopulateDBParameter(dbparams[index++], "v_current_timestamp",
                        DateTime.Now);
                PopulateDBParameter(dbparams[index++], "lastUpdtUserId",
                            "FeeCalc");


                cmd.Parameters.AddRange(dbparams);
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
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                disConnect(null, cmd, connection);
            }
            logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + result);
            logger.Debug("Exiting logVehicleSpecialFee()");
            return result;
        }

        /// <summary>
        /// Returns, for one weight group, a map from jurisdiction to maximum gross weight in
        /// pounds. The procedure returns three result sets read in order: the group's maximum
        /// weight in pounds and kilograms, the jurisdictions with their country codes, and
        /// per-jurisdiction weights that replace the group maximum when positive. Jurisdictions
        /// with country code "C" take kilogram figures converted by FeeUtil.convertKgToLb; all
        /// others take pound figures.
        /// </summary>
        public override JurisWeightMap getJurisWeightMap(Query query, int wgtGrpNbr, String type)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            int accountNbr = 0;
            int fleetNbr = 0;
            int flteetExpCCYY = 0;
            int fleetExpMM = 0;
            int supplementNbr = 0;
            string supplementType = query.getSupplementType();
            accountNbr = query.getCarrierAccountNumber();
            string feeComputationType = query.getFeeComputationType();
            JurisWeightMap jurisMaxWgtMap = new JurisWeightMap();

            // With type "OLD" on a FLEET_TRANSFER supplement (case-sensitive) that has an old
            // fleet base, the old fleet's number, expiry and supplement are queried; every other
            // case queries the query's current fleet. The carrier account is the same either way.
            if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER) && query.getOldFleetBase() != null)
            {
                fleetNbr = query.getOldFleetBase().getFleetNumber();
                flteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
                fleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
                supplementNbr = query.getOldFleetBase().getSupplementNumber();
            }
            else
            {
                fleetNbr = query.getFleetNumber();
                flteetExpCCYY = query.getRegYear();
                fleetExpMM = query.getRegMonth();
                supplementNbr = query.getSupplementNumber();
            }

            logger.Debug("getJurisWeightMap --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr +
                                                " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM +
                                                " supplementNbr : " + supplementNbr + " supplementType :" +
                                                supplementType + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                // AUDIT and ERROR_CORRECTION add corUid, giving 8 parameters against 7. Type "OLD"
                // selects E_OLD_WEIGHT_GROUP_INFO_AUDIT in this branch and
                // OLD_WEIGHT_GROUP_INFO_AUDIT in the regular one; any other type selects the plain
                // weight group procedure.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 8;
                    dbparams = new DbParameter[nbrOfParameters];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.E_OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.E_WEIGHT_GROUP_INFO;
                    }
                }
                else
                {
                    nbrOfParameters = 7;
                    dbparams = new DbParameter[nbrOfParameters];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO;
                    }
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                // The weight group number goes in slot 5, ahead of corUid and the output.
                dbparams[5].ParameterName = getParameterString("wgtGrpNbr");
                dbparams[5].Value = wgtGrpNbr;

                int maxGvwtLbs = 0;
                int maxGvwtKgs = 0;
                string manualJuris = null;
                string countryCode = null;
                int wgtGrpSqlOut = -1;

                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[6].ParameterName = getParameterString("corUid");
                    dbparams[6].Value = query.getCorUid();
                    dbparams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[7].Direction = System.Data.ParameterDirection.Output;
                    dbparams[7].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Value = wgtGrpSqlOut;
                    dbparams[6].DbType = DbType.Int32;
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }
                rs = cmd.ExecuteReader();
                // First result set: if it has several rows the last wins; if it has none, both
                // maxima stay 0 and every jurisdiction in the second set gets 0 unless the third
                // set replaces it.
                while (rs != null && rs.Read())
                {
                    maxGvwtLbs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_LBS"));
                    maxGvwtKgs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_KGS"));
                    logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : " + wgtGrpNbr +
                                                                               "max_gross_weight_lbs : " + maxGvwtLbs + "max_gross_weight_kgs : " + maxGvwtKgs + " )");
                }
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        manualJuris = getStringValue(rs, "JURIS");
                        countryCode = getStringValue(rs, "COUNTRY_CODE");
                        jurisMaxWgtMap.setJurisCountry(manualJuris, countryCode);
                        // == on strings compares values in C#, so this is an exact, case-sensitive
                        // match on "C"; a null country code counts as not "C".
                        if (countryCode == "C")
                        {
                            jurisMaxWgtMap.setJurisWeight(manualJuris, FeeUtil.convertKgToLb(maxGvwtKgs));
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + manualJuris +
                                                                                   " max_gross_wgt_q => " + maxGvwtLbs);
                        }
                        else
                        {
                            jurisMaxWgtMap.setJurisWeight(manualJuris, maxGvwtLbs);
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + manualJuris +
                                                                                   " max_gross_wgt_q => " + maxGvwtKgs);
                        }

                    }
                }
                // Third result set: a positive weight replaces the jurisdiction's entry, and zero
                // or less keeps the group maximum. The country recorded from the second set
                // chooses the column: "C" reads WEIGHT_KGS and converts it, anything else reads
                // WEIGHT_LBS. Example: a group maximum of 80000 and a row for a non-"C"
                // jurisdiction with WEIGHT_LBS 70000 leave that jurisdiction at 70000; with
                // WEIGHT_LBS 0 it stays at 80000.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        String jurisname = rs.GetString(rs.GetOrdinal("JURIS"));
                        if (jurisMaxWgtMap.getJurisCountry(jurisname) == "C")
                        {
                            int tmpWeightKg = rs.GetInt32(rs.GetOrdinal("WEIGHT_KGS"));
                            if (tmpWeightKg > 0 && jurisname != null)
                            {
                                jurisMaxWgtMap.deleteFromMap(jurisname);
                                jurisMaxWgtMap.setJurisWeight(jurisname, FeeUtil.convertKgToLb(tmpWeightKg));
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisname + " wgt => " + tmpWeightKg);
                            }
                        }
                        else
                        {
                            int tmpWeight = rs.GetInt32(rs.GetOrdinal("WEIGHT_LBS"));
                            if (tmpWeight > 0 && jurisname != null)
                            {
                                jurisMaxWgtMap.deleteFromMap(jurisname);
                                jurisMaxWgtMap.setJurisWeight(jurisname, tmpWeight);
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisname + " wgt => " + tmpWeight);
                            }
                        }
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return jurisMaxWgtMap;
        }

        /// <summary>
        /// Builds, for a weight change, the previous jurisdiction weights of every weight group the
        /// procedure returns, keyed by group number in one WeightGroupBase, with a pound map and a
        /// kilogram map per group. Rows for the same group accumulate into the same pair of maps.
        /// Unlike getJurisWeightMap, it always queries the query's current fleet and takes no
        /// weight group argument.
        /// </summary>
        public override WeightGroupBase getOldJurisWeightMapForWgtChange(Query query)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            WeightGroupBase oldWeightGroupBase = new WeightGroupBase();
            // Each group number read below gets its own pair of jurisdiction maps.
            JurisWeightMap oldJurisWgtMap = new JurisWeightMap();
            JurisWeightMap oldJurisWgtMapKg = new JurisWeightMap();
            // Hold each group's pair of maps so that later rows for a group add to the maps
            // created for its first row.
            Dictionary<int, JurisWeightMap> grpLbMaps = new Dictionary<int, JurisWeightMap>();
            Dictionary<int, JurisWeightMap> grpKgMaps = new Dictionary<int, JurisWeightMap>();
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            string supplementType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();

            logger.Debug("getOldJurisWeightMapForWgtChange --> (accountNbr : "
                    + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : "
                    + fleetExpMM + " supplementNbr : " + supplementNbr
                    + " supplementType : " + supplementType + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                // AUDIT and ERROR_CORRECTION add corUid, giving 7 parameters against 6 for
                // OLD_WEIGHT_GROUP_FOR_WGTCHG.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 7;
                    cmd.CommandText = MCSFeeDriverDAOSql.E_OLD_WEIGHT_GROUP_FOR_WGTCHG;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                else
                {
                    nbrOfParameters = 6;
                    cmd.CommandText = MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_FOR_WGTCHG;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = query.getCarrierAccountNumber();
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = query.getFleetNumber();
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = query.getRegMonth();
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = query.getRegYear();
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = query.getSupplementNumber();

                // Only an initial value for the regular procedure's output parameter; the output's
                // DbType is left unset in that branch.
                int wgtGrpNbrSql = -1;

                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[5].ParameterName = getParameterString("corUid");
                    dbparams[5].Value = query.getCorUid();
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                    dbparams[6].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[5].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[5].Value = wgtGrpNbrSql;
                    dbparams[5].Direction = System.Data.ParameterDirection.Output;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }

                rs = cmd.ExecuteReader();
                while (rs != null && rs.Read())
                {
                    short dbWgtGrpNbr = getShortValue(rs, "WEIGHT_GROUP_NBR");
                    int grpKey = Convert.ToInt32(dbWgtGrpNbr);
                    // When the group is new, TryGetValue leaves oldJurisWgtMap null, so a fresh
                    // pair is made and stored under the key before use; the kilogram map is then
                    // fetched by the same key.
                    if (!grpLbMaps.TryGetValue(grpKey, out oldJurisWgtMap))
                    {
                        oldJurisWgtMap = new JurisWeightMap();
                        grpLbMaps[grpKey] = oldJurisWgtMap;
                        grpKgMaps[grpKey] = new JurisWeightMap();
                    }
                    oldJurisWgtMapKg = grpKgMaps[grpKey];
                    string juris = getStringValue(rs, "JURIS");
                    string countryCode = getStringValue(rs, "COUNTRY_CODE");
                    int oldWeightQ = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_Q"));
                    int oldWeightKg = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_KGS"));
                    // For country "C", the pound map gets OLD_WEIGHT_KGS converted and the
                    // kilogram map gets it unchanged; any other country puts OLD_WEIGHT_Q in both
                    // maps, so the kilogram map holds pounds for those jurisdictions. Both columns
                    // are read with GetInt32 on every row, so both must be non-null even though
                    // only one is used.
                    if (countryCode == "C")
                    {
                        oldJurisWgtMap.setJurisWeight(juris, FeeUtil.convertKgToLb(oldWeightKg));
                        oldJurisWgtMapKg.setJurisWeight(juris, oldWeightKg);
                    }
                    else
                    {
                        oldJurisWgtMap.setJurisWeight(juris, oldWeightQ);
                        oldJurisWgtMapKg.setJurisWeight(juris, oldWeightQ);
                    }

                    //replace old jur weight map for key "wgtGrpNbr" in weightgroup class
                    oldWeightGroupBase.deleteFromMap(Convert.ToInt32(dbWgtGrpNbr));
                    // Each row replaces the group's entries with that group's accumulating maps,
                    // so the entries set by the group's last row carry every jurisdiction read for
                    // it.
                    oldWeightGroupBase.setWeightGroup(Convert.ToInt32(dbWgtGrpNbr),
                            oldJurisWgtMap);

                    oldWeightGroupBase.deleteKgWeightFromMap(Convert.ToInt32(dbWgtGrpNbr));
                    oldWeightGroupBase.setWeightGroupForKg(Convert.ToInt32(dbWgtGrpNbr),
                                    oldJurisWgtMapKg);
                    logger.Debug("getOldJurisWeightMapForWgtChange --> (WGT_GROUP_NBR : " + dbWgtGrpNbr
                            + " juris : "
                            + juris + " old_weight_q : "
                            + oldWeightQ + " oldWeightGroupBase : " + oldWeightGroupBase + " )");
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_FOR_WGTCHG);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return oldWeightGroupBase;
        }

        /// <summary>
        /// Copies one vehicle's original base-fee rows for a correction into the correction
        /// base-fee table, with fees zeroed and net amounts moved into the credits as
        /// EU_TRNASFER_BASE_VEHICLE_FEE defines. When no source row matches, nothing is inserted
        /// and no error is raised.
        /// </summary>
        public override void transferBaseVehFeeForUndo(Query query, string vehId)
        {

            logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;
                // Seven inputs, matching the seven placeholders in the statement's WHERE clause.
                DbParameter[] dbparams = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                dbparams[0].Value = query.getCarrierAccountNumber();
                dbparams[1].ParameterName = getParameterString("FL_NBR");
                // Fleet number, expiry year, expiry month and supplement number are narrowed with
                // Convert.ToInt16, which throws OverflowException above 32767.
                dbparams[1].Value = Convert.ToInt16(query.getFleetNumber());
                dbparams[2].ParameterName = getParameterString("FL_EXP_CCYY");
                dbparams[2].Value = Convert.ToInt16(query.getRegYear());
                dbparams[3].ParameterName = getParameterString("FL_EXP_MM");
                dbparams[3].Value = Convert.ToInt16(query.getRegMonth());
                dbparams[4].ParameterName = getParameterString("SUP_NBR");
                dbparams[4].Value = Convert.ToInt16(query.getSupplementNumber());
                dbparams[5].ParameterName = getParameterString("COR_UID");
                dbparams[5].Value = query.getCorUid();
                dbparams[6].ParameterName = getParameterString("VEH_ID");
                // Convert.ToInt32 throws FormatException for a non-numeric vehicle id, before the
                // statement runs.
                dbparams[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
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
        /// Reads the fleet's carrier type, commodity class and related values as they stood before
        /// a change of carrier type. With several rows the last wins, and with none an empty
        /// FleetBase is returned. Total travel is set to 0 and the fleet number comes from the
        /// query, not the row.
        /// </summary>
        public override FleetBase getOldFleetForCHC(Query query)
        {
            logger.Debug("ENTRY");
            FleetBase oldFltFeeObj = new FleetBase();
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();

            logger.Debug("getOldFleetForCHC --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr +
                                                " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                                                fleetExpMM + " supplementNbr : " + supplementNbr + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                // AUDIT and ERROR_CORRECTION use E_OLD_FLEET_INFO_CHC with corUid, giving 7
                // parameters against 6.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 7;
                    cmd.CommandText = MCSFeeDriverDAOSql.E_OLD_FLEET_INFO_CHC;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                else
                {
                    nbrOfParameters = 6;
                    cmd.CommandText = MCSFeeDriverDAOSql.OLD_FLEET_INFO_CHC;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[5].ParameterName = getParameterString("corUid");
                    dbparams[5].Value = corUid;
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                    dbparams[6].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[5].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[5].Direction = System.Data.ParameterDirection.Output;
                    dbparams[5].DbType = DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }

                rs = cmd.ExecuteReader();
                while (rs != null && rs.Read())
                {

                    string oldCarrTypeInd = rs.GetString(rs.GetOrdinal("OLD_CARRIER_TYPE_I"));
                    oldFltFeeObj.setCarrierType(oldCarrTypeInd);
                    string oldComdtyClassInd = rs.GetString(rs.GetOrdinal("OLD_COMMDT_CLASS_I"));
                    oldFltFeeObj.setCommadityClass(oldComdtyClassInd);
                    DateTime effectiveDate = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    oldFltFeeObj.setEffectiveDate(effectiveDate);
                    // Convert.ToString turns a NULL WY_INTRA_ST_F into "", while the other text
                    // columns here are read with GetString and must be non-null.
                    oldFltFeeObj.setWyIntraStF(Convert.ToString(rs["WY_INTRA_ST_F"]));
                    oldFltFeeObj.setTotalTravel(0);
                    oldFltFeeObj.setFleetNumber(fleetNbr);
                    // CMV_DISC_PERC is read with GetInt32 here, where getFleetFee uses getIntValue
                    // for the same column.
                    oldFltFeeObj.DiscountedCMVPerc = rs.GetInt32(rs.GetOrdinal("CMV_DISC_PERC"));
                    oldFltFeeObj.IsDiscountedCMV = rs.GetString(rs.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    oldFltFeeObj.CMVFeeExempt = rs.GetString(rs.GetOrdinal("CMV_FEE_EXEMPT_F"));
                    oldFltFeeObj.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
                    logger.Debug("getOldFleetForCHC --> (OLD_CARRIER_TYPE_I : " + oldCarrTypeInd
                            + " OLD_COMMDT_CLASS_I : " + oldComdtyClassInd + " FLT_NBR : "
                            + fleetNbr + " SUPP_EFF_D : " + effectiveDate + ")");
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.OLD_FLEET_INFO_CHC);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return oldFltFeeObj;
        }

        /// <summary>
        /// Builds the FleetFee for a supplement: the new fleet from the procedure's row, and the
        /// old fleet from getOldFleetForCHC when the row's supplement type is a change of carrier
        /// type, or from the query's old fleet base. The query's old fleet base is applied last, so
        /// it wins when both exist. For AUDIT and ERROR_CORRECTION, the CHC and non-CHC branches
        /// fill identical parameters and differ only in the procedure name.
        /// </summary>
        public override FleetFee getFleetFee(Query query)
        {
            logger.Debug("ENTRY");
            FleetFee fleetFeeObj = new FleetFee();
            FleetBase newFltBaseObj = new FleetBase();
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int result = -1;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();

            logger.Debug("getFleetFee --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr +
                                        " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM +
                                        " supplementNbr : " + supplementNbr + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                // The CHC test here uses the query's supplement type ignoring case; the test that
                // fetches the old fleet below uses the row's SUPP_TYPE_I instead.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        nbrOfParameters = 7;
                        cmd.CommandText = E_FLEET_FEE_INFO_CHC;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                    else
                    {
                        nbrOfParameters = 7;
                        cmd.CommandText = E_FLEET_FEE_INFO;
                        dbparams = new DbParameter[nbrOfParameters];
                    }
                }
                else
                {
                    nbrOfParameters = 6;
                    cmd.CommandText = FLEET_FEE_INFO;
                    dbparams = new DbParameter[nbrOfParameters];

                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        dbparams[5].ParameterName = getParameterString("corUid");
                        dbparams[5].Value = corUid;
                        dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                        dbparams[6].Direction = System.Data.ParameterDirection.Output;
                        dbparams[6].DbType = DbType.Int32;
                    }
                    else
                    {
                        dbparams[5].ParameterName = getParameterString("corUid");
                        dbparams[5].Value = corUid;
                        dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                        dbparams[6].Direction = System.Data.ParameterDirection.Output;
                        dbparams[6].DbType = DbType.Int32;
                    }

                }
                else
                {
                    dbparams[5].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[5].Direction = System.Data.ParameterDirection.Output;
                    dbparams[5].DbType = DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }

                rs = cmd.ExecuteReader();
                // Each row overwrites the same newFltBaseObj and sets it as the new fleet again;
                // with no rows the FleetFee gets no new fleet from this method.
                while (rs != null && rs.Read())
                {
                    string fltCarrTypeInd = rs.GetString(rs.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    newFltBaseObj.setCarrierType(fltCarrTypeInd);
                    string commdtyClassInd = rs.GetString(rs.GetOrdinal("COMMODITY_CLASS_I"));
                    newFltBaseObj.setCommadityClass(commdtyClassInd);
                    DateTime effDate = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    newFltBaseObj.setEffectiveDate(effDate);
                    newFltBaseObj.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
                    string wyIntraStF = rs.GetString(rs.GetOrdinal("WY_INTRA_ST_F"));
                    newFltBaseObj.setWyIntraStF(wyIntraStF);

                    string shippingOverrideF = rs.GetString(rs.GetOrdinal("MAIL_F"));
                    newFltBaseObj.setShippingOverrideF(shippingOverrideF);

                    // Expiry month and year come from the query, not the row.
                    newFltBaseObj.setFleetExpiryMonth(query.getRegMonth());
                    newFltBaseObj.setFleetExpiryYear(query.getRegYear());
                    newFltBaseObj.setTotalTravel(0);
                    newFltBaseObj.setFleetNumber(fleetNbr);
                    // SUPP_TYPE_I from the row decides the CHC lookup below, compared
                    // case-sensitively.
                    string supplementType = rs.GetString(rs.GetOrdinal("SUPP_TYPE_I"));

                    newFltBaseObj.CMVFleetType = rs.GetString(rs.GetOrdinal("CMV_FL_TYPE"));
                    newFltBaseObj.CustomHarvester = rs.GetString(rs.GetOrdinal("CUSTOM_HARVEST_F"));
                    newFltBaseObj.CMVFeeExempt = rs.GetString(rs.GetOrdinal("CMV_FEE_EXEMPT_F"));

                    fleetFeeObj.setSupplementType(supplementType);
                    fleetFeeObj.setNewFleet(newFltBaseObj);

                    // QC#9466. This value is no longer come from Fleet, it's come from Customer Page - 05/2013
                    newFltBaseObj.DiscountedCMVPerc = getIntValue(rs, "CMV_DISC_PERC");
                    newFltBaseObj.IsDiscountedCMV = rs.GetString(rs.GetOrdinal("IS_CMV_DISC_AVAILABLE"));

                    newFltBaseObj.TierSize = getIntValue(rs, "TIER_SIZE");

                    logger.Debug("getFleetFee --> (FLT_CARRIER_TYPE_I : " + fltCarrTypeInd
                            + " COMMODITY_CLASS_I : " + commdtyClassInd + " SUPP_EFF_D : " + effDate
                            + " SUPP_TYPE_I : " + supplementType + " FLT_NBR : " + fleetNbr
                            + " WY_INTRA_ST_F : " + wyIntraStF + ")");

                    // getOldFleetForCHC runs its own query on its own connection while this reader
                    // is still open.
                    if (supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        fleetFeeObj.setOldFleet(getOldFleetForCHC(query));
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
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            // if defined, the old fleet is overridden from the customer fleet size page
            if (query != null && query.getOldFleetBase() != null)
            {
                // Runs after the reader has gone to disConnect and replaces any old fleet set by
                // getOldFleetForCHC above.
                fleetFeeObj.setOldFleet(query.getOldFleetBase());
            }

            return fleetFeeObj;
        }

        /// <summary>
        /// Uses the same procedures, parameters and three result sets as getJurisWeightMap, but the
        /// map it returns mixes units: jurisdictions with country "C" hold kilogram values
        /// unconverted and all others hold pound values. Callers must read each entry in its
        /// jurisdiction's unit.
        /// </summary>
        public override JurisWeightMap getJurisWeightMapInKg(Query query, int wgtGrpNbr, String type)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            int accountNbr = 0;
            int fleetNbr = 0;
            int flteetExpCCYY = 0;
            int fleetExpMM = 0;
            int supplementNbr = 0;
            string supplementType = query.getSupplementType();
            accountNbr = query.getCarrierAccountNumber();
            string feeComputationType = query.getFeeComputationType();
            JurisWeightMap jurisMaxWgtMap = new JurisWeightMap();

            // Chooses the old or current fleet exactly as getJurisWeightMap does.
            if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER) && query.getOldFleetBase() != null)
            {
                fleetNbr = query.getOldFleetBase().getFleetNumber();
                flteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
                fleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
                supplementNbr = query.getOldFleetBase().getSupplementNumber();
            }
            else
            {
                fleetNbr = query.getFleetNumber();
                flteetExpCCYY = query.getRegYear();
                fleetExpMM = query.getRegMonth();
                supplementNbr = query.getSupplementNumber();
            }

            logger.Debug("getJurisWeightMap --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr +
                                                " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM +
                                                " supplementNbr : " + supplementNbr + " supplementType :" +
                                                supplementType + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 8;
                    dbparams = new DbParameter[nbrOfParameters];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.E_OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.E_WEIGHT_GROUP_INFO;
                    }
                }
                else
                {
                    nbrOfParameters = 7;
                    dbparams = new DbParameter[nbrOfParameters];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO;
                    }
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("wgtGrpNbr");
                dbparams[5].Value = wgtGrpNbr;

                int maxGvwtLbs = 0;
                int maxGvwtKgs = 0;
                string manualJuris = null;
                string countryCode = null;
                int wgtGrpSqlOut = -1;

                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[6].ParameterName = getParameterString("corUid");
                    dbparams[6].Value = query.getCorUid();
                    dbparams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[7].Direction = System.Data.ParameterDirection.Output;
                    dbparams[7].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Value = wgtGrpSqlOut;
                    dbparams[6].DbType = DbType.Int32;
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }
                rs = cmd.ExecuteReader();
                while (rs != null && rs.Read())
                {
                    // With several rows the last wins; with none, both maxima stay 0.
                    maxGvwtLbs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_LBS"));
                    maxGvwtKgs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_KGS"));
                    logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : " + wgtGrpNbr +
                                                                               "max_gross_weight_lbs : " + maxGvwtLbs + "max_gross_weight_kgs : " + maxGvwtKgs + " )");
                }
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        manualJuris = getStringValue(rs, "JURIS");
                        countryCode = getStringValue(rs, "COUNTRY_CODE");
                        jurisMaxWgtMap.setJurisCountry(manualJuris, countryCode);
                        // For "C" the kilogram maximum is stored as it is; other countries get the
                        // pound maximum.
                        if (countryCode == "C")
                        {
                            jurisMaxWgtMap.setJurisWeight(manualJuris, maxGvwtKgs);
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + manualJuris +
                                                                                   " max_gross_wgt_q => " + maxGvwtKgs);
                        }
                        else
                        {
                            jurisMaxWgtMap.setJurisWeight(manualJuris, maxGvwtLbs);
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + manualJuris +
                                                                                   " max_gross_wgt_q => " + maxGvwtKgs);
                        }
                    }
                }
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        String jurisname = rs.GetString(rs.GetOrdinal("JURIS"));
                        // Third-set replacement follows the same rule as getJurisWeightMap, except
                        // that a "C" jurisdiction's WEIGHT_KGS is stored unconverted.
                        if (jurisMaxWgtMap.getJurisCountry(jurisname) == "C")
                        {
                            int tmpWeightKg = rs.GetInt32(rs.GetOrdinal("WEIGHT_KGS"));
                            if (tmpWeightKg > 0 && jurisname != null)
                            {
                                jurisMaxWgtMap.deleteFromMap(jurisname);
                                jurisMaxWgtMap.setJurisWeight(jurisname, tmpWeightKg);
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisname + " wgt => " + tmpWeightKg);
                            }
                        }
                        else
                        {
                            int tmpWeight = rs.GetInt32(rs.GetOrdinal("WEIGHT_LBS"));
                            if (tmpWeight > 0 && jurisname != null)
                            {
                                jurisMaxWgtMap.deleteFromMap(jurisname);
                                jurisMaxWgtMap.setJurisWeight(jurisname, tmpWeight);
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisname + " wgt => " + tmpWeight);
                            }
                        }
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return jurisMaxWgtMap;
        }

        /// <summary>
        /// Returns the identifiers, service type and effective date of the supplement at which a
        /// vehicle was last added before the current one, as a dictionary keyed by column name, or
        /// an empty dictionary when no row matches. AUDIT and ERROR_CORRECTION read the correction
        /// tables with corUid through E_GET_VEH_INFO_WHEN_ADDED.
        /// </summary>
        public override Dictionary<string, object> getVehInfoWhenAdded(Query query, string vehId)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();

            // Convert.ToInt32 throws FormatException for a non-numeric vehicle id before any
            // connection is obtained, so that failure reaches the general catch with cmd still
            // null.
            int vehicleId = Convert.ToInt32(vehId);
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            logger.Debug("getVehInfoWhenAdded --> (accountNbr : " + accountNbr +
                                                                 " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                                                                 fleetExpMM + " supplementNbr : " + supplementNbr + " vehId : " + vehicleId + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();

                cmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                // The E_ text takes corUid, giving 8 parameters against 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    nbrOfParameters = 8;
                    dbparams = new DbParameter[nbrOfParameters];
                    cmd.CommandText = E_GET_VEH_INFO_WHEN_ADDED;
                }
                else
                {
                    nbrOfParameters = 7;
                    cmd.CommandText = GET_VEH_INFO_WHEN_ADDED;
                    dbparams = new DbParameter[nbrOfParameters];
                }
                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("carrAcctNum");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("fleetNum");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("fleetMonth");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("fleetCCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("suppNum");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("vehId");
                dbparams[5].Value = vehicleId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    dbparams[6].ParameterName = getParameterString("corUid");
                    dbparams[6].Value = query.getCorUid();
                    dbparams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[7].Direction = System.Data.ParameterDirection.Output;
                    dbparams[7].DbType = DbType.Int32;
                }
                else
                {
                    dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbparams[6].Direction = System.Data.ParameterDirection.Output;
                    dbparams[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < nbrOfParameters; i++)
                    cmd.Parameters.Add(dbparams[i]);

                rs = cmd.ExecuteReader();
                // This requires the query to return at most one row: a second row repeats the keys
                // and Dictionary.Add throws ArgumentException, which the general catch replaces
                // with a new Exception.
                while (rs != null && rs.Read())
                {
                    // The identifier columns are stored as strings from getStringValue and the
                    // effective date as a DateTime, so callers must cast each value to the type it
                    // was stored with.
                    string accountNumber = getStringValue(rs, "ACCOUNT_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (ACCOUNT_NBR : " + accountNumber + " )");
                    data.Add("ACCOUNT_NBR", accountNumber);
                    string fleetNumber = getStringValue(rs, "FL_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (FL_NBR : " + fleetNumber + " )");
                    data.Add("FL_NBR", fleetNumber);
                    string fleetExpiryYear = getStringValue(rs, "FL_EXP_CCYY");
                    logger.Debug("getVehInfoWhenAdded --> (FL_EXP_CCYY : " + fleetExpiryYear + " )");
                    data.Add("FL_EXP_CCYY", fleetExpiryYear);
                    string fleetExpiryMonth = getStringValue(rs, "FL_EXP_MM");
                    logger.Debug("getVehInfoWhenAdded --> (FL_EXP_MM : " + fleetExpiryMonth + " )");
                    data.Add("FL_EXP_MM", fleetExpiryMonth);
                    string suppNbr = getStringValue(rs, "SUP_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (SUP_NBR : " + suppNbr + " )");
                    data.Add("SUP_NBR", suppNbr);
                    string vehicleIdString = getStringValue(rs, "VEH_ID");
                    logger.Debug("getVehInfoWhenAdded --> (VEH_ID : " + vehicleIdString + " )");
                    data.Add("VEH_ID", vehicleIdString);
                    string srvcTypeInd = getStringValue(rs, "SRVC_TYPE_IND");
                    logger.Debug("getVehInfoWhenAdded --> (SRVC_TYPE_IND : " + srvcTypeInd + " )");
                    data.Add("SRVC_TYPE_IND", srvcTypeInd);
                    DateTime vehSuppEffDt = getDateTimeValue(rs, "VEH_SUP_EFF_DT");
                    logger.Debug("getVehInfoWhenAdded --> (VEH_SUP_EFF_DT : " + vehSuppEffDt + " )");
                    data.Add("VEH_SUP_EFF_DT", vehSuppEffDt);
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
                // cmd is still null if creating the connection failed, so the message falls back
                // to the query text itself.
                throw new Exception("Exception while executing the query :: " + (cmd != null ? cmd.CommandText : GET_VEH_INFO_WHEN_ADDED));
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }

            return data;
        }//getVehInfoWhenAdded

        /// <summary>
        /// Writes one AUDIT or ERROR_CORRECTION fee row for a jurisdiction and a '|'-separated list
        /// of vehicle ids through INSERT_COR_VEH_FEE_E, with corUid tying it to the correction.
        /// Unlike logVehicleFee, it sends the IRP fee and credit net of the EV tax amounts, also
        /// passes permit, ad valorem, base and trailer amounts, and returns nothing.
        /// </summary>
        public override void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record)
        {
            logger.Debug("<<<<<<0>>>>>>Vehicle Error Correction/Audit Fee:" + record);
            logger.Debug("Vehicle Error Correction/Audit Fee:" + record.toString());
            logger.Debug("ENTRY");
            logger.Debug("Error Correcttion/Audit FeeRecord --> " + record);
            Query query = record.getQuery();
            int returnResult = 0;
            DbConnection connection = null;
            DbCommand cmd = null;
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = E_INSERTVEHICLE_ERR_CORRECTION_FEE;
                // Twenty-one parameters: twenty inputs and the OUT_SQLCODE output in the last
                // slot.
                DbParameter[] dbparams = new DbParameter[21];
                for (int i = 0; i < 21; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("in_carrAcctNbr");
                dbparams[0].Value = query.getCarrierAccountNumber();
                dbparams[1].ParameterName = getParameterString("in_fltNbr");
                // Fleet number, expiry year, expiry month and supplement number are narrowed with
                // Convert.ToInt16, which throws OverflowException above 32767.
                dbparams[1].Value = Convert.ToInt16(query.getFleetNumber());
                dbparams[2].ParameterName = getParameterString("in_flt_expCCYY");
                dbparams[2].Value = Convert.ToInt16(query.getRegYear());
                dbparams[3].ParameterName = getParameterString("in_flt_expMM");
                dbparams[3].Value = Convert.ToInt16(query.getRegMonth());
                dbparams[4].ParameterName = getParameterString("in_suppNbr");
                dbparams[4].Value = Convert.ToInt16(query.getSupplementNumber());
                dbparams[5].ParameterName = getParameterString("in_vinlist");
                dbparams[5].Value = getListAsString(record.getVehicleIds(), '|');
                dbparams[6].ParameterName = getParameterString("in_juris");
                dbparams[6].Value = record.getJurisdiction();
                dbparams[7].ParameterName = getParameterString("in_irp_fee_m");
                // Example: a fee amount of 300 that includes an EV tax fee of 40 is sent as
                // in_irp_fee_m 260 and in_tax_fee_m 40; the credit is split from the EV tax credit
                // in the same way.
                dbparams[7].Value = (Convert.ToDecimal(record.getFeeAmount()) - Convert.ToDecimal(record.getEVTaxFee()));
                dbparams[8].ParameterName = getParameterString("in_veh_full_m");
                dbparams[8].Value = Convert.ToDecimal(record.getVehFullAmount());
                dbparams[9].ParameterName = getParameterString("in_credit_m");
                dbparams[9].Value = (Convert.ToDecimal(record.getCreditAmount()) - Convert.ToDecimal(record.getEVTaxCredit()));
                dbparams[10].ParameterName = getParameterString("in_trailer_fee_f");
                // The trailer fee goes in as the record returns it, without decimal conversion, so
                // its parameter type follows that value.
                dbparams[10].Value = record.getTrailerFeeAmount();
                dbparams[11].ParameterName = getParameterString("in_permit_fee_m");
                dbparams[11].Value = Convert.ToDecimal(record.getPermitFeeAmount());
                dbparams[12].ParameterName = getParameterString("in_permit_crd_fee_m");
                dbparams[12].Value = Convert.ToDecimal(record.getPermitCreditFeeAmount());
                dbparams[13].ParameterName = getParameterString("in_advalorem_tax_m");
                dbparams[13].Value = Convert.ToDecimal(record.getAdvanceTaxAmount());
                dbparams[14].ParameterName = getParameterString("in_base_m");
                dbparams[14].Value = Convert.ToDecimal(record.getBaseAmount());
                dbparams[15].ParameterName = getParameterString("in_base_extra_m");
                dbparams[15].Value = Convert.ToDecimal(record.getBaseExtraAmount());
                dbparams[16].ParameterName = getParameterString("in_corUid");
                dbparams[16].Value = query.getCorUid();
                dbparams[17].ParameterName = getParameterString("in_last_updt_userid");
                dbparams[17].Value = "FeeCalc";
                dbparams[18].ParameterName = getParameterString("in_tax_fee_m");
                dbparams[18].Value = Convert.ToDecimal(record.getEVTaxFee());
                dbparams[19].ParameterName = getParameterString("in_tax_credit_m");
                dbparams[19].Value = Convert.ToDecimal(record.getEVTaxCredit());
                dbparams[20].ParameterName = getParameterString("OUT_SQLCODE");
                dbparams[20].DbType = DbType.Int32;
                dbparams[20].Direction = System.Data.ParameterDirection.Output;
                for (int i = 0; i < 21; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }
                // The result is only logged, since the method returns nothing.
                returnResult = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + returnResult);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLE_ERR_CORRECTION_FEE);
            }
            finally
            {
                disConnect(null, cmd, connection);
            }



            logger.Debug(E_INSERTVEHICLE_ERR_CORRECTION_FEE + " :: " + returnResult);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Per-jurisdiction counterpart of transferBaseVehFeeForUndo: copies one vehicle's original
        /// fee rows for a correction into MCS_IR_COR_VEH_FEES, with the IRP fee zeroed and the net
        /// amount moved into the credit as EU_TRNASFER_VEHICLE_FEE defines.
        /// </summary>
        public override void transferVehFeeForUndo(Query query, string vehId)
        {

            logger.Debug("ENTRY in transferVehFeeForUndo in DaoSql");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = EU_TRNASFER_VEHICLE_FEE;
                // Seven inputs matching the statement's WHERE clause; fleet fields are narrowed to
                // Int16 and the vehicle id is parsed, so overflow or a non-numeric id throws
                // before the statement runs.
                DbParameter[] dbparams = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                dbparams[0].Value = query.getCarrierAccountNumber();
                dbparams[1].ParameterName = getParameterString("FL_NBR");
                dbparams[1].Value = Convert.ToInt16(query.getFleetNumber());
                dbparams[2].ParameterName = getParameterString("FL_EXP_CCYY");
                dbparams[2].Value = Convert.ToInt16(query.getRegYear());
                dbparams[3].ParameterName = getParameterString("FL_EXP_MM");
                dbparams[3].Value = Convert.ToInt16(query.getRegMonth());
                dbparams[4].ParameterName = getParameterString("SUP_NBR");
                dbparams[4].Value = Convert.ToInt16(query.getSupplementNumber());
                dbparams[5].ParameterName = getParameterString("COR_UID");
                dbparams[5].Value = query.getCorUid();
                dbparams[6].ParameterName = getParameterString("VEH_ID");
                dbparams[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    cmd.Parameters.Add(dbparams[i]);
                }
                // The affected-row count is not kept; when no source row matches, nothing is
                // inserted and no error is raised.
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
        /// Returns the identifiers and bill receipt date of the nearest earlier qualifying
        /// supplement for a vehicle, or an empty dictionary when there is none. There is no audit
        /// variant, so it always reads the regular supplement tables.
        /// </summary>
        public override Dictionary<string, object> getOldBillReceiptDate(Query query, string vehId)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();

            int vehicleId = Convert.ToInt32(vehId);
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            logger.Debug("getOldBillReceiptDate --> (accountNbr : " + accountNbr +
                                                                 " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                                                                 fleetExpMM + " supplementNbr : " + supplementNbr + " vehId : " + vehicleId + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();

                cmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] dbparams = null;
                int nbrOfParameters = 0;
                // Six inputs plus the OUT_SQLCODE output.
                nbrOfParameters = 7;
                cmd.CommandText = GET_OLD_BILL_RECEIPT_DATE;
                dbparams = new DbParameter[nbrOfParameters];

                for (int i = 0; i < nbrOfParameters; i++)
                {
                    dbparams[i] = cmd.CreateParameter();
                }
                dbparams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                dbparams[0].Value = accountNbr;
                dbparams[1].ParameterName = getParameterString("FL_NBR");
                dbparams[1].Value = fleetNbr;
                dbparams[2].ParameterName = getParameterString("FL_EXP_MM");
                dbparams[2].Value = fleetExpMM;
                dbparams[3].ParameterName = getParameterString("FL_EXP_CCYY");
                dbparams[3].Value = flteetExpCCYY;
                dbparams[4].ParameterName = getParameterString("SUP_NBR");
                dbparams[4].Value = supplementNbr;
                dbparams[5].ParameterName = getParameterString("VEH_ID");
                dbparams[5].Value = vehicleId;
                dbparams[6].ParameterName = getParameterString("OUT_SQLCODE");
                dbparams[6].Direction = System.Data.ParameterDirection.Output;
                dbparams[6].DbType = DbType.Int32;
                for (int i = 0; i < nbrOfParameters; i++) cmd.Parameters.Add(dbparams[i]);

                rs = cmd.ExecuteReader();
                // TOP 1 allows at most one row, so the Add calls below cannot repeat a key.
                while (rs != null && rs.Read())
                {
                    string accountNumber = getStringValue(rs, "ACCOUNT_NBR");
                    logger.Debug("getOldBillReceiptDate --> (ACCOUNT_NBR : " + accountNumber + " )");
                    data.Add("ACCOUNT_NBR", accountNumber);
                    string fleetNumber = getStringValue(rs, "FL_NBR");
                    logger.Debug("getOldBillReceiptDate --> (FL_NBR : " + fleetNumber + " )");
                    data.Add("FL_NBR", fleetNumber);
                    string fleetExpiryYear = getStringValue(rs, "FL_EXP_CCYY");
                    logger.Debug("getOldBillReceiptDate --> (FL_EXP_CCYY : " + fleetExpiryYear + " )");
                    data.Add("FL_EXP_CCYY", fleetExpiryYear);
                    string fleetExpiryMonth = getStringValue(rs, "FL_EXP_MM");
                    logger.Debug("getOldBillReceiptDate --> (FL_EXP_MM : " + fleetExpiryMonth + " )");
                    data.Add("FL_EXP_MM", fleetExpiryMonth);
                    string suppNbr = getStringValue(rs, "SUP_NBR");
                    logger.Debug("getOldBillReceiptDate --> (SUP_NBR : " + suppNbr + " )");
                    data.Add("SUP_NBR", suppNbr);
                    string vehicleIdString = getStringValue(rs, "VEH_ID");
                    logger.Debug("getOldBillReceiptDate --> (VEH_ID : " + vehicleIdString + " )");
                    data.Add("VEH_ID", vehicleIdString);
                    // The bill receipt date is stored as a DateTime, and the identifiers as
                    // strings from getStringValue.
                    DateTime billRecepitDt = getDateTimeValue(rs, "BILL_RECEIPT_DT");
                    logger.Debug("getOldBillReceiptDate --> (BILL_RECEIPT_DT : " + billRecepitDt + " )");
                    data.Add("BILL_RECEIPT_DT", billRecepitDt);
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
                throw new Exception("Exception while executing the query :: " + (cmd != null ? cmd.CommandText : GET_OLD_BILL_RECEIPT_DATE));
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }

            return data;
        }

    }
}

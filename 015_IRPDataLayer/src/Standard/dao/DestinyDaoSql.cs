/*
 * Reads and writes rows of the MCS_DESTINY_DRIVER table, one row per DestinyDto, using SQL text
 * built once in static fields and run through the injected IDao. Each public method opens its own
 * connection from that IDao, builds a command with named parameters, runs it, and releases the
 * command, reader and connection in a finally block. DbException failures are wrapped in
 * DaoException. Inserts first compute the next UID1 as the table maximum plus one on a separate
 * connection, holding a static lock from that read until the insert has run. Reads map a row back
 * into a DestinyDto column by column through rsToDto, and getBatchNbr derives the next batch
 * number the same max-plus-one way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements DestinyDao on top of BasicDao. SCHEMA, _daoImpl, logger and _isInitialized are
    /// used but not declared in this class, so they are inherited. Instances keep no per-call state
    /// beyond those members, and every method gets and releases its own connection.
    /// </summary>
    public class DestinyDaoSql : BasicDao, DestinyDao
    {
        /// <summary>
        /// The column list and the VALUES list must stay in the same order, and both must name
        /// exactly the parameters filled in insertDestinyDto; the 96 columns here match the 96
        /// PopulateIDbDataParameter calls there. SCHEMA is concatenated when the static field is
        /// initialised, so the table prefix is fixed for the life of the process.
        /// </summary>
        private static String SQL_INSERT_MCS_DESTINY_DRIVER = "Insert into " + SCHEMA + ".MCS_DESTINY_DRIVER\n" +
        @"            (ADM_FEES_INFO,
             BASE_MLG_PERCENT,
             BATCH_NBR,
             BODY_STYLE_IND,
             CARRIER_ACCT_NBR,
             CARRIER_TYPE,
             COLOR,
             COMBINED_AXLES,
             CREATE_TS,
             CREATE_USERID,
             DESTINY_FILE_ERROR_MESSAGE,
             DESTINY_FILE_LOAD_TS,
             DESTINY_FILE_SUCCESS_F,
             FACTORY_M,
             FILE_GEN_TS,
             FL_EXP_CCYY,
             FL_EXP_DT,
             FL_EXP_MM,
             FL_NBR,
             FUEL_TYPE_IND,
             GROSS_WGT_LBS,
             HORSE_POWER,
             INVOICE_ADJ_AMT_USD,
             INVOICE_AMT_DUE_USD,
             INVOICE_AMT_PAID,
             INVOICE_NBR,
             JUR_WGT_INFO,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MA_ADDR_LINE1,
             MA_ADDR_LINE2,
             MA_CITY,
             MA_JUR,
             MA_ZIP,
             MODEL_CCYY,
             MODEL_MAKE_IND,
             OFFICE_ID,
             OWNER_NAME,
             PHY_ADDR_LINE1,
             PHY_ADDR_LINE2,
             PHY_CITY,
             PHY_JUR,
             PHY_ZIP,
             PLATE_NBR,
             PURCH_DT,
             PURCH_M_USD,
             REC_TYPE_1,
             REG_CCYY,
             REG_DFF_MM,
             REG_EFF_DT,
             REG_EXP_DT,
             REG_FEES,
             REG_ID,
             REGISTRANT_NAME,
             SEATS,
             STKR_NBR,
             SUP_NBR,
             SUP_USERID,
             TITLE_NBR,
             TOT_VEH_FEES,
             TRANS_CODE,
             TRANS_DATE,
             UID1,
             UNIT_NBR,
             UNLADEN_WGT,
             VEH_ID,
             VEH_STATUS_IND,
             VIN_ID,
             VRI_A_F,
             VRI_B_F,
             VRI_C_F,
             VRI_D_F,
             VRI_E_F,
             VRI_F_F,
             VRI_G_F,
             VRI_H_F,
             VRI_I_F,
             VRI_J_F,
             VRI_K_F,
             VRI_L_F,
             VRI_M_F,
             VRI_N_F,
             VRI_O_F,
             VRI_P_F,
             VRI_Q_F,
             VRI_R_F,
             VRI_S_F,
             VRI_T_F,
             VRI_U_F,
             VRI_V_F,
             VRI_W_F,
             VRI_X_F,
             VRI_Y_F,
             VRI_Z_F,
             WGT_GROUP_NBR,
             WORKSTATION_ID)
            values
            (@ADM_FEES_INFO,
             @BASE_MLG_PERCENT,
             @BATCH_NBR,
             @BODY_STYLE_IND,
             @CARRIER_ACCT_NBR,
             @CARRIER_TYPE,
             @COLOR,
             @COMBINED_AXLES,
             @CREATE_TS,
             @CREATE_USERID,
             @DESTINY_FILE_ERROR_MESSAGE,
             @DESTINY_FILE_LOAD_TS,
             @DESTINY_FILE_SUCCESS_F,
             @FACTORY_M,
             @FILE_GEN_TS,
             @FL_EXP_CCYY,
             @FL_EXP_DT,
             @FL_EXP_MM,
             @FL_NBR,
             @FUEL_TYPE_IND,
             @GROSS_WGT_LBS,
             @HORSE_POWER,
             @INVOICE_ADJ_AMT_USD,
             @INVOICE_AMT_DUE_USD,
             @INVOICE_AMT_PAID,
             @INVOICE_NBR,
             @JUR_WGT_INFO,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @MA_ADDR_LINE1,
             @MA_ADDR_LINE2,
             @MA_CITY,
             @MA_JUR,
             @MA_ZIP,
             @MODEL_CCYY,
             @MODEL_MAKE_IND,
             @OFFICE_ID,
             @OWNER_NAME,
             @PHY_ADDR_LINE1,
             @PHY_ADDR_LINE2,
             @PHY_CITY,
             @PHY_JUR,
             @PHY_ZIP,
             @PLATE_NBR,
             @PURCH_DT,
             @PURCH_M_USD,
             @REC_TYPE_1,
             @REG_CCYY,
             @REG_DFF_MM,
             @REG_EFF_DT,
             @REG_EXP_DT,
             @REG_FEES,
             @REG_ID,
             @REGISTRANT_NAME,
             @SEATS,
             @STKR_NBR,
             @SUP_NBR,
             @SUP_USERID,
             @TITLE_NBR,
             @TOT_VEH_FEES,
             @TRANS_CODE,
             @TRANS_DATE,
             @UID1,
             @UNIT_NBR,
             @UNLADEN_WGT,
             @VEH_ID,
             @VEH_STATUS_IND,
             @VIN_ID,
             @VRI_A_F,
             @VRI_B_F,
             @VRI_C_F,
             @VRI_D_F,
             @VRI_E_F,
             @VRI_F_F,
             @VRI_G_F,
             @VRI_H_F,
             @VRI_I_F,
             @VRI_J_F,
             @VRI_K_F,
             @VRI_L_F,
             @VRI_M_F,
             @VRI_N_F,
             @VRI_O_F,
             @VRI_P_F,
             @VRI_Q_F,
             @VRI_R_F,
             @VRI_S_F,
             @VRI_T_F,
             @VRI_U_F,
             @VRI_V_F,
             @VRI_W_F,
             @VRI_X_F,
             @VRI_Y_F,
             @VRI_Z_F,
             @WGT_GROUP_NBR,
             @WORKSTATION_ID)";

        /// <summary>
        /// Selects every column of the row whose UID1 equals the single parameter. rsToDto reads
        /// columns by name, so the column order of SELECT * does not matter, but each name it asks
        /// for must exist in the table.
        /// </summary>
        private static String SQL_GET_MCS_DESTINY_DRIVER = "Select * from " + SCHEMA + ".MCS_DESTINY_DRIVER\n" +
        @"            where UID1 = @UID1";

        private static String SQL_UPDATE_MCS_DESTINY_DRIVER = "Update " + SCHEMA + ".MCS_DESTINY_DRIVER\n" +
@"            set ADM_FEES_INFO = @ADM_FEES_INFO,
                BASE_MLG_PERCENT = @BASE_MLG_PERCENT,
                BATCH_NBR = @BATCH_NBR,
                BODY_STYLE_IND = @BODY_STYLE_IND,
                CARRIER_ACCT_NBR = @CARRIER_ACCT_NBR,
                CARRIER_TYPE = @CARRIER_TYPE,
                COLOR = @COLOR,
                COMBINED_AXLES = @COMBINED_AXLES,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DESTINY_FILE_ERROR_MESSAGE = @DESTINY_FILE_ERROR_MESSAGE,
                DESTINY_FILE_LOAD_TS = @DESTINY_FILE_LOAD_TS,
                DESTINY_FILE_SUCCESS_F = @DESTINY_FILE_SUCCESS_F,
                FACTORY_M = @FACTORY_M,
                FILE_GEN_TS = @FILE_GEN_TS,
                FL_EXP_CCYY = @FL_EXP_CCYY,
                FL_EXP_DT = @FL_EXP_DT,
                FL_EXP_MM = @FL_EXP_MM,
                FL_NBR = @FL_NBR,
                FUEL_TYPE_IND = @FUEL_TYPE_IND,
                GROSS_WGT_LBS = @GROSS_WGT_LBS,
                HORSE_POWER = @HORSE_POWER,
                INVOICE_ADJ_AMT_USD = @INVOICE_ADJ_AMT_USD,
                INVOICE_AMT_DUE_USD = @INVOICE_AMT_DUE_USD,
                INVOICE_AMT_PAID = @INVOICE_AMT_PAID,
                INVOICE_NBR = @INVOICE_NBR,
                JUR_WGT_INFO = @JUR_WGT_INFO,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MA_ADDR_LINE1 = @MA_ADDR_LINE1,
                MA_ADDR_LINE2 = @MA_ADDR_LINE2,
                MA_CITY = @MA_CITY,
                MA_JUR = @MA_JUR,
                MA_ZIP = @MA_ZIP,
                MODEL_CCYY = @MODEL_CCYY,
                MODEL_MAKE_IND = @MODEL_MAKE_IND,
                OFFICE_ID = @OFFICE_ID,
                OWNER_NAME = @OWNER_NAME,
                PHY_ADDR_LINE1 = @PHY_ADDR_LINE1,
                PHY_ADDR_LINE2 = @PHY_ADDR_LINE2,
                PHY_CITY = @PHY_CITY,
                PHY_JUR = @PHY_JUR,
                PHY_ZIP = @PHY_ZIP,
                PLATE_NBR = @PLATE_NBR,
                PURCH_DT = @PURCH_DT,
                PURCH_M_USD = @PURCH_M_USD,
                REC_TYPE_1 = @REC_TYPE_1,
                REG_CCYY = @REG_CCYY,
                REG_DFF_MM = @REG_DFF_MM,
                REG_EFF_DT = @REG_EFF_DT,
                REG_EXP_DT = @REG_EXP_DT,
                REG_FEES = @REG_FEES,
                REG_ID = @REG_ID,
                REGISTRANT_NAME = @REGISTRANT_NAME,
                SEATS = @SEATS,
                STKR_NBR = @STKR_NBR,
                SUP_NBR = @SUP_NBR,
                SUP_USERID = @SUP_USERID,
                TITLE_NBR = @TITLE_NBR,
                TOT_VEH_FEES = @TOT_VEH_FEES,
                TRANS_CODE = @TRANS_CODE,
                TRANS_DATE = @TRANS_DATE,
                UID1 = @UID1,
                UNIT_NBR = @UNIT_NBR,
                UNLADEN_WGT = @UNLADEN_WGT,
                VEH_ID = @VEH_ID,
                VEH_STATUS_IND = @VEH_STATUS_IND,
                VIN_ID = @VIN_ID,
                VRI_A_F = @VRI_A_F,
                VRI_B_F = @VRI_B_F,
                VRI_C_F = @VRI_C_F,
                VRI_D_F = @VRI_D_F,
                VRI_E_F = @VRI_E_F,
                VRI_F_F = @VRI_F_F,
                VRI_G_F = @VRI_G_F,
                VRI_H_F = @VRI_H_F,
                VRI_I_F = @VRI_I_F,
                VRI_J_F = @VRI_J_F,
                VRI_K_F = @VRI_K_F,
                VRI_L_F = @VRI_L_F,
                VRI_M_F = @VRI_M_F,
                VRI_N_F = @VRI_N_F,
                VRI_O_F = @VRI_O_F,
                VRI_P_F = @VRI_P_F,
                VRI_Q_F = @VRI_Q_F,
                VRI_R_F = @VRI_R_F,
                VRI_S_F = @VRI_S_F,
                VRI_T_F = @VRI_T_F,
                VRI_U_F = @VRI_U_F,
                VRI_V_F = @VRI_V_F,
                VRI_W_F = @VRI_W_F,
                VRI_X_F = @VRI_X_F,
                VRI_Y_F = @VRI_Y_F,
                VRI_Z_F = @VRI_Z_F,
                WGT_GROUP_NBR = @WGT_GROUP_NBR,
                WORKSTATION_ID = @WORKSTATION_ID
            where UID1 = @UID1
";
        /// <summary>
        /// Removes the row with the given UID1. A UID1 with no matching row deletes nothing and
        /// raises no error, because the affected-row count from ExecuteNonQuery is not checked.
        /// </summary>
        private static String SQL_DELETE_MCS_DESTINY_DRIVER = "Delete from " + SCHEMA + ".MCS_DESTINY_DRIVER\n" +
        @"            where UID1 = @UID1";

        /// <summary>
        /// Feeds getUID1 with the current largest UID1 under the alias MAX_ID, which getUID1 reads
        /// by that name; renaming the alias here means changing that read too.
        /// </summary>
        private static String GET_MAX_ID = "SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA + ".MCS_DESTINY_DRIVER";

        /// <summary>
        /// Static, so one lock object is shared by every DestinyDaoSql instance. Only
        /// insertDestinyDto takes it, so getBatchNbr and direct calls to getUID1 run without it.
        /// </summary>
        private static readonly object UID1_LOCK = new object();

        /// <summary>
        /// Same shape as GET_MAX_ID but over BATCH_NBR, and also aliased MAX_ID so getBatchNbr
        /// reads the same column name.
        /// </summary>
        private static String GET_MAX_BATCH_NBR = "SELECT MAX(BATCH_NBR) AS MAX_ID FROM " + SCHEMA + ".MCS_DESTINY_DRIVER";

        /// <summary>
        /// All database work goes through daoImpl, which supplies connections, commands, parameters
        /// and typed column readers; this class only builds the SQL text and the bindings.
        /// </summary>
        public DestinyDaoSql(IDao daoImpl)
        {
            // Nothing here checks daoImpl for null, so a null argument shows up only when a method
            // first calls through it.
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(DestinyDaoSql));
           // Marks the DAO ready once the IDao and logger are set. The constructor does no
           // database access, so connection problems appear only when a method first asks daoImpl
           // for a connection.
           _isInitialized = true;
        }

        /// <summary>
        /// Inserts destinyDto as a new row with a freshly computed UID1, overwriting any Uid1 the
        /// caller had set. After the call the caller can read the assigned key from
        /// destinyDto.Uid1, and the DTO keeps that value even if the insert then fails.
        /// </summary>
        public void insertDestinyDto(DestinyDto destinyDto)
        {
            // Entering and Exiting debug lines bracket each method here; the Exiting line is
            // skipped when an exception escapes, so its absence in a debug log marks a failed
            // call.
            logger.debug("Entering DestinyDaoSql.insertDestinyDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            // Monitor.Enter sets this only once the lock is really held, so the finally block
            // releases UID1_LOCK only when it was acquired.
            bool uid1LockTaken = false;
            try
            {
                // The identifier is taken from a separate query on its own connection before the
                // insert runs; UID1_LOCK is held from the read until the insert has run, so
                // concurrent inserts in this process do not compute the same UID1.
                Monitor.Enter(UID1_LOCK, ref uid1LockTaken);
                // Assigned before the parameters are filled so that the UID1 binding below carries
                // the new value. Example: if the largest stored UID1 is 41, getUID1 returns 42 and
                // the row is inserted with 42. getUID1 throws a plain Exception rather than a
                // DbException, so a failure there skips the catch below and reaches the caller
                // without a DaoException wrapper, while finally still releases the lock.
                destinyDto.Uid1 = getUID1();
                // A second connection, separate from the one getUID1 opened and closed, so the
                // maximum read and the insert do not share a connection; the lock orders callers
                // only inside this process.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_DESTINY_DRIVER);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // One slot too few makes parameters[i++] throw IndexOutOfRangeException, and an
                // extra slot would reach AddRange unfilled.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 96);
                int i = 0;
                // Each call binds one @ placeholder by name to the matching DTO property. The name
                // strings must match the placeholders in SQL_INSERT_MCS_DESTINY_DRIVER exactly,
                // and the calls follow the column list in alphabetical order.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEES_INFO", destinyDto.AdmFeesInfo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BASE_MLG_PERCENT", destinyDto.BaseMlgPercent);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BATCH_NBR", destinyDto.BatchNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BODY_STYLE_IND", destinyDto.BodyStyleInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CARRIER_ACCT_NBR", destinyDto.CarrierAcctNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CARRIER_TYPE", destinyDto.CarrierType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COLOR", destinyDto.Color);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMBINED_AXLES", destinyDto.CombinedAxles);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", destinyDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", destinyDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DESTINY_FILE_ERROR_MESSAGE", destinyDto.DestinyFileErrorMessage);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DESTINY_FILE_LOAD_TS", destinyDto.DestinyFileLoadTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DESTINY_FILE_SUCCESS_F", destinyDto.DestinyFileSuccessF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FACTORY_M", destinyDto.FactoryM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FILE_GEN_TS", destinyDto.FileGenTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", destinyDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_DT", destinyDto.FlExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", destinyDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", destinyDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FUEL_TYPE_IND", destinyDto.FuelTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "GROSS_WGT_LBS", destinyDto.GrossWgtLbs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "HORSE_POWER", destinyDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_ADJ_AMT_USD", destinyDto.InvoiceAdjAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_AMT_DUE_USD", destinyDto.InvoiceAmtDueUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_AMT_PAID", destinyDto.InvoiceAmtPaid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_NBR", destinyDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR_WGT_INFO", destinyDto.JurWgtInfo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", destinyDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", destinyDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_ADDR_LINE1", destinyDto.MaAddrLine1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_ADDR_LINE2", destinyDto.MaAddrLine2);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_CITY", destinyDto.MaCity);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_JUR", destinyDto.MaJur);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_ZIP", destinyDto.MaZip);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MODEL_CCYY", destinyDto.ModelCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MODEL_MAKE_IND", destinyDto.ModelMakeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", destinyDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OWNER_NAME", destinyDto.OwnerName);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_ADDR_LINE1", destinyDto.PhyAddrLine1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_ADDR_LINE2", destinyDto.PhyAddrLine2);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_CITY", destinyDto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_JUR", destinyDto.PhyJur);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_ZIP", destinyDto.PhyZip);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", destinyDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PURCH_DT", destinyDto.PurchDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PURCH_M_USD", destinyDto.PurchMUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REC_TYPE_1", destinyDto.RecType1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_CCYY", destinyDto.RegCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_DFF_MM", destinyDto.RegDffMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_EFF_DT", destinyDto.RegEffDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_EXP_DT", destinyDto.RegExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_FEES", destinyDto.RegFees);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_ID", destinyDto.RegId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REGISTRANT_NAME", destinyDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SEATS", destinyDto.Seats);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "STKR_NBR", destinyDto.StkrNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", destinyDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_USERID", destinyDto.SupUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TITLE_NBR", destinyDto.TitleNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TOT_VEH_FEES", destinyDto.TotVehFees);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TRANS_CODE", destinyDto.TransCode);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TRANS_DATE", destinyDto.TransDate);
                // Carries the value just produced by getUID1, not a key supplied by the caller.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", destinyDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UNIT_NBR", destinyDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UNLADEN_WGT", destinyDto.UnladenWgt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", destinyDto.VehId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_STATUS_IND", destinyDto.VehStatusInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", destinyDto.VinId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_A_F", destinyDto.VriAF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_B_F", destinyDto.VriBF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_C_F", destinyDto.VriCF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_D_F", destinyDto.VriDF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_E_F", destinyDto.VriEF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_F_F", destinyDto.VriFF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_G_F", destinyDto.VriGF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_H_F", destinyDto.VriHF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_I_F", destinyDto.VriIF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_J_F", destinyDto.VriJF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_K_F", destinyDto.VriKF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_L_F", destinyDto.VriLF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_M_F", destinyDto.VriMF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_N_F", destinyDto.VriNF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_O_F", destinyDto.VriOF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_P_F", destinyDto.VriPF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_Q_F", destinyDto.VriQF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_R_F", destinyDto.VriRF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_S_F", destinyDto.VriSF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_T_F", destinyDto.VriTF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_U_F", destinyDto.VriUF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_V_F", destinyDto.VriVF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_W_F", destinyDto.VriWF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_X_F", destinyDto.VriXF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_Y_F", destinyDto.VriYF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_Z_F", destinyDto.VriZF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_NBR", destinyDto.WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", destinyDto.WorkstationId);
                // Parameters are attached only after all 96 are filled, so the command never runs
                // with a partial set.
                _daoImpl.AddRange(cmd, parameters);
                // The returned affected-row count is ignored; a constraint violation or other
                // provider error surfaces as a DbException and is handled below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log line includes every DTO value rendered by
                // SerializationUtil.InvokeMethods, so the failing row can be rebuilt from the log.
                logger.fatal("Exception in DestinyDaoSql.insertDestinyDto()" +
                    "-Data[" + SerializationUtil.InvokeMethods(destinyDto) + "]" +
                    ":" + e.Message);
                // Built apart from the log text, so the thrown message carries only the provider's
                // error text and none of the DTO's data.
                String msg = "Exception in DestinyDaoSql.insertDestinyDto()" + ":" + e.Message;
                // The original DbException is kept as the inner exception, so callers catching
                // DaoException can still inspect the provider error.
                throw new DaoException(msg, e);
            }
            finally
            {
                // Each release is guarded by ?. because cmd or conn may still be null if an
                // earlier step threw.
                cmd?.Dispose();
                conn?.Close();
                // The lock is released last, after the command is disposed and the connection
                // closed, so the next waiting insert reads the maximum only after this insert has
                // run or failed.
                if (uid1LockTaken)
                {
                    Monitor.Exit(UID1_LOCK);
                }
            }
            logger.debug("Exiting DestinyDaoSql.insertDestinyDto()");
        }

        /// <summary>
        /// Returns the row whose UID1 equals uid1 as a DestinyDto, or null when no row matches;
        /// only the first row is read and any further rows are ignored.
        /// </summary>
        public DestinyDto getDestinyDto(int uid1)
        {
            logger.debug("Entering DestinyDaoSql.getDestinyDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // Stays null unless dr.Read finds a row, which is how a missing UID1 reaches the
            // caller as null rather than as an exception.
            DestinyDto dto = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_DESTINY_DRIVER);
                // One slot for the one @UID1 placeholder in the select.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                // uid1 is bound as the int passed in; a value that no row has just gives an empty
                // result.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                // Read moves to the first row and returns false for an empty result, leaving dto
                // null.
                if (dr.Read())
                {
                    // dr is not null here, so the null check inside rsToDto has no effect on this
                    // path.
                    dto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                // Unlike the insert path, the log line here has only the provider message, not the
                // requested uid1.
                logger.fatal("Exception in DestinyDaoSql.getDestinyDto():" + e.Message);
                String msg = "Exception in DestinyDaoSql.getDestinyDto():" + e.Message;
                throw new DaoException(msg, e);
            }
            finally
            {
                // Runs on success and failure alike; each release is guarded by ?. because any of
                // the three may still be null if an earlier step threw.
                cmd?.Dispose();
                dr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting DestinyDaoSql.getDestinyDto()");
            // dto is either fully mapped or null; rsToDto has already run before the reader was
            // closed, since it needs the current row.
            return dto;
        }

        /// <summary>
        /// Writes every column of the row identified by destinyDto.Uid1 from the DTO's current
        /// values. A Uid1 matching no row updates nothing and raises nothing, since the
        /// affected-row count is not checked, and no row is inserted in that case.
        /// </summary>
        public void updateDestinyDto(DestinyDto destinyDto)
        {
            logger.debug("Entering DestinyDaoSql.updateDestinyDto()");
            IDbCommand cmd = null;
            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_DESTINY_DRIVER);
                // Still 96 slots: the SET list names the same 96 columns as the insert, and @UID1
                // is bound once even though the statement uses it twice.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 96);
                int i = 0;
                // Same bindings as insertDestinyDto in the same alphabetical order, except that
                // UID1 moves from between TRANS_DATE and UNIT_NBR to the end.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEES_INFO", destinyDto.AdmFeesInfo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BASE_MLG_PERCENT", destinyDto.BaseMlgPercent);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BATCH_NBR", destinyDto.BatchNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BODY_STYLE_IND", destinyDto.BodyStyleInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CARRIER_ACCT_NBR", destinyDto.CarrierAcctNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CARRIER_TYPE", destinyDto.CarrierType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COLOR", destinyDto.Color);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMBINED_AXLES", destinyDto.CombinedAxles);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", destinyDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", destinyDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DESTINY_FILE_ERROR_MESSAGE", destinyDto.DestinyFileErrorMessage);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DESTINY_FILE_LOAD_TS", destinyDto.DestinyFileLoadTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DESTINY_FILE_SUCCESS_F", destinyDto.DestinyFileSuccessF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FACTORY_M", destinyDto.FactoryM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FILE_GEN_TS", destinyDto.FileGenTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", destinyDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_DT", destinyDto.FlExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", destinyDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", destinyDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FUEL_TYPE_IND", destinyDto.FuelTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "GROSS_WGT_LBS", destinyDto.GrossWgtLbs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "HORSE_POWER", destinyDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_ADJ_AMT_USD", destinyDto.InvoiceAdjAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_AMT_DUE_USD", destinyDto.InvoiceAmtDueUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_AMT_PAID", destinyDto.InvoiceAmtPaid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_NBR", destinyDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR_WGT_INFO", destinyDto.JurWgtInfo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", destinyDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", destinyDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_ADDR_LINE1", destinyDto.MaAddrLine1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_ADDR_LINE2", destinyDto.MaAddrLine2);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_CITY", destinyDto.MaCity);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_JUR", destinyDto.MaJur);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MA_ZIP", destinyDto.MaZip);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MODEL_CCYY", destinyDto.ModelCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MODEL_MAKE_IND", destinyDto.ModelMakeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", destinyDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OWNER_NAME", destinyDto.OwnerName);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_ADDR_LINE1", destinyDto.PhyAddrLine1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_ADDR_LINE2", destinyDto.PhyAddrLine2);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_CITY", destinyDto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_JUR", destinyDto.PhyJur);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PHY_ZIP", destinyDto.PhyZip);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", destinyDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PURCH_DT", destinyDto.PurchDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PURCH_M_USD", destinyDto.PurchMUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REC_TYPE_1", destinyDto.RecType1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_CCYY", destinyDto.RegCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_DFF_MM", destinyDto.RegDffMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_EFF_DT", destinyDto.RegEffDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_EXP_DT", destinyDto.RegExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_FEES", destinyDto.RegFees);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_ID", destinyDto.RegId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REGISTRANT_NAME", destinyDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SEATS", destinyDto.Seats);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "STKR_NBR", destinyDto.StkrNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", destinyDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_USERID", destinyDto.SupUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TITLE_NBR", destinyDto.TitleNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TOT_VEH_FEES", destinyDto.TotVehFees);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TRANS_CODE", destinyDto.TransCode);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TRANS_DATE", destinyDto.TransDate);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UNIT_NBR", destinyDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UNLADEN_WGT", destinyDto.UnladenWgt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", destinyDto.VehId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_STATUS_IND", destinyDto.VehStatusInd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", destinyDto.VinId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_A_F", destinyDto.VriAF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_B_F", destinyDto.VriBF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_C_F", destinyDto.VriCF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_D_F", destinyDto.VriDF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_E_F", destinyDto.VriEF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_F_F", destinyDto.VriFF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_G_F", destinyDto.VriGF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_H_F", destinyDto.VriHF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_I_F", destinyDto.VriIF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_J_F", destinyDto.VriJF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_K_F", destinyDto.VriKF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_L_F", destinyDto.VriLF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_M_F", destinyDto.VriMF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_N_F", destinyDto.VriNF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_O_F", destinyDto.VriOF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_P_F", destinyDto.VriPF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_Q_F", destinyDto.VriQF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_R_F", destinyDto.VriRF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_S_F", destinyDto.VriSF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_T_F", destinyDto.VriTF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_U_F", destinyDto.VriUF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_V_F", destinyDto.VriVF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_W_F", destinyDto.VriWF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_X_F", destinyDto.VriXF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_Y_F", destinyDto.VriYF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VRI_Z_F", destinyDto.VriZF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_NBR", destinyDto.WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", destinyDto.WorkstationId);
                // Uid1 comes from the caller here, unlike the insert, so it must already be the
                // key of an existing row for the update to have any effect.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", destinyDto.Uid1);
                _daoImpl.AddRange(cmd, parameters);
                // No timestamps or user ids are filled in by this method, so LastUpdTs and
                // LastUpdUserid are stored exactly as the caller set them on the DTO.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught; any other exception from building or running the
                // command passes out unwrapped, after finally has closed the connection.
                logger.fatal("Exception in DestinyDaoSql.updateDestinyDto():" + e.Message);
                var msg = "Exception in DestinyDaoSql.updateDestinyDto():" + e.Message;
                throw new DaoException(msg, e);
            }
            finally
            {
                // The command is disposed and the connection closed whether or not the update
                // succeeded.
                cmd?.Dispose();
                conn?.Close();
            }
            logger.debug("Exiting DestinyDaoSql.updateDestinyDto()");
        }

        /// <summary>
        /// Deletes the row with the given UID1 through a single-parameter command; a missing row is
        /// not reported to the caller.
        /// </summary>
        public void deleteDestinyDto(int uid1)
        {
            logger.debug("Entering DestinyDaoSql.deleteDestinyDto()");
            IDbCommand cmd = null;
            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_DESTINY_DRIVER);
                // One slot for the single @UID1 placeholder in the delete.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                _daoImpl.AddRange(cmd, parameters);
                // The affected-row count is ignored, so callers cannot tell from this method
                // whether anything was removed.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Wrapped in DaoException with the DbException kept as the inner exception, as in
                // the other write methods.
                logger.fatal("Exception in DestinyDaoSql.deleteDestinyDto():" + e.Message);
                String msg = "Exception in DestinyDaoSql.deleteDestinyDto():" + e.Message;
                throw new DaoException(msg, e);
            }
            finally
            {
                cmd?.Dispose();
                conn?.Close();
            }
            logger.debug("Exiting DestinyDaoSql.deleteDestinyDto()");
        }

        /// <summary>
        /// Builds a DestinyDto from the reader's current row, one property per column, each read by
        /// column name through a typed getter. A null reader yields null. The caller must already
        /// have moved the reader to a row with Read, because nothing here advances it.
        /// </summary>
        private DestinyDto rsToDto(IDataReader dr)
        {
            DestinyDto dto = null;
            if (dr != null)
            {
                // Every one of the 96 table columns named in the insert is copied here; a column
                // added to the table but not listed here is left at the DTO's default value.
                dto = new DestinyDto();
                dto.AdmFeesInfo = _daoImpl.getStringValue(dr, "ADM_FEES_INFO");
                dto.BaseMlgPercent = _daoImpl.getDecimalValue(dr, "BASE_MLG_PERCENT");
                dto.BatchNbr = _daoImpl.getIntValue(dr, "BATCH_NBR");
                dto.BodyStyleInd = _daoImpl.getStringValue(dr, "BODY_STYLE_IND");
                dto.CarrierAcctNbr = _daoImpl.getIntValue(dr, "CARRIER_ACCT_NBR");
                dto.CarrierType = _daoImpl.getStringValue(dr, "CARRIER_TYPE");
                dto.Color = _daoImpl.getStringValue(dr, "COLOR");
                // The getter chosen for each column must fit the DTO property type, so changing a
                // property between short, int, decimal, DateTime and string means changing the
                // getter used here as well.
                dto.CombinedAxles = _daoImpl.getShortValue(dr, "COMBINED_AXLES");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.DestinyFileErrorMessage = _daoImpl.getStringValue(dr, "DESTINY_FILE_ERROR_MESSAGE");
                dto.DestinyFileLoadTs = _daoImpl.getDateTimeValue(dr, "DESTINY_FILE_LOAD_TS");
                dto.DestinyFileSuccessF = _daoImpl.getStringValue(dr, "DESTINY_FILE_SUCCESS_F");
                dto.FactoryM = _daoImpl.getIntValue(dr, "FACTORY_M");
                dto.FileGenTs = _daoImpl.getDateTimeValue(dr, "FILE_GEN_TS");
                dto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                dto.FlExpDt = _daoImpl.getDateTimeValue(dr, "FL_EXP_DT");
                dto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                dto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.FuelTypeInd = _daoImpl.getStringValue(dr, "FUEL_TYPE_IND");
                dto.GrossWgtLbs = _daoImpl.getIntValue(dr, "GROSS_WGT_LBS");
                dto.HorsePower = _daoImpl.getIntValue(dr, "HORSE_POWER");
                dto.InvoiceAdjAmtUsd = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_USD");
                dto.InvoiceAmtDueUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_USD");
                dto.InvoiceAmtPaid = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_PAID");
                dto.InvoiceNbr = _daoImpl.getIntValue(dr, "INVOICE_NBR");
                dto.JurWgtInfo = _daoImpl.getStringValue(dr, "JUR_WGT_INFO");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.MaAddrLine1 = _daoImpl.getStringValue(dr, "MA_ADDR_LINE1");
                dto.MaAddrLine2 = _daoImpl.getStringValue(dr, "MA_ADDR_LINE2");
                dto.MaCity = _daoImpl.getStringValue(dr, "MA_CITY");
                dto.MaJur = _daoImpl.getStringValue(dr, "MA_JUR");
                dto.MaZip = _daoImpl.getStringValue(dr, "MA_ZIP");
                // Read as a string, while REG_CCYY below uses the int getter; the getter follows
                // each DTO property's type, not the column name.
                dto.ModelCcyy = _daoImpl.getStringValue(dr, "MODEL_CCYY");
                dto.ModelMakeInd = _daoImpl.getStringValue(dr, "MODEL_MAKE_IND");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.OwnerName = _daoImpl.getStringValue(dr, "OWNER_NAME");
                dto.PhyAddrLine1 = _daoImpl.getStringValue(dr, "PHY_ADDR_LINE1");
                dto.PhyAddrLine2 = _daoImpl.getStringValue(dr, "PHY_ADDR_LINE2");
                dto.PhyCity = _daoImpl.getStringValue(dr, "PHY_CITY");
                dto.PhyJur = _daoImpl.getStringValue(dr, "PHY_JUR");
                dto.PhyZip = _daoImpl.getStringValue(dr, "PHY_ZIP");
                dto.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                dto.PurchDt = _daoImpl.getDateTimeValue(dr, "PURCH_DT");
                dto.PurchMUsd = _daoImpl.getDecimalValue(dr, "PURCH_M_USD");
                dto.RecType1 = _daoImpl.getStringValue(dr, "REC_TYPE_1");
                dto.RegCcyy = _daoImpl.getIntValue(dr, "REG_CCYY");
                dto.RegDffMm = _daoImpl.getIntValue(dr, "REG_DFF_MM");
                dto.RegEffDt = _daoImpl.getDateTimeValue(dr, "REG_EFF_DT");
                dto.RegExpDt = _daoImpl.getDateTimeValue(dr, "REG_EXP_DT");
                dto.RegFees = _daoImpl.getDecimalValue(dr, "REG_FEES");
                dto.RegId = _daoImpl.getIntValue(dr, "REG_ID");
                dto.RegistrantName = _daoImpl.getStringValue(dr, "REGISTRANT_NAME");
                dto.Seats = _daoImpl.getShortValue(dr, "SEATS");
                dto.StkrNbr = _daoImpl.getStringValue(dr, "STKR_NBR");
                dto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                dto.SupUserid = _daoImpl.getStringValue(dr, "SUP_USERID");
                dto.TitleNbr = _daoImpl.getStringValue(dr, "TITLE_NBR");
                dto.TotVehFees = _daoImpl.getDecimalValue(dr, "TOT_VEH_FEES");
                dto.TransCode = _daoImpl.getStringValue(dr, "TRANS_CODE");
                dto.TransDate = _daoImpl.getDateTimeValue(dr, "TRANS_DATE");
                // The key is mapped like any other column, so a DTO read here can go straight to
                // updateDestinyDto, or its Uid1 to deleteDestinyDto.
                dto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                dto.UnitNbr = _daoImpl.getStringValue(dr, "UNIT_NBR");
                dto.UnladenWgt = _daoImpl.getIntValue(dr, "UNLADEN_WGT");
                dto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                dto.VehStatusInd = _daoImpl.getStringValue(dr, "VEH_STATUS_IND");
                dto.VinId = _daoImpl.getStringValue(dr, "VIN_ID");
                dto.VriAF = _daoImpl.getStringValue(dr, "VRI_A_F");
                dto.VriBF = _daoImpl.getStringValue(dr, "VRI_B_F");
                dto.VriCF = _daoImpl.getStringValue(dr, "VRI_C_F");
                dto.VriDF = _daoImpl.getStringValue(dr, "VRI_D_F");
                dto.VriEF = _daoImpl.getStringValue(dr, "VRI_E_F");
                dto.VriFF = _daoImpl.getStringValue(dr, "VRI_F_F");
                dto.VriGF = _daoImpl.getStringValue(dr, "VRI_G_F");
                dto.VriHF = _daoImpl.getStringValue(dr, "VRI_H_F");
                dto.VriIF = _daoImpl.getStringValue(dr, "VRI_I_F");
                dto.VriJF = _daoImpl.getStringValue(dr, "VRI_J_F");
                dto.VriKF = _daoImpl.getStringValue(dr, "VRI_K_F");
                dto.VriLF = _daoImpl.getStringValue(dr, "VRI_L_F");
                dto.VriMF = _daoImpl.getStringValue(dr, "VRI_M_F");
                dto.VriNF = _daoImpl.getStringValue(dr, "VRI_N_F");
                dto.VriOF = _daoImpl.getStringValue(dr, "VRI_O_F");
                dto.VriPF = _daoImpl.getStringValue(dr, "VRI_P_F");
                dto.VriQF = _daoImpl.getStringValue(dr, "VRI_Q_F");
                dto.VriRF = _daoImpl.getStringValue(dr, "VRI_R_F");
                dto.VriSF = _daoImpl.getStringValue(dr, "VRI_S_F");
                dto.VriTF = _daoImpl.getStringValue(dr, "VRI_T_F");
                dto.VriUF = _daoImpl.getStringValue(dr, "VRI_U_F");
                dto.VriVF = _daoImpl.getStringValue(dr, "VRI_V_F");
                dto.VriWF = _daoImpl.getStringValue(dr, "VRI_W_F");
                dto.VriXF = _daoImpl.getStringValue(dr, "VRI_X_F");
                dto.VriYF = _daoImpl.getStringValue(dr, "VRI_Y_F");
                dto.VriZF = _daoImpl.getStringValue(dr, "VRI_Z_F");
                dto.WgtGroupNbr = _daoImpl.getShortValue(dr, "WGT_GROUP_NBR");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            // Returns the filled DTO, or null only when dr was null.
            return dto;
        }

        /**
         * Returns the unique identifier for the next destiny to be inserted.
         *
         * @return the unique identifier for the next destiny to be inserted.
         * @throws Exception
         */
        internal int getUID1()
        {
            // The value is only the current maximum plus one, so it stays unique only while
            // nothing else inserts between this read and the insert that uses it.
            logger.debug("Entering DestinyDaoSql.getUID1()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // Starts at -1 so that, if the query returns no row at all, the increment below yields
            // 0.
            int id = -1;
            try
            {
                // Opens and closes its own connection, separate from the connection the insert
                // uses afterwards.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MAX_ID);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Reads the MAX_ID alias from GET_MAX_ID; how a NULL maximum is converted is
                    // decided by getIntValue.
                    id = _daoImpl.getIntValue(dr, "MAX_ID");
                }
                // Example: stored UID1 values 5, 9 and 41 give a MAX_ID of 41 and a returned 42.
                // Gaps left by deleted rows below the maximum are not reused.
                ++id;
            }
            catch (Exception e)
            {
                // Catches every exception, not just DbException, logs it with its stack, and
                // rethrows a plain Exception with the original inside; callers such as
                // insertDestinyDto therefore see Exception, not DaoException.
                logger.fatal("Exception in DestinyDaoSql.getUID1()" + e.Message, e);
                throw new Exception("Exception in DestinyDaoSql.getUID1()" + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command and the connection, in reverse order of
                // creation.
                dr?.Close();
                cmd?.Dispose();
                conn?.Close();
            }
            logger.debug("exiting DestinyDaoSql.getUID1()");
            // Reached only on success, since the catch always rethrows, so a returned value is
            // either the maximum plus one or 0.
            return id;
        }

        /// <summary>
        /// Returns the next batch number as the largest stored BATCH_NBR plus one, using the same
        /// read-and-increment pattern as getUID1 but without taking UID1_LOCK. The result reflects
        /// only the maximum at the moment of the read, and nothing reserves the number for the
        /// caller.
        /// </summary>
        public int getBatchNbr()
        {
            logger.debug("Entering DestinyDaoSql.getBatchNbr()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // The -1 start means a reader with no row gives 0 after the increment.
            int id = -1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Runs GET_MAX_BATCH_NBR on a fresh connection that is closed in finally.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MAX_BATCH_NBR);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Example: if the largest stored BATCH_NBR is 17, this reads 17 and the method
                    // returns 18.
                    id = _daoImpl.getIntValue(dr, "MAX_ID");
                }
                // The increment runs whether or not a row was read, so the result is never the raw
                // maximum.
                ++id;
            }
            catch (Exception e)
            {
                // As in getUID1, any exception is logged with its stack and rethrown as a plain
                // Exception that carries the original.
                logger.fatal("Exception in DestinyDaoSql.getBatchNbr()" + e.Message, e);
                throw new Exception("Exception in DestinyDaoSql.getBatchNbr()" + e.Message, e);
            }
            finally
            {
                // Released in reverse order of creation, each guarded against null when an earlier
                // step threw.
                dr?.Close();
                cmd?.Dispose();
                conn?.Close();
            }
            logger.debug("exiting DestinyDaoSql.getBatchNbr()");
            // The number is not written to the table here; it reaches a row only if the caller
            // sets it as BatchNbr on a DTO before calling insertDestinyDto.
            return id;
        }
    }
}

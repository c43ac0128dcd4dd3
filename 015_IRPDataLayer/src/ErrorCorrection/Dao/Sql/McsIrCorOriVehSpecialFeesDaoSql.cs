/*
 * Reads and writes rows of the MCS_IR_COR_ORI_VEH_SPECIAL_FEES table in the SCHEMA_TRANS schema
 * through the IDao helper handed to the constructor. Single rows are addressed by a nine-column
 * key (ACCOUNT_NBR, COR_UID, FEE_TYPE, FL_EXP_CCYY, FL_EXP_MM, FL_NBR, JUR, SUP_NBR, VEH_ID)
 * shared by the get, update and delete statements, while a separate bulk delete matches on only
 * five of those columns. Insert and update take their values from a McsIrCorVehSpecialFeesDto, and
 * the get maps a result row back into one through rsToDto. Every public method follows the same
 * steps: get a connection and command from the helper, fill named parameters, execute, then
 * dispose the command and close the connection in finally; any failure is logged with the input
 * data and rethrown wrapped in a new Exception whose inner exception is the original.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace IRPDataLayer.ErrorCorrection.Dao.Sql 
{
    /// <summary>
    /// Inherits SCHEMA_TRANS, _daoImpl, logger and _isInitialized from BasicDao; all database
    /// access goes through _daoImpl rather than provider-specific classes.
    /// </summary>
    public class McsIrCorOriVehSpecialFeesDaoSql  : BasicDao, McsIrCorOriVehSpecialFeesDao 
    {
        /// <summary>
        /// Thirteen columns with matching @ placeholders; the insert method must create exactly
        /// thirteen parameters whose names match these placeholders, so adding a column means
        /// changing the SQL, the parameter count and the populate calls together.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_COR_ORI_VEH_SPECIAL_FEES = "Insert into " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPECIAL_FEES
            (ACCOUNT_NBR,
             COR_UID,
             CREDIT_M,
             FEE_TYPE,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             IRP_FEE_M,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             SUP_NBR,
             VEH_ID)
            values
            ( @ACCOUNT_NBR,
				@COR_UID,
				@CREDIT_M,
				@FEE_TYPE,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@IRP_FEE_M,
				@JUR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@SUP_NBR,
				@VEH_ID)";

        /// <summary>
        /// Selects every column so rsToDto can read each field by name; the nine equality
        /// conditions form the row key used by the get, update and delete statements.
        /// </summary>
        private static String SQL_GET_MCS_IR_COR_ORI_VEH_SPECIAL_FEES = "Select * from " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPECIAL_FEES
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COR_UID = @COR_UID
              and FEE_TYPE = @FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and JUR = @JUR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";

        /// <summary>
        /// Only the two amount columns and the two last-update columns are changed; the nine key
        /// columns appear only in the WHERE clause, so a row's key cannot be altered through this
        /// statement.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_COR_ORI_VEH_SPECIAL_FEES = "Update " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPECIAL_FEES
            set CREDIT_M = @CREDIT_M,
                IRP_FEE_M = @IRP_FEE_M,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COR_UID = @COR_UID
              and FEE_TYPE = @FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and JUR = @JUR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID
";

        /// <summary>
        /// Removes at most the rows matching all nine key values, the same condition the get and
        /// update statements use.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_COR_ORI_VEH_SPECIAL_FEES = "Delete from " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPECIAL_FEES
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COR_UID = @COR_UID
              and FEE_TYPE = @FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and JUR = @JUR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";
        /// <summary>
        /// Matches on just five columns and ignores FEE_TYPE, JUR, SUP_NBR and VEH_ID, so one call
        /// can remove many rows; its placeholders carry an _IN suffix, so the parameter names set
        /// in deleteInitialValues must keep that suffix.
        /// </summary>
        private static String SQL_DEL_COR_VEH_SPECIAL_FEE_DETAILS = " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPECIAL_FEES 
                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                         AND FL_NBR = @FL_NBR_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                         AND FL_EXP_MM = @FL_EXP_MM_IN  
                         AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Stores the helper used by every method and creates a logger tagged with this class; no
        /// connection is opened here.
        /// </summary>
        public McsIrCorOriVehSpecialFeesDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrCorOriVehSpecialFeesDaoSql));
			_isInitialized = true;
		}

        /// <summary>
        /// Inserts one row built from the DTO; the parameter name is the DTO type name, so inside
        /// this method McsIrCorVehSpecialFeesDto refers to the argument, not the type. A null
        /// argument fails on the first property read and goes through the catch like any database
        /// error.
        /// </summary>
        public void insertMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto McsIrCorVehSpecialFeesDto)
		{
            logger.debug("Entering McsIrCorOriVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto()");

			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_IR_COR_ORI_VEH_SPECIAL_FEES);

				// The helper creates thirteen parameter objects; the index i walks through them in
				// placeholder order, and a count lower than the number of populate calls would
				// throw an index error.
				IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 13);
				int i = 0;
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", McsIrCorVehSpecialFeesDto.AccountNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "COR_UID", McsIrCorVehSpecialFeesDto.CorUid);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "CREDIT_M", McsIrCorVehSpecialFeesDto.CreditM);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FEE_TYPE", McsIrCorVehSpecialFeesDto.FeeType);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", McsIrCorVehSpecialFeesDto.FlExpCcyy);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", McsIrCorVehSpecialFeesDto.FlExpMm);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", McsIrCorVehSpecialFeesDto.FlNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "IRP_FEE_M", McsIrCorVehSpecialFeesDto.IrpFeeM);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "JUR", McsIrCorVehSpecialFeesDto.Jur);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_TS", McsIrCorVehSpecialFeesDto.LastUpdTs);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_USERID", McsIrCorVehSpecialFeesDto.LastUpdUserid);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", McsIrCorVehSpecialFeesDto.SupNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "VEH_ID", McsIrCorVehSpecialFeesDto.VehId);
				// Parameters are attached to the command only after all are filled, so a failure
				// while populating leaves the command without parameters and it is never executed.
				_daoImpl.AddRange(dbCmd, prams);

				// The affected-row count is discarded, so the method returns normally as long as
				// the database raises no error.
				dbCmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// The whole DTO is serialized into the log line so the failing values can be seen;
				// the rethrow keeps ex as the inner exception so callers still reach the original
				// database error.
				logger.fatal("Exception in McsIrCorOriVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.InvokeMethods(McsIrCorVehSpecialFeesDto) + "]:" + ex.Message);
				throw new Exception("Exception in McsIrCorOriVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto():" + ex.Message,	ex);
			}
			finally
			{
                // Runs on both success and failure; the command is disposed before its connection
                // is closed.
                if (dbCmd != null) dbCmd.Dispose();
				if(dbConn != null) dbConn.Close();
			}

			logger.debug("Exiting McsIrCorOriVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto()");
		}

        /// <summary>
        /// Returns the row matching all nine key values, or null when none matches; no exception is
        /// raised for a missing row.
        /// </summary>
        public McsIrCorVehSpecialFeesDto getMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, String feeType, short flExpCcyy, short flExpMm, short flNbr, String jur, short supNbr, int vehId)
		{
            logger.debug("Entering McsIrCorOriVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto()");

            // The dictionary exists only for the error log in the catch block; it is filled before
            // the try so it is available there, and its camelCase keys are independent of the SQL
            // parameter names.
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("corUid", corUid);
            paramList.Add("feeType", feeType);
            paramList.Add("flExpCcyy", flExpCcyy);
            paramList.Add("flExpMm", flExpMm);
            paramList.Add("flNbr", flNbr);
            paramList.Add("jur", jur);
            paramList.Add("supNbr", supNbr);
            paramList.Add("vehId", vehId);
			McsIrCorVehSpecialFeesDto dto = null;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_IR_COR_ORI_VEH_SPECIAL_FEES);

                // Nine parameters, one per WHERE condition, filled in the same order the
                // placeholders appear in the statement.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 9);
                int i = 0;
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", accountNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "COR_UID", corUid);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FEE_TYPE", feeType);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", flExpCcyy);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", flExpMm);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", flNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "JUR", jur);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", supNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "VEH_ID", vehId);
				_daoImpl.AddRange(dbCmd, prams);

				// The reader stays open until the finally block and must be closed before the
				// connection is released.
				dr = dbCmd.ExecuteReader();
				// Only the first row is mapped; if several rows matched, the rest are ignored, and
				// with no rows dto stays null.
				if(dr.Read())
				{
					dto = rsToDto(dr);
				}
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrCorOriVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.GiveStringOfParas(paramList) + "]:" + ex.Message);
				throw new Exception("Exception in McsIrCorOriVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto():" + ex.Message, ex);
			}
			finally
			{
				// Closed first because an open reader keeps the command and connection busy; the
				// order reader, command, connection follows that dependency.
				if(dr != null) dr.Close();
				if(dbCmd != null) dbCmd.Dispose();
				if(dbConn != null) dbConn.Close();
			}

            logger.debug("Exiting McsIrCorOriVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto()");

			return dto;
		}

		/// <summary>
		/// Finds the row by the nine key values taken from the DTO and overwrites CREDIT_M,
		/// IRP_FEE_M, LAST_UPD_TS and LAST_UPD_USERID. For example, if the DTO's JUR differs from
		/// the stored row's JUR, no row matches, nothing changes and no error is raised.
		/// </summary>
		public void updateMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto McsIrCorVehSpecialFeesDto)
		{
            logger.debug("Entering McsIrCorOriVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto()");

			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_IR_COR_ORI_VEH_SPECIAL_FEES);

				// Thirteen parameters: four for the SET list followed by nine for the WHERE
				// clause, matching the statement's placeholder order.
				IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 13);
				int i = 0;
		    	// The timestamp and user id are written exactly as held in the DTO; this method
		    	// does not set them itself, so callers must fill them.
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "CREDIT_M", McsIrCorVehSpecialFeesDto.CreditM);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "IRP_FEE_M", McsIrCorVehSpecialFeesDto.IrpFeeM);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_TS", McsIrCorVehSpecialFeesDto.LastUpdTs);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_USERID", McsIrCorVehSpecialFeesDto.LastUpdUserid);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", McsIrCorVehSpecialFeesDto.AccountNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "COR_UID", McsIrCorVehSpecialFeesDto.CorUid);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FEE_TYPE", McsIrCorVehSpecialFeesDto.FeeType);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", McsIrCorVehSpecialFeesDto.FlExpCcyy);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", McsIrCorVehSpecialFeesDto.FlExpMm);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", McsIrCorVehSpecialFeesDto.FlNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "JUR", McsIrCorVehSpecialFeesDto.Jur);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", McsIrCorVehSpecialFeesDto.SupNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "VEH_ID", McsIrCorVehSpecialFeesDto.VehId);
				_daoImpl.AddRange(dbCmd, prams);

				// As with insert, the row count is not checked, so an update that matched nothing
				// looks the same to the caller as one that matched a row.
				dbCmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrCorOriVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.InvokeMethods(McsIrCorVehSpecialFeesDto) + "]:" + ex.Message);
				throw new Exception("Exception in McsIrCorOriVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto():" + ex.Message,	ex);
			}
			finally
			{
                if (dbCmd != null) dbCmd.Dispose();
				if(dbConn != null) dbConn.Close();
			}
            logger.debug("Exiting McsIrCorOriVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto()");

		}

        /// <summary>
        /// Deletes by the full nine-column key; a key that matches no row completes without error.
        /// </summary>
        public void deleteMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, String feeType, short flExpCcyy, short flExpMm, short flNbr, String jur, short supNbr, int vehId)
		{
            logger.debug("Entering McsIrCorOriVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto()");

            // Built only for logging on failure, like the dictionary in the get method.
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("corUid", corUid);
            paramList.Add("feeType", feeType);
            paramList.Add("flExpCcyy", flExpCcyy);
            paramList.Add("flExpMm", flExpMm);
            paramList.Add("flNbr", flNbr);
            paramList.Add("jur", jur);
            paramList.Add("supNbr", supNbr);
            paramList.Add("vehId", vehId);
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_IR_COR_ORI_VEH_SPECIAL_FEES);

				IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 9);
				int i = 0;
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", accountNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "COR_UID", corUid);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FEE_TYPE", feeType);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", flExpCcyy);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", flExpMm);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", flNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "JUR", jur);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", supNbr);
		    	_daoImpl.PopulateIDbDataParameter(prams[i++], "VEH_ID", vehId);
				_daoImpl.AddRange(dbCmd, prams);

				// Deleting through the same key as the get means a row just fetched can be removed
				// by passing its nine field values back here.
				dbCmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in McsIrCorOriVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.GiveStringOfParas(paramList) + "]:" + ex.Message);
				throw new Exception("Exception in McsIrCorOriVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto():" + ex.Message,	ex);
			}
			finally
			{
                if (dbCmd != null) dbCmd.Dispose();
				if(dbConn != null) dbConn.Close();
			}
            logger.debug("Exiting McsIrCorOriVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto()");
		}

        /// <summary>
        /// Clears every row for one account, FL_NBR, expiry year and month, and COR_UID. For
        /// example, account 500, FL_NBR 2 and COR_UID 7 with three rows that differ only in JUR or
        /// VEH_ID all go in one call, and a combination with no rows deletes nothing without error.
        /// </summary>
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering McsIrCorOriVehSpecialFeesDaoSql.deleteInitialValues()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("fltNbr", fltNbr);
            paramList.Add("fltExpCcYy", fltExpCcYy);
            paramList.Add("fltExpMm", fltExpMm);
            paramList.Add("corUid", corUid);
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, SQL_DEL_COR_VEH_SPECIAL_FEE_DETAILS);
      
                // Five parameters filled by fixed index rather than a running counter; each index
                // must stay paired with the right _IN name.
                IDbDataParameter[] prams = this._daoImpl.CreateIDbDataParameter(dbCmd, 5);
                // The name includes the _IN suffix to match @ACCOUNT_NBR_IN in the statement;
                // dropping it would leave the placeholder unbound.
                this._daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(prams[3], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(prams[4], "COR_UID_IN", corUid);
                this._daoImpl.AddRange(dbCmd, prams);
                // The number of removed rows is not returned, so callers cannot tell how many rows
                // went.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrCorOriVehSpecialFeesDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(paramList) + "]" + ex.Message);
                throw new Exception("Exception in McsIrCorOriVehSpecialFeesDaoSql.deleteInitialValues(): " + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrCorOriVehSpecialFeesDaoSql.deleteInitialValues()");
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO by column name through the helper's typed
        /// getters; the caller must already have advanced the reader with Read.
        /// </summary>
        private McsIrCorVehSpecialFeesDto rsToDto(IDataReader dr)
		{
			McsIrCorVehSpecialFeesDto dto = null;
			// A null reader yields a null DTO instead of an exception.
			if (dr != null)
			{
				dto = new McsIrCorVehSpecialFeesDto();
		    	dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
		    	dto.CorUid = _daoImpl.getIntValue(dr, "COR_UID");
		    	dto.CreditM = _daoImpl.getDecimalValue(dr, "CREDIT_M");
		    	dto.FeeType = _daoImpl.getStringValue(dr, "FEE_TYPE");
		    	dto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
		    	dto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
		    	dto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
		    	dto.IrpFeeM = _daoImpl.getDecimalValue(dr, "IRP_FEE_M");
		    	dto.Jur = _daoImpl.getStringValue(dr, "JUR");
		    	// Each getter's type must fit the column's stored type: int for the account,
		    	// COR_UID and vehicle id, short for the year, month, FL_NBR and SUP_NBR, decimal
		    	// for both amounts and DateTime for the timestamp.
		    	dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
		    	dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
		    	dto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
		    	dto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
			}
			return dto;
		}

	}
} 

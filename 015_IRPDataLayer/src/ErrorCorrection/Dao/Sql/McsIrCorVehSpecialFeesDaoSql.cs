/*
 * Reads and writes rows of the MCS_IR_cor_VEH_SPECIAL_FEES table in the SCHEMA_TRANS schema
 * through the IDao passed to the constructor. Every method follows the same path: get a connection
 * from _daoImpl, build a command from one of the static SQL strings, create a parameter array,
 * fill it by name, attach it, execute, then close the connection in finally. The single-row get,
 * update and delete pick a row by nine column values (ACCOUNT_NBR, COR_UID, FEE_TYPE, FL_EXP_CCYY,
 * FL_EXP_MM, FL_NBR, JUR, SUP_NBR, VEH_ID), while the list reads and the bulk delete filter on
 * subsets of those columns. SELECT * results are turned into DTOs by the shared rsToDto, but the
 * transmittal query maps its summed columns itself. On failure each method logs the inputs at
 * fatal level and throws a new Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{

    /// <summary>
    /// Apart from the IDao and logger set in the constructor, the class keeps no state between
    /// calls. Each method gets its own connection from _daoImpl and closes it before returning, so
    /// every call stands on its own.
    /// </summary>
    public class McsIrCorVehSpecialFeesDaoSql : BasicDao, McsIrCorVehSpecialFeesDao
    {
        /// <summary>
        /// Every database action in the class goes through daoImpl. That covers connections,
        /// commands, parameter creation and typed column reads, so the SQL text here does not
        /// depend on which IDao is supplied.
        /// </summary>
        public McsIrCorVehSpecialFeesDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrCorVehSpecialFeesDaoSql));
            // The flag is set only after _daoImpl and logger, the two members every method relies
            // on, have been assigned.
            _isInitialized = true;
        }

        /// <summary>
        /// The table name is joined to SCHEMA_TRANS when the class's static fields are initialized.
        /// The thirteen columns listed here are matched one to one by the @ placeholders and by the
        /// thirteen parameters bound in insertMcsIrCorVehSpecialFeesDto. A column added here
        /// therefore needs a placeholder and a bound value as well.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_COR_VEH_SPECIAL_FEES = "Insert into " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES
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
        /// "insertMcsIrCorVehSpecialFeesDto" inserts the McsIrCorVehSpecialFeesDto object passed to it.
        /// </summary>
        /// <param name="mcsIrCorVehSpecialFeesDto"> -McsIrCorVehSpecialFeesDto object.
        /// </param>
        public void insertMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto()");

            // Both are declared outside the try so that finally can reach them. conn stays null if
            // getDatabaseConnection throws, which is why finally tests it before calling Close.
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                // Open the Connection
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_COR_VEH_SPECIAL_FEES);

                // The 13 requested here equals the number of PopulateIDbDataParameter calls below.
                // The running index i fills slots 0 through 12, so adding or removing a column
                // means changing this count too.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 13);

                int i = 0;
                // Values go straight from the DTO with no checks in this method; how a null string
                // or an unset number is sent is left to PopulateIDbDataParameter.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", mcsIrCorVehSpecialFeesDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "COR_UID", mcsIrCorVehSpecialFeesDto.CorUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREDIT_M", mcsIrCorVehSpecialFeesDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_TYPE", mcsIrCorVehSpecialFeesDto.FeeType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", mcsIrCorVehSpecialFeesDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", mcsIrCorVehSpecialFeesDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", mcsIrCorVehSpecialFeesDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "IRP_FEE_M", mcsIrCorVehSpecialFeesDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "JUR", mcsIrCorVehSpecialFeesDto.Jur);
                // The timestamp and user id are taken from the DTO rather than produced by the
                // database, so the caller has to set them before inserting.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_TS", mcsIrCorVehSpecialFeesDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_USERID", mcsIrCorVehSpecialFeesDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR", mcsIrCorVehSpecialFeesDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "VEH_ID", mcsIrCorVehSpecialFeesDto.VehId);

                // The parameters are attached only after all thirteen have been filled, so the
                // command is never run with part of its values bound.
                _daoImpl.AddRange(command, dbParams);

                // The affected-row count from ExecuteNonQuery is not kept; a normal return only
                // means the statement ran without raising an exception.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO is handed to SerializationUtil.InvokeMethods so the fatal line carries
                // the row that was being inserted next to the error message. The new Exception
                // keeps e as its inner exception, so callers can still reach the provider's
                // original error.
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrCorVehSpecialFeesDto) + "]:" + e.Message);

                //Throw exception back to caller
                throw new Exception("Exception in McsIrCorVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto():" + e.Message, e);
            }
            finally
            {
                // Closing in finally releases the connection whether ExecuteNonQuery succeeded or
                // threw.
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.insertMcsIrCorVehSpecialFeesDto()");
        }

        /// <summary>
        /// The query matches on all nine identifying columns, the same WHERE used by the update and
        /// delete statements below. SELECT * is used so that rsToDto can read every column it maps
        /// by name.
        /// </summary>
        private static string SQL_GET_MCS_IR_COR_VEH_SPECIAL_FEES = "Select * from " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES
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
        /// "getMcsIrCorVehSpecialFeesDto" returns a single McsIrCorVehSpecialFeesDto object that matches the passed in Parameters.
        /// </summary>
        /// <returns> McsIrCorVehSpecialFeesDto object.
        /// </returns>
        public McsIrCorVehSpecialFeesDto getMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, string feeType, short flExpCcyy, short flExpMm, short flNbr, string jur, short supNbr, int vehId)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto()");
            // For log
            Dictionary<string, object> hashMap = new Dictionary<string, object>();
            // The dictionary is filled before the try so the catch block can log the exact lookup
            // values; it is used only for that log line.
            hashMap.Add("accountNbr", accountNbr);
            hashMap.Add("corUid", corUid);
            hashMap.Add("feeType", feeType);
            hashMap.Add("flExpCcyy", flExpCcyy);
            hashMap.Add("flExpMm", flExpMm);
            hashMap.Add("flNbr", flNbr);
            hashMap.Add("jur", jur);
            hashMap.Add("supNbr", supNbr);
            hashMap.Add("vehId", vehId);

            // This stays null when no row matches, and null is then what the method returns, so
            // callers must check for it.
            McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto = null;

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_COR_VEH_SPECIAL_FEES);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 9);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_TYPE", feeType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "VEH_ID", vehId);

                _daoImpl.AddRange(command, dbParams);

                dr = command.ExecuteReader();
                // Only the first row read is mapped. If several rows share all nine values, the
                // rest are ignored, and since the query has no ORDER BY, which row comes first is
                // not fixed.
                if (dr.Read())
                {
                    mcsIrCorVehSpecialFeesDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "]:" + e.Message);//fatal.
                //Throw exception back to caller
                throw new Exception("Exception in McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto():" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its connection and, like the connection, is closed
                // on both the success and the failure path.
                if(dr!= null) dr.Close();
                if(conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDto()");

            return mcsIrCorVehSpecialFeesDto;
        }

        /// <summary>
        /// Only CREDIT_M, IRP_FEE_M, LAST_UPD_TS and LAST_UPD_USERID are changed. The nine WHERE
        /// columns are never rewritten, so moving a fee to another JUR or FEE_TYPE takes a delete
        /// followed by an insert rather than this update.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_COR_VEH_SPECIAL_FEES = "Update " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES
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
        /// "updateMcsIrCorVehSpecialFeesDto" updates the McsIrCorVehSpecialFeesDto object passed to it.
        /// </summary>
        /// <param name="mcsIrCorVehSpecialFeesDto"> -McsIrCorVehSpecialFeesDto object.
        /// </param>
        public void updateMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto()");

            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_COR_VEH_SPECIAL_FEES);

                // There are thirteen slots: four for the SET values followed by nine for the WHERE
                // values, filled in that order by the index i.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 13);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREDIT_M", mcsIrCorVehSpecialFeesDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "IRP_FEE_M", mcsIrCorVehSpecialFeesDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_TS", mcsIrCorVehSpecialFeesDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_USERID", mcsIrCorVehSpecialFeesDto.LastUpdUserid);
                // From here on, the DTO's identifying fields select the row to change. If they
                // match no row, ExecuteNonQuery affects zero rows and the method still returns
                // normally.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", mcsIrCorVehSpecialFeesDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "COR_UID", mcsIrCorVehSpecialFeesDto.CorUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_TYPE", mcsIrCorVehSpecialFeesDto.FeeType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", mcsIrCorVehSpecialFeesDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", mcsIrCorVehSpecialFeesDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", mcsIrCorVehSpecialFeesDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "JUR", mcsIrCorVehSpecialFeesDto.Jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR", mcsIrCorVehSpecialFeesDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "VEH_ID", mcsIrCorVehSpecialFeesDto.VehId);

                _daoImpl.AddRange(command, dbParams);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrCorVehSpecialFeesDto) + "]:" + e.Message);

                //Throw exception back to caller
                throw new Exception("Exception in McsIrCorVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto():" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.updateMcsIrCorVehSpecialFeesDto()");
        }

        /// <summary>
        /// The delete uses the same nine-column match as the single-row select and update, so only
        /// rows sharing all nine given values are removed.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_COR_VEH_SPECIAL_FEES = "Delete from " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES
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
        /// "deleteMcsIrCorVehSpecialFeesDto" deletes the McsIrCorVehSpecialFeesDto object for the passed in parameters.
        /// </summary>
        public void deleteMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, string feeType, short flExpCcyy, short flExpMm, short flNbr, string jur, short supNbr, int vehId)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto()");

            // For log
            Dictionary<string, object> hashMap = new Dictionary<string, object>();
            // As in the single-row get, these pairs exist only so the catch block can log the
            // values of the failed delete.
            hashMap.Add("accountNbr", accountNbr);
            hashMap.Add("corUid", corUid);
            hashMap.Add("feeType", feeType);
            hashMap.Add("flExpCcyy", flExpCcyy);
            hashMap.Add("flExpMm", flExpMm);
            hashMap.Add("flNbr", flNbr);
            hashMap.Add("jur", jur);
            hashMap.Add("supNbr", supNbr);
            hashMap.Add("vehId", vehId);

            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_COR_VEH_SPECIAL_FEES);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 9);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_TYPE", feeType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "VEH_ID", vehId);

                _daoImpl.AddRange(command, dbParams);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto()-Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "]:" + e.Message);//fatal.
                //Throw exception back to caller
                throw new Exception("Exception in McsIrCorVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed and the connection closed on both the success and the
                // failure path.
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.deleteMcsIrCorVehSpecialFeesDto()");
        }
        
        /// <summary>
        /// The method returns one DTO per FEE_TYPE for one vehicle, COR_UID and JUR within a fleet
        /// expiry period. IrpFeeM and CreditM hold totals summed across every SUP_NBR, because the
        /// query does not filter on it. For example, two rows of one fee type with SUP_NBR 0 and 1
        /// and IRP_FEE_M 40.00 and 15.00 give a single DTO with IrpFeeM 55.00. The list is empty,
        /// never null, when nothing matches.
        /// </summary>
        public List<McsIrCorVehSpecialFeesDto> getJurisSpecialFeesForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, int vehId, string juris)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.getJurisSpecialFeesForTransmittal()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            List<McsIrCorVehSpecialFeesDto> resultSet = new List<McsIrCorVehSpecialFeesDto>();
            // The keys here (accountNo, fleetNo and so on) are labels for the fatal log line only
            // and are not the SQL parameter names.
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNo", accountNbr);
            logParams.Add("fleetNo", fltNbr);
            logParams.Add("fleetExpYear", fltExpCcYy);
            logParams.Add("fleetExpMonth", fltExpMm);
            logParams.Add("corUid", corUid);
            logParams.Add("juris", juris);
            logParams.Add("vehId", vehId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_JURIS_SPECIAL_FEE_FOR_TRANSMITTAL);

                // There are seven slots, one for each WHERE placeholder in
                // SQL_FETCH_JURIS_SPECIAL_FEE_FOR_TRANSMITTAL. The fill order differs from the
                // other methods, but each slot is given the name of its placeholder.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 7);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "VEH_ID", vehId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "JUR", juris);
                _daoImpl.AddRange(command, dbParams);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    // rsToDto cannot be used here because this query returns SUM_IRP_FEE_M and
                    // SUM_CREDIT_M instead of IRP_FEE_M and CREDIT_M, and it has no SUP_NBR or
                    // LAST_UPD columns. Those three DTO fields are left at their defaults.
                    McsIrCorVehSpecialFeesDto resultObj = new McsIrCorVehSpecialFeesDto();
                    resultObj.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                    resultObj.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                    resultObj.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                    resultObj.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                    resultObj.CorUid = _daoImpl.getIntValue(dr, "COR_UID");
                    resultObj.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                    resultObj.Jur = _daoImpl.getStringValue(dr, "JUR");
                    resultObj.FeeType = _daoImpl.getStringValue(dr, "FEE_TYPE");
                    // The aliased totals are put in the same IrpFeeM and CreditM properties that a
                    // single-row read fills, so callers find the sums in the usual fields.
                    resultObj.IrpFeeM = _daoImpl.getDecimalValue(dr, "SUM_IRP_FEE_M");
                    resultObj.CreditM = _daoImpl.getDecimalValue(dr, "SUM_CREDIT_M");
                    resultSet.Add(resultObj);
                }    
            }
            catch (Exception e)
            {
                // e.ToString() is logged here, which adds the exception type and stack trace to
                // the message the other methods log.
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.getJurisSpecialFeesForTransmittal() - Data["
                    + SerializationUtil.GiveStringOfParas(logParams) + "] Exception @ " + e?.ToString());
                throw new System.Exception("Exception in McsIrCorVehSpecialFeesDaoSql.getJurisSpecialFeesForTransmittal(): " + e.Message, e);
            }
            finally
            {
                // Errors while closing are swallowed, so a close failure cannot replace the
                // exception rethrown from the catch or throw away a list that was already built.
                try
                {
                    if(dr != null) dr.Close();
                    if(conn != null) conn.Close();
                }
                catch (System.Exception) { }
            }
            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.getJurisSpecialFeesForTransmittal()");
            return resultSet;
        }

        /// <summary>
        /// GROUP BY lists every column that is not summed, so each output row is one FEE_TYPE
        /// within the fixed filter values. The field can be declared after the method that uses it
        /// because all static initializers run before any instance method can be called.
        /// </summary>
        private static String SQL_FETCH_JURIS_SPECIAL_FEE_FOR_TRANSMITTAL = @" SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,VEH_ID,JUR,FEE_TYPE,SUM(IRP_FEE_M) AS SUM_IRP_FEE_M,SUM(CREDIT_M) AS SUM_CREDIT_M FROM " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR  
                     AND FL_NBR = @FL_NBR  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY  
                     AND FL_EXP_MM = @FL_EXP_MM  
                     AND COR_UID = @COR_UID  
                     AND VEH_ID = @VEH_ID  
                     AND JUR = @JUR
                 GROUP BY ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,VEH_ID,JUR,FEE_TYPE";
		/// <summary>
		/// This removes every row for one ACCOUNT_NBR, FL_NBR, expiry year and month and SUP_NBR,
		/// across all COR_UID, VEH_ID, JUR and FEE_TYPE values. The _IN suffix on each placeholder
		/// must match the names bound in deleteAllVehicleSpecialFee.
		/// </summary>
		private static String DELETE_ALL_VEH_SPECIAL_FEE_SQL = "DELETE " +
                                                                  @"                       
                          FROM             " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES              
                          WHERE            ACCOUNT_NBR= @ACCOUNT_NBR_IN                 
                          AND              FL_NBR= @FL_NBR_IN                           
                          AND              FL_EXP_CCYY= @FL_EXP_CCYY_IN                 
                          AND              FL_EXP_MM= @FL_EXP_MM_IN                     
                          AND              SUP_NBR= @SUP_NBR_IN";

        /// <summary>
        /// One statement clears all special fee rows of a supplement. The deleted-row count is not
        /// returned, and removing zero rows ends the call normally.
        /// </summary>
        public void deleteAllVehicleSpecialFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.deleteAllVehicleSpecialFee()");
            IDbConnection conn = null;
            IDbCommand command = null;
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNumber", accountNumber);
            logParams.Add("fleetNumber", fleetNumber);
            logParams.Add("fleetExpMonth", fleetExpMonth);
            logParams.Add("fleetExpYear", fleetExpYear);
            logParams.Add("suppNo", suppNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, DELETE_ALL_VEH_SPECIAL_FEE_SQL);

                // Fixed indexes 0 through 4 are used instead of a running counter; each slot is
                // paired with one of the five _IN placeholders, so the size 5 and the indexes must
                // change together.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(command, dbParams);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // This log line records the inputs but not the exception text. The message and the
                // original exception travel in the Exception thrown next.
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.deleteAllVehicleSpecialFee()-Data["
                    + SerializationUtil.GiveStringOfParas(logParams) + "]");
                throw new System.Exception("Exception in McsIrCorVehSpecialFeesDaoSql.deleteAllVehicleSpecialFee(): " + e.Message, e);
            }
            finally
            {
                if(conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.deleteAllVehicleSpecialFee()");
        }

        /// <summary>
        /// The filter is the single-row WHERE without FEE_TYPE and JUR, so the query returns every
        /// fee type in every jurisdiction for one VEH_ID under one COR_UID and SUP_NBR.
        /// </summary>
        private static string SQL_GET_MCS_IR_COR_VEH_SPECIAL_FEES_FOR_VEHICLE = "Select * from " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES
            where COR_UID = @COR_UID
              and ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";

        /// <summary>
        /// "getMcsIrCorVehSpecialFeesDtosForVehicle" returns a list of McsIrCorVehSpecialFeesDto objects that matches the passed in Parameters.
        /// </summary>
        /// <returns> List of McsIrCorVehSpecialFeesDto objects.
        /// </returns>
        public List<McsIrCorVehSpecialFeesDto> getMcsIrCorVehSpecialFeesDtosForVehicle(int accountNbr, int corUid, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId)
        {
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDtosForVehicle()");
            // For log
            Dictionary<string, object> hashMap = new Dictionary<string, object>();
            hashMap.Add("corUid", corUid);
            hashMap.Add("accountNbr", accountNbr);
            hashMap.Add("flExpCcyy", flExpCcyy);
            hashMap.Add("flExpMm", flExpMm);
            hashMap.Add("flNbr", flNbr);
            hashMap.Add("supNbr", supNbr);
            hashMap.Add("vehId", vehId);

            // The list is created up front, so the method returns an empty list, not null, when no
            // row matches.
            List<McsIrCorVehSpecialFeesDto> mcsIrCorVehSpecialFeesDtos = new List<McsIrCorVehSpecialFeesDto>();
            McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto = null;

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_COR_VEH_SPECIAL_FEES_FOR_VEHICLE);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 7);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "VEH_ID", vehId);

                _daoImpl.AddRange(command, dbParams);

                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    // Each row read becomes a new DTO from rsToDto. The local is only reused as a
                    // holder, so every list entry is a separate object.
                    mcsIrCorVehSpecialFeesDto = rsToDto(dr);
                    mcsIrCorVehSpecialFeesDtos.Add(mcsIrCorVehSpecialFeesDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDtosForVehicle()-Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "]:" + e.Message);//fatal.
                //Throw exception back to caller
                throw new Exception("Exception in McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDtosForVehicle():" + e.Message, e);
            }
            finally
            {
                // The command, the reader and the connection are released here on both the success
                // and the failure path.
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.getMcsIrCorVehSpecialFeesDtosForVehicle()");

            return mcsIrCorVehSpecialFeesDtos;
        }

        /// <summary>
        /// The reader's current row is mapped to a new DTO by column name. Callers must already
        /// have called Read and got true, and the result set must contain all thirteen columns,
        /// which the SELECT * queries provide. A null reader yields null instead of a DTO.
        /// </summary>
        private McsIrCorVehSpecialFeesDto rsToDto(IDataReader dr)
        {
            McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto = null;
            if (dr != null)
            {
                mcsIrCorVehSpecialFeesDto = new McsIrCorVehSpecialFeesDto();
                mcsIrCorVehSpecialFeesDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrCorVehSpecialFeesDto.CorUid = _daoImpl.getIntValue(dr, "COR_UID");
                mcsIrCorVehSpecialFeesDto.CreditM = _daoImpl.getDecimalValue(dr, "CREDIT_M");
                mcsIrCorVehSpecialFeesDto.FeeType = _daoImpl.getStringValue(dr, "FEE_TYPE");
                mcsIrCorVehSpecialFeesDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrCorVehSpecialFeesDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrCorVehSpecialFeesDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrCorVehSpecialFeesDto.IrpFeeM = _daoImpl.getDecimalValue(dr, "IRP_FEE_M");
                mcsIrCorVehSpecialFeesDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                // Turning a database null into a DateTime, or failing to, is left to
                // getDateTimeValue, as is the handling of nulls by the other typed getters.
                mcsIrCorVehSpecialFeesDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrCorVehSpecialFeesDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrCorVehSpecialFeesDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsIrCorVehSpecialFeesDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
            }
            return mcsIrCorVehSpecialFeesDto;
        }
    }
}

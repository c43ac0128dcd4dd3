/*
 * Runs the correction vehicle supplement database calls: reading supplement numbers, reading
 * supplement rows that rsToDto turns into CorrectionVehicleSupplementDto objects, and deleting
 * supplement rows for an account, fleet, expiry period and correction uid. Every method takes the
 * same path: get a connection from _daoImpl, create a command from a class constant, build a
 * fixed-size parameter array, fill it slot by slot, add it to the command, execute, then release
 * the reader, command and connection in finally. Outside their locals the methods share only
 * _daoImpl and logger, so the shown methods need no call order among themselves. Failures are
 * logged with the inputs and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.DataLayer;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
    {
        #region Methods [ Server Calls ]
        //Defect 4146
        public List<int> getSupplementListForErrorCorrection(int accountNo, short fleetNo, short fltExpCcYy,
                                                             short fltExpMm, short OldsuppNo, int corUid)
        {
            //<method desc='getSupplementListForErrorCorrection' type='Dao/Sql'>
            //<input></input>
            //<output>List of Supplements</output>
            //<scenario>When error correction is Passed</scenario>
            //<behaviour>Method to fetch the Supplements</behaviour>
            //</method>

            logger.debug("Entering CorrectionVehicleSupplementDaoSql.getSupplementListForErrorCorrection()");

            // The handles are declared null outside the try so that finally can tell which ones
            // were actually created; if getDatabaseConnection throws, all three stay null and
            // cleanup skips them.
            IDbConnection dbConn = null;
            IDbCommand cmdGetSupplementList = null;
            IDataReader rsGetSupplementList = null;

            // The list starts empty, so a query that returns no rows yields an empty list rather
            // than null.
            List<int> supList = new List<int>();

            // The dictionary feeds only the failure log. Dictionary.Add throws on a repeated key,
            // so any new entry needs a distinct key. The key "suppNo" carries the OldsuppNo
            // argument.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNo);
            logDictionary.Add("fleetNo", fleetNo);
            logDictionary.Add("fltExpCcYy", fltExpCcYy);
            logDictionary.Add("fltExpMm", fltExpMm);
            logDictionary.Add("suppNo", OldsuppNo);
            logDictionary.Add("corUid", corUid);

            try
            {
                // Every later step uses this one connection, and it is closed in finally whether
                // the read succeeds or fails.
                dbConn = _daoImpl.getDatabaseConnection();
                /*CRUD Operation ForEach iteration
                * Call database store procedure using :PAR1, :PAR2 format and create IDbDataParameter in required order as Input()
                */

                cmdGetSupplementList = _daoImpl.CreateIDbCommand(dbConn, E_GET_SUPPLEMENT_lIST);

                /*Create IDbDataParameter*/
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdGetSupplementList, 6); 		//6 is the number of parameters expected

                /*Populate the IDbDataParameter in particular order*/
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                // The slot index sets the position the command receives, so the array index and
                // the order of these calls must match what E_GET_SUPPLEMENT_lIST expects. For
                // example, fleetNo always goes into slot 1 as FL_NBR_IN.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMm);
                // PBI#9424 - SUP_NBR_IN renamed from :OLD_SUP_NBR
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", OldsuppNo);
                // corUid takes the last of the six slots, after the supplement number.
                _daoImpl.PopulateIDbDataParameter(parms[5], "COR_UID_IN", corUid);

                /*Adding IDbDataParameter to IDbCommand*/
                _daoImpl.AddRange(cmdGetSupplementList, parms);

                /*Executing Query*/
                rsGetSupplementList = cmdGetSupplementList.ExecuteReader();

                /*Creating Dto object and asssigning value from result set*/
                while (rsGetSupplementList.Read()) 					//can call multiple times for one query
                {

                    //Defect 4146
                    int supplement = Convert.ToInt32(rsGetSupplementList.GetValue(0));
                    // Only column 0 of each row is read, through Convert.ToInt32. Rows are added
                    // in reader order and duplicates are kept, so three rows holding 2, 2 and 5
                    // give the list [2, 2, 5].
                    supList.Add(supplement);
                }

            }
            catch (Exception e)
            {
                // The serialized inputs go into the fatal log before the rethrow, so the failing
                // account, fleet and period can be found from the log alone.
                logger.fatal("Exception occured in CorrectionVehicleSupplementDaoSql.getSupplementListForErrorCorrection()-Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "]" + e.Message);
                // The original exception becomes InnerException. Callers always receive a plain
                // Exception here, so a catch for SqlException higher up will not match without
                // unwrapping it.
                throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.getSupplementListForErrorCorrection()@" + e.Message, e);
            }
            finally
            {
                // Cleanup has its own try so that a failure to close is logged and rethrown
                // wrapped. By C# rules, an exception thrown here takes the place of any exception
                // already leaving the try block.
                try
                {
                    // The reader is closed first, then the connection, then the command is
                    // disposed.
                    if (rsGetSupplementList != null)
                        rsGetSupplementList.Close();
                    if (dbConn != null)
                        dbConn.Close();
                    if (cmdGetSupplementList != null)
                        cmdGetSupplementList.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.getSupplementListForErrorCorrection()@" + e.Message);
                    throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.getSupplementListForErrorCorrection()@" + e.Message, e);
                }
            }

            // The exit log and the return are reached only when both the read and the cleanup
            // succeed.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.getSupplementListForErrorCorrection()");

            // On success the caller always gets a list, empty when no rows matched.
            return supList;
        }
        /// <summary>
        /// Reads transmittal rows for one supplement number through
        /// SQL_GET_VEH_SUP_FOR_AUD_ERR_COR_TRANSMITTAL. The five-argument overload below drops
        /// suppNo and runs the _WITHOUT_SUP command instead, with parameter names that lack the _IN
        /// suffix.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchCorrVehDetailsForTransmittal(int accountNo,
                                                                                  short fleetNo,
                                                                                  short fltExpCcYy,
                                                                                  short fltExpMm,
                                                                                  short suppNo,
                                                                                  int corUid)
        {
            //<method desc='GetVehSupForErrCorTransmittal' type='Dao/Sql'>
            //<input></input>
            //<output>List of Objects</output>
            //<scenario>When Transamittal is for Fleet  Error Correction</scenario>
            //<behaviour>Method to fetch the Vehicle Supplementfor Transamittal</behaviour>
            //</method>
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsForTransmittal()");

            // As in the other methods, the handles start as null so finally releases only the ones
            // that were created.
            IDbConnection dbConn = null;
            IDbCommand cmdGetVehSupForErrCorTransmrtal = null;
            IDataReader rsGetVehSupForErrCorTransmrtal = null;

            // Rows are gathered in a list and turned into an array only at the end, because the
            // row count is not known in advance.
            List<CorrectionVehicleSupplementDto> corrVehSuppLst = new List<CorrectionVehicleSupplementDto>();
            // A single variable is reused for each row; the list holds each DTO that is added.
            CorrectionVehicleSupplementDto corVehSuppDto = null;

            // These keys and values are used only in the two fatal logs below.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNo);
            logDictionary.Add("fleetNo", fleetNo);
            logDictionary.Add("fltExpCcYy", fltExpCcYy);
            logDictionary.Add("fltExpMm", fltExpMm);
            logDictionary.Add("suppNo", suppNo);
            logDictionary.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                /*CRUD Operation ForEach iteration
                * Call database store procedure using :PAR1, :PAR2 format and create IDbDataParameter in required order as Input()
                */
                cmdGetVehSupForErrCorTransmrtal = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_VEH_SUP_FOR_AUD_ERR_COR_TRANSMITTAL);

                /*Create IDbDataParameter*/
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdGetVehSupForErrCorTransmrtal, 6); 		//6 is the number of parameters expected

                /*Populate the IDbDataParameter in particular order*/
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                // The slot order and the _IN parameter names match
                // getSupplementListForErrorCorrection, with suppNo in slot 4 and corUid in slot 5.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(parms[5], "COR_UID_IN", corUid);

                /*Adding IDbDataParameter to IDbCommand*/
                _daoImpl.AddRange(cmdGetVehSupForErrCorTransmrtal, parms);

                /*Executing Query*/
                rsGetVehSupForErrCorTransmrtal = cmdGetVehSupForErrCorTransmrtal.ExecuteReader();

                /*Creating Dto object and asssigning value from result set*/
                while (rsGetVehSupForErrCorTransmrtal.Read())
                {
                    // rsToDto maps the reader's current row, so it must be called inside the Read
                    // loop, before the next Read moves the reader on.
                    corVehSuppDto = this.rsToDto(rsGetVehSupForErrCorTransmrtal);
                    // A null from rsToDto is skipped, so the array can be shorter than the row
                    // count: three rows with one null result give an array of two.
                    if (corVehSuppDto == null) continue;

                    corrVehSuppLst.Add(corVehSuppDto);
                }
            }
            catch (Exception e)
            {
                // The log and exception texts name CorrectionVehicleSupplementDao without the Sql
                // suffix, which matters when searching logs.
                logger.fatal("Exception occured in CorrectionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal()-Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal()@" + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rsGetVehSupForErrCorTransmrtal != null)
                        rsGetVehSupForErrCorTransmrtal.Close();
                    if (dbConn != null)
                        dbConn.Close();
                    if (cmdGetVehSupForErrCorTransmrtal != null)
                        cmdGetVehSupForErrCorTransmrtal.Dispose();
                }
                catch (Exception e)
                {
                    // Unlike getSupplementListForErrorCorrection, a cleanup failure here also logs
                    // the serialized inputs.
                    logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsForTransmittal()-Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "]" + e.Message);
                    throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsForTransmittal()@" + e.Message, e);
                }
            }

            logger.debug("Exiting CorrectionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal()");
            // ToArray returns an empty array when no rows matched, never null.
            return corrVehSuppLst.ToArray();
        }

        /// <summary>
        /// Reads the supplement rows of one vehicle through SQL_FETCH_VEH_ID_DETAILS. The method
        /// lists corUid before vehicleId, but the command gets VEH_ID_IN in slot 5 and COR_UID_IN
        /// in slot 6, so a change to either order must keep the slots as they are.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchSubsequentSuppDetails(int accountNo,
        short fleetNo,
        short fleetExpYear,
        short fltExpMm,
        short suppNo,
        int corUid,
        int vehicleId)
        {
            //<method desc='fetchSubsequentSuppDetails' type='Dao/Sql'>
            //<input></input>
            //<output>List of Objects</output>
            //<scenario>When Deletion is to be performed</scenario>
            //<behaviour>Method to Populate the subsequent supplement to Start</behaviour>
            //</method>

            //Defect 5953 - null returned from CorrectionFleetErrorControllerBean.deleteSupplementOfCensusFailEOD
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchSubsequentSuppDetails()");

            // Handles start as null so the unguarded finally below can check each one before
            // releasing it.
            IDbConnection dbConn = null;
            IDbCommand cmdGetVehIdForSupplement = null;
            IDataReader rsGetVehIdForSupplement = null;

            // Because the list starts empty, the method returns an empty array rather than null
            // when nothing matches.
            List<CorrectionVehicleSupplementDto> corrVehSuppLst = new List<CorrectionVehicleSupplementDto>();

            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNo);
            logDictionary.Add("fleetNo", fleetNo);
            // The log key is fltExpCcYy while the argument is fleetExpYear; both hold the
            // four-digit-year slot value sent as FL_EXP_CCYY_IN.
            logDictionary.Add("fltExpCcYy", fleetExpYear);
            logDictionary.Add("fltExpMm", fltExpMm);
            logDictionary.Add("suppNo", suppNo);
            logDictionary.Add("corUid", corUid);
            logDictionary.Add("vehicleId", vehicleId);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // The connection is taken before the command is created, because CreateIDbCommand
                // is given that connection.
                cmdGetVehIdForSupplement = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_VEH_ID_DETAILS);

                /*Create IDbDataParameter*/
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdGetVehIdForSupplement, 7); 		//7 is the number of parameters expected

                /*Populate the IDbDataParameter in particular order*/
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                // Slots 0 to 4 follow the same order as the transmittal fetch.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                // The vehicle id sits between the supplement number and the correction uid.
                _daoImpl.PopulateIDbDataParameter(parms[5], "VEH_ID_IN", vehicleId);
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID_IN", corUid);

                /*Adding IDbDataParameter to IDbCommand*/
                _daoImpl.AddRange(cmdGetVehIdForSupplement, parms);

                /*Executing Query*/
                rsGetVehIdForSupplement = cmdGetVehIdForSupplement.ExecuteReader();

                // Each Read moves to the next row; the loop ends when the reader reports no more
                // rows.
                while (rsGetVehIdForSupplement.Read())
                {
                    CorrectionVehicleSupplementDto corVehSupplementSupplementDto = this.rsToDto(rsGetVehIdForSupplement);
                    // Null results from rsToDto are dropped here too, so array length can be less
                    // than the row count.
                    if (corVehSupplementSupplementDto == null) continue;
                    corrVehSuppLst.Add(corVehSupplementSupplementDto);
                }
            }
            catch (Exception e)
            {
                // The message text comes from e.Message only, and the full exception is kept as
                // the inner exception of the rethrow.
                logger.fatal("Exception occured in CorrectionVehicleSupplementDaoSql.fetchSubsequentSuppDetails()-Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchSubsequentSuppDetails()@" + e.Message, e);
            }
            finally
            {
                // This finally has no inner try, so an exception from Close or Dispose leaves the
                // method directly, without a fatal log or wrapping.
                if (rsGetVehIdForSupplement != null)
                    rsGetVehIdForSupplement.Close();
                if (dbConn != null)
                    dbConn.Close();
                if (cmdGetVehIdForSupplement != null)
                    cmdGetVehIdForSupplement.Dispose();
            }

            // Reached only when the read and the cleanup both finish without throwing.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchSubsequentSuppDetails()");
            // The caller always gets an array on success, possibly empty.
            return corrVehSuppLst.ToArray();   // Defect 5953
        }
        /**
         * It deletes all title Error cor Supplement based on the input passed.
         */
        public void deleteBetweenSupplement(int accountNbr,
                                            short fltNbr,
                                            short fltExpCcYy,
                                            short fltExpMm,
                                            short oldSuppNbr,
                                            int corUid,
                                            int newSuppNbr)
        {
            //<method desc='deleteBetweenSupplement' type='Dao/Sql'>
            //<input></input>
            //<output>List of Objects</output>
            //<scenario>When Deletion is to be performed</scenario>
            //<behaviour>Method to delete the Supplement in between</behaviour>
            //</method>

            logger.debug("Entering CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement()");

            // Handles start as null so finally can check each one.
            IDbConnection dbConn = null;
            IDbCommand cmdDelBetweenSupp = null;
            IDataReader rsDelBetweenSupp = null;

            // Logged keys here are accountNbr, fltNbr and so on, unlike the accountNo and fleetNo
            // keys used by the fetch methods.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNbr", accountNbr);
            logDictionary.Add("fltNbr", fltNbr);
            logDictionary.Add("fltExpCcYy", fltExpCcYy);
            logDictionary.Add("fltExpMm", fltExpMm);
            logDictionary.Add("oldSuppNbr", oldSuppNbr);
            logDictionary.Add("corUid", corUid);
            logDictionary.Add("newSuppNbr", newSuppNbr);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // SQL_DEL_COR_SUP runs as a non-query. The affected-row count is not read, so
                // deleting no rows looks the same to the caller as deleting several.
                cmdDelBetweenSupp = _daoImpl.CreateIDbCommand(dbConn, SQL_DEL_COR_SUP);

                /*Create IDbDataParameter*/
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdDelBetweenSupp, 7); 		//7 is the number of parameters expected

                /*Populate the IDbDataParameter in particular order*/
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                // Slots 0 to 3 carry the same account, fleet and period values as the fetches,
                // under the same _IN names.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMm);
                // From slot 4 on, the names drop the _IN suffix: OLD_SUP_NBR, then NEW_SUP_NBR.
                _daoImpl.PopulateIDbDataParameter(parms[4], "OLD_SUP_NBR", oldSuppNbr);
                // newSuppNbr fills slot 5 even though the method lists corUid before it; the slot
                // order, not the argument order, is what the command receives.
                _daoImpl.PopulateIDbDataParameter(parms[5], "NEW_SUP_NBR", newSuppNbr);
                // corUid goes into the last slot under the name COR_UID.
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID", corUid);

                /*Adding IDbDataParameter to IDbCommand*/
                _daoImpl.AddRange(cmdDelBetweenSupp, parms);

                /*Executing Query*/
                cmdDelBetweenSupp.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // Concatenating e writes its full ToString, type and stack trace included, into
                // the log, not just the message.
                logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement() -Data["+SerializationUtil.GiveStringOfParas(logDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rsDelBetweenSupp != null)
                        rsDelBetweenSupp.Close();
                    // In the delete methods the command is disposed before the connection is
                    // closed, the reverse of the transmittal fetches.
                    if (cmdDelBetweenSupp != null)
                        cmdDelBetweenSupp.Dispose();
                    if (dbConn != null)
                        dbConn.Close();
                }
                catch (Exception e)
                {
                    // A cleanup failure is thrown again unwrapped and without a fatal log.
                    throw e;
                }
            }
            // Reached only when both the delete and the cleanup succeed.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement()");
        }

        /*For Sql Starts*/
        /**
         * To Get the Data for Audit Error CorrectionTransmittal
         * @return
         */
        public CorrectionVehicleSupplementDto[] fetchCorrVehDetailsForTransmittal(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int corUid)
        {
            // This overload reads transmittal rows for the whole fleet period without a supplement
            // number, through SQL_GET_VEH_SUP_FOR_AUD_ERR_COR_TRANSMITTAL_WITHOUT_SUP.
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsForTransmittal()");

            // Handles start as null so finally releases only those that were created.
            IDbConnection dbConn = null;
            IDbCommand cmdGetVehSupForErrCorTransmrtal = null;
            IDataReader rsGetVehSupForErrCorTransmrtal = null;

            // The list starts empty, so no matching rows gives an empty array.
            List<CorrectionVehicleSupplementDto> corrVehSuppLst = new List<CorrectionVehicleSupplementDto>();
            // One variable is reused across all rows of the loop.
            CorrectionVehicleSupplementDto corVehSuppDto = null;

            // Without suppNo, the log records five values.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNo);
            logDictionary.Add("fleetNo", fleetNo);
            logDictionary.Add("fltExpCcYy", fltExpCcYy);
            logDictionary.Add("fltExpMm", fltExpMm);
            logDictionary.Add("corUid", corUid);

            try
            {
                // This connection is closed in finally whatever the outcome.
                dbConn = _daoImpl.getDatabaseConnection();
                /*CRUD Operation ForEach iteration
                * Call database store procedure using :PAR1, :PAR2 format and create IDbDataParameter in required order as Input()
                */
                cmdGetVehSupForErrCorTransmrtal = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_VEH_SUP_FOR_AUD_ERR_COR_TRANSMITTAL_WITHOUT_SUP);

                /*Create IDbDataParameter*/
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdGetVehSupForErrCorTransmrtal, 5); 		//5 is the number of parameters expected

                // The names here lack the _IN suffix used by the six-argument overload, and corUid
                // moves from slot 5 to slot 4 because there is no supplement slot.
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[4], "COR_UID", corUid);

                /*Adding IDbDataParameter to IDbCommand*/
                _daoImpl.AddRange(cmdGetVehSupForErrCorTransmrtal, parms);

                /*Executing Query*/
                rsGetVehSupForErrCorTransmrtal = cmdGetVehSupForErrCorTransmrtal.ExecuteReader();

                /*Creating Dto object and asssigning value from result set*/
                while (rsGetVehSupForErrCorTransmrtal.Read()) 					//can call multiple times for one query
                {
                    // Each call maps the reader's current row.
                    corVehSuppDto = this.rsToDto(rsGetVehSupForErrCorTransmrtal);
                    // Null results are skipped, so the array can be shorter than the row count.
                    if (corVehSuppDto == null) continue;

                    corrVehSuppLst.Add(corVehSuppDto);
                }
            }
            catch (Exception e)
            {
                // Concatenating e logs its full ToString, stack trace included.
                logger.fatal("Exception occured in CorrectionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal()-Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "]" + " @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup errors are caught and ignored here, so the method still returns its
                // array even if closing the reader or connection fails.
                try
                {
                    if (rsGetVehSupForErrCorTransmrtal != null)
                        rsGetVehSupForErrCorTransmrtal.Close();
                    if (dbConn != null)
                        dbConn.Close();
                    if (cmdGetVehSupForErrCorTransmrtal != null)
                        cmdGetVehSupForErrCorTransmrtal.Dispose();
                }
                catch (Exception)
                {
                }
            }

            logger.debug("Exiting CorrectionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal()");
            // Returns the gathered DTOs; the array is empty, not null, when nothing matched.
            return corrVehSuppLst.ToArray();
        }
        /**
        * It deletes all title Error cor Supplement based on the input passed.
        */
        public void deleteBetweenSupplement(int accountNbr,
                                            short fltNbr,
                                            short fltExpCcYy,
                                            short fltExpMm,
                                            short oldSuppNbr,
                                            int corUid,
                                            int newSuppNbr,
                                            int oldCorUid)
        {
            // This overload adds oldCorUid and runs SQL_DEL_COR_SUP_NEW instead of
            // SQL_DEL_COR_SUP.
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement()");

            // Handles start as null so finally checks each one.
            IDbConnection dbConn = null;
            IDbCommand cmdDelBetweenSupp = null;
            IDataReader rsDelBetweenSupp = null;

            // The keys follow the fetch-method style (accountNo, fleetNo), unlike the
            // seven-argument overload.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNbr);
            logDictionary.Add("fleetNo", fltNbr);
            logDictionary.Add("fltExpCcYy", fltExpCcYy);
            logDictionary.Add("fltExpMm", fltExpMm);
            logDictionary.Add("corUid", corUid);
            logDictionary.Add("oldSuppNbr", oldSuppNbr);
            logDictionary.Add("newSuppNbr", newSuppNbr);
            logDictionary.Add("oldCorUid", oldCorUid);

            try
            {
                // The command below is created on this connection, so the connection must be
                // obtained first.
                dbConn = _daoImpl.getDatabaseConnection();


                // The command text comes from SQL_DEL_COR_SUP_NEW.
                cmdDelBetweenSupp = _daoImpl.CreateIDbCommand(dbConn, SQL_DEL_COR_SUP_NEW);

                /*Create IDbDataParameter*/
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdDelBetweenSupp, 8); 		//8 is the number of parameters expected

                /*Populate the IDbDataParameter in particular order*/
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
                // Slots 0 to 6 match the seven-argument overload, but the names lack the _IN
                // suffix.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fltNbr);
                // The year and month go in as separate slots 2 and 3.
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpCcYy);
                // The month is passed as a short with no range check in this method.
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMm);
                // The old and new supplement numbers fill slots 4 and 5, in that order.
                _daoImpl.PopulateIDbDataParameter(parms[4], "OLD_SUP_NBR", oldSuppNbr);
                // newSuppNbr is an int here, while oldSuppNbr is a short.
                _daoImpl.PopulateIDbDataParameter(parms[5], "NEW_SUP_NBR", newSuppNbr);
                // The current correction uid fills slot 6.
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID", corUid);
                // The extra old correction uid takes slot 7, the last of the eight.
                _daoImpl.PopulateIDbDataParameter(parms[7], "COR_UID_OLD", oldCorUid);


                /*Adding IDbDataParameter to IDbCommand*/
                _daoImpl.AddRange(cmdDelBetweenSupp, parms);

                /*Executing Query*/
                cmdDelBetweenSupp.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // Concatenating e logs the full exception text, stack trace included.
                logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement() -Data["+SerializationUtil.GiveStringOfParas(logDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup errors are caught and ignored, so a close failure does not reach the
                // caller.
                try
                {
                    if (rsDelBetweenSupp != null)
                        rsDelBetweenSupp.Close();
                    if (cmdDelBetweenSupp != null)
                        cmdDelBetweenSupp.Dispose();
                    if (dbConn != null)
                        dbConn.Close();
                }
                catch (Exception)
                {
                }
            }
            // Reached only when ExecuteNonQuery did not throw.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.deleteBetweenSupplement()");
        }
        /*For Sql Starts*/
        //Created for Defect 4914
        public CorrectionVehicleSupplementDto[] fetchCorVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
            short supNoFrom, short supNoTo, int corUid, int vehId)
        {

            // Handles start as null so the finally below can release only those that were created.
            IDbConnection dbConn = null;
            IDbCommand cmdCorVehSupp = null;
            IDataReader rsCorVehSupp = null;
            // The list starts empty, so an empty result gives an empty array.
            List<CorrectionVehicleSupplementDto> corrVehSuppLst = new List<CorrectionVehicleSupplementDto>();

            // All eight inputs are logged, including both range ends.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNo);
            logDictionary.Add("fltNo", fltNo);
            logDictionary.Add("fltExpMonth", fltExpMonth);
            logDictionary.Add("fltExpYear", fltExpYear);
            logDictionary.Add("supNoFrom", supNoFrom);
            logDictionary.Add("supNoTo", supNoTo);
            logDictionary.Add("corUid", corUid);
            logDictionary.Add("vehId", vehId);

            // The entry log is written after the dictionary is built and before any database work.
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorVehSuppDtoForVinCorrection()");
            try
            {
                // The connection must exist before the command is created on it.
                dbConn = _daoImpl.getDatabaseConnection();

                // The command text comes from FETCH_COR_VEH_SUP_DTO_FOR_VIN_CORRECTION.
                cmdCorVehSupp = _daoImpl.CreateIDbCommand(dbConn, FETCH_COR_VEH_SUP_DTO_FOR_VIN_CORRECTION);

                // The array size of eight must match the number of PopulateIDbDataParameter calls
                // below.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdCorVehSupp, 8);

                // Slots 0 to 3 hold the account, fleet, year and month under names without the _IN
                // suffix.
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
                // fltNo is a short and goes into slot 1.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fltNo);
                // fltExpYear fills slot 2 as FL_EXP_CCYY.
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpYear);
                // fltExpMonth fills slot 3 as FL_EXP_MM.
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMonth);
                // The supplement range is passed as two slots, from first and to second; whether
                // the ends are inclusive depends on the command text.
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_FROM", supNoFrom);
                // supNoTo fills slot 5 as SUP_NBR_TO.
                _daoImpl.PopulateIDbDataParameter(parms[5], "SUP_NBR_TO", supNoTo);
                // corUid takes slot 6, before the vehicle id.
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID", corUid);
                // The vehicle id takes slot 7.
                _daoImpl.PopulateIDbDataParameter(parms[7], "VEH_ID", vehId);


                // The parameters take effect only once they are added to the command.
                _daoImpl.AddRange(cmdCorVehSupp, parms);

                // ExecuteReader runs the command and returns a reader positioned before the first
                // row.
                rsCorVehSupp = cmdCorVehSupp.ExecuteReader();

                // Each Read moves to the next row until none remain.
                while (rsCorVehSupp.Read())
                {
                    // Unlike the transmittal fetches, there is no null check here, so the array
                    // holds one entry for every row, whatever rsToDto returns.
                    corrVehSuppLst.Add(rsToDto(rsCorVehSupp));
                }
            }
            catch (Exception e)
            {
                // This fatal call also passes the exception object itself, along with the
                // serialized inputs and the message.
                logger.fatal("Exception in CorrectionVehicleSupplementDaoSql.fetchCorVehSuppDtoForVinCorrection()-Data[" +
                             SerializationUtil.GiveStringOfParas(logDictionary) + "]" + e.Message, e);
                // The original exception is kept as InnerException of the rethrown one.
                throw new Exception("Exception in CorrectionVehicleSupplementDaoSql.fetchCorVehSuppDtoForVinCorrection()@" + e.Message, e);
            }
            finally
            {
                // There is no inner try here, so a failure while closing leaves the method
                // unwrapped.
                if (rsCorVehSupp != null)
                    rsCorVehSupp.Close();
                // The command is disposed before the connection is closed.
                if (cmdCorVehSupp != null)
                    cmdCorVehSupp.Dispose();
                // The connection is closed last.
                if (dbConn != null)
                    dbConn.Close();
            }

            // Reached only on success.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchCorVehSuppDtoForVinCorrection()");
            // Returns one DTO per row read, in reader order.
            return corrVehSuppLst.ToArray();
        }
        //Created for Defect 4914
        public void deleteCorVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
            short supNoFrom, short supNoTo, int corUid, int vehId)
        {
            // The command is disposed and the connection is closed in finally.
            IDbConnection dbConn = null;
            // Only a command is needed, because the delete returns no rows to read.
            IDbCommand cmdDelCorVehSupp = null;

            // The entry log comes before the dictionary is built.
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.deleteCorVehSuppDtoForVinCorrection()");

            // These eight entries are used only by the fatal log.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNo", accountNo);
            logDictionary.Add("fltNo", fltNo);
            logDictionary.Add("fltExpMonth", fltExpMonth);
            logDictionary.Add("fltExpYear", fltExpYear);
            logDictionary.Add("supNoFrom", supNoFrom);
            logDictionary.Add("supNoTo", supNoTo);
            logDictionary.Add("corUid", corUid);
            logDictionary.Add("vehId", vehId);

            try
            {
                // The connection must exist before the command is created on it.
                dbConn = _daoImpl.getDatabaseConnection();

                // Takes the same eight arguments, with the same slot names and order, as
                // fetchCorVehSuppDtoForVinCorrection, so both can be called with identical values.
                cmdDelCorVehSupp = _daoImpl.CreateIDbCommand(dbConn, DELETE_COR_VEH_SUP_DTO_FOR_VIN_CORRECTION);

                // The array of eight must match the eight populate calls.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdDelCorVehSupp, 8);

                // Slots 0 to 3 hold the account, fleet, year and month.
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
                // fltNo goes into slot 1.
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fltNo);
                // fltExpYear fills slot 2.
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpYear);
                // fltExpMonth fills slot 3.
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMonth);
                // The start of the supplement range fills slot 4.
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_FROM", supNoFrom);
                // The end of the supplement range fills slot 5.
                _daoImpl.PopulateIDbDataParameter(parms[5], "SUP_NBR_TO", supNoTo);
                // corUid fills slot 6.
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID", corUid);
                // vehId fills slot 7.
                _daoImpl.PopulateIDbDataParameter(parms[7], "VEH_ID", vehId);

                // The command sees the parameters only after AddRange.
                _daoImpl.AddRange(cmdDelCorVehSupp, parms);

                // The affected-row count is not read, so the caller cannot tell whether any row
                // was deleted.
                cmdDelCorVehSupp.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The exception object is passed to the fatal log along with the serialized
                // inputs.
                logger.fatal("Exception in CorrectionVehicleSupplementDaoSql.deleteCorVehSuppDtoForVinCorrection()-Data[" +
                             SerializationUtil.GiveStringOfParas(logDictionary) + "]" + e.Message, e);
                // Callers receive a plain Exception whose InnerException is the original.
                throw new Exception("Exception in CorrectionVehicleSupplementDaoSql.deleteCorVehSuppDtoForVinCorrection()@" + e.Message, e);
            }
            finally
            {
                // With no inner try, a failure to dispose or close reaches the caller unwrapped.
                if (cmdDelCorVehSupp != null)
                    cmdDelCorVehSupp.Dispose();
                // The connection is closed last.
                if (dbConn != null)
                    dbConn.Close();
            }

            // Reached only when the delete succeeded.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.deleteCorVehSuppDtoForVinCorrection()");
        }


        /// <summary>
        /// Returns a List rather than an array, and unlike the other fetches takes no month: only
        /// the account, fleet, year, supplement number and correction uid are sent to
        /// FETCH_VEHICLE_FOR_CENSUS_FAIL_EOD. The log and exception texts name
        /// VehicleSupplementDaoDb2sp, so this method's failures appear under that name.
        /// </summary>
        public List<CorrectionVehicleSupplementDto> fetchVehicleForCensusFailForEOD(int accountNbr, short fltNbr, short fltExpYear,
                                                                               short supNbr, int coruid)
        {
            //<method desc='This method returns the Title Error Correction Supplement.' type='Dao'>
            //<input>accountNbr,fltNbr,fltExpYear,coruid,supNbr</input>
            //<output>It returns a List of CorrectionVehicleSupplementDto</output>
            //<scenario>Fetch all Fleet Error Correction Supplement based on the input passed.</scenario>
            // </method>
            logger.debug("Entering at VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailForEOD()");

            // The reader, the command and the connection are released in finally.
            IDataReader dr = null;
            // Starting as null lets finally skip a connection that was never obtained.
            IDbConnection dbConn = null;
            // The command is likewise disposed only if it was created.
            IDbCommand cmdSel = null;

            // The list starts empty and is returned as is, so no rows gives an empty list.
            List<CorrectionVehicleSupplementDto> vehSuppDtoLst = new List<CorrectionVehicleSupplementDto>();

            // These five entries are used only by the fatal log.
            Dictionary<string, Object> logDictionary = new Dictionary<string, Object>();
            logDictionary.Add("accountNbr", accountNbr);
            logDictionary.Add("fltNbr", fltNbr);
            logDictionary.Add("fltExpYear", fltExpYear);
            logDictionary.Add("supNbr", supNbr);
            logDictionary.Add("coruid", coruid);

            try
            {
                // The connection must be obtained before the command is created on it.
                dbConn = _daoImpl.getDatabaseConnection();
                // The command text comes from FETCH_VEHICLE_FOR_CENSUS_FAIL_EOD.
                cmdSel = _daoImpl.CreateIDbCommand(dbConn, FETCH_VEHICLE_FOR_CENSUS_FAIL_EOD);
                // The five slots must match the five populate calls that follow.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmdSel, 5);
                // The parameter names here are lower case, unlike every other method in this
                // class.
                _daoImpl.PopulateIDbDataParameter(parms[0], "account_nbr", accountNbr);
                // fltNbr fills slot 1.
                _daoImpl.PopulateIDbDataParameter(parms[1], "fl_nbr", fltNbr);
                // fltExpYear fills slot 2; there is no month slot.
                _daoImpl.PopulateIDbDataParameter(parms[2], "fl_exp_ccyy", fltExpYear);
                // The supplement number fills slot 3.
                _daoImpl.PopulateIDbDataParameter(parms[3], "sup_nbr", supNbr);
                // The correction uid fills slot 4, the last slot.
                _daoImpl.PopulateIDbDataParameter(parms[4], "cor_uid", coruid);

                // The command sees the parameters only after AddRange.
                _daoImpl.AddRange(cmdSel, parms);
                // The reader begins before the first row.
                dr = cmdSel.ExecuteReader();

                // One variable is reused for each row.
                CorrectionVehicleSupplementDto vehSuppleDto;

                // The loop ends when Read finds no more rows.
                while (dr.Read())
                {
                    // With no null check, whatever rsToDto returns for a row is added, so the list
                    // has exactly one entry per row.
                    vehSuppleDto = this.rsToDto(dr);
                  
                    // Entries keep reader order.
                    vehSuppDtoLst.Add(vehSuppleDto);
                }
            }
            catch (Exception e)
            {
                // Concatenating e logs the full exception text along with the serialized inputs.
                logger.fatal("Exception occured at VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailForEOD() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] "
                             + e);
                // The original exception is kept as InnerException.
                throw new Exception("Exception @ VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailForEOD() @ " + e.Message,
                                    e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed and the connection
                // closed, with no inner try.
                if (dr != null)
                    dr.Close();
                // Dispose runs only if the command was created.
                if (cmdSel != null)
                    cmdSel.Dispose();
                // The connection is closed last.
                if (dbConn != null)
                    dbConn.Close();
            }

            // Reached only on success.
            logger.debug("Exiting VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailForEOD()");

            // The caller gets this same list instance, not a copy.
            return vehSuppDtoLst;
        }
        #endregion
    }
}

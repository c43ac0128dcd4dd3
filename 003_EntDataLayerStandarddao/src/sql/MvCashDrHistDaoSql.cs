/*
 * Stores and reads rows of the MV_CASH_DR_HIST table in the SCHEMA_TRANS schema, with insert,
 * fetch, update and delete keyed on the pair CASH_DR_ID and UID1. Each public method takes a
 * connection and a command from the injected IDao, binds named parameters, runs one SQL statement
 * and then disposes the command and closes the connection in a finally block. When an insert
 * arrives with a Uid of 0, getCashDrHistIdSeq first draws a key from a database sequence on its
 * own connection. Reads go through rsToDto, which copies the columns into a MvCashDrHistDto by
 * name. Any failure is logged with the input data and rethrown as a new Exception that wraps the
 * original.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
/// <summary>
/// Implements the MvCashDrHistDao contract on top of BasicDao, which supplies _daoImpl, logger,
/// _isInitialized and the SCHEMA_TRANS prefix used below.
/// </summary>
public class MvCashDrHistDaoSql : BasicDao, MvCashDrHistDao
    {
        /// <summary>
        /// The IDao passed in does all connection, command, parameter and column-reading work, so
        /// every method here depends on it; the instance is marked initialized only after it and
        /// the logger are set.
        /// </summary>
        public MvCashDrHistDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCashDrHistDaoSql));
            this._isInitialized = true;
        }
        

        /// <summary>
        /// The 17 columns and @-placeholders match one to one; the insert method binds a parameter
        /// under each placeholder name, so a column added here needs a matching parameter there and
        /// a higher parameter count.
        /// </summary>
        private static string SQL_INSERT_MV_CASH_DR_HIST = "Insert into " + SCHEMA_TRANS + ".MV_CASH_DR_HIST\r\n "
                + "           (BUS_DT,\r\n"
                + "            CASH_DR_ID,\r\n"
                + "            CREATE_TS,\r\n"
                + "            CREATE_USERID,\r\n"
                + "            DR_STAT,\r\n"
                + "            END_FL_AMT_CAD,\r\n"
                + "            HIST_TS,\r\n"
                + "            LAST_UPD_TS,\r\n"
                + "            LAST_UPD_USERID,\r\n"
                + "            LOC_ID,\r\n"
                + "            START_FL_AMT_CAD,\r\n"
                + "            UID1,\r\n"
                + "            USER_ID,\r\n"
                + "            WORKSTATION_ID,\r\n"
                + "            OFFICE_ID,\r\n"
                + "            END_FL_AMT_USD,\r\n"
                + "            START_FL_AMT_USD)\r\n"
                + "           values\r\n"
                + "           ( @BUS_DT,\r\n"
                + "                   @CASH_DR_ID,\r\n"
                + "                   @CREATE_TS,\r\n"
                + "                   @CREATE_USERID,\r\n"
                + "                   @DR_STAT,\r\n"
                + "                   @END_FL_AMT_CAD,\r\n"
                + "                   @HIST_TS,\r\n"
                + "                   @LAST_UPD_TS,\r\n"
                + "                   @LAST_UPD_USERID,\r\n"
                + "                   @LOC_ID,\r\n"
                + "                   @START_FL_AMT_CAD,\r\n"
                + "                   @UID1,\r\n"
                + "                   @USER_ID,\r\n"
                + "                   @WORKSTATION_ID,\r\n"
                + "                   @OFFICE_ID,\r\n"
                + "                   @END_FL_AMT_USD,\r\n"
                + "                   @START_FL_AMT_USD)";

        /// <summary>
        /// Returns every column so that rsToDto can read each field by name; the key is the pair
        /// CASH_DR_ID and UID1.
        /// </summary>
        private static string SQL_GET_MV_CASH_DR_HIST = "Select * from " + SCHEMA_TRANS + ".MV_CASH_DR_HIST\r\n "
                + "           where CASH_DR_ID = @CASH_DR_ID\r\n " + "             and UID1 = @UID1";

        /// <summary>
        /// Sets the 15 non-key columns and uses CASH_DR_ID and UID1 only in the WHERE clause, so an
        /// update can never change a row's key.
        /// </summary>
        private static string SQL_UPDATE_MV_CASH_DR_HIST = "Update " + SCHEMA_TRANS + ".MV_CASH_DR_HIST\r\n "
                + "           set BUS_DT = @BUS_DT,\r\n"
                + "               CREATE_TS = @CREATE_TS,\r\n"
                + "               CREATE_USERID = @CREATE_USERID,\r\n"
                + "               DR_STAT = @DR_STAT,\r\n"
                + "               END_FL_AMT_CAD = @END_FL_AMT_CAD,\r\n"
                + "               HIST_TS = @HIST_TS,\r\n"
                + "               LAST_UPD_TS = @LAST_UPD_TS,\r\n"
                + "               LAST_UPD_USERID = @LAST_UPD_USERID,\r\n"
                + "               LOC_ID = @LOC_ID,\r\n"
                + "               START_FL_AMT_CAD = @START_FL_AMT_CAD,\r\n"
                + "               USER_ID = @USER_ID,\r\n"
                + "               WORKSTATION_ID = @WORKSTATION_ID,\r\n"
                + "               OFFICE_ID = @OFFICE_ID,\r\n"
                + "               END_FL_AMT_USD = @END_FL_AMT_USD,\r\n"
                + "               START_FL_AMT_USD = @START_FL_AMT_USD\r\n"
                + "           where CASH_DR_ID = @CASH_DR_ID\r\n"
                + "             and UID1 = @UID1\r\n";

        /// <summary>
        /// Removes the row matching both key columns; if no row matches, the statement still
        /// succeeds with nothing deleted.
        /// </summary>
        private static string SQL_DELETE_MV_CASH_DR_HIST = "Delete from " + SCHEMA_TRANS + ".MV_CASH_DR_HIST\r\n "
                + "           where CASH_DR_ID = @CASH_DR_ID\r\n " + "             and UID1 = @UID1";

        /// <summary>
        /// Draws the next value from the sequence that supplies UID1 and aliases it as seq, the
        /// name getCashDrHistIdSeq reads back.
        /// </summary>
        private static string GET_CASH_DR_HIST_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS
                                                                                  + ".SEQ_MV_CASH_DR_HIST__UID1 AS seq";

         /// <summary>
         /// Insert into MvCashDrHistDto
         /// </summary>
         /// <param name="mvCashDrHistDto">(required)</param>
        public void insertMvCashDrHistDto(MvCashDrHistDto mvCashDrHistDto)
        {
            logger.debug("Entering MvCashDrHistDaoSql.insertMvCashDrHistDto()");

            //mvCashDrHistDto to insert
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                // A Uid of 0 means no key was given, so one is taken from the sequence and written
                // back onto the caller's object. For example, if the sequence yields 42, the row
                // is stored with UID1 42 and the caller's mvCashDrHistDto.Uid then reads 42. This
                // happens before the insert connection is opened, because getCashDrHistIdSeq opens
                // and closes its own connection.
                if (mvCashDrHistDto.Uid == 0)
                {
                    mvCashDrHistDto.Uid = getCashDrHistIdSeq();
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_CASH_DR_HIST);

                // The array holds exactly 17 slots, one for each populate call below;
                // parameterIndex moves one slot per call, so a mismatch would cause an index error
                // or leave a slot unset.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 17);
                int parameterIndex = 0;


                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "BUS_DT",
                                   mvCashDrHistDto.BusDt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CASH_DR_ID",
                                   mvCashDrHistDto.CashDrId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_TS",
                                   mvCashDrHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_USERID",
                                   mvCashDrHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "DR_STAT", mvCashDrHistDto.DrStat);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "END_FL_AMT_CAD",
                                   mvCashDrHistDto.EndFlAmtCad);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "HIST_TS", mvCashDrHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS",
                                   mvCashDrHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID",
                                   mvCashDrHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_ID", mvCashDrHistDto.LocId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "START_FL_AMT_CAD",
                                   mvCashDrHistDto.StartFlAmtCad);
                // UID1 takes the Uid value, which is either the caller's own value or the one just
                // drawn from the sequence.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UID1", mvCashDrHistDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "USER_ID", mvCashDrHistDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID",
                                   mvCashDrHistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID",
                                   mvCashDrHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "END_FL_AMT_USD",
                                   mvCashDrHistDto.EndFlAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "START_FL_AMT_USD",
                                   mvCashDrHistDto.StartFlAmtUsd);


                // Parameters are attached only after all 17 have been filled, so the command runs
                // with the complete set.
                _daoImpl.AddRange(command, parameters);

                //execute the SQL
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole input object is serialized into the log so that the failing data can
                // be seen; the message is logged before it is rethrown.
                logger.fatal(
                    "Exception in MvCashDrHistDaoSql.insertMvCashDrHistDto()-Data[" + SerializationUtil.InvokeMethods(mvCashDrHistDto) + "]" + ":" + e.Message);
                // Wraps the error with the method name in the message and keeps the original as
                // the inner exception, so callers see this one exception type from all paths.
                throw new Exception("Exception in MvCashDrHistDaoSql.insertMvCashDrHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure alike; the null checks cover a failure in getting
                // the connection or the command, where those variables are still null.
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCashDrHistDaoSql.insertMvCashDrHistDto()");

        }

        
        /// <summary>
        /// Returns the next sequence value as an int, using its own connection. If the reader
        /// returns no row, the result stays 0. A sequence value outside the int range makes
        /// Convert.ToInt32 throw an OverflowException, which is then wrapped like any other error.
        /// </summary>
        public int getCashDrHistIdSeq()
        {
            logger.debug("Entering MvCashDrHistDaoSql.getCashDrHistIdSeq()");

            int identity = 0;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_CASH_DR_HIST_ID_SEQ);

            
                //process the result
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // Reads the value by the alias seq given in GET_CASH_DR_HIST_ID_SEQ; renaming
                    // the alias in only one place would break this lookup.
                    identity = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrHistDaoSql.getCashDrHistIdSeq():" + e);
                throw new Exception("Exception in MvCashDrHistDaoSql.getCashDrHistIdSeq():" + e.Message, e);
            }
            finally
            {
                // The command, the reader and the connection are each released only if they were
                // created, so a failure part-way through still cleans up whatever exists.
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvCashDrHistDaoSql.getCashDrHistIdSeq()");
            return identity;
        }
        
        
        /// <summary>
        /// Get a unique instance of MvCashDrHistDto
        /// </summary>
        /// <param name="cashDrId">(required)</param>
        /// <param name="uid">(required)</param>
        public MvCashDrHistDto getMvCashDrHistDto(int cashDrId, int uid)
        {
            logger.debug("Entering MvCashDrHistDaoSql.getMvCashDrHistDto()");

            // These values are gathered only for the error log, so a failure message shows which
            // key was asked for.
            Dictionary<String, Object> dataOfParas = new Dictionary<String, Object>();
            dataOfParas.Add("cashDrId", cashDrId);
            dataOfParas.Add("uid", uid);


            //mvCashDrHistDto to return
            MvCashDrHistDto mvCashDrHistDto = null;

            //get data from the database
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CASH_DR_HIST);


                // Two parameters, one for each key column in the WHERE clause of
                // SQL_GET_MV_CASH_DR_HIST.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                int parameterIndex = 0;


                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CASH_DR_ID", cashDrId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UID1", uid);

                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();

                // Only the first row is read. When no row matches, mvCashDrHistDto stays null and
                // null is returned, so callers must test for null rather than expect an exception.
                if (dr.Read())
                {
                    mvCashDrHistDto = rsToDto(dr);
                }  
            }
            catch (Exception e)
            {
                // Logs the key values collected earlier rather than a whole object, because this
                // method receives only the two ids.
                logger.fatal(
                    "Exception in MvCashDrHistDaoSql.getMvCashDrHistDto()-Data[" + SerializationUtil.GiveStringOfParas(dataOfParas) + "]" + ":" + e.Message);
                throw new Exception("Exception in MvCashDrHistDaoSql.getMvCashDrHistDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }


                if (dr != null)
                {
                    dr.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCashDrHistDaoSql.getMvCashDrHistDto()");
            // This is either the mapped row or null when the key was not found; it is returned
            // only after the finally block has released the reader and connection.
            return mvCashDrHistDto;
        }


        
         /// <summary>
         /// Update a MvCashDrHistDto
         /// </summary>
         /// <param name="mvCashDrHistDto">(required)</param>
        public void updateMvCashDrHistDto(MvCashDrHistDto mvCashDrHistDto)
        {
            logger.debug("Entering MvCashDrHistDaoSql.updateMvCashDrHistDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_CASH_DR_HIST);

                // There are 17 slots: 15 for the SET columns and 2 for the key. They are bound by
                // name, so the order of the calls below does not have to follow the order of the
                // placeholders in the SQL.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 17);
                int parameterIndex = 0;




                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "BUS_DT",
                                   mvCashDrHistDto.BusDt);


                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_TS",
                                   mvCashDrHistDto.CreateTs);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_USERID",
                                   mvCashDrHistDto.CreateUserid);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "DR_STAT", mvCashDrHistDto.DrStat);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "END_FL_AMT_CAD",
                                   mvCashDrHistDto.EndFlAmtCad);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "HIST_TS", mvCashDrHistDto.HistTs);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS",
                                   mvCashDrHistDto.LastUpdTs);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID",
                                   mvCashDrHistDto.LastUpdUserid);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_ID", mvCashDrHistDto.LocId);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "START_FL_AMT_CAD",
                                   mvCashDrHistDto.StartFlAmtCad);


                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "USER_ID", mvCashDrHistDto.UserId);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID",
                                   mvCashDrHistDto.WorkstationId);


                // The key values come from the object itself and pick the row to change; if no row
                // has this pair, the update affects nothing and raises no error.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CASH_DR_ID", mvCashDrHistDto.CashDrId);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UID1", mvCashDrHistDto.Uid);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID",
                                   mvCashDrHistDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "END_FL_AMT_USD",
                                   mvCashDrHistDto.EndFlAmtUsd);

                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "START_FL_AMT_USD",
                                   mvCashDrHistDto.StartFlAmtUsd);


                _daoImpl.AddRange(command, parameters);


                // The number of affected rows is not checked, so an update for a key that does not
                // exist returns normally.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the full object, as the insert does, before the error is wrapped and
                // rethrown.
                logger.fatal(
                    "Exception in MvCashDrHistDaoSql.updateMvCashDrHistDto()-Data["
                                       + SerializationUtil.InvokeMethods(mvCashDrHistDto) + "]" + ":" + e.Message);
                throw new Exception("Exception in MvCashDrHistDaoSql.updateMvCashDrHistDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCashDrHistDaoSql.updateMvCashDrHistDto()");

        }


        
         /// <summary>
         /// Delete from MvCashDrHistDto
         /// </summary>
         /// <param name="cashDrId">(required)</param>
         /// <param name="uid">(required)</param>
        public void deleteMvCashDrHistDto(int cashDrId, int uid)
        {
            logger.debug("Entering MvCashDrHistDaoSql.deleteMvCashDrHistDto()");
            
             // These values are kept only so that the error log can show the key that was being
             // deleted.
             Dictionary<String, Object> dataOfParas = new Dictionary<String, Object>();
            dataOfParas.Add("cashDrId", cashDrId);
            dataOfParas.Add("uid", uid);


            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_CASH_DR_HIST);

                // The two parameters match the two key placeholders in SQL_DELETE_MV_CASH_DR_HIST.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                int parameterIndex = 0;


                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CASH_DR_ID", cashDrId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UID1", uid);

                _daoImpl.AddRange(command, parameters);


                // The count of deleted rows is ignored, so deleting a key that is not present
                // completes without error.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log shows the requested key pair, and the error is then rethrown wrapped
                // with the method name.
                logger.fatal(
                    "Exception in MvCashDrHistDaoSql.deleteMvCashDrHistDto()-Data["
                                       + SerializationUtil.GiveStringOfParas(dataOfParas) + "]" + ":" + e.Message);
                throw new Exception("Exception in MvCashDrHistDaoSql.deleteMvCashDrHistDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCashDrHistDaoSql.deleteMvCashDrHistDto()");

        }


        /// <summary>
        /// Populate a MvCashDrHistDto instance
        /// </summary>
        /// <param name="dr">(required)</param>
        private MvCashDrHistDto rsToDto(IDataReader dr) 
        {
            MvCashDrHistDto mvCashDrHistDto = null;

            // A null reader produces a null result instead of an exception; getMvCashDrHistDto
            // calls this only after Read() has returned true.
            if (dr != null)
            {
                mvCashDrHistDto = new MvCashDrHistDto();
            
                // Each column is read by name through the IDao typed getters, so the column order
                // of SELECT * does not matter; dates, ints, strings and decimals each use their
                // own getter.
                mvCashDrHistDto.BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
                mvCashDrHistDto.CashDrId = _daoImpl.getIntValue(dr, "CASH_DR_ID");
                mvCashDrHistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCashDrHistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvCashDrHistDto.DrStat = _daoImpl.getStringValue(dr, "DR_STAT");
                mvCashDrHistDto.EndFlAmtCad = _daoImpl.getDecimalValue(dr, "END_FL_AMT_CAD");
                mvCashDrHistDto.HistTs = _daoImpl.getDateTimeValue(dr, "HIST_TS");
                mvCashDrHistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCashDrHistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCashDrHistDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
                mvCashDrHistDto.StartFlAmtCad = _daoImpl.getDecimalValue(dr, "START_FL_AMT_CAD");
                // The key column UID1 maps to the Uid property, the same pairing used when
                // parameters are bound for insert and update.
                mvCashDrHistDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                mvCashDrHistDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mvCashDrHistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvCashDrHistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvCashDrHistDto.EndFlAmtUsd = _daoImpl.getDecimalValue(dr, "END_FL_AMT_USD");
                mvCashDrHistDto.StartFlAmtUsd = _daoImpl.getDecimalValue(dr, "START_FL_AMT_USD");

            }

            // This object holds all 17 columns of the current row, the same set that the insert
            // writes.
            return mvCashDrHistDto;
        }


    }
}//EOF

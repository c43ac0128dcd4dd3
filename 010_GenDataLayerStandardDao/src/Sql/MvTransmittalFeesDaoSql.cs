/*
 * Maps rows of the MV_TRANSMITTAL_FEES table in the transaction schema to MvTransmittalFeesDto
 * objects and back, offering insert, fetch by key, update, delete and two filtered reads. Each
 * public method opens its own connection through the injected IDao, builds a command from one of
 * the SQL strings held in fields, fills its parameters, runs it and releases command, reader and
 * connection in a finally block. The read methods share rsToDto to turn the reader's current row
 * into a DTO. An insert first draws a new UID1 key from a database sequence through getUID1Seq on
 * a separate connection and writes it into the caller's DTO before the row is stored. Database
 * errors in the CRUD and query methods are logged and rethrown as DaoException, while getUID1Seq
 * wraps any failure in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
  
namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Relies on _daoImpl, logger, _isInitialized and SCHEMA_TRANS, which this class uses but does
    /// not declare, so they come from BasicDao or the implemented interface.
    /// </summary>
    public class MvTransmittalFeesDaoSql: BasicDao, MvTransmittalFeesDao
    {
        /// <summary>
        /// Column list and values list hold the same 15 entries in the same order, and each @ name
        /// must match a name passed to PopulateIDbDataParameter in insertMvTransmittalFeesDto; UID1
        /// is bound from the sequence value, not produced by the table.
        /// </summary>
        private static string SQL_INSERT_MV_TRANSMITTAL_FEES = "Insert into " + SCHEMA_TRANS + @".MV_TRANSMITTAL_FEES
            (TRANSMITTAL_BATCH_ID,
             AMOUNT_DUE,
             AP_DISTRIBUTION_DT,
             APP_TYPE,
             CREATE_TS,
             CREATE_USERID,             
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             REMITTAL_DATE,
             TRANSMITTAL_END_DATE,
             TRANSMITTAL_START_DATE,
             UID1,
             WORKSTATION_ID)
            values
            (@TRANSMITTAL_BATCH_ID,
             @AMOUNT_DUE,
             @AP_DISTRIBUTION_DT,
             @APP_TYPE,
             @CREATE_TS,
             @CREATE_USERID,             
             @JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @REMITTAL_DATE,
             @TRANSMITTAL_END_DATE,
             @TRANSMITTAL_START_DATE,
             @UID1,
             @WORKSTATION_ID)";

        /// <summary>
        /// Select * works because rsToDto reads columns by name, so table column order does not
        /// matter, but every column rsToDto asks for must be present.
        /// </summary>
        private static string SQL_GET_MV_TRANSMITTAL_FEES = "Select * from " + SCHEMA_TRANS + @".MV_TRANSMITTAL_FEES
            where UID1 = @UID1";

        /// <summary>
        /// Overwrites every column except the UID1 key, including CREATE_TS and CREATE_USERID, so
        /// the DTO passed in must still carry the original creation values or they are replaced
        /// with whatever it holds.
        /// </summary>
        private static string SQL_UPDATE_MV_TRANSMITTAL_FEES = "Update " + SCHEMA_TRANS + @".MV_TRANSMITTAL_FEES
            set TRANSMITTAL_BATCH_ID = @TRANSMITTAL_BATCH_ID,
                AMOUNT_DUE = @AMOUNT_DUE,
                AP_DISTRIBUTION_DT = @AP_DISTRIBUTION_DT,
                APP_TYPE = @APP_TYPE,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,               
                JUR = @JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                REMITTAL_DATE = @REMITTAL_DATE,
                TRANSMITTAL_END_DATE = @TRANSMITTAL_END_DATE,
                TRANSMITTAL_START_DATE = @TRANSMITTAL_START_DATE,
                WORKSTATION_ID = @WORKSTATION_ID
            where UID1 = @UID1
";
        /// <summary>
        /// Removes at most the rows whose key equals the bound UID1; a key that matches nothing
        /// deletes nothing.
        /// </summary>
        private static string SQL_DELETE_MV_TRANSMITTAL_FEES = "Delete from " + SCHEMA_TRANS + @".MV_TRANSMITTAL_FEES
            where UID1 = @UID1";

        /// <summary>
        /// Each execution advances the sequence, so a value drawn for an insert that later fails is
        /// consumed and not handed out again.
        /// </summary>
        private static string GET_UID1_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_TRANSMITTAL_FEES__UID1 AS seq";

        /// <summary>
        /// Takes no parameters and returns every row whose AP_DISTRIBUTION_DT is still null; with
        /// no ORDER BY the row order is whatever the database returns.
        /// </summary>
        private string SQL_GET_MV_TRANSMITTAL_FEES_DTOS_BY_AP_DIST_DATE = @"SELECT *
                                                                            FROM   " + SCHEMA_TRANS + @".MV_TRANSMITTAL_FEES
                                                                            WHERE  AP_DISTRIBUTION_DT IS NULL 
                                                                            ";

        private String GET_MV_TRANSMITTAL_FEES_DTO_BY_DATE_JUR = "SELECT * FROM " + SCHEMA_TRANS + ".MV_TRANSMITTAL_FEES WHERE JUR = @JUR_IN AND TRANSMITTAL_START_DATE >= @FROM_DATE AND TRANSMITTAL_END_DATE < @TO_DATE AND AMOUNT_DUE = @AMOUNT_DUE_IN";

        /// <summary>
        /// Stores the IDao that every method uses to open connections, create commands and
        /// parameters and read typed column values, then marks the instance initialized.
        /// </summary>
        public MvTransmittalFeesDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvTransmittalFeesDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes a new row from the DTO and, as a side effect, replaces the DTO's Uid1 with a
        /// fresh sequence value, so the caller can read the new key from the same object
        /// afterwards; the DTO must not be null.
        /// </summary>
        public void insertMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto)
        {
            logger.debug("Entering MvTransmittalFeesDaoSql.insertMvTransmittalFeesDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            // The key is drawn before the insert connection is opened; getUID1Seq throws a plain
            // Exception, which the DbException handler below does not catch, so a sequence failure
            // reaches the caller as that Exception rather than as a DaoException.
            try
            {
                //Seq Get
                mvTransmittalFeesDto.Uid1 = getUID1Seq();
                //end Seq Get

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_TRANSMITTAL_FEES);
                // The array size must equal the number of PopulateIDbDataParameter calls that
                // follow (15 here); one more call would step past the end of the array.
                IDbDataParameter[] idbDataParameter = _daoImpl.CreateIDbDataParameter(command, 15);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "TRANSMITTAL_BATCH_ID", mvTransmittalFeesDto.TransmittalBatchId);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "AMOUNT_DUE", mvTransmittalFeesDto.AmountDue);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "AP_DISTRIBUTION_DT", mvTransmittalFeesDto.ApDistributionDt);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "APP_TYPE", mvTransmittalFeesDto.AppType);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "CREATE_TS", mvTransmittalFeesDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "CREATE_USERID", mvTransmittalFeesDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "JUR", mvTransmittalFeesDto.Jur);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "LAST_UPD_TS", mvTransmittalFeesDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "LAST_UPD_USERID", mvTransmittalFeesDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "OFFICE_ID", mvTransmittalFeesDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "REMITTAL_DATE", mvTransmittalFeesDto.RemittalDate);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "TRANSMITTAL_END_DATE", mvTransmittalFeesDto.TransmittalEndDate);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "TRANSMITTAL_START_DATE", mvTransmittalFeesDto.TransmittalStartDate);
                // This is the value just set from getUID1Seq, so the stored key and the DTO's key
                // agree.
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "UID1", mvTransmittalFeesDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "WORKSTATION_ID", mvTransmittalFeesDto.WorkstationId);
                _daoImpl.AddRange(command, idbDataParameter);
                // The affected-row count is not checked; a database error such as a duplicate key
                // surfaces as DbException and is rethrown as DaoException.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvTransmittalFeesDaoSql.insertMvTransmittalFeesDto()-Data[]:" + e.Message);
                throw new DaoException("Exception in MvTransmittalFeesDaoSql.insertMvTransmittalFeesDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover failures that happen before the connection or command was
                // assigned; the connection is closed on both the success and the error path.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql.insertMvTransmittalFeesDto()");
        }

        /// <summary>
        /// Looks up one row by key and returns its DTO, or null when no row matches; if more than
        /// one row came back, only the first is mapped.
        /// </summary>
        public MvTransmittalFeesDto getMvTransmittalFeesDto(int uid1)
        {
            logger.debug("Entering MvTransmittalFeesDaoSql.getMvTransmittalFeesDto()");

            MvTransmittalFeesDto mvTransmittalFeesDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_TRANSMITTAL_FEES);
                IDbDataParameter[] idbDataParameter = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[i++], "UID1", uid1);
                _daoImpl.AddRange(command, idbDataParameter);
                reader = command.ExecuteReader();
                // A single Read is enough because the result is keyed by UID1; rsToDto must only
                // be called after Read has returned true.
                if (reader.Read())
                {
                    mvTransmittalFeesDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvTransmittalFeesDaoSql.getMvTransmittalFeesDto()-:" + e.Message);
                throw new DaoException("Exception in MvTransmittalFeesDaoSql.getMvTransmittalFeesDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql.getMvTransmittalFeesDto()");
            return mvTransmittalFeesDto;
        }

        /// <summary>
        /// Rewrites all columns of the row whose UID1 equals the DTO's Uid1; the DTO's Uid1 must
        /// already be set, for example by an earlier insert or get.
        /// </summary>
        public void updateMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto)
        {
            logger.debug("Entering MvTransmittalFeesDaoSql.updateMvTransmittalFeesDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_TRANSMITTAL_FEES);
                IDbDataParameter[] idbDataParameter = _daoImpl.CreateIDbDataParameter(command, 15);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "TRANSMITTAL_BATCH_ID", mvTransmittalFeesDto.TransmittalBatchId);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "AMOUNT_DUE", mvTransmittalFeesDto.AmountDue);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "AP_DISTRIBUTION_DT", mvTransmittalFeesDto.ApDistributionDt);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "APP_TYPE", mvTransmittalFeesDto.AppType);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "CREATE_TS", mvTransmittalFeesDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "CREATE_USERID", mvTransmittalFeesDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "JUR", mvTransmittalFeesDto.Jur);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "LAST_UPD_TS", mvTransmittalFeesDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "LAST_UPD_USERID", mvTransmittalFeesDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "OFFICE_ID", mvTransmittalFeesDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "REMITTAL_DATE", mvTransmittalFeesDto.RemittalDate);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "TRANSMITTAL_END_DATE", mvTransmittalFeesDto.TransmittalEndDate);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "TRANSMITTAL_START_DATE", mvTransmittalFeesDto.TransmittalStartDate);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "UID1", mvTransmittalFeesDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[j++], "WORKSTATION_ID", mvTransmittalFeesDto.WorkstationId);
                _daoImpl.AddRange(command, idbDataParameter);
                // When no row has this UID1 the statement affects zero rows and the method returns
                // normally without raising any error.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvTransmittalFeesDaoSql.updateMvTransmittalFeesDto()-Data[]:" + e.Message);
                throw new DaoException("Exception in MvTransmittalFeesDaoSql.updateMvTransmittalFeesDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql.updateMvTransmittalFeesDto()");
        }

        /// <summary>
        /// Deletes the row with the given key; a key with no row is not reported, since the
        /// affected-row count is ignored.
        /// </summary>
        public void deleteMvTransmittalFeesDto(int uid1)
        {
            logger.debug("Entering MvTransmittalFeesDaoSql.deleteMvTransmittalFeesDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_TRANSMITTAL_FEES);
                IDbDataParameter[] idbDataParameter = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[i++], "UID1", uid1);
                _daoImpl.AddRange(command, idbDataParameter);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvTransmittalFeesDaoSql.deleteMvTransmittalFeesDto()-:" + e.Message);
                throw new DaoException("Exception in MvTransmittalFeesDaoSql.deleteMvTransmittalFeesDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql.deleteMvTransmittalFeesDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row, returning null only when the reader itself
        /// is null; how database NULLs become property values is decided by the _daoImpl getter for
        /// each type.
        /// </summary>
        private MvTransmittalFeesDto rsToDto(IDataReader dr)
        {
            MvTransmittalFeesDto mvTransmittalFeesDto = null;
            if (dr != null)
            {
                mvTransmittalFeesDto = new MvTransmittalFeesDto();
                // Each getter is chosen to fit the DTO property: int for the batch id and key,
                // decimal for the amount, DateTime for the four date columns and the two
                // timestamps, string for the rest.
                mvTransmittalFeesDto.TransmittalBatchId = _daoImpl.getIntValue(dr, "TRANSMITTAL_BATCH_ID");
                mvTransmittalFeesDto.AmountDue = _daoImpl.getDecimalValue(dr, "AMOUNT_DUE");
                mvTransmittalFeesDto.ApDistributionDt = _daoImpl.getDateTimeValue(dr, "AP_DISTRIBUTION_DT");
                mvTransmittalFeesDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                mvTransmittalFeesDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvTransmittalFeesDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvTransmittalFeesDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mvTransmittalFeesDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvTransmittalFeesDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvTransmittalFeesDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvTransmittalFeesDto.RemittalDate = _daoImpl.getDateTimeValue(dr, "REMITTAL_DATE");
                mvTransmittalFeesDto.TransmittalEndDate = _daoImpl.getDateTimeValue(dr, "TRANSMITTAL_END_DATE");
                mvTransmittalFeesDto.TransmittalStartDate = _daoImpl.getDateTimeValue(dr, "TRANSMITTAL_START_DATE");
                mvTransmittalFeesDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mvTransmittalFeesDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mvTransmittalFeesDto;
        }
         /// <summary>
         /// Returns the next UID1 value, or 0 when the query yields no row or a DBNull, so a 0
         /// result means no key was obtained.
         /// </summary>
         public int getUID1Seq()
        {
            logger.debug("Entering MvTransmittalFeesDaoSql().getUID1Seq()");

            int Seq = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_UID1_SEQ);
                reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // For a sequence value of 42 this yields 42; a value above Int32.MaxValue
                    // (2,147,483,647) makes Convert.ToInt32 throw OverflowException, which the
                    // catch below logs and wraps.
                    Seq = (reader["seq"] == DBNull.Value) ? 0 : Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this handler catches every exception type and logs the
                // full ToString output, stack trace included, not just the message.
                logger.fatal("Exception in MvTransmittalFeesDaoSql().getUID1Seq():" + e?.ToString());
                throw new Exception("Exception in MvTransmittalFeesDaoSql().getUID1Seq():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql().getUID1Seq()");

            return Seq;
        }

        /// <summary>
        /// Collects all rows with no AP distribution date and returns them as a list that is empty,
        /// not null, when none match.
        /// </summary>
        public List<MvTransmittalFeesDto> getMvTransmittalFeesDtosByAbDistDateIsNull()
        {
            logger.debug("Entering MvTransmittalFeesDaoSql.getMvTransmittalFeesDtosByAbDistDateIsNull()");

            MvTransmittalFeesDto mvTransmittalFeesDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            List<MvTransmittalFeesDto> listMvTransmittalFeesDto = new List<MvTransmittalFeesDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_TRANSMITTAL_FEES_DTOS_BY_AP_DIST_DATE);
                reader = command.ExecuteReader();

                // Each row read is mapped by rsToDto and appended, so the list keeps the order in
                // which the database returned the rows.
                while (reader.Read())
                {
                    mvTransmittalFeesDto = this.rsToDto(reader);
                    listMvTransmittalFeesDto.Add(mvTransmittalFeesDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvTransmittalFeesDaoSql.getMvTransmittalFeesDtosByAbDistDateIsNull()-:" + e.Message);
                throw new DaoException("Exception in MvTransmittalFeesDaoSql.getMvTransmittalFeesDtosByAbDistDateIsNull():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql.getMvTransmittalFeesDtosByAbDistDateIsNull()");
            return listMvTransmittalFeesDto;
        }

        /// <summary>
        /// Finds a row for the given jurisdiction whose transmittal period lies within fromDate to
        /// the end of toDate and whose amount due equals amountDue; returns null when nothing
        /// matches.
        /// </summary>
        public MvTransmittalFeesDto getMvTransmittalFeesDtoByDateJur(string jur, DateTime fromDate, DateTime toDate, decimal amountDue)
        {
            logger.debug("Entering MvTransmittalFeesDaoSql.getMvTransmittalFeesDtoByDateJur()");

            MvTransmittalFeesDto mvTransmittalFeesDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_MV_TRANSMITTAL_FEES_DTO_BY_DATE_JUR);

                // Parameters are filled by fixed index 0 to 3, matching the four @ placeholders in
                // the query.
                IDbDataParameter[] idbDataParameter = _daoImpl.CreateIDbDataParameter(command, 4);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[0], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[1], "FROM_DATE", fromDate);
                // The end bound is pushed one day forward so a record whose end date falls
                // anywhere on the given day still matches; for toDate 2024-03-31,
                // TRANSMITTAL_END_DATE before 2024-04-01 00:00 passes the < test, midnight of the
                // next day excluded.
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[2], "TO_DATE", toDate.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(idbDataParameter[3], "AMOUNT_DUE_IN", amountDue);
                _daoImpl.AddRange(command, idbDataParameter);

                reader = command.ExecuteReader();

                // Every matching row overwrites the previous result, so with two matches the
                // second one read is returned, and with none the initial null is returned.
                while (reader.Read())
                {
                    mvTransmittalFeesDto = this.rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvTransmittalFeesDaoSql.getMvTransmittalFeesDtoByDateJur()-:" + e.Message);
                throw new DaoException("Exception in MvTransmittalFeesDaoSql.getMvTransmittalFeesDtoByDateJur():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs whether the query succeeded or threw, closing the reader and
                // connection opened above.
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvTransmittalFeesDaoSql.getMvTransmittalFeesDtoByDateJur()");
            return mvTransmittalFeesDto;

        }
    }
}

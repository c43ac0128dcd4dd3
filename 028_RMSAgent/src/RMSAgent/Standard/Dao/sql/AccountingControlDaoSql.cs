/*
 * Stores and reads ACCOUNTING_CONTROL rows through the IDao held in _daoImpl, which supplies
 * connections, commands, parameters and typed column reads. Each public method opens its own
 * connection, builds a command from one of the static SQL strings at the bottom, fills the
 * parameters in a fixed order, runs the command and closes everything in finally. As a result no
 * connection outlives a call, and the methods can be called in any order. Only DbException is
 * caught: it is logged with the input data and rethrown as a plain Exception that keeps the
 * original as InnerException. Reads map each row through rsToDto, and the delete clears the whole
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;

namespace RMSAgent.Standard.Dao.sql
{
    ///<summary>
    /// Sql DAO class for the class AccountingControl: one row per scan number and total code.
    ///</summary>
    public class AccountingControlDaoSql : BasicDao, AccountingControlDao
    {
        /// <summary>
        /// Every method uses the IDao passed here for all database work, so it must not be null.
        /// The logger and initialized flag are set here rather than lazily.
        /// </summary>
        public AccountingControlDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AccountingControlDaoSql));
            _isInitialized = true;
        }

        ///<summary>
        /// This method inserts accountingControlDto to the table ACCOUNTING_CONTROL
        ///</summary>
        public void insertAccountingControlDto(AccountingControlDto accountingControlDto)
        {
            logger.debug("Entering AccountingControlDaoSql.insertAccountingControlDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_ACCOUNTING_CONTROL);

                // The count must equal the number of PopulateIDbDataParameter calls below, because
                // counter walks this array in order. Adding a column means raising this number,
                // adding a Populate call and editing SQL_INSERT_ACCOUNTING_CONTROL together.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 5);

                int counter = 0;

                // Each name matches an @ placeholder in SQL_INSERT_ACCOUNTING_CONTROL, and the
                // calls follow the column order of that statement.
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "SCAN_NUMBER", accountingControlDto.ScanNumber);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TOTAL_CODE", accountingControlDto.TotalCode);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TOTAL_QTY", accountingControlDto.TotalQty);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "UPDATE_DATETIME", accountingControlDto.UpdateDatetime);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "UPDATE_USER", accountingControlDto.UpdateUser);

                // Parameters are attached only after all five are filled, so the command never
                // runs with a half-built parameter set.
                _daoImpl.AddRange(command, commandParams);

                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only a DbException reaches this handler, and it logs the whole DTO through
                // AppUtil.InvokeMethods. Any other exception type passes straight through without
                // this log line, although finally still runs.
                logger.fatal("Exception in AccountingControlDaoSql.insertAccountingControlDto()-Data[" +
                            AppUtil.InvokeMethods(accountingControlDto) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingControlDaoSql.insertAccountingControlDto():" + ex.Message, ex);
            }
            finally
            {
                // This runs on success and on failure. The command is disposed before its
                // connection is closed.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            // This exit line is logged only on success, because the catch always rethrows.
            logger.debug("Exiting AccountingControlDaoSql.insertAccountingControlDto()");
        }

        ///<summary>
        /// This method gets the AccountingControlDto rows of one scan number from the table ACCOUNTING_CONTROL
        ///</summary>
        public List<AccountingControlDto> getAccountingControlDtoList(int scanNo)
        {
            logger.debug("Entering AccountingControlDaoSql.getAccountingControlDtoList()");

            // This dictionary is read only by the error log, where it stands in for a DTO that
            // this lookup does not have.
            Dictionary<string, Object> logParameters = new Dictionary<string, object>();
            logParameters.Add("scanNo", scanNo);

            // The list is created before the query, so a scan number with no rows returns an empty
            // list rather than null.
            List<AccountingControlDto> accountingControlDtoList = new List<AccountingControlDto>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACCOUNTING_CONTROL_LIST);

                // SQL_GET_ACCOUNTING_CONTROL_LIST has a single placeholder, so the array holds
                // exactly one parameter.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 1);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "SCAN_NUMBER", scanNo);

                _daoImpl.AddRange(command, commandParams);

                dataReader = command.ExecuteReader();

                // Each row becomes one DTO, in whatever order the database returns the rows, since
                // the query has no ORDER BY.
                while (dataReader.Read())
                {
                    accountingControlDtoList.Add(rsToDto(dataReader));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingControlDaoSql.getAccountingControlDtoList()-Data[" +
                            AppUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingControlDaoSql.getAccountingControlDtoList():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                // The reader is closed before the connection, and null checks cover a failure that
                // happens before either was created.
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingControlDaoSql.getAccountingControlDtoList()");
            // The list is returned only on success. A DbException leaves this method as the
            // wrapped Exception, so callers never see a partial list.
            return accountingControlDtoList;
        }

        ///<summary>
        /// This method updates the total of accountingControlDto (keyed by scan number and total code) in the table ACCOUNTING_CONTROL
        ///</summary>
        public void updateAccountingControlDto(AccountingControlDto accountingControlDto)
        {
            logger.debug("Entering AccountingControlDaoSql.updateAccountingControlDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_ACCOUNTING_CONTROL);

                // The five parameters follow the placeholder order of
                // SQL_UPDATE_ACCOUNTING_CONTROL: first the SET values, then the two key columns in
                // the WHERE clause.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 5);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TOTAL_QTY", accountingControlDto.TotalQty);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "UPDATE_DATETIME", accountingControlDto.UpdateDatetime);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "UPDATE_USER", accountingControlDto.UpdateUser);
                // ScanNumber and TotalCode only select the row, so this method cannot change
                // either of them.
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "SCAN_NUMBER", accountingControlDto.ScanNumber);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TOTAL_CODE", accountingControlDto.TotalCode);

                _daoImpl.AddRange(command, commandParams);

                // The affected-row count is not read. An update that matches no row raises no
                // error here.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingControlDaoSql.updateAccountingControlDto()-Data[" +
                            AppUtil.InvokeMethods(accountingControlDto) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingControlDaoSql.updateAccountingControlDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingControlDaoSql.updateAccountingControlDto()");
        }

        /// <summary>
        /// This method deletes every row of the table ACCOUNTING_CONTROL
        /// </summary>
        public void deleteAccountingControlDto()
        {
            logger.debug("Entering AccountingControlDaoSql.deleteAccountingControlDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // No parameters are created, because SQL_DELETE_ACCOUNTING_CONTROL has no WHERE
                // clause. Every scan number's rows are removed.
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_ACCOUNTING_CONTROL);

                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingControlDaoSql.deleteAccountingControlDto():" + ex.Message);
                throw new Exception("Exception in AccountingControlDaoSql.deleteAccountingControlDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingControlDaoSql.deleteAccountingControlDto()");
        }

        /// <summary>
        /// This private method constructs AccountingControlDto from the given IDataReader
        ///</summary>
        private AccountingControlDto rsToDto(IDataReader dr)
        {
            // A null result comes back only for a null reader. getAccountingControlDtoList always
            // passes a reader that is open and positioned on a row.
            AccountingControlDto accountingControlDto = null;

            if (dr != null)
            {
                accountingControlDto = new AccountingControlDto();

                // Columns are read by name, so the Select * column order does not matter, but each
                // name must exist in the table.
                accountingControlDto.ScanNumber = _daoImpl.getIntValue(dr, "SCAN_NUMBER");
                accountingControlDto.TotalCode = _daoImpl.getStringValue(dr, "TOTAL_CODE");
                accountingControlDto.TotalQty = _daoImpl.getDecimalValue(dr, "TOTAL_QTY");
                accountingControlDto.UpdateDatetime = _daoImpl.getDateTimeValue(dr, "UPDATE_DATETIME");
                accountingControlDto.UpdateUser = _daoImpl.getStringValue(dr, "UPDATE_USER");
            }

            return accountingControlDto;
        }

        /// <summary>
        /// SCHEMA comes from Utility.Standard.Util.Constants through the static using, so every
        /// statement targets the same schema prefix.
        /// </summary>
        private static string SQL_INSERT_ACCOUNTING_CONTROL = "Insert into " + SCHEMA + @".ACCOUNTING_CONTROL
            (SCAN_NUMBER,
             TOTAL_CODE,
             TOTAL_QTY,
             UPDATE_DATETIME,
             UPDATE_USER)
            values
            (@SCAN_NUMBER,
             @TOTAL_CODE,
             @TOTAL_QTY,
             @UPDATE_DATETIME,
             @UPDATE_USER)";

        private static string SQL_GET_ACCOUNTING_CONTROL_LIST = "Select * from " + SCHEMA + @".ACCOUNTING_CONTROL
            where SCAN_NUMBER = @SCAN_NUMBER";

        /// <summary>
        /// Scan number and total code together identify one row, which is the same pair that
        /// insertAccountingControlDto writes.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNTING_CONTROL = "Update " + SCHEMA + @".ACCOUNTING_CONTROL
            set TOTAL_QTY = @TOTAL_QTY,
                UPDATE_DATETIME = @UPDATE_DATETIME,
                UPDATE_USER = @UPDATE_USER
            where SCAN_NUMBER = @SCAN_NUMBER
              and TOTAL_CODE = @TOTAL_CODE";

        /// <summary>
        /// There is no filter, so this statement empties the table.
        /// </summary>
        private static string SQL_DELETE_ACCOUNTING_CONTROL = "Delete from " + SCHEMA + @".ACCOUNTING_CONTROL";
    }
}

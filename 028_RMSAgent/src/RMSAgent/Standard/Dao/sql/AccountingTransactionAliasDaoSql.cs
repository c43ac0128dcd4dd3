/*
 * Maps rows of the ACCOUNTING_TRANSACTION_ALIAS table to AccountingTransactionAliasDto objects and
 * back, with insert, read, update and delete keyed by ID and a method that fetches the next ID
 * value. Every public method gets a connection and a command from the IDao given to the
 * constructor, fills named parameters from one of the static SQL strings at the end of the class,
 * and closes its resources in a finally block. Insert first fetches an ID when the DTO carries 0,
 * and the read method builds its result through rsToDto. Insert, get, update and delete catch only
 * DbException, which they log and rethrow as a plain Exception wrapping the original.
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
    /// Sql DAO class for the class AccountingTransactionAlias
    ///</summary>
    /// 
    public class AccountingTransactionAliasDaoSql : BasicDao, AccountingTransactionAliasDao
    {

        /// <summary>
        /// Keeps the IDao used by every method and sets logger and _isInitialized; this class
        /// assigns all three without declaring them, so they come from BasicDao.
        /// </summary>
        public AccountingTransactionAliasDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AccountingTransactionAliasDaoSql));
            _isInitialized = true;
        }
        ///<summary>
        /// This method inserts accountingTransactionAliasDto to the table ACCOUNTING_TRANSACTION_ALIAS
        ///</summary>
        ///<param name = "accountingTransactionAliasDto"> 
        /// The Data Transfer Object to be saved
        /// Input param accountingTransactionAliasDto would be null
        /// Input param accountingTransactionAliasDto would have null members
        ///</param>
        public void insertAccountingTransactionAliasDto(AccountingTransactionAliasDto accountingTransactionAliasDto)
        {
            logger.debug("Entering AccountingTransactionAliasDaoSql.insertAccountingTransactionAliasDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
       
            try
            {
                // An Id of 0 triggers a sequence fetch, and the result is written into the
                // caller's DTO. For example, Id 0 with a sequence value of 7 inserts ID 7 and
                // leaves the DTO holding 7. A null DTO throws NullReferenceException here, outside
                // the DbException handler.
                if (accountingTransactionAliasDto.Id == 0)
                {
                    // The sequence method uses its own connection and already wraps its failures
                    // in a plain Exception, so they are not caught again by this method's handler.
                    accountingTransactionAliasDto.Id = getAccountingTransactionAliasIdSeq();
                }

                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_ACCOUNTING_TRANSACTION_ALIAS);

                // Four slots, one per Populate call below; counter indexes them, so this number,
                // the Populate list, the insert SQL and rsToDto must change together when a column
                // is added.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 4);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ACCOUNTING_TRANSACTION_ID", accountingTransactionAliasDto.AccountingTransactionId);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ALIAS_TYPE_IDENTIFIER", accountingTransactionAliasDto.AliasTypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ALTERNATE_IDENTIFIER", accountingTransactionAliasDto.AlternateIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", accountingTransactionAliasDto.Id);

                _daoImpl.AddRange(command, commandParams);

                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // The log line shows the DTO as rendered by AppUtil.InvokeMethods; the rethrown
                // Exception keeps the DbException as InnerException.
                logger.fatal("Exception in AccountingTransactionAliasDaoSql.insertAccountingTransactionAliasDto()-Data[" +
                            AppUtil.InvokeMethods(accountingTransactionAliasDto) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingTransactionAliasDaoSql.insertAccountingTransactionAliasDto():" + ex.Message, ex);
            }
            finally
            {
                // Closes the command and connection whether or not the insert succeeded; the null
                // checks cover a failure before either was created.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingTransactionAliasDaoSql.insertAccountingTransactionAliasDto()");
        }
        ///<summary>
        /// This method gets the AccountingTransactionAliasDto from the table ACCOUNTING_TRANSACTION_ALIAS
        ///</summary>
        ///<param name = "Id">
        /// The required Id
        /// Input parameter to this method is not validated to be null. Any value will be accepted as is.
        ///</param>
        public AccountingTransactionAliasDto getAccountingTransactionAliasDto(int id)
        {
            logger.debug("Entering AccountingTransactionAliasDaoSql.getAccountingTransactionAliasDto()");

            // Exists only so that the catch block can log the requested ID.
            Dictionary<string, Object> logParameters = new Dictionary<string, object>();
            logParameters.Add("id", id);

            AccountingTransactionAliasDto accountingTransactionAliasDto = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
             
            try
            {
                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACCOUNTING_TRANSACTION_ALIAS);

                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 1);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", id);

                _daoImpl.AddRange(command, commandParams);

                dataReader = command.ExecuteReader();
        
                // Only the first row is read; an ID with no row returns null instead of throwing.
                if (dataReader.Read())
                {
                    accountingTransactionAliasDto = rsToDto(dataReader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingTransactionAliasDaoSql.getAccountingTransactionAliasDto()-Data[" +
                            AppUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingTransactionAliasDaoSql.getAccountingTransactionAliasDto():" + ex.Message, ex);
            }
            finally
            {
                // Disposes the command, then closes the reader, then the connection, on both the
                // success and failure paths.
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingTransactionAliasDaoSql.getAccountingTransactionAliasDto()");
            return accountingTransactionAliasDto;
        }
        ///<summary>
        /// This method update accountingTransactionAliasDto to the table ACCOUNTING_TRANSACTION_ALIAS
        ///</summary>
        ///<param name = "accountingTransactionAliasDto"> 
        /// The Data Transfer Object to be updated
        /// Input param accountingTransactionAliasDto would be null
        /// Input param accountingTransactionAliasDto would have null members
        ///</param>
        public void updateAccountingTransactionAliasDto(AccountingTransactionAliasDto accountingTransactionAliasDto)
        {
            logger.debug("Entering AccountingTransactionAliasDaoSql.updateAccountingTransactionAliasDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
       
            try
            {
                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_ACCOUNTING_TRANSACTION_ALIAS);

                // Same four parameters as insert, with ID last; in
                // SQL_UPDATE_ACCOUNTING_TRANSACTION_ALIAS, ID serves only to select the row.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 4);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ACCOUNTING_TRANSACTION_ID", accountingTransactionAliasDto.AccountingTransactionId);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ALIAS_TYPE_IDENTIFIER", accountingTransactionAliasDto.AliasTypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ALTERNATE_IDENTIFIER", accountingTransactionAliasDto.AlternateIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", accountingTransactionAliasDto.Id);

                _daoImpl.AddRange(command, commandParams);

                // The affected-row count is discarded, so an update for an ID with no row finishes
                // silently.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingTransactionAliasDaoSql.updateAccountingTransactionAliasDto()-Data[" +
                            AppUtil.InvokeMethods(accountingTransactionAliasDto) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingTransactionAliasDaoSql.updateAccountingTransactionAliasDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingTransactionAliasDaoSql.updateAccountingTransactionAliasDto()");
        }
        /// <summary>
        /// This method deletes AccountingTransactionAliasDto from the table ACCOUNTING_TRANSACTION_ALIAS
        /// </summary>
        /// <param name = "Id">
        /// The required Id      
        ///</param>
        public void deleteAccountingTransactionAliasDto(int id)
        {
            logger.debug("Entering AccountingTransactionAliasDaoSql.deleteAccountingTransactionAliasDto()");

            Dictionary<string, Object> logParameters = new Dictionary<string, object>();
            logParameters.Add("id", id);

            IDbConnection connection = null;
            IDbCommand command = null;
         
            try
            {
                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_ACCOUNTING_TRANSACTION_ALIAS);

                // A single parameter for the ID in the delete's where clause.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 1);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", id);

                _daoImpl.AddRange(command, commandParams);

                // Deleting an ID that does not exist raises no error, because the affected-row
                // count is not checked.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingTransactionAliasDaoSql.deleteAccountingTransactionAliasDto()-Data[" +
                            AppUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingTransactionAliasDaoSql.deleteAccountingTransactionAliasDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingTransactionAliasDaoSql.deleteAccountingTransactionAliasDto()");
        }
        /// <summary>
        /// This private method dynamically constructs AccountingTransactionAliasDto from the given IDataReader
        ///</summary>
        private AccountingTransactionAliasDto rsToDto(IDataReader dr)
        {
            // Gives null only for a null reader. Otherwise it reads the four columns of the
            // current row by name, which must match what Select * returns. How database nulls
            // become int or string values is up to the IDao's getIntValue and getStringValue.
            AccountingTransactionAliasDto accountingTransactionAliasDto = null;

            if (dr != null)
            {
                accountingTransactionAliasDto = new AccountingTransactionAliasDto();

                accountingTransactionAliasDto.AccountingTransactionId = _daoImpl.getIntValue(dr, "ACCOUNTING_TRANSACTION_ID");
                accountingTransactionAliasDto.AliasTypeIdentifier = _daoImpl.getStringValue(dr, "ALIAS_TYPE_IDENTIFIER");
                accountingTransactionAliasDto.AlternateIdentifier = _daoImpl.getStringValue(dr, "ALTERNATE_IDENTIFIER");
                accountingTransactionAliasDto.Id = _daoImpl.getIntValue(dr, "ID");
            }

            return accountingTransactionAliasDto;
        }
        ///<summary>
        /// This method is used to get the sequence number
        /// This sequence number is called when the id field is empty in AccountingTransactionAliasDto, and inserted in the table ACCOUNTING_TRANSACTION_ALIAS
        ///</summary>
        public int getAccountingTransactionAliasIdSeq()
        {
            logger.debug("Entering AccountingTransactionAliasDaoSql.getAccountingTransactionAliasIdSeq()");

            // Remains 0 when no row comes back, and an insert relying on it would then use ID 0.
            int seqNum = 0;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
             
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // The command text is just the schema-qualified sequence name with no parameters,
                // so how it runs depends on how the IDao creates the command.
                command = _daoImpl.CreateIDbCommand(connection, GET_ACCOUNTING_TRANSACTION_ALIAS_ID_SEQ);

                dataReader = command.ExecuteReader();
        
                if (dataReader.Read())
                {
                    // Expects a column named seq in the first row. A DBNull value makes
                    // Convert.ToInt32 throw InvalidCastException, which the general handler below
                    // wraps.
                    seqNum =  Convert.ToInt32(dataReader["seq"]);
                }
               }
               catch (DbException dbEx)
               {
                    // Database errors are caught before the general handler so that they get a
                    // DbException message prefix; either way the caller receives a plain Exception
                    // wrapping the original.
                    logger.fatal("DbException in AccountingTransactionAliasDaoSql.getAccountingTransactionAliasIdSeq():" + dbEx);
                    throw new Exception("DbException in AccountingTransactionAliasDaoSql.getAccountingTransactionAliasIdSeq():" + dbEx.Message, dbEx);
               }
               catch (Exception exception)
               {
                    logger.fatal("Exception in AccountingTransactionAliasDaoSql.getAccountingTransactionAliasIdSeq():" + exception);
                    throw new Exception("Exception in AccountingTransactionAliasDaoSql.getAccountingTransactionAliasIdSeq():" + exception.Message, exception);
               }
               finally
               {
                    // Unlike the accounting entry item version, this disposes the command before
                    // closing the reader; the connection is still closed last.
                    if (command != null)
                        command.Dispose();
                    if (dataReader != null)
                        dataReader.Close();
                    if (connection != null)
                        connection.Close();
               }

               logger.debug("Exiting AccountingTransactionAliasDaoSql.getAccountingTransactionAliasIdSeq()");

               return seqNum;
          }

        /// <summary>
        /// SCHEMA is imported from Utility.Standard.Util.Constants by the using static directive;
        /// the verbatim string keeps its line breaks inside the SQL text.
        /// </summary>
        private static string SQL_INSERT_ACCOUNTING_TRANSACTION_ALIAS = "Insert into " + SCHEMA + @".ACCOUNTING_TRANSACTION_ALIAS
            (ACCOUNTING_TRANSACTION_ID,
             ALIAS_TYPE_IDENTIFIER,
             ALTERNATE_IDENTIFIER,
             ID)
            values
            (@ACCOUNTING_TRANSACTION_ID,
             @ALIAS_TYPE_IDENTIFIER,
             @ALTERNATE_IDENTIFIER,
             @ID)";

        /// <summary>
        /// Because of Select *, rsToDto relies on the table's actual column names rather than on
        /// any list in this class.
        /// </summary>
        private static string SQL_GET_ACCOUNTING_TRANSACTION_ALIAS = "Select * from " + SCHEMA + @".ACCOUNTING_TRANSACTION_ALIAS
            where ID = @ID";

        /// <summary>
        /// ID is only in the where clause, so an update never changes a row's key.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNTING_TRANSACTION_ALIAS = "Update " + SCHEMA + @".ACCOUNTING_TRANSACTION_ALIAS
            set ACCOUNTING_TRANSACTION_ID = @ACCOUNTING_TRANSACTION_ID,
                ALIAS_TYPE_IDENTIFIER = @ALIAS_TYPE_IDENTIFIER,
                ALTERNATE_IDENTIFIER = @ALTERNATE_IDENTIFIER
            where ID = @ID
";

        private static string SQL_DELETE_ACCOUNTING_TRANSACTION_ALIAS = "Delete from " + SCHEMA + @".ACCOUNTING_TRANSACTION_ALIAS
            where ID = @ID";

        /// <summary>
        /// Names the sequence object that getAccountingTransactionAliasIdSeq reads.
        /// </summary>
        private static string GET_ACCOUNTING_TRANSACTION_ALIAS_ID_SEQ = SCHEMA + ".ACCOUNTING_TRANSACTION_ALIAS_ID_SEQUENCE";
     }
}

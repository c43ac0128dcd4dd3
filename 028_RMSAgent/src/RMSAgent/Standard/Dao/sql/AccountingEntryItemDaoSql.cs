/*
 * Maps rows of the ACCOUNTING_ENTRY_ITEM table to AccountingEntryItemDto objects and back. It has
 * one method each for insert, read by ID, update by ID and delete by ID, plus one that fetches the
 * next ID value. All database work goes through the IDao passed to the constructor: each public
 * method asks it for a connection, builds a command from one of the static SQL strings at the end
 * of the class, fills named parameters in a fixed order, and closes what it opened in a finally
 * block. Insert calls the ID method first when the DTO has no ID, and the read method turns the
 * first row into a DTO through rsToDto. Insert, get, update and delete catch only DbException, log
 * it and rethrow it as a plain Exception that keeps the original as the inner exception.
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
    /// Sql DAO class for the class AccountingEntryItem
    ///</summary>
    /// 
    public class AccountingEntryItemDaoSql : BasicDao, AccountingEntryItemDao
    {

        /// <summary>
        /// Stores the IDao that every method uses for connections, commands, parameters and column
        /// reads. The constructor also sets logger and _isInitialized; this class assigns them and
        /// _daoImpl without declaring them, so they are inherited from BasicDao.
        /// </summary>
        public AccountingEntryItemDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AccountingEntryItemDaoSql));
            _isInitialized = true;
        }
        ///<summary>
        /// This method inserts accountingEntryItemDto to the table ACCOUNTING_ENTRY_ITEM
        ///</summary>
        ///<param name = "accountingEntryItemDto"> 
        /// The Data Transfer Object to be saved
        /// Input param accountingEntryItemDto would be null
        /// Input param accountingEntryItemDto would have null members
        ///</param>
        public void insertAccountingEntryItemDto(AccountingEntryItemDto accountingEntryItemDto)
        {
            logger.debug("Entering AccountingEntryItemDaoSql.insertAccountingEntryItemDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
       
            try
            {
                // An Id of 0 means the caller has not chosen an ID, so one is fetched and written
                // back into the DTO itself. For example, a DTO passed with Id 0, where the
                // sequence yields 42, is inserted with ID 42 and still holds 42 after the call. A
                // null DTO fails here with a NullReferenceException, which the DbException handler
                // below does not catch.
                if (accountingEntryItemDto.Id == 0)
                {
                    // getAccountingEntryItemIdSeq opens and closes its own connection before the
                    // one below is requested. Any failure in it is already rethrown as a plain
                    // Exception, so it passes through this method's DbException handler unchanged.
                    accountingEntryItemDto.Id = getAccountingEntryItemIdSeq();
                }

                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_ACCOUNTING_ENTRY_ITEM);

                // The count must equal the number of Populate calls below, because counter indexes
                // this array. Adding a column means changing this number, the Populate list,
                // SQL_INSERT_ACCOUNTING_ENTRY_ITEM and rsToDto together.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 13);

                int counter = 0;

                // Each call fills the next array slot and post-increments counter, so counter ends
                // at 13. The names are those of the @ placeholders in the insert statement.
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ACCOUNTING_ENTRY_ID", accountingEntryItemDto.AccountingEntryId);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE1_IDENTIFIER", accountingEntryItemDto.Attribute1Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE2_IDENTIFIER", accountingEntryItemDto.Attribute2Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE3_IDENTIFIER", accountingEntryItemDto.Attribute3Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE4_IDENTIFIER", accountingEntryItemDto.Attribute4Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "EFFECTIVE_DATE", accountingEntryItemDto.EffectiveDate);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "EXPIRY_DATE", accountingEntryItemDto.ExpiryDate);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", accountingEntryItemDto.Id);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "MAJOR_CATEGORY_IDENTIFIER", accountingEntryItemDto.MajorCategoryIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "PROGRAM_OPTION_IDENTIFIER", accountingEntryItemDto.ProgramOptionIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "STATISTICS_QTY", accountingEntryItemDto.StatisticsQty);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TERM_IDENTIFIER", accountingEntryItemDto.TermIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TYPE_IDENTIFIER", accountingEntryItemDto.TypeIdentifier);

                _daoImpl.AddRange(command, commandParams);

                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only database errors are logged and wrapped here. The log line includes the DTO
                // as rendered by AppUtil.InvokeMethods, so the values that failed can be seen.
                logger.fatal("Exception in AccountingEntryItemDaoSql.insertAccountingEntryItemDto()-Data[" +
                            AppUtil.InvokeMethods(accountingEntryItemDto) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingEntryItemDaoSql.insertAccountingEntryItemDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection obtained above is closed even
                // when ExecuteNonQuery throws. The null checks cover a failure that happens before
                // the command or connection exists.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingEntryItemDaoSql.insertAccountingEntryItemDto()");
        }
        ///<summary>
        /// This method gets the AccountingEntryItemDto from the table ACCOUNTING_ENTRY_ITEM
        ///</summary>
        ///<param name = "Id">
        /// The required Id
        /// Input parameter to this method is not validated to be null. Any value will be accepted as is.
        ///</param>
        public AccountingEntryItemDto getAccountingEntryItemDto(int id)
        {
            logger.debug("Entering AccountingEntryItemDaoSql.getAccountingEntryItemDto()");

            // The ID is put into a dictionary only so that the catch block can log it through
            // AppUtil.GiveStringOfParas.
            Dictionary<string, Object> logParameters = new Dictionary<string, object>();
            logParameters.Add("id", id);

            AccountingEntryItemDto accountingEntryItemDto = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
             
            try
            {
                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACCOUNTING_ENTRY_ITEM);

                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 1);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", id);

                _daoImpl.AddRange(command, commandParams);

                dataReader = command.ExecuteReader();
        
                // Only the first row is used. If no row has the given ID, the method returns null
                // rather than throwing, so callers must check for null.
                if (dataReader.Read())
                {
                    // rsToDto is reached only after Read returned true, so the reader is
                    // positioned on a row when its columns are read.
                    accountingEntryItemDto = rsToDto(dataReader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingEntryItemDaoSql.getAccountingEntryItemDto()-Data[" +
                            AppUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingEntryItemDaoSql.getAccountingEntryItemDto():" + ex.Message, ex);
            }
            finally
            {
                // Here the command is disposed before the reader is closed, while
                // getAccountingEntryItemIdSeq closes the reader first; both close the connection
                // last.
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryItemDaoSql.getAccountingEntryItemDto()");
            return accountingEntryItemDto;
        }
        ///<summary>
        /// This method update accountingEntryItemDto to the table ACCOUNTING_ENTRY_ITEM
        ///</summary>
        ///<param name = "accountingEntryItemDto"> 
        /// The Data Transfer Object to be updated
        /// Input param accountingEntryItemDto would be null
        /// Input param accountingEntryItemDto would have null members
        ///</param>
        public void updateAccountingEntryItemDto(AccountingEntryItemDto accountingEntryItemDto)
        {
            logger.debug("Entering AccountingEntryItemDaoSql.updateAccountingEntryItemDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
       
            try
            {
                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_ACCOUNTING_ENTRY_ITEM);

                // Thirteen parameters again. ID is filled last because it is used only in the
                // where clause and is not one of the set columns.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 13);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ACCOUNTING_ENTRY_ID", accountingEntryItemDto.AccountingEntryId);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE1_IDENTIFIER", accountingEntryItemDto.Attribute1Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE2_IDENTIFIER", accountingEntryItemDto.Attribute2Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE3_IDENTIFIER", accountingEntryItemDto.Attribute3Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ATTRIBUTE4_IDENTIFIER", accountingEntryItemDto.Attribute4Identifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "EFFECTIVE_DATE", accountingEntryItemDto.EffectiveDate);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "EXPIRY_DATE", accountingEntryItemDto.ExpiryDate);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "MAJOR_CATEGORY_IDENTIFIER", accountingEntryItemDto.MajorCategoryIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "PROGRAM_OPTION_IDENTIFIER", accountingEntryItemDto.ProgramOptionIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "STATISTICS_QTY", accountingEntryItemDto.StatisticsQty);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TERM_IDENTIFIER", accountingEntryItemDto.TermIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "TYPE_IDENTIFIER", accountingEntryItemDto.TypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", accountingEntryItemDto.Id);

                _daoImpl.AddRange(command, commandParams);

                // The affected-row count returned by ExecuteNonQuery is ignored, so updating an ID
                // that has no row completes without error and changes nothing.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingEntryItemDaoSql.updateAccountingEntryItemDto()-Data[" +
                            AppUtil.InvokeMethods(accountingEntryItemDto) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingEntryItemDaoSql.updateAccountingEntryItemDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingEntryItemDaoSql.updateAccountingEntryItemDto()");
        }
        /// <summary>
        /// This method deletes AccountingEntryItemDto from the table ACCOUNTING_ENTRY_ITEM
        /// </summary>
        /// <param name = "Id">
        /// The required Id      
        ///</param>
        public void deleteAccountingEntryItemDto(int id)
        {
            logger.debug("Entering AccountingEntryItemDaoSql.deleteAccountingEntryItemDto()");

            Dictionary<string, Object> logParameters = new Dictionary<string, object>();
            logParameters.Add("id", id);

            IDbConnection connection = null;
            IDbCommand command = null;
         
            try
            {
                //Do the connectivity
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_ACCOUNTING_ENTRY_ITEM);

                // One parameter, for the ID in the where clause of
                // SQL_DELETE_ACCOUNTING_ENTRY_ITEM.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(command, 1);

                int counter = 0;

                _daoImpl.PopulateIDbDataParameter(commandParams[counter++], "ID", id);

                _daoImpl.AddRange(command, commandParams);

                // As in update, the affected-row count is not checked, so deleting an ID that does
                // not exist gives no error.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in AccountingEntryItemDaoSql.deleteAccountingEntryItemDto()-Data[" +
                            AppUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in AccountingEntryItemDaoSql.deleteAccountingEntryItemDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountingEntryItemDaoSql.deleteAccountingEntryItemDto()");
        }
        /// <summary>
        /// This private method dynamically constructs AccountingEntryItemDto from the given IDataReader
        ///</summary>
        private AccountingEntryItemDto rsToDto(IDataReader dr)
        {
            // Returns null only when the reader itself is null. Otherwise each property is read by
            // column name from the current row, so the names must match the columns returned by
            // Select * in SQL_GET_ACCOUNTING_ENTRY_ITEM. The getIntValue, getStringValue and
            // getDateTimeValue methods of the IDao decide how database nulls become int, string
            // and DateTime values.
            AccountingEntryItemDto accountingEntryItemDto = null;

            if (dr != null)
            {
                accountingEntryItemDto = new AccountingEntryItemDto();

                accountingEntryItemDto.AccountingEntryId = _daoImpl.getIntValue(dr, "ACCOUNTING_ENTRY_ID");
                accountingEntryItemDto.Attribute1Identifier = _daoImpl.getStringValue(dr, "ATTRIBUTE1_IDENTIFIER");
                accountingEntryItemDto.Attribute2Identifier = _daoImpl.getStringValue(dr, "ATTRIBUTE2_IDENTIFIER");
                accountingEntryItemDto.Attribute3Identifier = _daoImpl.getStringValue(dr, "ATTRIBUTE3_IDENTIFIER");
                accountingEntryItemDto.Attribute4Identifier = _daoImpl.getStringValue(dr, "ATTRIBUTE4_IDENTIFIER");
                accountingEntryItemDto.EffectiveDate = _daoImpl.getDateTimeValue(dr, "EFFECTIVE_DATE");
                accountingEntryItemDto.ExpiryDate = _daoImpl.getDateTimeValue(dr, "EXPIRY_DATE");
                accountingEntryItemDto.Id = _daoImpl.getIntValue(dr, "ID");
                accountingEntryItemDto.MajorCategoryIdentifier = _daoImpl.getStringValue(dr, "MAJOR_CATEGORY_IDENTIFIER");
                accountingEntryItemDto.ProgramOptionIdentifier = _daoImpl.getStringValue(dr, "PROGRAM_OPTION_IDENTIFIER");
                accountingEntryItemDto.StatisticsQty = _daoImpl.getIntValue(dr, "STATISTICS_QTY");
                accountingEntryItemDto.TermIdentifier = _daoImpl.getStringValue(dr, "TERM_IDENTIFIER");
                accountingEntryItemDto.TypeIdentifier = _daoImpl.getStringValue(dr, "TYPE_IDENTIFIER");
            }

            return accountingEntryItemDto;
        }
        ///<summary>
        /// This method is used to get the sequence number
        /// This sequence number is called when the id field is empty in AccountingEntryItemDto, and inserted in the table ACCOUNTING_ENTRY_ITEM
        ///</summary>
        public int getAccountingEntryItemIdSeq()
        {
            logger.debug("Entering AccountingEntryItemDaoSql.getAccountingEntryItemIdSeq()");

            // Stays 0 if the command returns no row, and an insert that called this method then
            // goes ahead with ID 0.
            int seqNum = 0;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
             
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // The command text is only the schema-qualified sequence name, not a full SQL
                // statement, so how it runs depends on how the IDao builds the command. No
                // parameters are added.
                command = _daoImpl.CreateIDbCommand(connection, GET_ACCOUNTING_ENTRY_ITEM_ID_SEQ);

                dataReader = command.ExecuteReader();
        
                if (dataReader.Read())
                {
                    // The first row must have a column named seq. A DBNull there makes
                    // Convert.ToInt32 throw InvalidCastException, which the general handler below
                    // logs and wraps.
                    seqNum =  Convert.ToInt32(dataReader["seq"]);
                }
               }
               catch (DbException dbEx)
               {
                    // DbException is caught first so that database errors get their own message
                    // prefix. Every other exception is wrapped by the next handler, so callers
                    // receive a plain Exception with the original as InnerException.
                    logger.fatal("DbException in AccountingEntryItemDaoSql.getAccountingEntryItemIdSeq():" + dbEx);
                    throw new Exception("DbException in AccountingEntryItemDaoSql.getAccountingEntryItemIdSeq():" + dbEx.Message, dbEx);
               }
               catch (Exception exception)
               {
                    logger.fatal("Exception in AccountingEntryItemDaoSql.getAccountingEntryItemIdSeq():" + exception);
                    throw new Exception("Exception in AccountingEntryItemDaoSql.getAccountingEntryItemIdSeq():" + exception.Message, exception);
               }
               finally
               {
                    // The reader is closed before its command is disposed and before the
                    // connection is closed.
                    if (dataReader != null)
                        dataReader.Close();
                    if (command != null)
                        command.Dispose();
                    if (connection != null)
                        connection.Close();
               }

               logger.debug("Exiting AccountingEntryItemDaoSql.getAccountingEntryItemIdSeq()");

               return seqNum;
          }

        /// <summary>
        /// SCHEMA comes from Utility.Standard.Util.Constants through the using static directive and
        /// is joined to the table name before the class is first used. The rest is a verbatim
        /// string, so its line breaks are part of the SQL text.
        /// </summary>
        private static string SQL_INSERT_ACCOUNTING_ENTRY_ITEM = "Insert into " + SCHEMA + @".ACCOUNTING_ENTRY_ITEM
            (ACCOUNTING_ENTRY_ID,
             ATTRIBUTE1_IDENTIFIER,
             ATTRIBUTE2_IDENTIFIER,
             ATTRIBUTE3_IDENTIFIER,
             ATTRIBUTE4_IDENTIFIER,
             EFFECTIVE_DATE,
             EXPIRY_DATE,
             ID,
             MAJOR_CATEGORY_IDENTIFIER,
             PROGRAM_OPTION_IDENTIFIER,
             STATISTICS_QTY,
             TERM_IDENTIFIER,
             TYPE_IDENTIFIER)
            values
            (@ACCOUNTING_ENTRY_ID,
             @ATTRIBUTE1_IDENTIFIER,
             @ATTRIBUTE2_IDENTIFIER,
             @ATTRIBUTE3_IDENTIFIER,
             @ATTRIBUTE4_IDENTIFIER,
             @EFFECTIVE_DATE,
             @EXPIRY_DATE,
             @ID,
             @MAJOR_CATEGORY_IDENTIFIER,
             @PROGRAM_OPTION_IDENTIFIER,
             @STATISTICS_QTY,
             @TERM_IDENTIFIER,
             @TYPE_IDENTIFIER)";

        /// <summary>
        /// With Select *, rsToDto depends on the table's actual column names: a renamed column
        /// breaks the read even though this string is unchanged.
        /// </summary>
        private static string SQL_GET_ACCOUNTING_ENTRY_ITEM = "Select * from " + SCHEMA + @".ACCOUNTING_ENTRY_ITEM
            where ID = @ID";

        /// <summary>
        /// ID appears only in the where clause, so an update can never change a row's key.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNTING_ENTRY_ITEM = "Update " + SCHEMA + @".ACCOUNTING_ENTRY_ITEM
            set ACCOUNTING_ENTRY_ID = @ACCOUNTING_ENTRY_ID,
                ATTRIBUTE1_IDENTIFIER = @ATTRIBUTE1_IDENTIFIER,
                ATTRIBUTE2_IDENTIFIER = @ATTRIBUTE2_IDENTIFIER,
                ATTRIBUTE3_IDENTIFIER = @ATTRIBUTE3_IDENTIFIER,
                ATTRIBUTE4_IDENTIFIER = @ATTRIBUTE4_IDENTIFIER,
                EFFECTIVE_DATE = @EFFECTIVE_DATE,
                EXPIRY_DATE = @EXPIRY_DATE,
                MAJOR_CATEGORY_IDENTIFIER = @MAJOR_CATEGORY_IDENTIFIER,
                PROGRAM_OPTION_IDENTIFIER = @PROGRAM_OPTION_IDENTIFIER,
                STATISTICS_QTY = @STATISTICS_QTY,
                TERM_IDENTIFIER = @TERM_IDENTIFIER,
                TYPE_IDENTIFIER = @TYPE_IDENTIFIER
            where ID = @ID
";

        private static string SQL_DELETE_ACCOUNTING_ENTRY_ITEM = "Delete from " + SCHEMA + @".ACCOUNTING_ENTRY_ITEM
            where ID = @ID";

        /// <summary>
        /// Names the sequence object read by getAccountingEntryItemIdSeq; it holds no Select or
        /// Execute keyword.
        /// </summary>
        private static string GET_ACCOUNTING_ENTRY_ITEM_ID_SEQ = SCHEMA + ".ACCOUNTING_ENTRY_ITEM_ID_SEQUENCE";
     }
}

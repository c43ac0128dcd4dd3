/*
 * Moves AccountingEntryDto objects to and from the ACCOUNTING_ENTRY table. It covers parameterised
 * insert, select-by-id, update and delete of six columns, including a decimal amount and a string
 * debit flag, and a lookup of the next id from a schema-qualified sequence. Every public method
 * takes a fresh connection from the injected IDao, builds its command and parameters through it,
 * and closes them in a finally block. Insert first asks the sequence for an id when the DTO has Id
 * 0, and get maps one row through rsToDto. Database errors are logged as fatal and rethrown
 * wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using UtilityStandard = Utility.Standard;
using UtilConstants = Utility.Standard.Util.Constants;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.Dao;
using UtilityDataLayer = Utility.Standard.DataLayer;
using UtilInterface = Utility.Standard.Interface;

namespace RMSAgent.Standard.Dao.sql
{
    /// -------------------------------------------------------------------------
    /// <summary>
    /// This DAO executes all the SQLs related to AccountingEntry.  This is used
    /// by the AccountingEntryDaoImpl classnit is designed to be DB
    /// independent. Create a new implementation such as AccountingEntryDaoimpl
    /// if you need to access a different database.
    /// </summary> 
    public class AccountingEntryDaoSql : UtilityStandard.DataLayer.Abstract.BasicDao, AccountingEntryDao
    {
        #region Constructor
        /// -------------------------------------------------------------------- 
        /// <summary>
        /// Sets the _daoImpl.  We need a daoImpl to get the database connection.
        /// </summary>
        public AccountingEntryDaoSql(UtilInterface.IDao daoImpl)
        {
            // Every method below obtains its connection, command, parameters and column reads
            // through this IDao, so it is the class's single link to the database.
            _daoImpl = daoImpl;
            // The logger is created for this type, so entries name AccountingEntryDaoSql.
            logger = new UtilityStandard.Util.AppLogger(typeof(AccountingEntryDaoSql));
            _isInitialized = true;
        }  //  End of constructor AccountingEntryDaoSql (UtilInterface.IDao daoImpl)
        #endregion

        #region Public DAO Methods
        /// -------------------------------------------------------------------- 
        /// <summary>
        /// insert AccountingEntryDto method is used to insert a AccountingEntryDto
        /// that was entered by the user to the database.
        /// </summary>
        /// <param name="accountingEntryDto"> accountingEntryDto </param>
        /// -------------------------------------------------------------------- 
        public void insertAccountingEntryDto(AccountingEntryDto accountingEntryDto)
        {
            logger.debug("Entering AccountingEntryDaoSql.insertAccountingEntryDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // Id 0 means the entry has no key yet; the sequence value replaces it on the
                // caller's own DTO, so the caller learns the stored id, while any nonzero Id is
                // written as given.
                if (accountingEntryDto.Id == 0)
                {
                    // This lookup runs on its own connection, opened and closed before the
                    // insert's connection below.
                    accountingEntryDto.Id = getAccountingEntryIdSeq();
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_ACCOUNTING_ENTRY);
                // Six parameters match the six placeholders of SQL_INSERT_ACCOUNTING_ENTRY; adding
                // a column means changing this count, the Populate calls and the SQL text
                // together.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 6);
                var i = 0;
                // The order follows the insert's column list, so ID is fifth and TRANSACTION_AMT
                // last.
                _daoImpl.PopulateIDbDataParameter(param[i++],"ACCOUNT_IDENTIFIER", accountingEntryDto.AccountIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ACCOUNTING_TRANSACTION_ID", accountingEntryDto.AccountingTransactionId);
                _daoImpl.PopulateIDbDataParameter(param[i++],"CURRENCY_UOM_IDENTIFIER", accountingEntryDto.CurrencyUomIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"DEBIT_FLAG", accountingEntryDto.DebitFlag);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ID", accountingEntryDto.Id);
                _daoImpl.PopulateIDbDataParameter(param[i++],"TRANSACTION_AMT", accountingEntryDto.TransactionAmt);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (DbException dbExp)
            {
                // Only DbException is logged and wrapped; a null DTO throws NullReferenceException
                // at the Id check and passes up as is, while the finally block still releases
                // resources.
                logger.fatal(String.Concat("Exception in AccountingEntryDaoSql.insertAccountingEntryDto()-Data[" + UtilConstants.AppUtil.InvokeMethods(accountingEntryDto) + "]:" + dbExp.Message));
                // dbExp stays attached as the inner exception, preserving the provider's error for
                // callers.
                throw new Exception("Exception in AccountingEntryDaoSql.insertAccountingEntryDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                // Runs whether the insert succeeded or threw, skipping objects that were never
                // created.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryDaoSql.insertAccountingEntryDto()");
        } //  End of method insertAccountingEntryDto(AccountingEntryDto accountingEntryDto)
        
        /// -------------------------------------------------------------------- 
        /// <summary>
        /// getAccountingEntryDto method is used to return a AccountingEntryDto
        /// from the database for a given id.
        /// </summary>
        /// <param name="id"> int id </param>
        /// -------------------------------------------------------------------- 
        public AccountingEntryDto getAccountingEntryDto(int id)
        {
            logger.debug("Entering AccountingEntryDaoSql.getAccountingEntryDto()");
            // criteria exists only to show the requested id in the failure log; it is not passed
            // to the query.
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("id", id);
            AccountingEntryDto dto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACCOUNTING_ENTRY);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                var j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++],"ID", id);
                _daoImpl.AddRange(command, param);
                dr = command.ExecuteReader();
                // At most one row is read; with no matching ID the method returns null, and a
                // second matching row would be ignored.
                if (dr.Read())
                {
                    // The reader is already positioned by Read, which rsToDto relies on.
                    dto = rsToDto(dr);
                }
            }
            catch (DbException dbExp)
            {
                logger.fatal(String.Concat("Exception in AccountingEntryDaoSql.getAccountingEntryDto()-Data[" + UtilConstants.AppUtil.GiveStringOfParas(criteria) + "]:" + dbExp.Message));
                throw new Exception("Exception in AccountingEntryDaoSql.getAccountingEntryDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                // Releases the command, then the reader, then the connection, each only if it was
                // created.
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryDaoSql.getAccountingEntryDto()");
            return dto;
        } //  End of method getAccountingEntryDto(int id)

        /// -------------------------------------------------------------------- 
        /// <summary>
        /// updateAccountingEntryDto method is used to update a AccountingEntryDto
        /// to the database.
        /// </summary>
        /// <param name="accountingEntryDto"> accountingEntryDto </param>
        /// -------------------------------------------------------------------- 
        public void updateAccountingEntryDto(AccountingEntryDto accountingEntryDto)
        {
            logger.debug("Entering AccountingEntryDaoSql.updateAccountingEntryDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // No id is generated here: a DTO with Id 0 updates only a row whose ID is actually
                // 0.
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_ACCOUNTING_ENTRY);
                // Six parameters with ID filled last, because in the update text it is the WHERE
                // placeholder after the five SET columns, unlike the insert where ID sits fifth.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 6);
                var i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++],"ACCOUNT_IDENTIFIER", accountingEntryDto.AccountIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ACCOUNTING_TRANSACTION_ID", accountingEntryDto.AccountingTransactionId);
                _daoImpl.PopulateIDbDataParameter(param[i++],"CURRENCY_UOM_IDENTIFIER", accountingEntryDto.CurrencyUomIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"DEBIT_FLAG", accountingEntryDto.DebitFlag);
                _daoImpl.PopulateIDbDataParameter(param[i++],"TRANSACTION_AMT", accountingEntryDto.TransactionAmt);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ID", accountingEntryDto.Id);
                _daoImpl.AddRange(command, param);
                // The number of affected rows is not checked, so updating a missing id succeeds
                // silently.
                command.ExecuteNonQuery();
            }
            catch (DbException dbExp)
            {
                logger.fatal(String.Concat("Exception in AccountingEntryDaoSql.updateAccountingEntryDto()-Data[" + UtilConstants.AppUtil.InvokeMethods(accountingEntryDto) + "]:" + dbExp.Message));
                throw new Exception("Exception in AccountingEntryDaoSql.updateAccountingEntryDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryDaoSql.updateAccountingEntryDto()");
        }  //  End of method updateAccountingEntryDto(AccountingEntryDto accountingEntryDto)

        /// -------------------------------------------------------------------- 
        /// <summary>
        /// deleteAccountingEntryDto method is used to delete a AccountingEntryDto
        /// from the database for a given id.
        /// </summary>
        /// <param name="id"> int id </param>
        /// -------------------------------------------------------------------- 
        public void deleteAccountingEntryDto(int id)
        {
            logger.debug("Entering AccountingEntryDaoSql.deleteAccountingEntryDto()");
            // Used only to render the id into the fatal log message.
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("id", id);
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_ACCOUNTING_ENTRY);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                var j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++],"ID", id);
                _daoImpl.AddRange(command, param);
                // The row count is discarded; deleting an id that has no row raises no error.
                command.ExecuteNonQuery();
            }
            catch (DbException dbExp)
            {
                logger.fatal(String.Concat("Exception in AccountingEntryDaoSql.deleteAccountingEntryDto()-Data[" + UtilConstants.AppUtil.GiveStringOfParas(criteria) + "]:" + dbExp.Message));
                throw new Exception("Exception in AccountingEntryDaoSql.deleteAccountingEntryDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryDaoSql.deleteAccountingEntryDto()");
        }  //  End of method deleteAccountingEntryDto(int id)

        /// -------------------------------------------------------------------- 
        /// <summary>
        /// rsToDto method is used to convert a resultset to a AccountingEntryDto.
        /// It is private because the Dao class is the place where resultset returned
        /// from a SQL is converted to an Object. 
        /// </summary>
        /// <param name="dr"> IDataReader dr </param>
        /// -------------------------------------------------------------------- 
        private AccountingEntryDto rsToDto(IDataReader dr)
        {
            // A null reader gives a null DTO; otherwise the current row is mapped, with Read left
            // to the caller.
            AccountingEntryDto dto = null;
            if (dr != null)
            {
                dto = new AccountingEntryDto();
                // Each column is fetched by name through the IDao typed getters, so the column
                // order of Select * does not matter.
                dto.AccountIdentifier = _daoImpl.getStringValue(dr,"ACCOUNT_IDENTIFIER");
                dto.AccountingTransactionId = _daoImpl.getIntValue(dr,"ACCOUNTING_TRANSACTION_ID");
                dto.CurrencyUomIdentifier = _daoImpl.getStringValue(dr,"CURRENCY_UOM_IDENTIFIER");
                dto.DebitFlag = _daoImpl.getStringValue(dr,"DEBIT_FLAG");
                dto.Id = _daoImpl.getIntValue(dr,"ID");
                // TRANSACTION_AMT is read as decimal, while DEBIT_FLAG is read as a string and not
                // a boolean.
                dto.TransactionAmt = _daoImpl.getDecimalValue(dr,"TRANSACTION_AMT");
            }
            return dto;
        }  //  End of method rsToDto(IDataReader dr)
        
        /// <summary>
        /// Executes GET_ACCOUNTING_ENTRY_ID_SEQ and takes the "seq" column of the first row; with
        /// no row it returns 0, which the insert would then use as the id.
        /// </summary>
        public int getAccountingEntryIdSeq()
        {
            logger.debug("Entering AccountingEntryDaoSql.getAccountingEntryIdSeq()");
            int seq = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_ACCOUNTING_ENTRY_ID_SEQ);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // Convert.ToInt32 fails on DBNull or an unconvertible value, and that failure
                    // is handled by the general catch below.
                    seq = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (DbException dbExp)
            {
                // Logs the exception's full string form, stack trace included, rather than only
                // its message as the CRUD methods do.
                logger.fatal("DbException in AccountingEntryDaoSql.getAccountingEntryIdSeq():" + dbExp);
                throw new Exception("DbException in AccountingEntryDaoSql.getAccountingEntryAIdSeq():" + dbExp.Message, dbExp);
            }
            catch (Exception exp)
            {
                // Any other exception raised in the try block is also logged and wrapped, so
                // callers receive a plain Exception with the cause inside.
                logger.fatal("Exception in AccountingEntryDaoSql.getAccountingEntryIdSeq():" + exp);
                throw new Exception("Exception in AccountingEntryDaoSql.getAccountingEntryIdSeq():" + exp.Message, exp);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryDaoSql.getAccountingEntryIdSeq()");
            return seq;
        }
        #endregion

        #region SQL Constants

        /// <summary>
        /// The statements are static strings with SCHEMA prefixed to the table name; the verbatim
        /// sections keep their line breaks and indentation in the command text.
        /// </summary>
        private static string SQL_INSERT_ACCOUNTING_ENTRY = "Insert into " + SCHEMA + @".ACCOUNTING_ENTRY
            (ACCOUNT_IDENTIFIER,
             ACCOUNTING_TRANSACTION_ID,
             CURRENCY_UOM_IDENTIFIER,
             DEBIT_FLAG,
             ID,
             TRANSACTION_AMT)
            values
            (@ACCOUNT_IDENTIFIER,
             @ACCOUNTING_TRANSACTION_ID,
             @CURRENCY_UOM_IDENTIFIER,
             @DEBIT_FLAG,
             @ID,
             @TRANSACTION_AMT)";
        
        /// <summary>
        /// Select * returns all columns; rsToDto uses the six it needs by name.
        /// </summary>
        private static string SQL_GET_ACCOUNTING_ENTRY = "Select * from " + SCHEMA + @".ACCOUNTING_ENTRY
            where ID = @ID";
        
        /// <summary>
        /// ID is only in the WHERE clause, so an update never changes an entry's key.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNTING_ENTRY = "Update " + SCHEMA + @".ACCOUNTING_ENTRY
            set ACCOUNT_IDENTIFIER = @ACCOUNT_IDENTIFIER,
                ACCOUNTING_TRANSACTION_ID = @ACCOUNTING_TRANSACTION_ID,
                CURRENCY_UOM_IDENTIFIER = @CURRENCY_UOM_IDENTIFIER,
                DEBIT_FLAG = @DEBIT_FLAG,
                TRANSACTION_AMT = @TRANSACTION_AMT
            where ID = @ID
";
        
        private static string SQL_DELETE_ACCOUNTING_ENTRY = "Delete from " + SCHEMA + @".ACCOUNTING_ENTRY
            where ID = @ID";
        /// <summary>
        /// Holds just the schema-qualified sequence name, not a full statement; CreateIDbCommand
        /// decides how it is executed.
        /// </summary>
        private static string GET_ACCOUNTING_ENTRY_ID_SEQ = SCHEMA + ".ACCOUNTING_ENTRY_ID_SEQUENCE";

        #endregion
        
    }  //  End of class AccountingEntryDaoSql
}  //  End of namespace RMSAgent.Standard.Dao.sql

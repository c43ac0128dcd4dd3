/*
 * Moves AccountingEntryAliasDto objects to and from the ACCOUNTING_ENTRY_ALIAS table. It does this
 * with parameterised insert, select-by-id, update and delete statements, plus a lookup of the next
 * id from a schema-qualified sequence. Each public method opens its own connection through the
 * injected IDao, builds the command and parameters through that same object, and releases
 * everything in a finally block, so nothing is held between calls. Insert runs the sequence lookup
 * first when the DTO has Id 0. Database errors are logged as fatal and rethrown wrapped, with the
 * original kept as inner exception.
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
    /// This DAO executes all the SQLs related to AccountingEntryAlias.  This is used
    /// by the AccountingEntryAliasDaoImpl classnit is designed to be DB
    /// independent. Create a new implementation such as AccountingEntryAliasDaoimpl
    /// if you need to access a different database.
    /// </summary> 
    public class AccountingEntryAliasDaoSql : UtilityStandard.DataLayer.Abstract.BasicDao, AccountingEntryAliasDao
    {
        #region Constructor
        /// -------------------------------------------------------------------- 
        /// <summary>
        /// Sets the _daoImpl.  We need a daoImpl to get the database connection.
        /// </summary>
        public AccountingEntryAliasDaoSql(UtilInterface.IDao daoImpl)
        {
            // The injected IDao supplies connections, commands, parameters and typed column reads
            // to every method below, so each of them depends on it being set here.
            _daoImpl = daoImpl;
            // The logger is built for this type so its entries name AccountingEntryAliasDaoSql.
            logger = new UtilityStandard.Util.AppLogger(typeof(AccountingEntryAliasDaoSql));
            _isInitialized = true;
        }  //  End of constructor AccountingEntryAliasDaoSql (UtilInterface.IDao daoImpl)
        #endregion

        #region Public DAO Methods
        /// -------------------------------------------------------------------- 
        /// <summary>
        /// insert AccountingEntryAliasDto method is used to insert a AccountingEntryAliasDto
        /// that was entered by the user to the database.
        /// </summary>
        /// <param name="accountingEntryAliasDto"> accountingEntryAliasDto </param>
        /// -------------------------------------------------------------------- 
        public void insertAccountingEntryAliasDto(AccountingEntryAliasDto accountingEntryAliasDto)
        {
            logger.debug("Entering AccountingEntryAliasDaoSql.insertAccountingEntryAliasDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // An Id of 0 marks a DTO with no key yet; the next sequence value is written back
                // into the caller's object, so after the call the caller holds the id that was
                // stored. A nonzero Id is inserted unchanged.
                if (accountingEntryAliasDto.Id == 0)
                {
                    // The sequence lookup opens and closes its own connection before the insert's
                    // connection is opened below, so the two steps do not share a connection.
                    accountingEntryAliasDto.Id = getAccountingEntryAliasIdSeq();
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_ACCOUNTING_ENTRY_ALIAS);
                // Four parameters, one per placeholder in SQL_INSERT_ACCOUNTING_ENTRY_ALIAS; this
                // count, the Populate calls and the SQL text have to change together.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 4);
                var i = 0;
                // The running index i fills the array in the same order the placeholders appear in
                // the insert text, ending with ID.
                _daoImpl.PopulateIDbDataParameter(param[i++],"ACCOUNTING_ENTRY_ID", accountingEntryAliasDto.AccountingEntryId);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ALIAS_TYPE_IDENTIFIER", accountingEntryAliasDto.AliasTypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ALTERNATE_IDENTIFIER", accountingEntryAliasDto.AlternateIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ID", accountingEntryAliasDto.Id);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (DbException dbExp)
            {
                // Only DbException is caught; a null DTO fails earlier at the Id check with
                // NullReferenceException, and that or any other non-database error passes up
                // unwrapped and unlogged, though the finally block still runs.
                logger.fatal(String.Concat("Exception in AccountingEntryAliasDaoSql.insertAccountingEntryAliasDto()-Data[" + UtilConstants.AppUtil.InvokeMethods(accountingEntryAliasDto) + "]:" + dbExp.Message));
                // The new Exception carries dbExp as its inner exception, so callers can still
                // reach the provider's own error.
                throw new Exception("Exception in AccountingEntryAliasDaoSql.insertAccountingEntryAliasDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                // Runs on success and on failure; the null checks cover a failure that happened
                // before the connection or command was created.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryAliasDaoSql.insertAccountingEntryAliasDto()");
        } //  End of method insertAccountingEntryAliasDto(AccountingEntryAliasDto accountingEntryAliasDto)
        
        /// -------------------------------------------------------------------- 
        /// <summary>
        /// getAccountingEntryAliasDto method is used to return a AccountingEntryAliasDto
        /// from the database for a given id.
        /// </summary>
        /// <param name="id"> int id </param>
        /// -------------------------------------------------------------------- 
        public AccountingEntryAliasDto getAccountingEntryAliasDto(int id)
        {
            logger.debug("Entering AccountingEntryAliasDaoSql.getAccountingEntryAliasDto()");
            // The criteria dictionary only feeds the fatal log message with the requested id; the
            // query itself takes the id from the parameter below.
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("id", id);
            AccountingEntryAliasDto dto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACCOUNTING_ENTRY_ALIAS);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                var j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++],"ID", id);
                _daoImpl.AddRange(command, param);
                dr = command.ExecuteReader();
                // Only the first row is read; when no row has this ID, dto stays null and the
                // method returns null, so callers must check for a missing record.
                if (dr.Read())
                {
                    // rsToDto is reached only after Read returned true, so the reader is already
                    // positioned on a row.
                    dto = rsToDto(dr);
                }
            }
            catch (DbException dbExp)
            {
                logger.fatal(String.Concat("Exception in AccountingEntryAliasDaoSql.getAccountingEntryAliasDto()-Data[" + UtilConstants.AppUtil.GiveStringOfParas(criteria) + "]:" + dbExp.Message));
                throw new Exception("Exception in AccountingEntryAliasDaoSql.getAccountingEntryAliasDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                // Cleanup releases the command, then the reader, then the connection, each only if
                // it was created.
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryAliasDaoSql.getAccountingEntryAliasDto()");
            return dto;
        } //  End of method getAccountingEntryAliasDto(int id)

        /// -------------------------------------------------------------------- 
        /// <summary>
        /// updateAccountingEntryAliasDto method is used to update a AccountingEntryAliasDto
        /// to the database.
        /// </summary>
        /// <param name="accountingEntryAliasDto"> accountingEntryAliasDto </param>
        /// -------------------------------------------------------------------- 
        public void updateAccountingEntryAliasDto(AccountingEntryAliasDto accountingEntryAliasDto)
        {
            logger.debug("Entering AccountingEntryAliasDaoSql.updateAccountingEntryAliasDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // Update never assigns an id, unlike insert: a DTO still carrying Id 0 targets the
                // row whose ID is 0.
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_ACCOUNTING_ENTRY_ALIAS);
                // Four parameters again, but ID is filled last because it belongs to the WHERE
                // clause that follows the three SET columns.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 4);
                var i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++],"ACCOUNTING_ENTRY_ID", accountingEntryAliasDto.AccountingEntryId);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ALIAS_TYPE_IDENTIFIER", accountingEntryAliasDto.AliasTypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ALTERNATE_IDENTIFIER", accountingEntryAliasDto.AlternateIdentifier);
                _daoImpl.PopulateIDbDataParameter(param[i++],"ID", accountingEntryAliasDto.Id);
                _daoImpl.AddRange(command, param);
                // The affected row count is ignored, so an Id that matches no row completes
                // without error and changes nothing.
                command.ExecuteNonQuery();
            }
            catch (DbException dbExp)
            {
                logger.fatal(String.Concat("Exception in AccountingEntryAliasDaoSql.updateAccountingEntryAliasDto()-Data[" + UtilConstants.AppUtil.InvokeMethods(accountingEntryAliasDto) + "]:" + dbExp.Message));
                throw new Exception("Exception in AccountingEntryAliasDaoSql.updateAccountingEntryAliasDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryAliasDaoSql.updateAccountingEntryAliasDto()");
        }  //  End of method updateAccountingEntryAliasDto(AccountingEntryAliasDto accountingEntryAliasDto)

        /// -------------------------------------------------------------------- 
        /// <summary>
        /// deleteAccountingEntryAliasDto method is used to delete a AccountingEntryAliasDto
        /// from the database for a given id.
        /// </summary>
        /// <param name="id"> int id </param>
        /// -------------------------------------------------------------------- 
        public void deleteAccountingEntryAliasDto(int id)
        {
            logger.debug("Entering AccountingEntryAliasDaoSql.deleteAccountingEntryAliasDto()");
            // As in the get method, criteria serves only the failure log message.
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("id", id);
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_ACCOUNTING_ENTRY_ALIAS);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                var j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++],"ID", id);
                _daoImpl.AddRange(command, param);
                // The row count is discarded, so deleting an id that does not exist is silent.
                command.ExecuteNonQuery();
            }
            catch (DbException dbExp)
            {
                logger.fatal(String.Concat("Exception in AccountingEntryAliasDaoSql.deleteAccountingEntryAliasDto()-Data[" + UtilConstants.AppUtil.GiveStringOfParas(criteria) + "]:" + dbExp.Message));
                throw new Exception("Exception in AccountingEntryAliasDaoSql.deleteAccountingEntryAliasDto():" + dbExp.Message, dbExp);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountingEntryAliasDaoSql.deleteAccountingEntryAliasDto()");
        }  //  End of method deleteAccountingEntryAliasDto(int id)

        /// -------------------------------------------------------------------- 
        /// <summary>
        /// rsToDto method is used to convert a resultset to a AccountingEntryAliasDto.
        /// It is private because the Dao class is the place where resultset returned
        /// from a SQL is converted to an Object. 
        /// </summary>
        /// <param name="dr"> IDataReader dr </param>
        /// -------------------------------------------------------------------- 
        private AccountingEntryAliasDto rsToDto(IDataReader dr)
        {
            // Returns null only when the reader itself is null; otherwise it maps the current row,
            // leaving the Read call to the caller.
            AccountingEntryAliasDto dto = null;
            if (dr != null)
            {
                dto = new AccountingEntryAliasDto();
                // Columns are read by name through the IDao typed getters, so their position in
                // the Select * result does not matter.
                dto.AccountingEntryId = _daoImpl.getIntValue(dr,"ACCOUNTING_ENTRY_ID");
                dto.AliasTypeIdentifier = _daoImpl.getStringValue(dr,"ALIAS_TYPE_IDENTIFIER");
                dto.AlternateIdentifier = _daoImpl.getStringValue(dr,"ALTERNATE_IDENTIFIER");
                dto.Id = _daoImpl.getIntValue(dr,"ID");
            }
            return dto;
        }  //  End of method rsToDto(IDataReader dr)
        
        /// <summary>
        /// Executes GET_ACCOUNTING_ENTRY_ALIAS_ID_SEQ and reads the "seq" column of the first row
        /// returned; if no row comes back the method returns 0, which insertAccountingEntryAliasDto
        /// would then store as the new id.
        /// </summary>
        public int getAccountingEntryAliasIdSeq()
        {
            logger.debug("Entering AccountingEntryAliasDaoSql.getAccountingEntryAliasIdSeq()");
            int seq = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_ACCOUNTING_ENTRY_ALIAS_ID_SEQ);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // Convert.ToInt32 throws when seq is DBNull or cannot be converted; that lands
                    // in the general catch below.
                    seq = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (DbException dbExp)
            {
                // The whole exception is appended through its string form, stack trace included,
                // whereas the CRUD methods log only the message.
                logger.fatal("DbException in AccountingEntryAliasDaoSql.getAccountingEntryAliasIdSeq():" + dbExp);
                throw new Exception("DbException in AccountingEntryAliasDaoSql.getAccountingEntryAliasIdSeq():" + dbExp.Message, dbExp);
            }
            catch (Exception exp)
            {
                // Any other exception raised in the try block is also logged and wrapped, so
                // failures from this method reach callers as a plain Exception with the cause
                // inside.
                logger.fatal("Exception in AccountingEntryAliasDaoSql.getAccountingEntryAliasIdSeq():" + exp);
                throw new Exception("Exception in AccountingEntryAliasDaoSql.getAccountingEntryAliasIdSeq():" + exp.Message, exp);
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
            logger.debug("Exiting AccountingEntryAliasDaoSql.getAccountingEntryAliasIdSeq()");
            return seq;
        }
        #endregion

        #region SQL Constants

        /// <summary>
        /// The SQL constants are static strings that prefix SCHEMA to the table name; the verbatim
        /// part keeps its line breaks and indentation inside the command text.
        /// </summary>
        private static string SQL_INSERT_ACCOUNTING_ENTRY_ALIAS = "Insert into " + SCHEMA + @".ACCOUNTING_ENTRY_ALIAS
            (ACCOUNTING_ENTRY_ID,
             ALIAS_TYPE_IDENTIFIER,
             ALTERNATE_IDENTIFIER,
             ID)
            values
            (@ACCOUNTING_ENTRY_ID,
             @ALIAS_TYPE_IDENTIFIER,
             @ALTERNATE_IDENTIFIER,
             @ID)";
        
        /// <summary>
        /// Select * returns every column; rsToDto takes the four it needs by name and ignores any
        /// others.
        /// </summary>
        private static string SQL_GET_ACCOUNTING_ENTRY_ALIAS = "Select * from " + SCHEMA + @".ACCOUNTING_ENTRY_ALIAS
            where ID = @ID";
        
        /// <summary>
        /// ID appears only in the WHERE clause, so an update can never change a row's key.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNTING_ENTRY_ALIAS = "Update " + SCHEMA + @".ACCOUNTING_ENTRY_ALIAS
            set ACCOUNTING_ENTRY_ID = @ACCOUNTING_ENTRY_ID,
                ALIAS_TYPE_IDENTIFIER = @ALIAS_TYPE_IDENTIFIER,
                ALTERNATE_IDENTIFIER = @ALTERNATE_IDENTIFIER
            where ID = @ID
";
        
        private static string SQL_DELETE_ACCOUNTING_ENTRY_ALIAS = "Delete from " + SCHEMA + @".ACCOUNTING_ENTRY_ALIAS
            where ID = @ID";
        /// <summary>
        /// This holds only the schema-qualified sequence name rather than a full statement; how it
        /// runs is left to CreateIDbCommand.
        /// </summary>
        private static string GET_ACCOUNTING_ENTRY_ALIAS_ID_SEQ = SCHEMA + ".ACCOUNTING_ENTRY_ALIAS_ID_SEQUENCE";

        #endregion
        
    }  //  End of class AccountingEntryAliasDaoSql
}  //  End of namespace RMSAgent.Standard.Dao.sql

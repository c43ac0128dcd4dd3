/*
 * Reads and changes client account rows through the shared `_daoImpl` helper and named SQL
 * constants. Each method follows the same pattern: open a connection, build a command, bind named
 * parameters, then run it as a reader or non-query. Errors are logged as fatal and rethrown
 * wrapped in a plain `Exception` that names the method. Readers and connections are closed in
 * `finally`, so nothing stays open between calls. The search methods start from a base query and
 * append one `AND` condition for each filter the caller supplied; `isCanExistInTable` builds its
 * table and column names from caller input only after checking them against
 * `SqlIdentifierPattern`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Accepts a letter or underscore followed by letters, digits or underscores. For example,
        /// `CLIENT_1` passes, while `1CLIENT`, `dbo.CLIENT` or a name containing a space or quote
        /// fails, so only a bare identifier can be spliced into SQL text.
        /// </summary>
        private static readonly Regex SqlIdentifierPattern = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>
        /// Looks up one client by account number and TIN and returns the first matching row mapped
        /// to an `EntClientDto`, or null when no row matches. Further rows are never read.
        /// </summary>
        public EntClientDto searchCanTinEntClientDao(int tin, int can)
        {
            logger.debug("Entering of EntClientDaoSql.searchCanTinEntClientDao() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            EntClientDto entClientDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SEARCH_ENT_TIN_CAN);
                // The array is sized to exactly the two values bound below, and the slots are
                // filled before `AddRange` attaches them to the command.
                var parameters = new IDbDataParameter[2];

                //-------------Parameter 'CAN'
                parameters[0] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", can);

                //-------------Parameter 'TIN'
                parameters[1] = command.CreateParameter();
                // The query's placeholder for the TIN is named `TIN_IN`, while the result column
                // read back is plain `TIN`.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TIN_IN", tin);

                _daoImpl.AddRange(command, parameters);

                reader = command.ExecuteReader();
                // `if` rather than `while`: only the first row is mapped, so with duplicate
                // matches the database's row order decides which one is returned.
                if (reader.Read())
                {
                    entClientDto = new EntClientDto();
                    entClientDto.setCan(_daoImpl.getIntValue(reader, "CAN"));
                    entClientDto.setUid(_daoImpl.getIntValue(reader, "UID1"));
                    entClientDto.setTinType(_daoImpl.getStringValue(reader, "TIN_TYPE"));
                    entClientDto.setTin(_daoImpl.getIntValue(reader, "TIN"));
                    entClientDto.setClientAppType(_daoImpl.getStringValue(reader, "CLIENT_APP_TYPE"));
                    entClientDto.setClientStatus(_daoImpl.getStringValue(reader, "CLIENT_STATUS"));
                    entClientDto.setDupCan(_daoImpl.getIntValue(reader, "DUP_CAN"));
                    entClientDto.setClientType(_daoImpl.getStringValue(reader, "CLIENT_TYPE"));
                    entClientDto.setUsdotNo(_daoImpl.getIntValue(reader, "USDOT_NBR"));

                    entClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(reader, "LAST_UPD_TS"));
                    entClientDto.setLastUpdUserId(_daoImpl.getStringValue(reader, "LAST_UPD_USERID"));
                    // DBNull becomes an empty string, and otherwise the value is trimmed, so
                    // callers never get null or padded text for the comment.
                    entClientDto.setComment((reader["MCS_COMMENT"] == System.DBNull.Value) ? "" : _daoImpl.getStringValue(reader, "MCS_COMMENT").Trim());
                    entClientDto.setIrpLegacyNbr(_daoImpl.getIntValue(reader, "LEGACY_IRP_NBR"));
                    // The flag is converted with `Convert.ToString` on the raw column, not with
                    // the helper, and DBNull maps to an empty string.
                    entClientDto.setRecordRetentionF((reader["RECORD_RETENTION_F"] == System.DBNull.Value) ? "" : Convert.ToString(reader["RECORD_RETENTION_F"]));
                    // A null retention date becomes `DateTime.MinValue`, so callers test for that
                    // sentinel instead of null.
                    entClientDto.setRetentionDate((reader["RETENTION_DT"] == System.DBNull.Value ? System.DateTime.MinValue : _daoImpl.getDateTimeValue(reader, "RETENTION_DT")));
                    entClientDto.setNSFFlag((reader["NSF_F"] == System.DBNull.Value) ? "" : _daoImpl.getStringValue(reader, "NSF_F"));

                    // The last two fields are set as properties rather than through setter methods
                    // and go through the helper with no explicit DBNull check, so their null
                    // handling is whatever `getStringValue` does.
                    entClientDto.CredLangPref = _daoImpl.getStringValue(reader, "CRED_LANG_PREF");
                    entClientDto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.searchCanTinEntClientDao()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.searchCanTinEntClientDao()-" + ex.Message, ex);
            }
            finally
            {
                // The reader is closed before the connection; the command is not disposed in this
                // method.
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.searchCanTinEntClientDao() ");
            return entClientDto;
        }

        /// <summary>
        /// Returns the client row found for the given account number by
        /// `SEARCH_CLIENT_FOR_DUP_CAN`, with its address attached, or null when no row comes back.
        /// </summary>
        public EntClientDto getCANAccountForDupCan(int CANNbr)
        {
            logger.debug("entering EntClientDaoSql.getCANAccountForDupCan()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            EntClientDto entClientDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SEARCH_CLIENT_FOR_DUP_CAN);

                //-----Parameter 'CAN_IN'
                IDbDataParameter parameter1 = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter1, "CAN_IN", CANNbr);
                // A single parameter is added directly to the collection instead of going through
                // `CreateIDbDataParameter` and `AddRange` as the other methods do.
                command.Parameters.Add(parameter1);

                reader = command.ExecuteReader();
                // Each row builds a fresh DTO that replaces the previous one, so with several rows
                // only the last row's data is returned, though every row's address lookup still
                // runs.
                while (reader.Read())
                {
                    entClientDto = new EntClientDto();
                    entClientDto.setCan(_daoImpl.getIntValue(reader, "CAN"));
                    entClientDto.setUid(_daoImpl.getIntValue(reader, "UID1"));
                    entClientDto.setTinType(_daoImpl.getStringValue(reader, "TIN_TYPE"));
                    entClientDto.setTin(_daoImpl.getIntValue(reader, "TIN"));
                    entClientDto.setClientAppType(_daoImpl.getStringValue(reader, "CLIENT_APP_TYPE"));
                    entClientDto.setClientStatus(_daoImpl.getStringValue(reader, "CLIENT_STATUS"));
                    entClientDto.setDupCan(_daoImpl.getIntValue(reader, "DUP_CAN"));
                    entClientDto.setClientType(_daoImpl.getStringValue(reader, "CLIENT_TYPE"));
                    entClientDto.setUsdotNo(_daoImpl.getIntValue(reader, "USDOT_NBR"));
                    entClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(reader, "LAST_UPD_TS"));
                    entClientDto.setLastUpdUserId(_daoImpl.getStringValue(reader, "LAST_UPD_USERID"));

                    // The address is looked up by the account number just read from the row, while
                    // this method's reader is still open on its own connection.
                    var addr = getAddrByCAN(entClientDto.getCan());
                    entClientDto.setAddress(addr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getCANAccountForDupCan()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getCANAccountForDupCan()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql @ getCANAccountForDupCan()");
            return entClientDto;
        }

        /// <summary>
        /// Runs a caller-supplied statement that moves data from an old account number to a new
        /// one, binding only the parameters whose names appear in the statement text. It returns
        /// the affected row count from `ExecuteNonQuery`.
        /// </summary>
        public int InsertNewCustomerNumber(DbQuery query, int oldCutomerNumber, int newCustomerNumber, short oldFlNbr, short newFlNbr, string newflCvor, string UserId, DateTime today, string OfficeId, string permitCd)
        {
            int result = 0;
            logger.debug("Entering in EntClientDaoSql.InsertNewCustomerNumber() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            int paramCount = 0;
            try
            {
                // The stored statement uses colon-prefixed placeholders; turning every `:` into
                // `@` gives the `@name` form the command expects. Any other colon in the text is
                // changed as well.
                string queryStr = query.Query.Replace(':', '@');
                // The column name is rewritten in the text that is executed. The presence checks
                // below still read the untouched `query.Query`, so they are unaffected by either
                // replacement.
                queryStr = queryStr.Replace("SIGN_PAGE_F", "PSC_FORM_F");
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, queryStr);

                IDbDataParameter[] parameters = null;
                // The first pass counts the placeholders present so the parameter array can be
                // sized exactly. Example: a statement with only `:PARAM_OLD_ACCOUNT` and
                // `:PARAM_NEW_ACCOUNT` gives `paramCount` 2.
                if (query.Query.Contains("PARAM_CONV_USER_ID"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PARAM_CONV_LAST_UPD_TS"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("OFFICE_ID"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PARAM_OLD_ACCOUNT"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PARAM_NEW_ACCOUNT"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PARAM_NEW_FL"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PARAM_OLD_FL"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PERMIT_CD"))
                {
                    paramCount++;
                }
                if (query.Query.Contains("PARAM_NEW_FL_CVOR"))
                {
                    paramCount++;
                }

                //-----Parameters
                parameters = _daoImpl.CreateIDbDataParameter(command, paramCount);
                // The second pass must test the same names in the same order as the counting pass.
                // `currentCount` then ends equal to `paramCount` and never indexes past the array.
                // Adding a name to one pass but not the other breaks that.
                int currentCount = 0;
                if (query.Query.Contains("PARAM_CONV_USER_ID"))
                {
                    // Every bound value is taken as given, with no null or range checks; the
                    // database decides what is accepted.
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_CONV_USER_ID", UserId);
                }
                if (query.Query.Contains("PARAM_CONV_LAST_UPD_TS"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_CONV_LAST_UPD_TS", today);
                }
                if (query.Query.Contains("OFFICE_ID"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "OFFICE_ID", OfficeId);
                }
                if (query.Query.Contains("PARAM_OLD_ACCOUNT"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_OLD_ACCOUNT", oldCutomerNumber);
                }
                if (query.Query.Contains("PARAM_NEW_ACCOUNT"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_NEW_ACCOUNT", newCustomerNumber);
                }
                if (query.Query.Contains("PARAM_NEW_FL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_NEW_FL", newFlNbr);
                }
                if (query.Query.Contains("PARAM_OLD_FL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_OLD_FL", oldFlNbr);
                }
                if (query.Query.Contains("PERMIT_CD"))
                {
                    // The check looks for the text `PERMIT_CD`, but the parameter is bound under
                    // the name `PARAM_OLD_PERMIT_CD`.
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_OLD_PERMIT_CD", permitCd);
                }
                if (query.Query.Contains("PARAM_NEW_FL_CVOR"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_NEW_FL_CVOR", newflCvor);
                }

                _daoImpl.AddRange(command, parameters);
                // `ExecuteNonQuery` already returns an int; the conversion leaves the value
                // unchanged.
                result = Convert.ToInt32(command.ExecuteNonQuery());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.InsertNewCustomerNumber()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.InsertNewCustomerNumber()-" + ex.Message, ex);
            }
            finally
            {
                // Only the connection is closed here; there is no reader, and the command is not
                // disposed.
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.InsertNewCustomerNumber() ");
            return result;
        }

        /// <summary>
        /// Runs a caller-supplied delete statement for an old account number, binding up to three
        /// parameters by whether their names appear in the text. It returns the number of affected
        /// rows.
        /// </summary>
        public int DeleteCustomerNumber(string query, int oldCutomerNumber, short oldFlNbr, string permitCd)
        {
            int result = 0;
            logger.debug("Entering in EntClientDaoSql.DeleteCustomerNumber() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // Colon placeholders become `@` placeholders, as in the insert method. Here the
                // presence checks read the original `query` string.
                string queryStr = query.Replace(':', '@');
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, queryStr);

                IDbDataParameter[] parameters = null;
                int paramCount = 0;
                // These checks use the same count-then-fill scheme as the insert method, so the
                // two passes must keep the same conditions in the same order.
                if (query.Contains("PARAM_OLD_ACCOUNT"))
                {
                    paramCount++;
                }
                if (query.Contains("PARAM_OLD_FL"))
                {
                    paramCount++;
                }
                if (query.Contains("PARAM_OLD_PERMIT_CD"))
                {
                    paramCount++;
                }

                //-----Parameters
                parameters = _daoImpl.CreateIDbDataParameter(command, paramCount);
                int currentCount = 0;
                if (query.Contains("PARAM_OLD_ACCOUNT"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_OLD_ACCOUNT", oldCutomerNumber);
                }
                if (query.Contains("PARAM_OLD_FL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_OLD_FL", oldFlNbr);
                }
                if (query.Contains("PARAM_OLD_PERMIT_CD"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[currentCount++], "PARAM_OLD_PERMIT_CD", permitCd);
                }

                _daoImpl.AddRange(command, parameters);
                result = Convert.ToInt32(command.ExecuteNonQuery());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.DeleteCustomerNumber()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.DeleteCustomerNumber()-" + ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.DeleteCustomerNumber() ");
            return result;
        }

        /// <summary>
        /// Returns true when the `COUNT` column of the first row from `SQL_CAN_EXIST` is above
        /// zero, and false when it is zero or when no row comes back.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            logger.debug("entering EntClientDaoSql.isCanExist()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            // `-1` marks "no row read yet". Only a positive count flips `resultBoolean`, so the
            // sentinel and a zero count both give false.
            int result = -1;
            bool resultBoolean = false;
            // The dictionary is used only to log the input when an error occurs.
            var dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_CAN_EXIST);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    result = Convert.ToInt32(reader["COUNT"]);
                    if (result > 0)
                    {
                        resultBoolean = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton EntClientDaoSql.isCanExist()-Data[" + SerializationUtil.GiveStringOfParas(dataDictionary) + "] Exception @ " + ex.Message, ex);
                // Unlike most methods here, the wrapped message includes `GetBaseException()`, so
                // the innermost exception's text appears in the message.
                throw new Exception("Exception @ EntClientDaoSql.isCanExist() @ " + ex.GetBaseException(), ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting EntClientDaoSql.isCanExist()");
            return resultBoolean;
        }

        /// <summary>
        /// Collects the `SELECTEDCLIENTS` column of every row for the given service-provider id
        /// into a list of strings. The list is empty, never null, when nothing matches.
        /// </summary>
        public List<String> getReportingServiceCustomers(int accountNbr)
        {
            logger.debug("entering EntClientDaoSql.getReportingServiceCustomers()");
            List<String> clients = new List<String>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            var dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_REPORTING_SERVICE_CUSTOMERS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SRVC_PRVDR_ID_IN", accountNbr);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // `ToString` on the raw column value is used, so a DBNull value adds an empty
                    // string rather than being skipped.
                    clients.Add(reader["SELECTEDCLIENTS"].ToString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton EntClientDaoSql.getReportingServiceCustomers()-Data[" + SerializationUtil.GiveStringOfParas(dataDictionary) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ EntClientDaoSql.getReportingServiceCustomers() @ " + ex.GetBaseException(), ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting EntClientDaoSql.getReportingServiceCustomers()");
            return clients;
        }
        /// <summary>
        /// Same as `getReportingServiceCustomers`, but the query is chosen by application type:
        /// `"F"` selects the IFTA query and `"I"` the IRP one.
        /// </summary>
        public List<String> getReportingServiceCustomersOnAppType(int accountNbr, string appType)
        {
            logger.debug("entering EntClientDaoSql.getReportingServiceCustomersOnAppType()");
            List<String> clients = new List<String>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            string sql = string.Empty;
            // The comparison is exact and case-sensitive. Any other value, including null or
            // lowercase letters, leaves `sql` empty and still goes on to create and run a command
            // with that text.
            if (appType == "F")
            {
                sql = GET_REPORTING_SERVICE_CUSTOMERS_IFTA;
            }
            else if (appType == "I")
            {
                sql = GET_REPORTING_SERVICE_CUSTOMERS_IRP;
            }

            var dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // Both queries take the same single `SRVC_PRVDR_ID_IN` parameter, so the binding
                // does not depend on which query was chosen.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SRVC_PRVDR_ID_IN", accountNbr);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    clients.Add(reader["SELECTEDCLIENTS"].ToString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton EntClientDaoSql.getReportingServiceCustomersOnAppType()-Data[" + SerializationUtil.GiveStringOfParas(dataDictionary) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ EntClientDaoSql.getReportingServiceCustomersOnAppType() @ " + ex.GetBaseException(), ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting EntClientDaoSql.getReportingServiceCustomersOnAppType()");
            return clients;
        }

        /// <summary>
        /// Reports whether any row in the named table has the given account number in the named
        /// column. The table is qualified with `BasicDao.SCHEMA`.
        /// </summary>
        public bool isCanExistInTable(string tableName, string fieldName, int accountNbr)
        {
            logger.debug("Entering of EntClientDaoSql.isCanExistInTable()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            bool exist = false;
            try
            {
                // Table and column names cannot be bound as parameters, so they are checked
                // against `SqlIdentifierPattern` before being concatenated into the SQL. Null is
                // rejected first because `IsMatch` is never reached for it.
                if (tableName == null || fieldName == null || !SqlIdentifierPattern.IsMatch(tableName) || !SqlIdentifierPattern.IsMatch(fieldName))
                {
                    // This is thrown inside the `try`, so the caller receives it wrapped in a
                    // plain `Exception` by the `catch` below, not as an `ArgumentException`.
                    throw new ArgumentException("Invalid table or field name");
                }
                // Example: table `CLIENT` and field `CAN` give `Select 1 from <SCHEMA>.CLIENT
                // where CAN= @ACCOUNT_NBR`. Only the account number is sent as a parameter.
                string query = "Select 1 from " + BasicDao.SCHEMA + "." + tableName + " where " + fieldName + "= @ACCOUNT_NBR";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, query);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                // Existence is decided by whether at least one row comes back; the selected value
                // itself is never read.
                if (reader.Read())
                {
                    exist = true;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.isCanExistInTable()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.isCanExistInTable()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                // This method also disposes the command, between closing the reader and closing
                // the connection.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.isCanExistInTable()");
            return exist;
        }

        /// <summary>
        /// Returns every client matching all of the supplied criteria. Each criterion adds an `AND`
        /// clause only when it is set: a positive number or a name that is not blank.
        /// </summary>
        public List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, Int32 usdot, Int32 Tin, String busNameFirst, String busNameLast)
        {
            logger.debug("entering EntClientDaoSql.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
            var clientDtoList = new List<EntClientDto>();
            EntClientDto clientDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            var searchSql = SQL_SEARCH_CLIENT_BY_ACOUNTNO_TIN_USDOT_BUSNAME;

            try
            {
                //To get where clause
                if (accountNo > 0)
                {
                    searchSql = searchSql + " AND A.CAN=@AccountNumber";
                }
                if (Tin > 0)
                {
                    searchSql = searchSql + " AND A.TIN=@TIN";
                }
                if (StringUtil.isNotBlank(busNameFirst))
                {
                    // The business name and the DBA name use `LIKE`, so their values are prepared
                    // as wildcard patterns below rather than compared exactly.
                    searchSql = searchSql + " AND B.BUS_NAME LIKE @BUS_NAME";
                }
                if (StringUtil.isNotBlank(busNameLast))
                {
                    searchSql = searchSql + " AND B.DBA_NAME LIKE @DBA_NAME";
                }
                 if (usdot > 0)
                {
                    searchSql = searchSql + " AND A.USDOT_NBR= @USDOT";
                }
                // The ordering is appended after every filter so that `ORDER BY` stays last in the
                // statement.
                searchSql = searchSql + " ORDER BY 1";
                //To get WHERE clause ends
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, searchSql);
                // The five slots are fixed by meaning, not by the order of the clauses: 0 account,
                // 1 TIN, 2 business name, 3 USDOT, 4 DBA name.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);
                //Populate Parameters
                _daoImpl.PopulateIDbDataParameter(parameters[0], "AccountNumber", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TIN", Tin);
                if (StringUtil.isNotBlank(busNameFirst))
                {
                    // The name is upper-cased, then passed through `getNameSearchWildCard` to
                    // build the `LIKE` pattern.
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "BUS_NAME", _daoImpl.getNameSearchWildCard(busNameFirst.ToUpper()));
                }
                if (StringUtil.isNotBlank(busNameLast))
                {
                    // The DBA name goes into slot 4, not slot 3, which matches the index layout
                    // above.
                    _daoImpl.PopulateIDbDataParameter(parameters[4], "DBA_NAME", _daoImpl.getNameSearchWildCard(busNameLast.ToUpper()));
                }
                _daoImpl.PopulateIDbDataParameter(parameters[3], "USDOT", usdot);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    clientDto = new EntClientDto();
                    // Each row is mapped by `rsToClientDto`, and the object it returns is the one
                    // added to the list.
                    clientDto = rsToClientDto(reader);
                    clientDtoList.Add(clientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getCustomersByAccountNoOrTinOrUsdotOrCustName()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getCustomersByAccountNoOrTinOrUsdotOrCustName()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            // An empty list is returned when nothing matches; this method logs no exit message.
            return clientDtoList;
        }

        /// <summary>
        /// Builds a filtered search like the list version, but returns only one client, mapped with
        /// `rsToEntClientDto`, or null when no row matches.
        /// </summary>
        public EntClientDto getSerchCustomerByAccountNoOrUsdotOrTinOrAccountName(int accountNo, int usdot, int tin, string accountName)
        {
            logger.debug("entering EntClientDaoSql.getSerchCustomerByAccountNoOrUsdotOrTinOrAccountName()");
            EntClientDto entClientDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            var searchSql = SQL_SEARCH_CLIENT_BY_ACOUNTNO_USDOT_TIN_NAME;
            try
            {
                //To get where clause
                if (accountNo > 0)
                {
                    searchSql = searchSql + " AND A.CAN= @AccountNumber";
                }
                if (tin > 0)
                {
                    searchSql = searchSql + " AND A.TIN= @TIN";
                }
                if (StringUtil.isNotBlank(accountName))
                {
                    // The account name is compared with `=` against `A.BUS_NAME`, so it must match
                    // exactly; there is no wildcard or case change as in the list search.
                    searchSql = searchSql + " AND A.BUS_NAME= @AccountName";
                }
                if (usdot > 0)
                {
                    searchSql = searchSql + " AND A.USDOT_NBR= @USDOT";
                }
                searchSql = searchSql + " ORDER BY 1";
                //To get WHERE clause ends
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, searchSql);
                // All four values are bound even when their clause was not appended, including the
                // account name when it is blank.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 4);
                //Populate Parameters
                _daoImpl.PopulateIDbDataParameter(parameters[0], "AccountNumber", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TIN", tin);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "AccountName", accountName);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "USDOT", usdot);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                // Each row overwrites the result, so with several matches the last row under
                // `ORDER BY 1` is returned.
                while (reader.Read())
                {
                    entClientDto = rsToEntClientDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getSerchCustomerByAccountNoOrUsdotOrTinOrAccountName()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getSerchCustomerByAccountNoOrUsdotOrTinOrAccountName()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            return entClientDto;
        }

        /// <summary>
        /// Returns one client found by account number, USDOT number or TIN, whichever are positive,
        /// or null when no row matches.
        /// </summary>
        public EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int tin, int usdot)
        {
            logger.debug("entering EntClientDaoSql.getSearchClientByAccountNoOrTinOrUsdot()");
            EntClientDto entClientDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            var searchSql = SQL_SEARCH_CLIENT_BY_TIN_ACOUNTNO_USDOT; 
                
            try
            {
                //To get where clause
                if (accountNo > 0)
                {
                    searchSql = searchSql + " AND A.CAN= @AccountNumber";
                }
                if (usdot > 0)
                {
                    searchSql = searchSql + " AND A.USDOT_NBR= @USDOT";
                }
                // The `tin` argument is compared with the `A.PARENT_RIN` column, not a TIN column.
                if (tin > 0)
                {
                    searchSql = searchSql + " AND A.PARENT_RIN= @TIN";
                }
                // With all three inputs zero or negative, no filter is appended and the base query
                // runs unfiltered.
                searchSql = searchSql + " ORDER BY 1";
                //To get WHERE clause ends
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, searchSql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
                //Populate Parameters
                _daoImpl.PopulateIDbDataParameter(parameters[0], "AccountNumber", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TIN", tin);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "USDOT", usdot);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                // As in the other single-result searches, the last row read wins.
                while (reader.Read())
                {
                    entClientDto = rsToEntClientDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getSearchClientByAccountNoOrTinOrUsdot()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getSearchClientByAccountNoOrTinOrUsdot()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting EntClientDaoSql.getSearchClientByAccountNoOrTinOrUsdot()");
            return entClientDto;
        }

        /// <summary>
        /// Returns one client whose `OWNER_RIN` equals the given value, or null when no row
        /// matches.
        /// </summary>
        public EntClientDto getSearchClientByOwnerRin(int ownerRin)
        {
            logger.debug("entering EntClientDaoSql.getSearchClientByOwnerRin()");
            EntClientDto entClientDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            var searchSql = SQL_SEARCH_CLIENT_BY_OWNER_RIN;

            try
            {
                //To get where clause
                if (ownerRin > 0)
                {
                    searchSql = searchSql + " AND A.OWNER_RIN= @OwnerRIN";
                }
                searchSql = searchSql + " ORDER BY 1";
                //To get WHERE clause ends
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, searchSql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                //Populate Parameters
                _daoImpl.PopulateIDbDataParameter(parameters[0], "OwnerRIN", ownerRin);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                // The loop keeps the last row under `ORDER BY 1` when several clients share the
                // value.
                while (reader.Read())
                {
                    entClientDto = rsToEntClientDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getSearchClientByOwnerRin()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getSearchClientByOwnerRin()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting EntClientDaoSql.getSearchClientByOwnerRin()");
            return entClientDto;
        }

        /// <summary>
        /// Returns the business-client view of one account, mapped by `rstoBusDto` from the first
        /// row of `GET_BUS_CLIENT_DTO_BY_CAN`, or null when there is none.
        /// </summary>
        public BusinessClientDto getBusinessClientDtoByCan(int can)
        {
            logger.debug("Entering of EntClientDaoSql.getBusinessClientDtoByCan() ");          
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            BusinessClientDto businessClientDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_BUS_CLIENT_DTO_BY_CAN);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);               
                int count = 0;
                // The counter only indexes the single slot and ends at 1, matching the array size
                // of 1.
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "CAN", can);
                _daoImpl.AddRange(command, parameters);
                reader = command.ExecuteReader();
                // Only the first row is mapped; any further rows are not read.
                if (reader.Read())
                {
                    businessClientDto = rstoBusDto(reader);                 
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.getBusinessClientDtoByCan()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getBusinessClientDtoByCan()-" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getBusinessClientDtoByCan() ");
            return businessClientDto;
        }

    }
}

/*
 * Reads and writes cart rows in the MV_CART table, plus a few related payment, reconciliation and
 * batch tables, and turns cart rows into MvCartDto objects. Each public method gets a new
 * connection from the injected IDao, builds a command from a static SQL string or from one
 * assembled out of optional filters, and binds parameters by name into an array of exact size. It
 * then executes the command, maps rows through rsToDto where a cart is returned, and releases the
 * reader, command and connection in its finally block. Calls share only the IDao and the logger
 * set in the constructor. Most failures are logged and rethrown wrapped, with the original kept as
 * the inner exception.
 */
using Utility.Standard.DataLayer.Abstract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvCartDao on top of BasicDao, and hands every connection, command, parameter and
    /// column-read operation to the IDao object held in _daoImpl, so this class holds only SQL text
    /// and the mapping between DTO properties and column names.
    /// </summary>
    public class MvCartDaoSql : BasicDao, MvCartDao
    {
        /// <summary>
        /// The fields set here are not declared in this class, so they come from BasicDao; every
        /// method below uses _daoImpl and logger, and passing a null daoImpl would make the first
        /// database call fail.
        /// </summary>
        public MvCartDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCartDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one cart row from the DTO, first assigning a key from the database sequence when
        /// the DTO has none. Sequence retrieval and insert run on separate connections, and no
        /// transaction ties them together.
        /// </summary>
        public void insertMvCartDto(MvCartDto mvCartDto)
        {
            logger.debug("Entering MvCartDaoSql.insertMvCartDto()");
            IDbConnection connection = null;
            IDbCommand commandInsert = null;
            try
            {
                // A CartId of zero means no key has been chosen yet, so the next sequence value is
                // fetched and written back into the passed DTO, and the caller can read the new id
                // from it after the call; a nonzero id is inserted exactly as given.
                if (mvCartDto.CartId == 0)
                {
                    mvCartDto.CartId = getmvCartIdSeq();
                }
                connection = _daoImpl.getDatabaseConnection();
                commandInsert = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_CART);
                // The size 16 must equal the number of Populate calls below, because each call
                // takes the next slot through index++; adding a column means raising this count,
                // adding a Populate call and adding the column and its placeholder to
                // SQL_INSERT_MV_CART.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(commandInsert, 16);
                int index = 0;
                // Each name given here matches a placeholder in SQL_INSERT_MV_CART without its
                // leading @, so a renamed placeholder must be renamed in both places.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_EXP_DT", mvCartDto.CartExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", mvCartDto.CartId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_STAT_IND", mvCartDto.CartStatInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_TS", mvCartDto.CartTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", mvCartDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", mvCartDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ESCROW_LCK_NBR", mvCartDto.EscrowLckNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", mvCartDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", mvCartDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LOC_ID", mvCartDto.LocId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAYER_CAN", mvCartDto.PayerCan);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", mvCartDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", mvCartDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MULTIPLE_INV_ALLOWED_F", mvCartDto.MultipleInvAllowedF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", mvCartDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAN", mvCartDto.Can);
                _daoImpl.AddRange(commandInsert, parameters);
                // A rejected insert, such as one with an id already present, raises its exception
                // here and is handled by the catch block below.
                commandInsert.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line serializes the whole DTO through SerializationUtil.InvokeMethods,
                // so the failing values appear in the log next to the database message before the
                // exception is wrapped and rethrown with the original as inner exception.
                logger.fatal("Exception in MvCartDaoSql.insertMvCartDto()-Data[" + SerializationUtil.InvokeMethods(mvCartDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCartDaoSql.insertMvCartDto():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and on failure alike; each reference is checked for null
                // because the exception may have been raised before the command or the connection
                // was created.
                if (commandInsert != null)
                    commandInsert.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql.insertMvCartDto()");
        }
        /// <summary>
        /// Returns the next value of the cart id sequence by running GET_CART_ID_SEQ on its own
        /// connection. Each call consumes a value, so two calls never return the same number and an
        /// unused value is simply skipped.
        /// </summary>
        public int getmvCartIdSeq()
        {
            logger.debug("Entering MvCartDaoSql.getmvCartIdSeq()");
            int seq = 0;
            IDbConnection connection = null;
            IDbCommand commandInsert = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                commandInsert = _daoImpl.CreateIDbCommand(connection, GET_CART_ID_SEQ);
                // The statement always yields one row whose single column is aliased seq, which is
                // the name read below.
                rs = commandInsert.ExecuteReader();
                if (rs.Read())
                {
                    // Convert.ToInt32 throws OverflowException if the sequence ever passes
                    // Int32.MaxValue, and the catch block then wraps that exception like any other
                    // failure.
                    seq = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql.getmvCartIdSeq():" + e);
                throw new Exception("Exception in MvCartDaoSql.getmvCartIdSeq():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (commandInsert != null)
                    commandInsert.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql.getmvCartIdSeq()");
            // Stays at zero only if the reader returns no row, and a caller such as
            // insertMvCartDto would then pass that zero on as the id.
            return seq;
        }

        /// <summary>
        /// Loads the cart with the given id through SQL_GET_MV_CART, or returns null when no row
        /// matches.
        /// </summary>
        public MvCartDto getMvCartDto(int cartId)
        {
            logger.debug("Entering MvCartDaoSql.getMvCartDto()");
            // The dictionary is built only so the catch block can log the input value; it is never
            // bound to the command.
            Dictionary<string, object> parameterList = new Dictionary<string, object>();
            parameterList.Add("cartId", cartId);

            MvCartDto mvCartDto = null;
            IDbConnection connection = null;
            IDbCommand commandInsert = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                commandInsert = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CART);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(commandInsert, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", cartId);
                _daoImpl.AddRange(commandInsert, parameters);
                rs = commandInsert.ExecuteReader();
                // Only the first row is read, because the query filters on a single CART_ID.
                if (rs.Read())
                {
                    mvCartDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql.getMvCartDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + e.Message);
                throw new Exception("Exception in MvCartDaoSql.getMvCartDto():" + e.Message, e);
            }
            finally
            {
                if (commandInsert != null)
                    commandInsert.Dispose();
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql.getMvCartDto()");
            return mvCartDto;
        }
        /// <summary>
        /// Overwrites every column of the cart row whose CART_ID equals the DTO's CartId with the
        /// DTO's values, including the creation fields, so a DTO loaded partially would blank out
        /// data it does not carry.
        /// </summary>
        public void updateMvCartDto(MvCartDto mvCartDto)
        {
            logger.debug("Entering MvCartDaoSql.updateMvCartDto()");
            IDbConnection connection = null;
            IDbCommand commandUpdate = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                commandUpdate = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_CART);
                // Still 16 parameters: the 15 SET columns plus CART_ID, which binds the WHERE
                // clause instead of a SET column.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(commandUpdate, 16);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_EXP_DT", mvCartDto.CartExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_STAT_IND", mvCartDto.CartStatInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_TS", mvCartDto.CartTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", mvCartDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", mvCartDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ESCROW_LCK_NBR", mvCartDto.EscrowLckNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", mvCartDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", mvCartDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LOC_ID", mvCartDto.LocId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAYER_CAN", mvCartDto.PayerCan);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", mvCartDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", mvCartDto.WorkstationId);
                // Because CART_ID is used only in the WHERE clause, an update can never change a
                // cart's key; a DTO whose CartId matches no row changes nothing and raises no
                // error.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", mvCartDto.CartId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MULTIPLE_INV_ALLOWED_F", mvCartDto.MultipleInvAllowedF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", mvCartDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAN", mvCartDto.Can);
                _daoImpl.AddRange(commandUpdate, parameters);
                commandUpdate.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql.updateMvCartDto()-Data[" + SerializationUtil.InvokeMethods(mvCartDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCartDaoSql.updateMvCartDto():" + e.Message, e);
            }
            finally
            {
                if (commandUpdate != null)
                    commandUpdate.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql.updateMvCartDto()");
        }
        /// <summary>
        /// Deletes the cart row with the given id; an id with no row deletes nothing and returns
        /// normally.
        /// </summary>
        public void deleteMvCartDto(int cartId)
        {
            logger.debug("Entering MvCartDaoSql.deleteMvCartDto()");

            // Kept only for the log message in the catch block.
            Dictionary<string, object> parameterList = new Dictionary<string, object>();
            parameterList.Add("cartId", cartId);

            IDbConnection connection = null;
            IDbCommand commandDelete = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                commandDelete = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_CART);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(commandDelete, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", cartId);
                _daoImpl.AddRange(commandDelete, parameters);
                commandDelete.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql.deleteMvCartDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + e.Message);
                throw new Exception("Exception in MvCartDaoSql.deleteMvCartDto():" + e.Message, e);
            }
            finally
            {
                if (commandDelete != null)
                    commandDelete.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql.deleteMvCartDto()");
        }
        /// <summary>
        /// populates dto from recordset
        /// </summary>
        private MvCartDto rsToDto(IDataReader dr)
        {
            MvCartDto mvCartDto = null;
            // Maps only the current row, so callers must already have called Read and got true.
            // Columns are looked up by name, which lets joined queries that return extra columns
            // reuse this mapper, provided every column read here appears in their results.
            if (dr != null)
            {
                mvCartDto = new MvCartDto();
                mvCartDto.CartExpDt = _daoImpl.getDateTimeValue(dr, "CART_EXP_DT");
                mvCartDto.CartId = _daoImpl.getIntValue(dr, "CART_ID");
                mvCartDto.CartStatInd = _daoImpl.getStringValue(dr, "CART_STAT_IND");
                mvCartDto.CartTs = _daoImpl.getDateTimeValue(dr, "CART_TS");
                mvCartDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCartDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvCartDto.EscrowLckNbr = _daoImpl.getIntValue(dr, "ESCROW_LCK_NBR");
                // EscrowLckNbr is nullable, and a zero read from the column is turned into null,
                // so callers cannot tell a stored zero from an absent lock number.
                if (mvCartDto.EscrowLckNbr == 0)
                    mvCartDto.EscrowLckNbr = null;
                mvCartDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCartDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCartDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
                // PayerCan and Can stay plain ints, so unlike EscrowLckNbr a zero value here is
                // passed through unchanged.
                mvCartDto.PayerCan = _daoImpl.getIntValue(dr, "PAYER_CAN");
                mvCartDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mvCartDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvCartDto.MultipleInvAllowedF = _daoImpl.getStringValue(dr, "MULTIPLE_INV_ALLOWED_F");
                mvCartDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvCartDto.Can = _daoImpl.getIntValue(dr, "CAN");
            }
            return mvCartDto;
        }

        /// <summary>
        /// Returns the highest cart id that is open (status O) and not yet expired, optionally
        /// narrowed to a payer CAN and/or a user id, or zero when none matches.
        /// </summary>
        public int getOpenNotExpCartIdByCanUserId(int can, string userId)
        {
            logger.debug("Entering MvCartDaoSql().getOpenNotExpCartIdByCanUserId()");
            int cartId = 0;
            string sql = GET_CART_ID_FOR_CAN_USERID;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                // queryParameterCount counts the optional placeholders added to the SQL, and the
                // parameter array is later sized by it, so each condition below must be tested the
                // same way and in the same order in both passes.
                int queryParameterCount = 0;
                int index = 0;
                // Only a positive CAN is a filter; zero or a negative value leaves payers
                // unrestricted. For example, can 5 with a blank userId gives one parameter,
                // PAYER_CAN, while can 0 with a blank userId gives none and searches all users'
                // carts.
                if (0 < can)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "PAYER_CAN =@PAYER_CAN");
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(userId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "USER_ID =@USER_ID");
                    queryParameterCount++;
                }
                // The open-status and expiry checks are always appended, with no parameters, so
                // they do not change queryParameterCount.
                sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " CART_STAT_IND = 'O' AND CART_EXP_DT >  CURRENT_TIMESTAMP");

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, queryParameterCount);
                // The same two checks as above, in the same order, fill the array slots the first
                // pass counted.
                if (0 < can)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAYER_CAN", can);
                }
                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", userId);
                }
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // A MAX aggregate always returns exactly one row, with NULL when nothing
                    // matched, so the DBNull check is what turns "no cart" into the zero result.
                    cartId = dr[0] == DBNull.Value ? 0 : Convert.ToInt32(dr[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getOpenNotExpCartIdByCanUserId():" + e);
                throw new Exception("Exception in MvCartDaoSql().getOpenNotExpCartIdByCanUserId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSqlMvCartDaoSql().getOpenNotExpCartIdByCanUserId()");
            return cartId;
        }

        /// <summary>
        /// Loads a cart by id through GET_CART, returning null when no row matches.
        /// </summary>
        public MvCartDto getByKey(int cartId)
        {
            logger.debug("Entering MvCartDaoSql().getByKey()");
            MvCartDto cartAccountingDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_CART);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", cartId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                // The loop keeps overwriting the result, so if several rows were returned the last
                // one read would win.
                while (dr.Read())
                {
                    cartAccountingDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getByKey():" + e);
                throw new Exception("Exception in MvCartDaoSql().getByKey():" + e.Message, e);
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
            logger.debug("Exiting ClassName().getByKey()");
            return cartAccountingDto;
        }

        /// <summary>
        /// Lists carts in status O or S, filtered by a positive cart id and/or a non-blank user id,
        /// with the most recently updated carts first; returns an empty list when nothing matches.
        /// </summary>
        public List<MvCartDto> searchOpenSavedCartByCartIdUserId(int cartId, string userId)
        {
            logger.debug("Entering MvCartDaoSql().searchOpenSavedCartByCartIdUserId()");
            List<MvCartDto> cartAccountingDtoList = new List<MvCartDto>();
            // The filter text is built on its own from an empty string and placed after
            // GET_CART_ID_FOR_CART_USERID, which has no WHERE clause of its own.
            string sql = "";
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                int index = 0;
                int queryParameterCount = 0;
                if (0 < cartId)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "CART_ID =@CART_ID");
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(userId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "USER_ID =@USER_ID");
                    queryParameterCount++;
                }
                // This status condition is always present, so even with no cart id and no user id
                // the query stays limited to statuses O and S.
                sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " CART_STAT_IND IN ('O','S') ");
                // The ORDER BY is added only after every filter, because anything appended after
                // it would not be valid SQL.
                sql = GET_CART_ID_FOR_CART_USERID + sql + " order by LAST_UPD_TS desc";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, queryParameterCount);
                if (0 < cartId)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", cartId);
                }
                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", userId);
                }
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    cartAccountingDtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().searchOpenSavedCartByCartIdUserId():" + e);
                throw new Exception("Exception in MvCartDaoSql().searchOpenSavedCartByCartIdUserId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql().searchOpenSavedCartByCartIdUserId()");
            return cartAccountingDtoList;
        }

        /// <summary>
        /// Returns posted (status P) carts paid through the given cash drawer, optionally limited
        /// to one reconciliation id and to invoices of one program area.
        /// </summary>
        public List<MvCartDto> getByCashDrIdReconId(int cashDrId, int reconId, string programeArea = "")
        {
            logger.debug("Entering MvCartDaoSql().getByCashDrIdReconId()");
            List<MvCartDto> cartAccountingDtoList = new List<MvCartDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                // Starts at one because CASH_DR_ID is always bound; each optional filter below
                // adds one more.
                int queryParameterIndex = 1;
                string sql = GET_CART_DTOS_BY_CASH_DR_RECON_ID;
                if (0 < reconId)
                {
                    // This text is appended after the {1} placeholder, so it still lands inside
                    // the IN subquery before the closing parenthesis is added.
                    sql = sql + " AND B.RECON_ID =@RECON_ID";
                    queryParameterIndex++;
                }
                // A non-empty program area fills {0} with an extra MCS_INVOICE table in the
                // subquery's FROM list and {1} with the join and the PROGRAM_AREA filter.
                if (programeArea != "")
                {
                    sql = string.Format(sql, " ," + SCHEMA_TRANS + ".MCS_INVOICE I", " AND I.INVOICE_NBR = D.INV_ID AND I.PROGRAM_AREA =@PROGRAM_AREA ");
                    queryParameterIndex++;
                }
                else
                {
                    // Without a program area both placeholders must still be replaced, otherwise
                    // the {0} and {1} markers would remain in the SQL text.
                    sql = string.Format(sql, " ", " ");
                }

                // Closes the IN ( subquery opened in GET_CART_DTOS_BY_CASH_DR_RECON_ID; it must
                // come after every filter that belongs inside the subquery.
                sql = sql + ")";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, queryParameterIndex);
                int index = 0;
                // CASH_DR_ID is bound first and unconditionally, then the optional values in the
                // same order the SQL text was built.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CASH_DR_ID", cashDrId);
                if (0 < reconId)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "RECON_ID", reconId);
                }
                if (programeArea != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PROGRAM_AREA", programeArea);
                }
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    cartAccountingDtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getByCashDrIdReconId():" + e);
                throw new Exception("Exception in MvCartDaoSql().getByCashDrIdReconId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql().getByCashDrIdReconId()");
            return cartAccountingDtoList;
        }
        /// <summary>
        /// Returns the open, unexpired cart with the highest id for the user, or null when the user
        /// has none; the inner query picks the id and the outer join loads the full row.
        /// </summary>
        public MvCartDto getOpenNotExpMaxCartByUserId(string userId)
        {
            logger.debug("Entering MvCartDaoSql().getOpenNotExpMaxCartByUserId()");
            MvCartDto cartAccountingDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_OPEN_CART_FOR_USERID);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    cartAccountingDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getOpenNotExpMaxCartByUserId():" + e);
                throw new Exception("Exception in MvCartDaoSql().getOpenNotExpMaxCartByUserId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql().getOpenNotExpMaxCartByUserId()");
            return cartAccountingDto;
        }

        /// <summary>
        /// Returns the cart linked to an invoice through MV_CART_INVOICE_PAY, but only while the
        /// cart's status is neither P nor D; null otherwise.
        /// </summary>
        public MvCartDto getMvCartDtoByInvoiceId(int invoiceId)
        {
            logger.debug("Entering MvCartDaoSql().getMvCartDtoByInvoiceId()");
            MvCartDto cartAccountingDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_SQL1);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ID", invoiceId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                // Only the first row is mapped; if the invoice is linked to several eligible
                // carts, which one comes first is up to the database.
                if (dr.Read())
                {
                    cartAccountingDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getMvCartDtoByInvoiceId():" + e);
                // Unlike most methods in this class, failures here are wrapped in DaoException.
                throw new DaoException("Exception in MvCartDaoSql().getMvCartDtoByInvoiceId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql().getMvCartDtoByInvoiceId()");
            return cartAccountingDto;
        }
        /// <summary>
        /// Finds posted carts whose payment reconciliation has no deposit yet and whose invoices
        /// belong to sessions in status P, narrowed by whichever search fields of the VO are set.
        /// </summary>
        public List<MvCartDto> searchPostPayment(PaymentSearchVo paySearchVO)
        {
            logger.debug("Entering MvCartDaoSql().searchPostPayment()");
            List<MvCartDto> cartAccountingDtoList = new List<MvCartDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                // The recon row must match the one tied to the cart's highest PAY_REF_ID in
                // MV_INVOICE_PAY, and DISTINCT collapses the duplicates the multi-table join
                // produces.
                string sql = "Select distinct A.* from " + SCHEMA_TRANS + ".MV_CART A, " + SCHEMA_TRANS + ".MV_CD_RECON B," + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY INV_PAY, " + SCHEMA_TRANS + ".MCS_INVOICE INV,"+ SCHEMA_TRANS
                    + ".MCS_SESSION SES WHERE B.RECON_ID IN (SELECT C.RECON_ID FROM " + SCHEMA_TRANS + ".MV_FIN_PAY C WHERE C.PAY_REF_ID= (SELECT DISTINCT(D.PAY_REF_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY D WHERE D.CART_ID= A.CART_ID AND D.PAY_REF_ID= (SELECT MAX(H.PAY_REF_ID) FROM "
                    + SCHEMA_TRANS + ".MV_INVOICE_PAY H WHERE H.CART_ID = A.CART_ID))) AND INV_PAY.INV_ID = INV.INV_ID "
                    + " AND INV_PAY.CART_ID = A.CART_ID AND SES.SESSN_ID = INV.SESSN_ID "
                    + " AND SES.SESSN_STATUS = 'P' "
                    + " AND B.DEP_ID is NULL "
                    + " AND A.CART_STAT_IND = 'P' ";
                
                int queryParameterCount = 0;
                // Each positive numeric field adds one named condition and one parameter slot;
                // zero or a negative value leaves that field out of the search.
                if (0 < paySearchVO.CartId)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "A.CART_ID =@CART_ID ");
                    queryParameterCount++;
                }
                if (0 < paySearchVO.InvoiceNo)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "A.CART_ID IN (select CART_ID from " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY where INV_ID =@INV_ID) ");
                    queryParameterCount++;
                }
                if (0 < paySearchVO.Payercan)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "A.PAYER_CAN =@CAN ");
                    queryParameterCount++;
                }
                // The date filter applies only when both ends are set; a single date alone is
                // ignored, since DateTime.MinValue marks an unset date.
                if (paySearchVO.PayStartDt != DateTime.MinValue && paySearchVO.PayEndDt != DateTime.MinValue)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.CASH_DR_ID IN(SELECT CASH_DR_ID FROM " + SCHEMA_TRANS + ".MV_CASH_DR WHERE BUS_DT >=@PAY_START_DT AND BUS_DT <=@PAY_END_DT )");
                    // Two increments because the date condition uses two placeholders,
                    // PAY_START_DT and PAY_END_DT.
                    queryParameterCount++;
                    queryParameterCount++;
                }
                // Payment method and payment number share one nested subquery, which is opened
                // once and receives whichever of the two conditions is present.
                if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod) || StringUtil.isNotBlank(paySearchVO.PaymentNo))
                {
                    string searchCartByPayment = "A.CART_ID IN (select DISTINCT(G.CART_ID) from " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY G where G.INV_ID IN (select DISTINCT(E.INV_ID) from " + SCHEMA_TRANS + ".MV_INVOICE_PAY E ," + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD F where E.FINANCIAL_TRANS=F.FINANCIAL_TRANS ";
                    if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod))
                    {
                        searchCartByPayment = searchCartByPayment + " and F.PAY_TYPE=@PAY_TYPE ";
                        queryParameterCount++;
                    }
                    if (StringUtil.isNotBlank(paySearchVO.PaymentNo))
                    {
                        searchCartByPayment = searchCartByPayment + " and F.PAY_REF_NBR=@PAY_REF_NBR ";
                        queryParameterCount++;
                    }
                    // Closes the two nested IN subqueries opened at the start of
                    // searchCartByPayment.
                    searchCartByPayment = searchCartByPayment + " ))";
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, searchCartByPayment);
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, queryParameterCount);
                int index = 0;
                if (0 < paySearchVO.CartId)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", paySearchVO.CartId);
                }
                if (0 < paySearchVO.InvoiceNo)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ID", paySearchVO.InvoiceNo);
                }
                if (0 < paySearchVO.Payercan)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAN", paySearchVO.Payercan);
                }
                if (paySearchVO.PayStartDt != DateTime.MinValue && paySearchVO.PayEndDt != DateTime.MinValue)
                {
                    // The end date is advanced one day on the passed VO itself, so the caller's
                    // object holds the later date after this call returns.
                    paySearchVO.PayEndDt = paySearchVO.PayEndDt.AddDays(1d);
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_START_DT", paySearchVO.PayStartDt);
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_END_DT", paySearchVO.PayEndDt);

                }
                if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod) || StringUtil.isNotBlank(paySearchVO.PaymentNo))
                {
                    if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_TYPE", paySearchVO.CAPaymentMethod);
                    }
                    if (StringUtil.isNotBlank(paySearchVO.PaymentNo))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_REF_NBR", paySearchVO.PaymentNo);
                    }
                }
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    cartAccountingDtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // The exception object is passed to the logger here rather than concatenated into
                // the message, and the rethrow uses DaoException.
                logger.fatal("Exception while fetching MvCartDaoSql.searchPostPayment() from database.", e);
                throw new DaoException("Exception while MvCartDaoSql.searchPostPayment() from database." + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql().searchPostPayment()");
            return cartAccountingDtoList;
        }

        /// <summary>
        /// Searches posted carts for the payment screens by cart, invoice, CAN, client names,
        /// payment date range, payment method and payment number, optionally keeping only
        /// undeposited payments; results are ordered newest update first.
        /// </summary>
        public List<MvCartDto> searchPayment(PaymentSearchVo paySearchVO)
        {
            logger.debug("Entering MvCartDaoSql().searchPayment()");
            List<MvCartDto> cartAccountingDtoList = new List<MvCartDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                // LEFT JOINs bring in each cart's invoice payment, financial payment and
                // reconciliation rows, and the correlated MAX(INV_ID) keeps a single invoice row
                // per payment reference and financial transaction, so a cart is not repeated once
                // per invoice it paid.
                string sql = "SELECT A.* FROM " + SCHEMA_TRANS + ".MV_CART A\r\n" + 
                                        "LEFT JOIN " + SCHEMA_TRANS + ".MV_INVOICE_PAY IP\r\n" + 
                                            "ON A.CART_ID = IP.CART_ID\r\n" +
                                            "LEFT JOIN  " + SCHEMA_TRANS + ".MV_FIN_PAY F\r\n" +
                                              "ON F.PAY_REF_ID = IP.PAY_REF_ID\r\n"+
                                              "LEFT JOIN  " + SCHEMA_TRANS + ".MV_CD_RECON B\r\n" +
                                                "ON B.RECON_ID = F.RECON_ID\r\n" +
                                                "WHERE IP.INV_ID = (SELECT MAX(INV_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY "+
                                                    "WHERE PAY_REF_ID = IP.PAY_REF_ID AND CART_ID = IP.CART_ID AND FINANCIAL_TRANS = F.FINANCIAL_TRANS)\r\n" +
		                                      "AND A.CART_STAT_IND = 'P'";

                

                int queryParameterCount = 0;
                // A cancel-payment search keeps only payments not yet deposited; the condition has
                // no placeholder, so the count is not raised.
                if(paySearchVO.IsCancelPayment)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.DEP_ID  IS NULL ");
                }              
                if (0 < paySearchVO.CartId)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "A.CART_ID =@CART_ID ");
                    queryParameterCount++;
                }
                if (0 < paySearchVO.InvoiceNo)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " EXISTS (select CART_ID from " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY where CART_ID=A.CART_ID AND INV_ID =@INV_ID) ");
                    queryParameterCount++;
                }
                if (0 < paySearchVO.Payercan)
                {
                    // @CAN appears twice but is a single named parameter, so it is counted and
                    // bound once and matches either the payer CAN or the cart's CAN.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "(A.PAYER_CAN = @CAN OR A.CAN = @CAN) ");
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(paySearchVO.Name))
                {
                    // Each name filter checks only the MCS_BUS_CLIENT row with the highest UID1
                    // for the payer CAN, so older name versions for that client are not matched.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " EXISTS  (SELECT CAN FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN= A.PAYER_CAN AND BUS_NAME like @BUS_NAME AND UID1  = (select MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = A.PAYER_CAN))");
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(paySearchVO.Name2))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " EXISTS  (SELECT CAN FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN= A.PAYER_CAN AND DBA_NAME like @DBA_NAME AND UID1  = (select MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = A.PAYER_CAN))");
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(paySearchVO.FirstName))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " EXISTS  (SELECT CAN FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN= A.PAYER_CAN AND FIRST_NAME like @FIRST_NAME AND UID1  = (select MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = A.PAYER_CAN))");
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(paySearchVO.LastName))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " EXISTS  (SELECT CAN FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN= A.PAYER_CAN AND LAST_NAME like @LAST_NAME AND UID1  = (select MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = A.PAYER_CAN))");
                    queryParameterCount++;
                }
                if (paySearchVO.PayStartDt != DateTime.MinValue && paySearchVO.PayEndDt != DateTime.MinValue)
                {
                
                    // The range is half-open: payments from the start time up to but excluding the
                    // end value, which the binding step later moves one day forward.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "F.FIN_PAY_DT>=@PAY_START_DT AND F.FIN_PAY_DT< @PAY_END_DT");
                    queryParameterCount++;
                    queryParameterCount++;
                }
                if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod) || StringUtil.isNotBlank(paySearchVO.PaymentNo) || StringUtil.isNotBlank(paySearchVO.USPaymentMethod))
                {
                    string searchCartByPayment = " EXISTS (select DISTINCT(G.CART_ID) from " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY G where G.CART_ID=A.CART_ID AND EXISTS (select DISTINCT(E.INV_ID) from " + SCHEMA_TRANS + ".MV_INVOICE_PAY E ," + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD F where E.INV_ID=G.INV_ID AND E.FINANCIAL_TRANS=F.FINANCIAL_TRANS ";
                    // Either payment method field adds the same single PAY_TYPE placeholder, so
                    // the count rises by one even when both are filled.
                    if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod) || StringUtil.isNotBlank(paySearchVO.USPaymentMethod))
                    {
                        searchCartByPayment = searchCartByPayment + " and F.PAY_TYPE=@PAY_TYPE ";
                        queryParameterCount++;
                    }
                    if (StringUtil.isNotBlank(paySearchVO.PaymentNo))
                    {
                        searchCartByPayment = searchCartByPayment + " and F.PAY_REF_NBR=@PAY_REF_NBR ";
                        queryParameterCount++;
                    }
                    searchCartByPayment = searchCartByPayment + " ))";
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, searchCartByPayment);
                }
                // The ORDER BY goes on only after every optional filter has been appended.
                sql = sql + " order by A.LAST_UPD_TS desc";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, queryParameterCount);
                int index = 0;
                if (0 < paySearchVO.CartId)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", paySearchVO.CartId);
                }
                if (0 < paySearchVO.InvoiceNo)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ID", paySearchVO.InvoiceNo);
                }
                if (0 < paySearchVO.Payercan)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAN", paySearchVO.Payercan);
                }
                if (StringUtil.isNotBlank(paySearchVO.Name))
                {
                    // Names are trimmed, upper-cased and then passed through the IDao wildcard
                    // helper before being used with LIKE.
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "BUS_NAME", _daoImpl.getNameSearchWildCard(paySearchVO.Name!.Trim().ToUpper()));
                }
                if (StringUtil.isNotBlank(paySearchVO.Name2))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "DBA_NAME", _daoImpl.getNameSearchWildCard(paySearchVO.Name2!.Trim().ToUpper()));
                }
                if (StringUtil.isNotBlank(paySearchVO.FirstName))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FIRST_NAME", _daoImpl.getNameSearchWildCard(paySearchVO.FirstName!.Trim().ToUpper()));
                }
                if (StringUtil.isNotBlank(paySearchVO.LastName))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_NAME", _daoImpl.getNameSearchWildCard(paySearchVO.LastName!.Trim().ToUpper()));
                }
                if (paySearchVO.PayStartDt != DateTime.MinValue && paySearchVO.PayEndDt != DateTime.MinValue)
                {
                    // Moving the end date one day forward makes the whole last day inclusive: with
                    // start day S and end day E at midnight, the filter keeps payments from S up
                    // to but not including E plus one day. The VO passed in is changed as well.
                    paySearchVO.PayEndDt = paySearchVO.PayEndDt.AddDays(1d);
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_START_DT", paySearchVO.PayStartDt);
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_END_DT", paySearchVO.PayEndDt);

                }
                // When both payment method fields are filled, the CA value is bound and the US
                // value is ignored.
                if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod) || StringUtil.isNotBlank(paySearchVO.USPaymentMethod))
                {
                    if (StringUtil.isNotBlank(paySearchVO.CAPaymentMethod))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_TYPE", paySearchVO.CAPaymentMethod);
                    }
                    else {
                        _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_TYPE", paySearchVO.USPaymentMethod);
                    }

                }
                // This binding sits outside the block above, but its condition matches the one
                // that counted the PAY_REF_NBR slot, so the array indexes still line up.
                if (StringUtil.isNotBlank(paySearchVO.PaymentNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PAY_REF_NBR", paySearchVO.PaymentNo.ToString());
                }
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    cartAccountingDtoList.Add(rsToDto(dr));
                }
            }
            catch (TimeoutException te)
            {
                throw new TimeoutException("TimeOut " + te.Message);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching MvCartDaoSql.searchPayment() from database.", e);
                throw new DaoException("Exception while MvCartDaoSql.searchPayment() from database." + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql().searchPayment()");
            return cartAccountingDtoList;
        }

        /// <summary>
        /// Returns selected payment details for a cart whose invoice payment is in status P, for
        /// building a receipt.
        /// </summary>
        public MvCartDto getMvCartDtoForPaymentReceipt(int cartId)
        {
            logger.debug("Entering MvCartDaoSql.getMvCartDtoForPaymentReceipt()");
            Dictionary<string, object> parameterList = new Dictionary<string, object>();
            parameterList.Add("cartId", cartId);
            // The DTO is created before the query runs, so the method never returns null; with no
            // matching row the caller gets a DTO whose fields hold default values.
            var finCartDto = new MvCartDto();
            IDbConnection connection = null;
            IDbCommand commandInsert = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                commandInsert = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_CART_FOR_PAYMENT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(commandInsert, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", cartId);
                _daoImpl.AddRange(commandInsert, parameters);
                rs = commandInsert.ExecuteReader();
                if (rs.Read())
                {
                    // The select list takes only CART_ID and PAYER_CAN from MV_CART plus every
                    // MV_INVOICE_PAY column, so FINANCIAL_TRANS, OFFICE_ID and INV_ID come from
                    // the invoice payment row; only the first row is read.
                    finCartDto.CartId = _daoImpl.getIntValue(rs, "CART_ID");
                    finCartDto.FinTransId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                    finCartDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    finCartDto.PayerCan = _daoImpl.getIntValue(rs, "PAYER_CAN");
                    finCartDto.InvoiceNbr = _daoImpl.getIntValue(rs, "INV_ID");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql.getMvCartDtoForPaymentReceipt()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + e.Message);
                throw new Exception("Exception in MvCartDaoSql.getMvCartDtoForPaymentReceipt():" + e.Message, e);
            }
            finally
            {
                if (commandInsert != null)
                    commandInsert.Dispose();
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartDaoSql.getMvCartDtoForPaymentReceipt()");
            return finCartDto;
        }

        /// <summary>
        /// Lists cancelled (status D) carts whose financial payments fall within a one-day window
        /// starting at finPayDt and lie before the current time, each with its financial
        /// transaction id attached.
        /// </summary>
        public List<MvCartDto> getCancelledCartDtoList(DateTime finPayDt)
        {
            logger.debug("Entering MvcartDaoSql.getCancelledCartDtoList()");
            List<MvCartDto> mvCartDtoList = new List<MvCartDto>();
            IDbConnection connection = null;
            IDbCommand commandSelect = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                commandSelect = _daoImpl.CreateIDbCommand(connection, SQL_GET_CANCELLED_CART_LIST);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(commandSelect, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FIN_PAY_START_DT", finPayDt);
                // The window is finPayDt up to but not including finPayDt plus one day; if
                // finPayDt is a midnight value this covers exactly that calendar day, while a time
                // of day shifts the window to start at that time.
                DateTime finPayEndDt = finPayDt.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FIN_PAY_END_DT", finPayEndDt);
                _daoImpl.AddRange(commandSelect, parameters);
                rs = commandSelect.ExecuteReader();
                while (rs.Read())
                {
                    MvCartDto mvCartDto = rsToDto(rs);
                    // The joined FINANCIAL_TRANS column is read on top of the standard mapping; a
                    // cart with several matching payments appears once per payment.
                    mvCartDto.FinTransId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                    mvCartDtoList.Add(mvCartDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvcartDaoSql.getCancelledCartDtoList():" + e);
                throw new DaoException("Exception in MvcartDaoSql.getCancelledCartDtoList():" + e.Message, e);
            }
            finally
            {
                if (commandSelect != null)
                    commandSelect.Dispose();
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvcartDaoSql.getCancelledCartDtoList()");
            return mvCartDtoList;
        }

        /// <summary>
        /// Loads a cancelled (status D) cart by id together with one of its payment dates and
        /// financial transaction ids; null if the cart is missing or not cancelled.
        /// </summary>
        public MvCartDto getCancelledcartDto(int cartId)
        {
            logger.debug("Entering MvcartDaoSql().getCancelledcartDto()");
            MvCartDto cartDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_CANCEL_CART);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CART_ID", cartId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    cartDto = rsToDto(dr);
                    // These two columns come from the joined payment tables and are not set by
                    // rsToDto; when several payments match, only the first row's values are used.
                    cartDto.FinPayDt = _daoImpl.getDateTimeValue(dr, "FIN_PAY_DT");
                    cartDto.FinTransId = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvcartDaoSql().getCancelledcartDto():" + e);
                throw new DaoException("Exception in MvcartDaoSql().getCancelledcartDto():" + e.Message, e);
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
            logger.debug("Exiting MvcartDaoSql().getCancelledcartDto()");
            return cartDto;
        }
        /// <summary>
        /// Maps each posted cart reconciled under the given recon id to its financial transaction
        /// id.
        /// </summary>
        public Dictionary<int, int> getDistictCartsFiancialTransByReconID(int reconId)
        {
            logger.debug("Entering MvcartDaoSql().getDistictCartsFiancialTransByReconID()");
            Dictionary<int, int> dtoList = new Dictionary<int, int>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_DISTICT_CARTS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "RECON_ID", reconId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    // Dictionary.Add throws on a repeated key, so a cart appearing with two
                    // different financial transactions in the same recon ends the call with a
                    // DaoException instead of returning a map.
                    dtoList.Add(_daoImpl.getIntValue(dr,"CART_ID"), _daoImpl.getIntValue(dr,"FINANCIAL_TRANS"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvcartDaoSql().getDistictCartsFiancialTransByReconID():" + e);
                throw new DaoException("Exception in MvcartDaoSql().getDistictCartsFiancialTransByReconID():" + e.Message, e);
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
            logger.debug("Exiting MvcartDaoSql().getDistictCartsFiancialTransByReconID()");
            return dtoList;
        }
        /// <summary>
        /// Takes the user's unexpired cart with the highest id regardless of status and returns it
        /// only if that cart is open. If the newest unexpired cart is, say, posted, this returns
        /// null even when an older open cart exists, whereas getOpenNotExpMaxCartByUserId would
        /// return that older cart.
        /// </summary>
        public MvCartDto getMaxOpenNotExpCartByUserId(string userId)
        {
            logger.debug("Entering MvCartDaoSql().getMaxOpenNotExpCartByUserId()");
            MvCartDto cartAccountingDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_MAX_OPEN_CART_FOR_USERID);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    cartAccountingDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getMaxOpenNotExpCartByUserId():" + e);
                throw new Exception("Exception in MvCartDaoSql().getMaxOpenNotExpCartByUserId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql().getMaxOpenNotExpCartByUserId()");
            return cartAccountingDto;
        }

        /// <summary>
        /// Returns the cart linked to a financial transaction through MV_INVOICE_PAY, mapping only
        /// the first matching row; null when none matches.
        /// </summary>
        public MvCartDto getMvCartDtoByFinTransId(int finTransId)
        {
            logger.debug("Entering MvCartDaoSql().getMvCartDtoByFinTransId()");
            MvCartDto cartAccountingDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_CART_DTO_BY_FIN_TRANS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FINANCIAL_TRANS", finTransId);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    cartAccountingDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartDaoSql().getMvCartDtoByFinTransId():" + e);
                throw new Exception("Exception in MvCartDaoSql().getMvCartDtoByFinTransId():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql().getMvCartDtoByFinTransId()");
            return cartAccountingDto;
        }
        /// <summary>
        /// Reports whether MCS_RMS_BATCH already holds a row for this cart id and request type; the
        /// cart id is compared to the CMCS_ID column.
        /// </summary>
        public bool IsCartInsertedIntoRMS(int cartId,string requestType)
        {
            logger.debug("Entering MvCartDaoSql.IsCartInsertedIntoRMS()");
            bool isInserted = false;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERTED_INTO_RMS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CMCS_ID", cartId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REQUEST_TYPE", requestType);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                // Any returned row counts as inserted; the row's contents are never read.
                if (dr.Read())
                {
                    isInserted = true;
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCartDaoSql.IsCartInsertedIntoRMS():" + e);
                throw new DaoException("Exception in MvCartDaoSql.IsCartInsertedIntoRMS():" + e.Message, e);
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
            logger.debug("Exiting MvCartDaoSql.IsCartInsertedIntoRMS()");
            return isInserted;
        }
        /// <summary>
        /// Column list and placeholders follow the same order as the parameters bound in
        /// insertMvCartDto; SCHEMA_TRANS supplies the schema prefix for every table name.
        /// </summary>
        private static string SQL_INSERT_MV_CART = "Insert into " + SCHEMA_TRANS + ".MV_CART\r\n" +
            "(CART_EXP_DT,\r\n" +
            " CART_ID,\r\n" +
            " CART_STAT_IND,\r\n" +
            " CART_TS,\r\n" +
            " CREATE_TS,\r\n" +
            " CREATE_USERID,\r\n" +
            " ESCROW_LCK_NBR,\r\n" +
            " LAST_UPD_TS,\r\n" +
            " LAST_UPD_USERID,\r\n" +
            " LOC_ID,\r\n" +
            " PAYER_CAN,\r\n" +
            " USER_ID,\r\n" +
            " WORKSTATION_ID,\r\n" +
            "MULTIPLE_INV_ALLOWED_F,\r\n" +
            "OFFICE_ID,\r\n" +
            "CAN)\r\n" +
            "values\r\n" +
            "(@CART_EXP_DT,@CART_ID,@CART_STAT_IND,@CART_TS,@CREATE_TS,@CREATE_USERID,@ESCROW_LCK_NBR,@LAST_UPD_TS,@LAST_UPD_USERID,@LOC_ID,@PAYER_CAN,@USER_ID,@WORKSTATION_ID,@MULTIPLE_INV_ALLOWED_F,@OFFICE_ID,@CAN)";

        private static string SQL_GET_MV_CART =  "Select * from " + SCHEMA_TRANS + ".MV_CART\r\n" +
            "where CART_ID =@CART_ID";

        private static string SQL_UPDATE_MV_CART = "Update " + SCHEMA_TRANS + ".MV_CART\r\n" +
            "set CART_EXP_DT =@CART_EXP_DT,\r\n" +
            "    CART_STAT_IND =@CART_STAT_IND,\r\n"+
            "    CART_TS =@CART_TS,\r\n" +
            "    CREATE_TS =@CREATE_TS,\r\n" +
            "    CREATE_USERID =@CREATE_USERID,\r\n" +
            "    ESCROW_LCK_NBR =@ESCROW_LCK_NBR,\r\n" +
            "    LAST_UPD_TS =@LAST_UPD_TS,\r\n" +
            "    LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" +
            "    LOC_ID =@LOC_ID,\r\n" +
            "    PAYER_CAN =@PAYER_CAN,\r\n" +
            "    USER_ID =@USER_ID,\r\n" +
            "    WORKSTATION_ID =@WORKSTATION_ID,\r\n" +
            "    MULTIPLE_INV_ALLOWED_F=@MULTIPLE_INV_ALLOWED_F,\r\n" +
            "    OFFICE_ID=@OFFICE_ID,\r\n" +
            "    CAN=@CAN\r\n" +
            "    where CART_ID =@CART_ID";

        private static String SQL_DELETE_MV_CART = "Delete from " + SCHEMA_TRANS + ".MV_CART\r\n" +
            "where CART_ID =@CART_ID";

        /// <summary>
        /// NEXT VALUE FOR draws from the database sequence object, and the alias seq is the column
        /// name getmvCartIdSeq reads.
        /// </summary>
        private static String GET_CART_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_CART__CART_ID AS seq";

        /// <summary>
        /// WHERE 1=1 gives the filters appended later an existing WHERE clause to follow, so the
        /// statement is valid even when no optional filter is added.
        /// </summary>
        private static String GET_CART_ID_FOR_CAN_USERID = " SELECT MAX(CART_ID) FROM " + SCHEMA_TRANS + ".MV_CART where 1=1";

        private static String GET_CART = " SELECT  *\r\n" +
            "FROM " + SCHEMA_TRANS + ".MV_CART  WHERE  CART_ID =@CART_ID";

        /// <summary>
        /// Has no WHERE of its own; searchOpenSavedCartByCartIdUserId supplies the whole filter and
        /// the ORDER BY.
        /// </summary>
        private static String GET_CART_ID_FOR_CART_USERID = " SELECT * FROM " + SCHEMA_TRANS + ".MV_CART ";

        /// <summary>
        /// The {0} and {1} markers are replaced through string.Format in getByCashDrIdReconId, and
        /// the IN ( opened here is closed there, so this string is not valid SQL on its own.
        /// </summary>
        private static String GET_CART_DTOS_BY_CASH_DR_RECON_ID = "SELECT * FROM " + SCHEMA_TRANS + ".MV_CART WHERE CART_STAT_IND = 'P'\r\n" +
    	 "AND CART_ID IN (SELECT   DISTINCT(D.CART_ID) FROM " + SCHEMA_TRANS + ".MV_CD_RECON B," + SCHEMA_TRANS + ".MV_FIN_PAY C," + SCHEMA_TRANS + ".MV_INVOICE_PAY D {0} "+
                        "WHERE B.RECON_ID = C.RECON_ID" +
                        " AND C.FINANCIAL_TRANS = D.FINANCIAL_TRANS" +
                        " AND C.PAY_REF_ID = D.PAY_REF_ID\r\n" +
                        " AND D.INV_PAY_STAT = 'P'" +
                        " AND B.CASH_DR_ID =@CASH_DR_ID {1} ";

        /// <summary>
        /// The status and expiry checks sit inside the MAX subquery, so the highest id is chosen
        /// among open, unexpired carts only.
        /// </summary>
        private static String GET_OPEN_CART_FOR_USERID = " SELECT B.*" +
            " FROM (SELECT MAX(CART_ID) CART_ID" +
                " FROM " + SCHEMA_TRANS + ".MV_CART " +
                " WHERE  USER_ID =@USER_ID" +
                " AND CART_STAT_IND = 'O'" +
                " AND CART_EXP_DT > CURRENT_TIMESTAMP)" +
            " A, "+ SCHEMA_TRANS + ".MV_CART " +
            " B" +
               " WHERE A.CART_ID = B.CART_ID ";

        /// <summary>
        /// Selects every column of both tables, so the result carries CART_ID twice, and rsToDto
        /// reads the columns by name.
        /// </summary>
        private static String SQL_SQL1 =  "Select * from " + SCHEMA_TRANS + ".MV_CART c, " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY i\r\n" +
            "where c.CART_ID = i.CART_ID and c.CART_STAT_IND not in ('P','D')\r\n" +
            "and i.INV_ID =@INV_ID";

        /// <summary>
        /// The FIN_PAY_DT &lt; CURRENT_TIMESTAMP check keeps payments dated in the future out of
        /// the list even when they fall inside the requested day.
        /// </summary>
        private static string SQL_GET_CANCELLED_CART_LIST = "select A.*,F.FINANCIAL_TRANS from " + SCHEMA_TRANS + ".MV_CART A, " + SCHEMA_TRANS + ".MV_INVOICE_PAY I, " + SCHEMA_TRANS + ".MV_FIN_PAY F \r\n" +
        "where A.CART_STAT_IND='D' and I.CART_ID=A.CART_ID and F.FINANCIAL_TRANS=I.FINANCIAL_TRANS and F.FIN_PAY_DT< CURRENT_TIMESTAMP and F.FIN_PAY_DT>=@FIN_PAY_START_DT and F.FIN_PAY_DT< @FIN_PAY_END_DT";

        /// <summary>
        /// Only CART_ID and PAYER_CAN come from MV_CART; every other column read by
        /// getMvCartDtoForPaymentReceipt must exist in MV_INVOICE_PAY.
        /// </summary>
        private static String SQL_GET_MV_CART_FOR_PAYMENT = "Select a.CART_ID,a.PAYER_CAN, b.* from " + SCHEMA_TRANS + ".MV_CART a,"+ SCHEMA_TRANS + ".MV_INVOICE_PAY b where a.CART_ID = b.CART_ID and b.inv_PAY_STAT ='P' and a.CART_ID =@CART_ID";

        private static string SQL_GET_CANCEL_CART = "Select A.*,I.FINANCIAL_TRANS,F.FIN_PAY_DT from " + SCHEMA_TRANS + ".MV_CART A, " + SCHEMA_TRANS + ".MV_INVOICE_PAY I,"+ SCHEMA_TRANS + ".MV_FIN_PAY F where A.CART_ID =@CART_ID and A.CART_STAT_IND='D' AND I.CART_ID=A.CART_ID AND F.FINANCIAL_TRANS=I.FINANCIAL_TRANS";

        /// <summary>
        /// Joins reconciliation, financial payment, invoice payment and cart rows, keeping only
        /// posted carts with posted invoice payments; DISTINCT removes repeated cart and
        /// transaction pairs but not a cart paired with two transactions.
        /// </summary>
        private static String SQL_GET_DISTICT_CARTS = "SELECT Distinct CART.CART_ID, c.FINANCIAL_TRANS" +
                                                                      " FROM   " + SCHEMA_TRANS + ".MV_CD_RECON B," +
                                                                             " " + SCHEMA_TRANS + ".MV_FIN_PAY C," +
                                                                             " " + SCHEMA_TRANS + ".MV_CART CART," +
                                                                             " " + SCHEMA_TRANS + ".MV_INVOICE_PAY D" +
                                                                      " WHERE  B.RECON_ID = C.RECON_ID" +
                                                                             " AND C.FINANCIAL_TRANS = D.FINANCIAL_TRANS" +
                                                                             " AND C.PAY_REF_ID = D.PAY_REF_ID" +
                                                                             " AND D.INV_PAY_STAT = 'P'" +
                                                                             " AND CART.CART_ID = D.CART_ID" +
                                                                             " AND CART.CART_STAT_IND = 'P'" +
                                                                             " AND C.RECON_ID = @RECON_ID ";

        /// <summary>
        /// Unlike GET_OPEN_CART_FOR_USERID, the open-status check is applied after MAX has picked
        /// the id, so it filters the chosen cart instead of the candidates.
        /// </summary>
        private static String GET_MAX_OPEN_CART_FOR_USERID = " SELECT B.*" +
            " FROM (SELECT MAX(CART_ID) CART_ID" +
                " FROM " + SCHEMA_TRANS + ".MV_CART " +
                " WHERE  USER_ID =@USER_ID AND CART_EXP_DT > CURRENT_TIMESTAMP)" +
            " A, " + SCHEMA_TRANS + ".MV_CART " +
            " B" +
               " WHERE A.CART_ID = B.CART_ID " +
               " AND B.CART_STAT_IND = 'O'";

        private static String GET_CART_DTO_BY_FIN_TRANS = "SELECT C.* FROM " + SCHEMA_TRANS + ".MV_CART C, " + SCHEMA_TRANS + ".MV_INVOICE_PAY IP WHERE C.CART_ID = IP.CART_ID AND IP.FINANCIAL_TRANS = @FINANCIAL_TRANS";

        /// <summary>
        /// Uses SCHEMA instead of SCHEMA_TRANS, so this table lives under a different schema prefix
        /// from the cart tables.
        /// </summary>
        private static string SQL_INSERTED_INTO_RMS = "Select * from " + SCHEMA + ".MCS_RMS_BATCH\r\n" +
            "            where CMCS_ID = @CMCS_ID\r\n" +
            "            AND REQUEST_TYPE=@REQUEST_TYPE";
    }
}

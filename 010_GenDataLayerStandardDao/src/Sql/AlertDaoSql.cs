/*
 * Reads and writes alert rows and their per-language message rows in the MCS_ALERT tables through
 * the injected IDao. That IDao supplies the connections, commands, parameters, data adapters and
 * column readers. New ids come from database sequences: getNewAlertID supplies the ALERT_ID that
 * insertAlertDto expects on the DTO, and insertAlertMessagesDto draws its own MESSAGE_ID. Reads
 * either map each reader row to an AlertDto through rsToDto or fill a DataSet through an adapter
 * for the announcement screens. Each public data method opens its own connection, closes it in
 * finally, and rethrows failures wrapped in a logged exception whose message names the method.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements AlertDao on top of BasicDao, whose SCHEMA_TRANS and OOSCHEMA_TRANS prefixes are
    /// joined into the static SQL text once, when the type is initialised. Values reach the
    /// database as parameters. The only exceptions are the sort column and the announcement level
    /// clause, which are spliced into the text after the checks shown further down.
    /// </summary>
    public class AlertDaoSql : BasicDao, AlertDao
    {
        #region Static Varables
        /// <summary>
        /// Reads the next value of the alert id sequence under the alias seq, which is the column
        /// name getNewAlertID looks up.
        /// </summary>
        static String SQL_AlertID = @"SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_ALERT__ALERT_ID AS seq";
        /// <summary>
        /// The statement has 22 named parameters, one per column, and insertAlertDto must fill
        /// every one. ALERT_ID is one of them, so the DTO must already carry its id; nothing in
        /// this statement generates it.
        /// </summary>
        static String SQL_INSERT_MCS_ALERT = @"Insert into " + SCHEMA_TRANS + @".MCS_ALERT
            (
                ALERT_ID,
                ALERT_TYPE,
                ALERT_LEVEL,
                EMAIL_STATUS,
                TEXT_STATUS,
                MOBILE_STATUS,
                CONTENT,
                ACCOUNT_NBR,
                PROGRAM_TXN_DATA,
                APP_TYPE,
                MODULE_ID,
                EMAIL_FAIL_MESSAGE,
                TEXT_FAIL_MESSAGE,
                MOBILE_FAIL_MESSAGE,
                CREATE_TS,
                CREATE_USERID,
                LAST_UPD_TS,
                LAST_UPD_USERID,
                OFFICE_ID,
                WORKSTATION_ID,
                EFF_DT,
                EXP_DT)
            values
            (
                @ALERT_ID,
                @ALERT_TYPE,
                @ALERT_LEVEL,
                @EMAIL_STATUS,
                @TEXT_STATUS,
                @MOBILE_STATUS,
                @CONTENT,
                @ACCOUNT_NBR,
                @PROGRAM_TXN_DATA,
                @APP_TYPE,
                @MODULE_ID,
                @EMAIL_FAIL_MESSAGE,
                @TEXT_FAIL_MESSAGE,
                @MOBILE_FAIL_MESSAGE,
                @CREATE_TS,
                @CREATE_USERID,
                @LAST_UPD_TS,
                @LAST_UPD_USERID,
                @OFFICE_ID,
                @WORKSTATION_ID,
                @EFF_DT,
                @EXP_DT)";

        /// <summary>
        /// Reads the next message id from its own sequence, again aliased seq, which is the name
        /// getNewMSG_ID reads.
        /// </summary>
        static String GET_MSG_ID_SEQ = @"SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_ALERT_MESSAGE__MESSAGE_ID AS seq";

        /// <summary>
        /// Inserts one message row that ties a language and its text to an existing ALERT_ID;
        /// insertAlertMessagesDto runs it once per language entry.
        /// </summary>
        static String SQL_INSERT_MCS_ALERT_MESSAGES = @"Insert into " + SCHEMA_TRANS + @".MCS_ALERT_MESSAGE
            (
                MESSAGE_ID,
                ALERT_ID,
                LANGUAGE_PREFERENCE,
                MESSAGES)
            values  
            (
                @MESSAGE_ID,
                @ALERT_ID,
                @LANGUAGE_PREFERENCE,
                @MESSAGES)";

        /// <summary>
        /// Rewrites every column of the row matched by ALERT_ID, including CREATE_TS and
        /// CREATE_USERID. The DTO therefore has to carry the original create values, or they are
        /// replaced with whatever it holds. An id with no matching row changes nothing and raises
        /// no error.
        /// </summary>
        static String SQL_UPDATE_MCS_ALERT = @"Update " + SCHEMA_TRANS + @".MCS_ALERT
            set 
                ALERT_TYPE=@ALERT_TYPE,
                ALERT_LEVEL=@ALERT_LEVEL,
                EMAIL_STATUS=@EMAIL_STATUS,
                TEXT_STATUS=@TEXT_STATUS,
                MOBILE_STATUS=@MOBILE_STATUS,
                CONTENT=@CONTENT,
                ACCOUNT_NBR=@ACCOUNT_NBR,
                PROGRAM_TXN_DATA=@PROGRAM_TXN_DATA,
                APP_TYPE=@APP_TYPE,
                MODULE_ID=@MODULE_ID,
                EMAIL_FAIL_MESSAGE=@EMAIL_FAIL_MESSAGE,
                TEXT_FAIL_MESSAGE=@TEXT_FAIL_MESSAGE,
                MOBILE_FAIL_MESSAGE=@MOBILE_FAIL_MESSAGE,
                CREATE_TS=@CREATE_TS,
                CREATE_USERID=@CREATE_USERID,
                LAST_UPD_TS=@LAST_UPD_TS,
                LAST_UPD_USERID=@LAST_UPD_USERID,
                OFFICE_ID=@OFFICE_ID,
                WORKSTATION_ID=@WORKSTATION_ID,
                EFF_DT=@EFF_DT,
                EXP_DT=@EXP_DT
            WHERE ALERT_ID = @ALERT_ID
                ";

        /// <summary>
        /// Joins each alert to its client row through CAN = ACCOUNT_NBR. It keeps only alerts where
        /// at least one of the email, text or mobile statuses is PEND or ERR. The MAX(UID1)
        /// subquery limits the join to the newest client row per CAN, so an account with three
        /// client rows still yields one row per alert. MOBILE_IND is added so that rsToDto can fill
        /// AccAlert.
        /// </summary>
        static String SQL_SELECT_MCS_ALERT_DTOLIST_BY_DATE = @"Select MA.*, C.MOBILE_IND 
            From 
	            " + BasicDao.SCHEMA_TRANS + @".MCS_ALERT MA, 
	            " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT C
            where 
	            C.CAN = MA.ACCOUNT_NBR
                AND (
                        MA.EMAIL_STATUS in ('PEND','ERR') or 
                        MA.TEXT_STATUS in ('PEND','ERR') or 
                        MA.MOBILE_STATUS in ('PEND','ERR')
                    )
                AND C.UID1 = (SELECT MAX(TC.UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT TC WHERE TC.CAN = C.CAN)";

        /// <summary>
        /// Permit variant: it joins to the permit client table in the OOSCHEMA_TRANS schema and
        /// keeps only PRMT alerts whose STATUS is PEND or ERR. The MAX(ACCOUNT_UID) subquery picks
        /// the newest client row per account. The extra column here is ALERT_F rather than
        /// MOBILE_IND, so rsToDto leaves AccAlert empty for these rows.
        /// </summary>
        static String SQL_SELECT_MCS_ALERT_DTOLIST_BY_DATE_FOR_PERMIT = @"Select MA.*, C.ALERT_F From " + BasicDao.SCHEMA_TRANS + @".MCS_ALERT MA
            INNER JOIN " + BasicDao.OOSCHEMA_TRANS + @".MCS_PERMIT_CLIENT C ON C.ACCOUNT_NBR = MA.ACCOUNT_NBR
                where MA.STATUS in ('PEND','ERR') AND MA.APP_TYPE='PRMT' AND ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM " + BasicDao.OOSCHEMA_TRANS + @".MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=C.ACCOUNT_NBR)";

        /// <summary>
        /// Looks up one alert by its id; GetAlertByAlertId reads only the first row returned.
        /// </summary>
        static String GET_ALERT_BY_ALERTID = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_ALERT WHERE ALERT_ID = @ALERT_ID";
        #endregion
        /// <summary>
        /// Stores the IDao that every method uses for connections and commands, creates a logger
        /// tagged with this type, and marks the instance as initialised.
        /// </summary>
        public AlertDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(AlertDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Use this method to get the new alert id.
        /// </summary>
        /// <returns></returns>
        public int getNewAlertID()
        {
            logger.debug("Entering AlertDaoSql.getNewAlertID()");

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            // Starts at 1, so if the sequence query returns no row the method returns 1 instead of
            // failing.
            int alertID = 1;

            try
            {               
                con = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(con, SQL_AlertID);

                dbCmd.CommandText = SQL_AlertID;
                dr = dbCmd.ExecuteReader();
                // The loop keeps overwriting alertID, so with several rows the last one wins; the
                // sequence select returns a single row.
                while (dr.Read())
                {
                    // Convert.ToInt32 throws on DBNull or on a value outside the int range. Either
                    // case lands in the catch below and leaves as a plain Exception, not a
                    // DaoException.
                    alertID = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  AlertDaoSql.getNewAlertID() - Exception : " + ex.ToString());
                // Wraps the original exception as the inner exception, so its stack trace survives
                // for callers that log it.
                throw new Exception("Exception : AlertDaoSql.getNewAlertID() : " + ex.Message, ex);
            }
            finally
            {
                // Releases in reverse order of acquisition, reader first, then command, then
                // connection, and each step only if that object was created before a failure.
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }

            logger.debug("Exiting AlertDaoSql.getNewAlertID()");
            return alertID;
        }

        /// <summary>
        /// Use this method to insert a record in the AlertDto  table
        /// </summary>
        /// <param name="alertDto"></param>
        public void insertAlertDto(AlertDto alertDto)
        {
            logger.debug("Entering AlertDaoSql.insertAlertDto()");

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            int rowsAffected = 0;
            IDbDataParameter[] retVal = null;

            try
            {                
                con = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_ALERT);

                // Asks for exactly 22 parameter slots, matching the 22 @ names in
                // SQL_INSERT_MCS_ALERT. A slot left unpopulated would reach the command with no
                // name or value.
                retVal = _daoImpl.CreateIDbDataParameter(dbCmd, 22);

                _daoImpl.PopulateIDbDataParameter(retVal[0], "ALERT_TYPE", alertDto.AlertType);
                _daoImpl.PopulateIDbDataParameter(retVal[1], "ALERT_LEVEL", alertDto.AlertLevel);
                // The three status fields and CONTENT are bound through PopulateDBParameterNoCase;
                // the remaining values use PopulateIDbDataParameter.
                _daoImpl.PopulateDBParameterNoCase(retVal[2], "EMAIL_STATUS", alertDto.EmailStatus);
                _daoImpl.PopulateDBParameterNoCase(retVal[3], "TEXT_STATUS", alertDto.TextStatus);
                _daoImpl.PopulateDBParameterNoCase(retVal[4], "MOBILE_STATUS", alertDto.MobileStatus);
                _daoImpl.PopulateDBParameterNoCase(retVal[5], "CONTENT", alertDto.Content);
                _daoImpl.PopulateIDbDataParameter(retVal[6], "ACCOUNT_NBR", alertDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(retVal[7], "PROGRAM_TXN_DATA", alertDto.ProgrameTxnArea);
                _daoImpl.PopulateIDbDataParameter(retVal[8], "APP_TYPE", alertDto.AppType);
                _daoImpl.PopulateIDbDataParameter(retVal[9], "MODULE_ID", alertDto.ModuleId);
                _daoImpl.PopulateIDbDataParameter(retVal[10], "EMAIL_FAIL_MESSAGE", alertDto.EmailFailureMessage);
                _daoImpl.PopulateIDbDataParameter(retVal[11], "TEXT_FAIL_MESSAGE", alertDto.TextFailureMessage);
                _daoImpl.PopulateIDbDataParameter(retVal[12], "MOBILE_FAIL_MESSAGE", alertDto.MobileFailureMessage);
                _daoImpl.PopulateIDbDataParameter(retVal[13], "CREATE_TS", alertDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(retVal[14], "CREATE_USERID", alertDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(retVal[15], "LAST_UPD_TS", alertDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(retVal[16], "LAST_UPD_USERID", alertDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(retVal[17], "OFFICE_ID", alertDto.OfficeId);
                // Slots 20 and 21 are filled before 18 and 19. The statement refers to values by @
                // name rather than by slot, and after the last call every index from 0 to 21 holds
                // exactly one name.
                _daoImpl.PopulateIDbDataParameter(retVal[20], "EFF_DT", alertDto.EFF_DT);
                _daoImpl.PopulateIDbDataParameter(retVal[21], "EXP_DT", alertDto.EXP_DT);

                _daoImpl.PopulateIDbDataParameter(retVal[18], "WORKSTATION_ID", alertDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(retVal[19], "ALERT_ID", alertDto.AlertId);

                // Parameters only take effect once AddRange attaches them to the command; filling
                // the array alone binds nothing.
                _daoImpl.AddRange(dbCmd, retVal);

                // Provider errors from the insert, such as a rejected key or a type mismatch, are
                // DbExceptions and are handled by the first catch.
                rowsAffected = dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbe)
            {
                // This handler has to stay above the general catch, because C# rejects a more
                // specific catch placed after catch (Exception). Both paths rethrow as
                // DaoException, with different prefixes.
                logger.fatal("Exception in AlertDaoSql.insertAlertDto() - Exception @ " + dbe.Message, dbe);
                throw new DaoException("DbException @ AlertDaoSql.insertAlertDto() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                // Non-database failures, such as a null alertDto dereferenced while filling the
                // parameters, end up here and are wrapped the same way.
                logger.fatal("Exception in AlertDaoSql.insertAlertDto() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ AlertDaoSql.insertAlertDto() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }


            logger.debug("Exiting AlertDaoSql.insertAlertDto()");
        }

        /// <summary>
        /// Use this method to get the new message id.
        /// </summary>
        /// <returns></returns>
        public int getNewMSG_ID()
        {
            logger.debug("Entering AlertDaoSql().getNewMSG_ID()");

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            // Starts at 0, which is returned when no row comes back; the DBNull check below also
            // maps to 0.
            int msgID = 0;

            try
            {
                

                con = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(con, GET_MSG_ID_SEQ);

                dr = dbCmd.ExecuteReader();

                // Reads at most one row, unlike getNewAlertID, which loops over all rows.
                if (dr.Read())
                {
                    // A NULL seq value yields 0 rather than an exception; any other value is
                    // converted to int.
                    msgID = dr["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AlertDaoSql().getNewMSG_ID():" + e);
                throw new Exception("Exception in AlertDaoSql().getNewMSG_ID():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }

            logger.debug("Exiting AlertDaoSql().getNewMSG_ID()");
            return msgID;
        }

        public void insertAlertMessagesDto(AlertDto alertDto)
        {
            logger.debug("Entering AlertDaoSql.insertAlertMessagesDto()");

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            int rowsAffected = 0;
            IDbDataParameter[] retVal = null;

            try
            {
                // The message id is drawn once, over a separate connection opened and closed
                // inside getNewMSG_ID, before this method opens its own. Every language row
                // written in this call shares that MESSAGE_ID. For example, entries for two
                // languages produce two rows with the same MESSAGE_ID and ALERT_ID that differ
                // only in LANGUAGE_PREFERENCE.
                int MSG_ID = getNewMSG_ID();
                
                // One connection serves every row in the loop. No transaction is opened here, so
                // rows inserted before a failure stay in the table.
                con = _daoImpl.getDatabaseConnection();

                // An empty ContentMultiLang inserts nothing, although a sequence value has already
                // been used. A null list throws NullReferenceException, which the general catch
                // wraps as DaoException.
                foreach (MAlertMessageDto alertMessageDto in alertDto.ContentMultiLang)
                {
                    // Each row gets a fresh command with four fresh parameters, so values from the
                    // previous language cannot carry over.
                    dbCmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_ALERT_MESSAGES);
                    retVal = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
                    _daoImpl.PopulateIDbDataParameter(retVal[0], "MESSAGE_ID", MSG_ID);
                    _daoImpl.PopulateIDbDataParameter(retVal[1], "ALERT_ID", alertDto.AlertId);
                    _daoImpl.PopulateIDbDataParameter(retVal[2], "LANGUAGE_PREFERENCE", alertMessageDto.LANGUAGE_PREFERENCE);
                    _daoImpl.PopulateDBParameterNoCase(retVal[3], "MESSAGES", alertMessageDto.MESSAGE);                    

                    _daoImpl.AddRange(dbCmd, retVal);

                    rowsAffected = dbCmd.ExecuteNonQuery();
                    // The command is disposed and nulled after each successful row so the finally
                    // block does not dispose it twice. If ExecuteNonQuery throws, the command is
                    // still set and finally releases it.
                    dbCmd.Dispose();
                    dbCmd = null;
                }
            }
            catch (System.Data.Common.DbException dbe)
            {
                logger.fatal("Exception in AlertDaoSql.insertAlertMessagesDto() - Exception @ " + dbe.Message, dbe);
                throw new DaoException("DbException @ AlertDaoSql.insertAlertMessagesDto() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AlertDaoSql.insertAlertMessagesDto() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ AlertDaoSql.insertAlertMessagesDto() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }


            logger.debug("Exiting AlertDaoSql.insertAlertMessagesDto()");
        }

        public void updateAlertDto(AlertDto alertDto)
        {
            logger.debug("Entering AlertDaoSql.updateAlertDto()");

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            int rowsAffected = 0;
            IDbDataParameter[] retVal = null;

            try
            {
                
                con = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_ALERT);

                retVal = _daoImpl.CreateIDbDataParameter(dbCmd, 22);

                // ALERT_ID serves only the WHERE clause. The remaining 21 slots map one to one
                // onto the SET list, for 22 in total.
                _daoImpl.PopulateIDbDataParameter(retVal[0], "ALERT_ID", alertDto.AlertId);
                _daoImpl.PopulateIDbDataParameter(retVal[1], "ALERT_TYPE", alertDto.AlertType);
                _daoImpl.PopulateIDbDataParameter(retVal[2], "ALERT_LEVEL", alertDto.AlertLevel);
                _daoImpl.PopulateIDbDataParameter(retVal[3], "EMAIL_STATUS", alertDto.EmailStatus);
                _daoImpl.PopulateIDbDataParameter(retVal[4], "TEXT_STATUS", alertDto.TextStatus);
                _daoImpl.PopulateIDbDataParameter(retVal[5], "MOBILE_STATUS", alertDto.MobileStatus);
                // Here CONTENT and the three failure messages go through PopulateDBParameterNoCase
                // and the statuses use the plain populator, which differs from the insert's choice
                // of fields.
                _daoImpl.PopulateDBParameterNoCase(retVal[6], "CONTENT", alertDto.Content);
                _daoImpl.PopulateIDbDataParameter(retVal[7], "ACCOUNT_NBR", alertDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(retVal[8], "PROGRAM_TXN_DATA", alertDto.ProgrameTxnArea);
                _daoImpl.PopulateIDbDataParameter(retVal[9], "APP_TYPE", alertDto.AppType);
                _daoImpl.PopulateIDbDataParameter(retVal[10], "MODULE_ID", alertDto.ModuleId);
                _daoImpl.PopulateDBParameterNoCase(retVal[11], "EMAIL_FAIL_MESSAGE", alertDto.EmailFailureMessage);
                _daoImpl.PopulateDBParameterNoCase(retVal[12], "TEXT_FAIL_MESSAGE", alertDto.TextFailureMessage);
                _daoImpl.PopulateDBParameterNoCase(retVal[13], "MOBILE_FAIL_MESSAGE", alertDto.MobileFailureMessage);
                // The create stamp and user are written back from the DTO, so a DTO built from
                // scratch rather than from rsToDto replaces them.
                _daoImpl.PopulateIDbDataParameter(retVal[14], "CREATE_TS", alertDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(retVal[15], "CREATE_USERID", alertDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(retVal[16], "LAST_UPD_TS", alertDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(retVal[17], "LAST_UPD_USERID", alertDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(retVal[18], "OFFICE_ID", alertDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(retVal[19], "EFF_DT", alertDto.EFF_DT);
                _daoImpl.PopulateIDbDataParameter(retVal[20], "EXP_DT", alertDto.EXP_DT);
                _daoImpl.PopulateIDbDataParameter(retVal[21], "WORKSTATION_ID", alertDto.WorkstationId);

                _daoImpl.AddRange(dbCmd, retVal);

                // Returns 0 affected rows when no alert has that id; the count is not inspected,
                // so the method returns normally in that case.
                rowsAffected = dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbe)
            {
                logger.fatal("Exception in AlertDaoSql.updateAlertDto() - Exception @ " + dbe.Message, dbe);
                throw new DaoException("DbException @ AlertDaoSql.updateAlertDto() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AlertDaoSql.updateAlertDto() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ AlertDaoSql.updateAlertDto() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }


            logger.debug("Exiting AlertDaoSql.updateAlertDto()");
        }

        /// <summary>
        /// Returns every alert that still has a pending or failed channel, limited to accounts that
        /// have a client row. Each alert is mapped through rsToDto, and the result is an empty
        /// list, never null, when nothing matches.
        /// </summary>
        public List<AlertDto> getAlertDtoListByDate(DateTime date)
        {
            logger.debug("Entering AlertDaoSql.getAlertDtoListByDate()");

            List<AlertDto> alertDtolist = new List<AlertDto>();

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {                
                con = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(con, SQL_SELECT_MCS_ALERT_DTOLIST_BY_DATE);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    // rsToDto finds MOBILE_IND in this result set and copies it into AccAlert.
                    alertDtolist.Add(rsToDto(dr));
                }
            }
            catch (System.Data.Common.DbException dbe)
            {
                logger.fatal("Exception in AlertDaoSql.getAlertDtoListByDate() - Exception @ " + dbe.Message, dbe);
                throw new DaoException("DbException @ AlertDaoSql.getAlertDtoListByDate() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AlertDaoSql.getAlertDtoListByDate() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ AlertDaoSql.getAlertDtoListByDate() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }

            logger.debug("exiting AlertDaoSql.getAlertDtoListByDate()");
            return alertDtolist;
        }

        /// <summary>
        /// Same flow as getAlertDtoListByDate but for permit alerts. With a single catch, database
        /// errors here get the generic Exception prefix rather than the DbException one.
        /// </summary>
        public List<AlertDto> getAlertDtoListByDateForPermit(DateTime date)
        {
            logger.debug("Entering AlertDaoSql.getAlertDtoListByDateForPermit()");

            List<AlertDto> alertDtolist = new List<AlertDto>();

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {                
                con = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(con, SQL_SELECT_MCS_ALERT_DTOLIST_BY_DATE_FOR_PERMIT);



                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    // The permit query has no MOBILE_IND column, so every DTO returned here has
                    // AccAlert set to string.Empty.
                    alertDtolist.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AlertDaoSql.getAlertDtoListByDateForPermit() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ AlertDaoSql.getAlertDtoListByDateForPermit() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }

            logger.debug("exiting AlertDaoSql.getAlertDtoListByDateForPermit()");
            return alertDtolist;
        }

        /// <summary>
        /// Use this method to get the AlertDto of the given Alert ID
        /// </summary>
        /// <parameter name="alertId"></parameter>
        /// <returns></returns>
        public AlertDto GetAlertByAlertId(String alertId)
        {
            logger.debug("Entering AlertDaoSql.GetAlertByAlertId()");
            // Starts as an empty DTO, so an id with no matching row returns an AlertDto with
            // default field values rather than null.
            AlertDto alertDto = new AlertDto();

            IDbConnection con = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {                
                con = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(con, GET_ALERT_BY_ALERTID);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

                // alertId is bound as given; a null or non-numeric id reaches the database as-is,
                // and any resulting error is wrapped as DaoException.
                _daoImpl.PopulateIDbDataParameter(param[0], "ALERT_ID", alertId);
                _daoImpl.AddRange(dbCmd, param);

                dr = dbCmd.ExecuteReader();

                // Only the first row is mapped; ALERT_ID is matched by equality, so at most one
                // row is expected.
                if (dr.Read())
                {
                    alertDto = rsToDto(dr);
                }
            }
            catch (System.Data.Common.DbException dbe)
            {
                logger.fatal("Exception in AlertDaoSql.GetAlertByAlertId() - Exception @ " + dbe.Message, dbe);
                throw new DaoException("DbException @ AlertDaoSql.GetAlertByAlertId() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AlertDaoSql.GetAlertByAlertId() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ AlertDaoSql.GetAlertByAlertId() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }                
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }

            logger.debug("Exiting from AlertDaoSql.GetAlertByAlertId()");
            return alertDto;
        }

        /// <summary>
        /// Builds a filtered, sorted announcement query, optionally counts its rows, and fills a
        /// DataSet with one page of results. The helpers givePagedCount and givePaged receive the
        /// finished SQL text and parameters and produce the count and page commands. totalCount is
        /// passed by ref so that a freshly computed count is handed back to the caller.
        /// </summary>
        public DataSet getDsForAnnouncementSearch(DateTime effectiveDate, DateTime expirationDate, string description, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {

            logger.debug("Entering in AlertDaoSql.getDsForAnnouncementSearch()");
            IDbConnection con = null;
            IDbCommand command = null;
            // Any direction other than Ascending yields DESC.
            string sortByDirection = sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC";

            // The base text already ends in a WHERE condition on ALERT_TYPE, so the optional
            // filters built below are appended after it by ConcateSqlQueryUtil.
            string query = @"SELECT ALERT_ID,
                                        CONTENT,EFF_DT,EXP_DT,ALERT_LEVEL,PROGRAM_TXN_DATA 
                                 FROM   " + SCHEMA_TRANS + ".MCS_ALERT WHERE ALERT_TYPE = 'ANNOUNCEMENT'";
            IDbDataAdapter wfListResultAdapter = null;
            DataSet wfListResultSet = new DataSet();
            try
            {
               

                wfListResultAdapter = _daoImpl.CreateIDbDataAdapter();
                string whereClause = " ";
                int paramCount = 0;


                // DateTime.MinValue is the "no filter" marker for both dates; any other value adds
                // a bound condition and one parameter slot.
                if (effectiveDate != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " EFF_DT >= @EFF_DT ");
                    paramCount++;
                }

                if (expirationDate != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " EXP_DT <= @EXP_DT ");
                    paramCount++;
                }

                // A null, empty or blank description adds no LIKE filter.
                if (StringUtil.isNotBlank(description))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " CONTENT LIKE @CONTENT");
                    paramCount++;
                }

                // The sort column is spliced into the SQL text, not bound, so only names made of
                // letters, digits, underscores and dots are allowed. Anything else, such as
                // "EFF_DT DESC" with its space, falls back to ALERT_ID.
                if (!isValidSortExpression(sortExpression))
                {
                    sortExpression = "ALERT_ID";
                }
                // The ORDER BY becomes part of queryString. That same text goes to givePagedCount
                // and givePaged, which also receive sortExpression and the direction separately.
                whereClause += " ORDER BY  " + sortExpression + " " + sortByDirection;

                string queryString = query + whereClause;
                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, queryString);
                // paramCount equals the number of filters added above. Setting both dates and a
                // description gives 3 slots, while no filters give an array of length 0.
                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(command, paramCount);
                int filterParamIndex = 0;

                // These checks must repeat the three conditions above in the same order. With only
                // an effective date and a description, slot 0 gets EFF_DT and slot 1 gets CONTENT,
                // and filterParamIndex ends at 2, equal to paramCount.
                if (effectiveDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[filterParamIndex++], "EFF_DT", effectiveDate);
                }

                if (expirationDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[filterParamIndex++], "EXP_DT", expirationDate);
                }

                if (StringUtil.isNotBlank(description))
                {
                    // The description passes through getNameSearchWildCard before it is bound to
                    // the LIKE comparison.
                    _daoImpl.PopulateIDbDataParameter(idbParams[filterParamIndex++], "CONTENT", _daoImpl.getNameSearchWildCard(description));
                }

                // A totalCount of -1 asks for a fresh count of the filtered rows. Any other value
                // is kept unchanged and passed to givePaged as the known total.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(con, idbParams, queryString);
                }

                IDbDataParameter[] iDDParams = idbParams;
                // givePaged builds the select command for the requested page from currentindex and
                // count. Fill then runs it and loads the rows into the DataSet.
                wfListResultAdapter.SelectCommand = _daoImpl.givePaged(con, iDDParams, queryString, currentindex, count, sortExpression, sortByDirection, totalCount);
                wfListResultAdapter.Fill(wfListResultSet);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception occured in AlertDaoSql.getDsForAnnouncementSearch() @ " + e.Message, e);
                throw new Exception("Exception @ AlertDaoSql.getDsForAnnouncementSearch() @ " + e.Message, e);
            }
            finally
            {
                if (con != null) { con.Close(); }
                try
                {                  

                }
                catch (Exception e)
                {
                    this.logger.fatal("Exception occured in AlertDaoSql.getDsForAnnouncementSearch()  @ " + e.Message, e);
                }
            }
            this.logger.debug("Ending in AlertDaoSql.getDsForAnnouncementSearch() ");
            return wfListResultSet;
        
        }

        /// <summary>
        /// Accepts a sort expression only when it is non-empty and every character is a letter, a
        /// digit, '_' or '.'. For example, "ALERT_ID" and "MA.EFF_DT" pass, while null, "" and
        /// "EFF_DT DESC" fail. char.IsLetterOrDigit also accepts non-ASCII letters.
        /// </summary>
        private static bool isValidSortExpression(String sortExpression)
        {
            if (String.IsNullOrEmpty(sortExpression))
            {
                return false;
            }
            foreach (char c in sortExpression)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Scans the reader's columns for a name equal to columnName, ignoring case, and stops at
        /// the first match. rsToDto uses it to read optional columns that only some queries return.
        /// </summary>
        private bool isColumnExist(IDataReader dr, String columnName)
        {
            bool isColumn = false;
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (StringUtil.equalsIgnoreCase(dr.GetName(i), columnName))
                {
                    isColumn = true;
                    break;
                }
            }
            return isColumn;
        }


        /// <summary>
        /// Use this method to convert the record to AlertDto
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private AlertDto rsToDto(IDataReader dr)
        {
            // A null reader yields a null DTO; callers in this class always pass a reader that has
            // just returned true from Read.
            AlertDto alertDto = null;

            if (dr != null)
            {
                alertDto = new AlertDto();
                // Each of these reads names a column of MCS_ALERT, which the SELECT MA.* and
                // SELECT * queries supply. A query lacking any of them cannot be mapped here.
                alertDto.AlertId = _daoImpl.getIntValue(dr, "ALERT_ID");
                alertDto.AlertType = _daoImpl.getStringValue(dr, "ALERT_TYPE");
                alertDto.AlertLevel = _daoImpl.getStringValue(dr, "ALERT_LEVEL");
                alertDto.EmailStatus = _daoImpl.getStringValue(dr, "EMAIL_STATUS");
                alertDto.TextStatus = _daoImpl.getStringValue(dr, "TEXT_STATUS");
                alertDto.MobileStatus = _daoImpl.getStringValue(dr, "MOBILE_STATUS");

                alertDto.Content = _daoImpl.getStringValue(dr, "CONTENT");
                alertDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                alertDto.ProgrameTxnArea = _daoImpl.getStringValue(dr, "PROGRAM_TXN_DATA");
                alertDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                alertDto.ModuleId = _daoImpl.getStringValue(dr, "MODULE_ID");
                alertDto.EmailFailureMessage = _daoImpl.getStringValue(dr, "EMAIL_FAIL_MESSAGE");
                alertDto.TextFailureMessage = _daoImpl.getStringValue(dr, "TEXT_FAIL_MESSAGE");
                alertDto.MobileFailureMessage = _daoImpl.getStringValue(dr, "MOBILE_FAIL_MESSAGE");
                // MOBILE_IND is present only in the non-permit list query. For the permit and
                // single-id queries AccAlert becomes string.Empty instead of failing on a missing
                // column.
                alertDto.AccAlert = isColumnExist(dr, "MOBILE_IND") ? _daoImpl.getStringValue(dr, "MOBILE_IND") : string.Empty;
                alertDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                alertDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                alertDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                alertDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                alertDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                alertDto.EFF_DT = _daoImpl.getDateTimeValue(dr, "EFF_DT");
                alertDto.EXP_DT = _daoImpl.getDateTimeValue(dr, "EXP_DT");               
                alertDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            return alertDto;
        }
        /// <summary>
        /// Returns the announcements that are active now and visible to one role. The internal or
        /// external flag picks which extra level is shown alongside level A.
        /// </summary>
        public DataSet getAnnouncementsForDisplay(int roleID, bool isInternalUser)
        {
            logger.debug("Entering in DashboardDaoSql.getAnnouncementsForDisplay()");
            IDbConnection con = null;
            IDbCommand command = null;
            // PROGRAM_TXN_DATA holds role values separated by '#'. Each '#' is turned into an XML
            // element boundary, and CROSS APPLY nodes() yields one trimmed value per element. An
            // alert with "1#5" thus becomes two rows, with PROGRAM_TXN_DATA 1 and 5. Because the
            // ALERT_LEVEL tests match every split row, an alert at level A with two roles appears
            // twice in the result. Only alerts whose window holds the current time (EFF_DT <= now
            // < EXP_DT) are considered.
            string Query = @"SELECT * from (
                                    SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,
                                    LTRIM(RTRIM(m.n.value('.[1]','varchar(8000)'))) AS PROGRAM_TXN_DATA
                                    FROM
                                    (
                                       SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,CAST('<XMLRoot><RowData>' + REPLACE(PROGRAM_TXN_DATA,'#','</RowData><RowData>') + '</RowData></XMLRoot>' AS XML) AS x
                                       FROM " + SCHEMA_TRANS + @".MCS_ALERT  where ALERT_TYPE='ANNOUNCEMENT' AND EFF_DT <= CURRENT_TIMESTAMP and EXP_DT> CURRENT_TIMESTAMP 
                                    )t
                                    CROSS APPLY x.nodes('/XMLRoot/RowData')m(n) )t
                                 WHERE  t.PROGRAM_TXN_DATA=@ROLE_ID
                                 OR 
                                 t.ALERT_LEVEL ='A' {0} 
                                 ORDER BY t.ALERT_ID ASC";

            IDbDataAdapter dashBoardResultAdapter = null;
            DataSet dashBoardResultSet = new DataSet();
            try
            {
                dashBoardResultAdapter = _daoImpl.CreateIDbDataAdapter();
                if (isInternalUser)
                {
                    Query = string.Format(Query, " OR  t.ALERT_LEVEL = 'I' ");
                }
                else
                {
                    Query = string.Format(Query, " OR  t.ALERT_LEVEL = 'E' ");
                }

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, Query);

                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(command, 1);

                // roleID is bound to @ROLE_ID and compared with each trimmed split value from
                // PROGRAM_TXN_DATA.
                _daoImpl.PopulateIDbDataParameter(idbParams[0], "ROLE_ID", roleID);

                _daoImpl.AddRange(command, idbParams);

                // The adapter runs the prepared command when Fill is called, and its result lands
                // in the first table of the DataSet.
                dashBoardResultAdapter.SelectCommand = command;
                dashBoardResultAdapter.Fill(dashBoardResultSet);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception occured in DashboardDaoSql.getAnnouncementsForDisplay() @ " + e.Message, e);
                throw new Exception("Exception @ DashboardDaoSql.getAnnouncementsForDisplay() @ " + e.Message, e);
            }
            finally
            {
                if (con != null) { con.Close(); }
                if (command != null) { command.Dispose(); }
                try
                {
                }
                catch (Exception e)
                {
                    this.logger.fatal("Exception occured in DashboardDaoSql.getAnnouncementsForDisplay()  @ " + e.Message, e);
                }
            }
            this.logger.debug("Ending in DashboardDaoSql.getAnnouncementsForDisplay() ");
            return dashBoardResultSet;
        }

        /// <summary>
        /// Returns the currently active announcements at levels L and A for the login screen. It
        /// takes no parameters, so the role list in PROGRAM_TXN_DATA only splits rows and does not
        /// filter them.
        /// </summary>
        public DataSet getAnnouncementsForLogin()
        {
            logger.debug("Entering in AlertDaoSql.getAnnouncementsForLogin()");
            IDbConnection con = null;
            IDbCommand command = null;
            // Same split of PROGRAM_TXN_DATA as getAnnouncementsForDisplay, so an alert listing n
            // roles appears n times, each row carrying one role value.
            string Query = @"SELECT * from (
                                    SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,
                                    LTRIM(RTRIM(m.n.value('.[1]','varchar(8000)'))) AS PROGRAM_TXN_DATA
                                    FROM
                                    (
                                       SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,CAST('<XMLRoot><RowData>' + REPLACE(PROGRAM_TXN_DATA,'#','</RowData><RowData>') + '</RowData></XMLRoot>' AS XML) AS x
                                       FROM "+ SCHEMA_TRANS + @".MCS_ALERT  where ALERT_TYPE='ANNOUNCEMENT' AND EFF_DT <= CURRENT_TIMESTAMP and EXP_DT> CURRENT_TIMESTAMP 
                                    )t
                                    CROSS APPLY x.nodes('/XMLRoot/RowData')m(n) )t
                                 WHERE 
                                 t.ALERT_LEVEL in ('L','A' ) 
                                 ORDER BY t.ALERT_ID ASC";

            IDbDataAdapter dashBoardResultAdapter = null;
            DataSet dashBoardResultSet = new DataSet();
            try
            {
                dashBoardResultAdapter = _daoImpl.CreateIDbDataAdapter();

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, Query);


                // The command has no parameters; the adapter opens the query as given and fills
                // the DataSet.
                dashBoardResultAdapter.SelectCommand = command;
                dashBoardResultAdapter.Fill(dashBoardResultSet);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception occured in AlertDaoSql.getAnnouncementsForLogin() @ " + e.Message, e);
                throw new Exception("Exception @ AlertDaoSql.getAnnouncementsForLogin() @ " + e.Message, e);
            }
            finally
            {
                if (con != null) { con.Close(); }
                if (command != null) { command.Dispose(); }
                try
                {
                }
                catch (Exception e)
                {
                    this.logger.fatal("Exception occured in AlertDaoSql.getAnnouncementsForLogin()  @ " + e.Message, e);
                }
            }
            this.logger.debug("Ending in AlertDaoSql.getAnnouncementsForLogin() ");
            return dashBoardResultSet;
        }

        /// <summary>
        /// Returns the currently active announcements at levels A and E. As in
        /// getAnnouncementsForLogin, no role filter is applied.
        /// </summary>
        public DataSet getAnnouncementsOnlineUser()
        {
            logger.debug("Entering in AlertDaoSql.getAnnouncementsOnlineUser()");
            IDbConnection con = null;
            IDbCommand command = null;
            // Uses the same splitting query as the other two announcement reads but keeps levels A
            // and E. One row comes back per role value in PROGRAM_TXN_DATA, ordered by ALERT_ID.
            string Query = @"SELECT * from (
                                    SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,
                                    LTRIM(RTRIM(m.n.value('.[1]','varchar(8000)'))) AS PROGRAM_TXN_DATA
                                    FROM
                                    (
                                       SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,CAST('<XMLRoot><RowData>' + REPLACE(PROGRAM_TXN_DATA,'#','</RowData><RowData>') + '</RowData></XMLRoot>' AS XML) AS x
                                       FROM "+ SCHEMA_TRANS + @".MCS_ALERT  where ALERT_TYPE='ANNOUNCEMENT' AND EFF_DT <= CURRENT_TIMESTAMP and EXP_DT> CURRENT_TIMESTAMP 
                                    )t
                                    CROSS APPLY x.nodes('/XMLRoot/RowData')m(n) )t
                                 WHERE t.ALERT_LEVEL ='A' OR t.ALERT_LEVEL = 'E' ORDER BY t.ALERT_ID ASC";

            IDbDataAdapter dashBoardResultAdapter = null;
            DataSet dashBoardResultSet = new DataSet();
            try
            {
                dashBoardResultAdapter = _daoImpl.CreateIDbDataAdapter();

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, Query);


                // Fill runs the unparameterised query; any failure is logged and rethrown as a
                // plain Exception with the original as inner exception.
                dashBoardResultAdapter.SelectCommand = command;
                dashBoardResultAdapter.Fill(dashBoardResultSet);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception occured in AlertDaoSql.getAnnouncementsOnlineUser() @ " + e.Message, e);
                throw new Exception("Exception @ AlertDaoSql.getAnnouncementsOnlineUser() @ " + e.Message, e);
            }
            finally
            {
                if (con != null) { con.Close(); }
                if (command != null) { command.Dispose(); }
                try
                {
                }
                catch (Exception e)
                {
                    this.logger.fatal("Exception occured in AlertDaoSql.getAnnouncementsOnlineUser()  @ " + e.Message, e);
                }
            }
            this.logger.debug("Ending in AlertDaoSql.getAnnouncementsOnlineUser() ");
            return dashBoardResultSet;
        }
    }
}

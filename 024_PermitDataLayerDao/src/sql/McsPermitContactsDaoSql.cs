/*
 * Provides SQL-backed create, read, update and delete access to rows of coo.MCS_PERMIT_CONTACTS,
 * plus a call that fetches a new contact id from a stored procedure. Each public method opens its
 * own connection through the inherited getDatabaseConnection, builds a command from one of the
 * static SQL strings, fills named parameters from key arguments or from a McsPermitContactsDto,
 * runs it, and releases the command and connection in a finally block. The read methods turn every
 * result row into a dto through rsToDto, so all queries share one column mapping. Database errors
 * are logged together with the input values and rethrown wrapped in DaoException. Apart from the
 * static logger and SQL text, calls share no state and need no particular order.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    ///  Implement the actual data access behaviors for the McsPermitContactsDaoSql class.
    ///  This shouldn't be instantiated directly, instead use the AbstractDaoFactory and
    ///  the methods of McsPermitContactsDaoSql's superinterface McsPermitContactsDao.
    /// </summary>
    public class McsPermitContactsDaoSql : BasicDaoSql, McsPermitContactsDao
    {
        // logger for this class
        static private AppLogger logger = new AppLogger(typeof(McsPermitContactsDaoSql));

        // Define your SQL statements here
        static string SQL_INSERT_MCS_PERMIT_CONTACTS = @"Insert into coo.MCS_PERMIT_CONTACTS
            (ACCOUNT_NBR,
             BUS_PHONE,
             BUS_PHONE_EXT,
             CELL_PHONE,
             CONTACT_NAME,
             CONTACT_TYPE_IND,
             CONTACT_UID,
             EMAIL_ID,
             FAX,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             ACCOUNT_UID)
            values
            (@ACCOUNT_NBR,
             @BUS_PHONE,
             @BUS_PHONE_EXT,
             @CELL_PHONE,
             @CONTACT_NAME,
             @CONTACT_TYPE_IND,
             @CONTACT_UID,
             @EMAIL_ID,
             @FAX,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @ACCOUNT_UID)";

        /// <summary>
        /// Looks up one row by the pair ACCOUNT_NBR and CONTACT_UID, the same pair that the update
        /// and delete statements use as the row key; Select * means rsToDto depends on the table
        /// still having every column it reads.
        /// </summary>
        static string SQL_GET_MCS_PERMIT_CONTACTS = @"Select * from coo.MCS_PERMIT_CONTACTS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and CONTACT_UID = @CONTACT_UID";

        /// <summary>
        /// Every non-key column is written from the dto, so the caller must supply the full row and
        /// not just the changed fields; ACCOUNT_UID is among the columns set, while ACCOUNT_NBR and
        /// CONTACT_UID only pick the row.
        /// </summary>
        static string SQL_UPDATE_MCS_PERMIT_CONTACTS = @"Update coo.MCS_PERMIT_CONTACTS
            set BUS_PHONE = @BUS_PHONE,
                BUS_PHONE_EXT = @BUS_PHONE_EXT,
                CELL_PHONE = @CELL_PHONE,
                CONTACT_NAME = @CONTACT_NAME,
                CONTACT_TYPE_IND = @CONTACT_TYPE_IND,
                EMAIL_ID = @EMAIL_ID,
                FAX = @FAX,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                ACCOUNT_UID = @ACCOUNT_UID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and CONTACT_UID = @CONTACT_UID";

        /// <summary>
        /// Deletes by the same two-column key used for the single-row lookup and the update.
        /// </summary>
        static string SQL_DELETE_MCS_PERMIT_CONTACTS = @"Delete from coo.MCS_PERMIT_CONTACTS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and CONTACT_UID = @CONTACT_UID";

        /// <summary>
        /// Filters by ACCOUNT_UID within one ACCOUNT_NBR and can match many rows, which is why its
        /// method returns a list.
        /// </summary>
        static string SQL_GET_MCS_PERMIT_CONTACTS_BY_ACCOUNT_UID = @"Select * from coo.MCS_PERMIT_CONTACTS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ACCOUNT_UID = @ACCOUNT_UID";

        /// <summary>
        /// Filters only by CONTACT_UID, without the account number, so it can match rows under
        /// several accounts.
        /// </summary>
        static string SQL_GET_MCS_PERMIT_CONTACTS_BY_CONTACT_UID = @"Select * from coo.MCS_PERMIT_CONTACTS
            where CONTACT_UID = @CONTACT_UID";

        /// <summary>
        /// Name of a stored procedure rather than a SQL statement; getContactUidSeqId runs it with
        /// CommandType.StoredProcedure and reads one scalar result.
        /// </summary>
        static string CONTACT_UID_SEQUENCE = "coo.MCS_PERMIT_CONTACTS_CONTACT_UID_SEQUENCE";

        /// <summary>
        ///  Inserts the McsPermitContacts into the persistent store.
        ///  It inserts whatever values are set in the object.
        /// </summary>
        /// <param name="mcsPermitContactsDto">McsPermitContactsDto - the McsPermitContactsDto object to be inserted</param>
        public void insertMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto)
        {
            logger.debug("Entering McsPermitContactsDaoSql.insertMcsPermitContactsDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                // Each call gets its own connection, which is closed in the finally block whether
                // the insert succeeds or throws.
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_CONTACTS);
                // The array is sized to exactly the thirteen placeholders in the insert text;
                // adding a column means changing this count, the SQL and the PopulateDBParameter
                // calls together, or the index runs past the end of the array.
                DbParameter[] paras = CreateDBParameter(cmd, 13);
                int i = 0;
                // Each value is given the name of its @ placeholder; the contact id is written as
                // the dto holds it and is not generated here, and getContactUidSeqId is the method
                // in this class that produces a new one.
                PopulateDBParameter(paras[i++], "ACCOUNT_NBR", mcsPermitContactsDto.AccountNbr);
                PopulateDBParameter(paras[i++], "BUS_PHONE", mcsPermitContactsDto.BusPhone);
                PopulateDBParameter(paras[i++], "BUS_PHONE_EXT", mcsPermitContactsDto.BusPhoneExt);
                PopulateDBParameter(paras[i++], "CELL_PHONE", mcsPermitContactsDto.CellPhone);
                PopulateDBParameter(paras[i++], "CONTACT_NAME", mcsPermitContactsDto.ContactName);
                PopulateDBParameter(paras[i++], "CONTACT_TYPE_IND", mcsPermitContactsDto.ContactTypeInd);
                PopulateDBParameter(paras[i++], "CONTACT_UID", mcsPermitContactsDto.ContactUid);
                PopulateDBParameter(paras[i++], "EMAIL_ID", mcsPermitContactsDto.EmailId);
                PopulateDBParameter(paras[i++], "FAX", mcsPermitContactsDto.Fax);
                PopulateDBParameter(paras[i++], "LAST_UPD_TS", mcsPermitContactsDto.LastUpdTs);
                PopulateDBParameter(paras[i++], "LAST_UPD_USERID", mcsPermitContactsDto.LastUpdUserid);
                PopulateDBParameter(paras[i++], "OFFICE_ID", mcsPermitContactsDto.OfficeId);
                PopulateDBParameter(paras[i++], "ACCOUNT_UID", mcsPermitContactsDto.AccountUid);
                cmd.Parameters.AddRange(paras);
                // The affected row count is discarded, so success is judged only by the absence of
                // an exception; a duplicate key or constraint violation arrives as a DbException.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only DbException is caught; any other exception, such as a
                // NullReferenceException from reading the properties of a null dto, passes out
                // unwrapped and unlogged. The dto is passed to StringUtil.InvokeMethods and the
                // result is placed in the log so the failing values can be seen.
                logger.fatal("Exception in McsPermitContactsDaoSql.insertMcsPermitContactsDto()" +
                             "-Data[" + StringUtil.InvokeMethods(mcsPermitContactsDto) + "]:" +
                             ex.Message);
                // The original DbException is kept as the inner exception, so callers need handle
                // only DaoException yet can still reach the provider's error.
                throw new DaoException("Exception in McsPermitContactsDaoSql.insertMcsPermitContactsDto():" +
                                       ex.Message, ex);
            }
            finally
            {
                // The null checks cover a failure inside getDatabaseConnection or CreateDBCommand,
                // when one or both variables were never assigned.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitContactsDaoSql.insertMcsPermitContactsDto()");
        } //end of the insertMcsPermitContactsDto method

        /// <summary>
        ///  Get's the McsPermitContacts matching the argument McsPermitContacts's primary key.
        /// </summary>
        /// <param name="accountNbr">int - the key field</param>
        /// <param name="contactUid">int - the key field</param>
        /// <returns>McsPermitContactsDto - the McsPermitContactsDto object to be returned if found</returns>
        public McsPermitContactsDto getMcsPermitContactsDto(int accountNbr, int contactUid)
        {
            logger.debug("Entering McsPermitContactsDaoSql.getMcsPermitContactsDto()");
            // The dictionary serves only to put the key arguments into the failure log; it plays
            // no part in the query itself.
            var paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("contactUid", contactUid);
            McsPermitContactsDto dto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_CONTACTS);
                // Two parameters, one for each placeholder in the WHERE clause.
                DbParameter[] dbp = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(dbp[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbp[i++], "CONTACT_UID", contactUid);
                cmd.Parameters.AddRange(dbp);
                reader = cmd.ExecuteReader();
                // A single Read takes at most one row; when nothing matches, dto stays null and
                // null is returned rather than an exception.
                if (reader.Read())
                {
                    dto = rsToDto(reader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitContactsDaoSql.getMcsPermitContactsDto()" +
                             "-Data[" + StringUtil.GiveStringOfParas(paras) + "]:" +
                             ex.Message);
                throw new DaoException("Exception in McsPermitContactsDaoSql.getMcsPermitContactsDto():" +
                                       ex.Message, ex);
            }
            finally
            {
                // Cleanup runs whether or not the query threw, and each object is checked because
                // the try block may stop before it is created.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitContactsDaoSql.getMcsPermitContactsDto()");
            // A null result means no row exists for this account number and contact id pair.
            return dto;
        } //end of the getMcsPermitContactsDto stub method

        /// <summary>
        ///  Get's the McsPermitContacts matching the argument McsPermitContacts's foreign key.
        /// </summary>
        /// <param name="accountNbr">int - the key field</param>
        /// <param name="accountUid">int - part of the foreign key</param>
        /// <returns>List of McsPermitContactsDto - the found records</returns>
        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid)
        {
            logger.debug("Entering McsPermitContactsDaoSql.getMcsPermitContactsDtoByAccountUid()");
            var paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("accountUid", accountUid);
            // The list is created before the query runs, so a call with no matching rows returns
            // an empty list, never null.
            var list = new List<McsPermitContactsDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_CONTACTS_BY_ACCOUNT_UID);
                DbParameter[] dbp = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(dbp[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbp[i++], "ACCOUNT_UID", accountUid);
                cmd.Parameters.AddRange(dbp);
                reader = cmd.ExecuteReader();
                // Every matching row is mapped, in whatever order the database returns them, since
                // the SQL has no ORDER BY.
                while (reader.Read())
                {
                    list.Add(rsToDto(reader));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitContactsDaoSql.getMcsPermitContactsDtoByAccountUid()" +
                             "-Data[" + StringUtil.GiveStringOfParas(paras) + "]:" +
                             ex.Message);
                throw new DaoException("Exception in McsPermitContactsDaoSql.getMcsPermitContactsDtoByAccountUid():" +
                                       ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitContactsDaoSql.getMcsPermitContactsDtoByAccountUid()");
            // Returned even when empty, so callers test Count rather than null.
            return list;
        } // end of the getMcsPermitContactsDtoByAccountUid stub method

        /// <summary>
        ///  Get's the McsPermitContacts matching the argument contact uid.
        /// </summary>
        /// <param name="contactUid">int - the key field</param>
        /// <returns>McsPermitContactsDto - the found record</returns>
        public McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid)
        {
            logger.debug("Entering McsPermitContactsDaoSql.getMcsPermitContactsDtoByContactUid()");
            var paras = new Dictionary<string, object>();
            paras.Add("contactUid", contactUid);
            McsPermitContactsDto dto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_CONTACTS_BY_CONTACT_UID);
                DbParameter[] dbp = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(dbp[i++], "CONTACT_UID", contactUid);
                cmd.Parameters.AddRange(dbp);
                reader = cmd.ExecuteReader();
                // If several accounts hold the same CONTACT_UID, only the first row the reader
                // returns is mapped and the rest are ignored.
                if (reader.Read())
                {
                    dto = rsToDto(reader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitContactsDaoSql.getMcsPermitContactsDtoByContactUid()" +
                             "-Data[" + StringUtil.GiveStringOfParas(paras) + "]:" +
                             ex.Message);
                throw new DaoException("Exception in McsPermitContactsDaoSql.getMcsPermitContactsDtoByContactUid():" +
                                       ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitContactsDaoSql.getMcsPermitContactsDtoByContactUid()");
            // Null when no row carries this contact id.
            return dto;
        } // end of the getMcsPermitContactsDtoByContactUid method

        /// <summary>
        ///  Updates the McsPermitContacts in the persistent store.
        ///  The row to be updated is identified by the primary key defined
        ///  in the McsPermitContactsDto.
        ///  The McsPermitContactsDto object contains the new values to be populated.
        /// </summary>
        /// <param name="mcsPermitContactsDto">McsPermitContactsDto - the McsPermitContactsDto object to be updated</param>
        public void updateMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto)
        {
            logger.debug("Entering McsPermitContactsDaoSql.updateMcsPermitContactsDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_CONTACTS);
                // Thirteen parameters: eleven for the SET list and two for the WHERE key.
                DbParameter[] paras = CreateDBParameter(cmd, 13);
                int i = 0;
                PopulateDBParameter(paras[i++], "BUS_PHONE", mcsPermitContactsDto.BusPhone);
                PopulateDBParameter(paras[i++], "BUS_PHONE_EXT", mcsPermitContactsDto.BusPhoneExt);
                PopulateDBParameter(paras[i++], "CELL_PHONE", mcsPermitContactsDto.CellPhone);
                PopulateDBParameter(paras[i++], "CONTACT_NAME", mcsPermitContactsDto.ContactName);
                PopulateDBParameter(paras[i++], "CONTACT_TYPE_IND", mcsPermitContactsDto.ContactTypeInd);
                PopulateDBParameter(paras[i++], "EMAIL_ID", mcsPermitContactsDto.EmailId);
                PopulateDBParameter(paras[i++], "FAX", mcsPermitContactsDto.Fax);
                PopulateDBParameter(paras[i++], "LAST_UPD_TS", mcsPermitContactsDto.LastUpdTs);
                PopulateDBParameter(paras[i++], "LAST_UPD_USERID", mcsPermitContactsDto.LastUpdUserid);
                PopulateDBParameter(paras[i++], "OFFICE_ID", mcsPermitContactsDto.OfficeId);
                // The array order differs from the order in which the placeholders appear in the
                // SQL text; each entry is given its placeholder's name rather than relying on
                // position.
                PopulateDBParameter(paras[i++], "ACCOUNT_NBR", mcsPermitContactsDto.AccountNbr);
                // The key comes from the dto itself, so the row changed is the one whose
                // ACCOUNT_NBR and CONTACT_UID the dto carries; if no row matches, nothing is
                // updated and no error is raised because the row count is not checked.
                PopulateDBParameter(paras[i++], "CONTACT_UID", mcsPermitContactsDto.ContactUid);
                PopulateDBParameter(paras[i++], "ACCOUNT_UID", mcsPermitContactsDto.AccountUid);
                cmd.Parameters.AddRange(paras);
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Logs the dto's values through StringUtil.InvokeMethods, as the insert does.
                logger.fatal("Exception in McsPermitContactsDaoSql.updateMcsPermitContactsDto()" +
                             "-Data[" + StringUtil.InvokeMethods(mcsPermitContactsDto) + "]:" +
                             ex.Message);
                throw new DaoException("Exception in McsPermitContactsDaoSql.updateMcsPermitContactsDto():" +
                                       ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitContactsDaoSql.updateMcsPermitContactsDto()");
        } // end of the updateMcsPermitContactsDto method

        /// <summary>
        ///  Deletes the McsPermitContacts in the persistent store.
        ///  The row to be deleted is identified by the primary key defined
        ///  in the McsPermitContactsDto.
        /// </summary>
        /// <param name="accountNbr">int - the key field</param>
        /// <param name="contactUid">int - the key field</param>
        public void deleteMcsPermitContactsDto(int accountNbr, int contactUid)
        {
            logger.debug("Entering McsPermitContactsDaoSql.deleteMcsPermitContactsDto()");
            // Used only to show the key arguments in the failure log.
            var paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("contactUid", contactUid);
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_CONTACTS);
                DbParameter[] dbp = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(dbp[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbp[i++], "CONTACT_UID", contactUid);
                cmd.Parameters.AddRange(dbp);
                // Deleting a key that does not exist completes without error, since the returned
                // count is ignored.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitContactsDaoSql.deleteMcsPermitContactsDto()" +
                             "-Data[" + StringUtil.GiveStringOfParas(paras) + "]:" +
                             ex.Message);
                throw new DaoException("Exception in McsPermitContactsDaoSql.deleteMcsPermitContactsDto():" +
                                       ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitContactsDaoSql.deleteMcsPermitContactsDto()");
        } // end of the deleteMcsPermitContactsDto stub method

        /// <summary>
        /// Fetches a new contact id by calling the CONTACT_UID_SEQUENCE stored procedure on its own
        /// connection and converting the first column of the first result row to an int. Unlike the
        /// other methods it catches every Exception, so a conversion failure is logged and wrapped
        /// in DaoException just as a database error is.
        /// </summary>
        public int getContactUidSeqId()
        {
            logger.debug("Entering in McsPermitContactsDaoSql.getContactUidSeqId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            // The initial 1 is never returned: on success it is replaced by the procedure's
            // result, and on any failure the catch block throws.
            int contactUid = 1;
            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = CONTACT_UID_SEQUENCE;
                // StoredProcedure tells the provider to call the procedure by name instead of
                // treating the text as a SQL statement.
                cmd.CommandType = CommandType.StoredProcedure;
                // ExecuteScalar returns the first column of the first row; a result of 42 becomes
                // 42, while a procedure that returns no rows yields null, which Convert.ToInt32
                // turns into 0.
                contactUid = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitContactsDaoSql.getContactUidSeqId():" +
                             ex.Message, ex);
                throw new DaoException("Exception : McsPermitContactsDaoSql.getContactUidSeqId():" +
                                       ex.Message, ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of McsPermitContactsDaoSql.getContactUidSeqId()");
            return contactUid;

        } // end of the getContactUidSeqId method

        /// <summary>
        ///  Fills in the McsPermitContactsDto from the populated data reader.
        /// </summary>
        /// <param name="dr">DbDataReader - the reader to load data from</param>
        /// <returns>McsPermitContactsDto - the populated dto object, null if there is no reader</returns>
        private McsPermitContactsDto rsToDto(DbDataReader dr)
        {
            // Null is returned only when the reader argument itself is null; every caller here
            // passes a reader already positioned on a row by a successful Read.
            McsPermitContactsDto mcsPermitContactsDto = null;
            if (dr != null)
            {
                mcsPermitContactsDto = new McsPermitContactsDto();
                // Columns are read by name, so the column order of Select * does not matter; the
                // inherited getIntValue, getStringValue and getDateTimeValue helpers decide what a
                // NULL column becomes.
                mcsPermitContactsDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                mcsPermitContactsDto.BusPhone = getStringValue(dr, "BUS_PHONE");
                mcsPermitContactsDto.BusPhoneExt = getStringValue(dr, "BUS_PHONE_EXT");
                mcsPermitContactsDto.CellPhone = getStringValue(dr, "CELL_PHONE");
                mcsPermitContactsDto.ContactName = getStringValue(dr, "CONTACT_NAME");
                mcsPermitContactsDto.ContactTypeInd = getStringValue(dr, "CONTACT_TYPE_IND");
                mcsPermitContactsDto.ContactUid = getIntValue(dr, "CONTACT_UID");
                mcsPermitContactsDto.EmailId = getStringValue(dr, "EMAIL_ID");
                mcsPermitContactsDto.Fax = getStringValue(dr, "FAX");
                // LAST_UPD_TS is the only date column and is mapped through its own helper.
                mcsPermitContactsDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitContactsDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitContactsDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                // ACCOUNT_UID is the column that getMcsPermitContactsDtoByAccountUid filters on
                // within an account number.
                mcsPermitContactsDto.AccountUid = getIntValue(dr, "ACCOUNT_UID");
            }
            return mcsPermitContactsDto;
        } // end of rsToDto method
    } // end of McsPermitContactsDaoSql class
} // end of namespace

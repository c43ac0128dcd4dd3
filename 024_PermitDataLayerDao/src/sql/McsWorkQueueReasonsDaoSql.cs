/*
 * Stores and reads the reason rows of work queues in the coo.MCS_WORK_QUEUE_REASONS table, one DTO
 * per row. Within a queue, rows that share a REASON_UID form one group, and REASON_SEQ_NBR orders
 * the rows of that group. GetMaxReasonSeq hands out the next REASON_UID for a new group, and the
 * latest-query returns only the group with the highest REASON_UID. One delete removes every row of
 * a queue and the other removes one row by its full key. Each method opens its own connection
 * through the base class, builds a command from one of the SQL strings with named parameters, runs
 * it and releases command and connection in a finally block, so nothing is shared between calls.
 * Both list queries map reader rows through rsToDto.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using PermitDataLayer.Dao;
using GenUtil.dto;
using GenUtil.Util;
namespace PermitDataLayer.Dao.sql
{
    public class McsWorkQueueReasonsDaoSql : BasicDaoSql, McsWorkQueueReasonsDao
    {
        /// <summary>
        /// Shared by all instances of the class. Used for entry and exit debug messages, and for
        /// fatal messages written just before an exception is rethrown, in the methods that log.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueReasonsDaoSql));

        /// <summary>
        /// The column list and the values list pair up by position. The timestamps and user ids are
        /// taken from the DTO rather than from the database clock, so whatever the DTO holds is
        /// what gets stored.
        /// </summary>
        private static string SQL_INSERT_MCS_WORK_QUEUE_REASONS =
                @"INSERT INTO coo.MCS_WORK_QUEUE_REASONS
                                                                           (CREATE_TS,
                                                                            CREATE_USERID,
                                                                            LAST_UPD_TS,
                                                                            LAST_UPD_USERID,
                                                                            OFFICE_ID,
                                                                            QUEUE_ID,
                                                                            REASON_UID,
                                                                            REASON_EN_TEXT,
                                                                            REASON_FR_TEXT, REASON_VALUE,REASON_SEQ_NBR)
                                                               VALUES      (@CREATE_TS,
                                                                            @CREATE_USERID,
                                                                            @LAST_UPD_TS,
                                                                            @LAST_UPD_USERID,
                                                                            @OFFICE_ID,
                                                                            @QUEUE_ID,
                                                                            @REASON_UID,
                                                                            @REASON_EN_TEXT,
                                                                            @REASON_FR_TEXT, @REASON_VALUE,@REASON_SEQ_NBR)";

        /// <summary>
        /// The WHERE clause matches on queue, REASON_UID and REASON_SEQ_NBR together. The sequence
        /// number in the DTO must therefore equal the stored one for a row to be found. A DTO
        /// carrying a new sequence number updates nothing and raises no error, because the
        /// affected-row count is not checked.
        /// </summary>
        private static string SQL_UPDATE_MCS_WORK_QUEUE_REASONS =
                        @"UPDATE coo.MCS_WORK_QUEUE_REASONS
                                                                SET    CREATE_TS = @CREATE_TS,
                                                                       CREATE_USERID = @CREATE_USERID,
                                                                       LAST_UPD_TS = @LAST_UPD_TS,
                                                                       LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                       OFFICE_ID = @OFFICE_ID,
                                                                       QUEUE_ID = @QUEUE_ID,
                                                                       REASON_UID=@REASON_UID,
                                                                       REASON_EN_TEXT = @REASON_EN_TEXT,
                                                                       REASON_FR_TEXT = @REASON_FR_TEXT, 
                                                                       REASON_VALUE =@REASON_VALUE,
                                                                       REASON_SEQ_NBR = @REASON_SEQ_NBR
                                                                     where  QUEUE_ID =@QUEUE_ID and REASON_UID =@REASON_UID
                                                                     and  REASON_SEQ_NBR = @REASON_SEQ_NBR
";

        /// <summary>
        /// Removes every reason row of one queue across all REASON_UID groups. A queue with no rows
        /// deletes nothing and raises no error.
        /// </summary>
        private static string SQL_DELETE_MCS_WORK_QUEUE_REASONS_BY_QUEUEID =
                        @"DELETE FROM coo.MCS_WORK_QUEUE_REASONS
                                                                WHERE  QUEUE_ID = @QUEUE_ID";

        /// <summary>
        /// There is no ORDER BY, so rows of all groups come back in whatever order the database
        /// returns them. A caller that needs grouping or sequence order must sort the list itself.
        /// </summary>
        private static string SQL_GET_MCS_WORK_QUEUE_REASONS =
                        @"SELECT *
                                                             FROM   coo.MCS_WORK_QUEUE_REASONS
                                                             WHERE  QUEUE_ID = @QUEUE_ID";

        /// <summary>
        /// The correlated subquery finds the highest REASON_UID for the row's own queue, so only
        /// the newest group is returned, sorted by REASON_SEQ_NBR. Example: queue 7 holds uid 1
        /// with seq 1 and 2, and uid 2 with seq 1, 2 and 3; the result is the three uid 2 rows in
        /// seq order 1, 2, 3. A queue with no rows yields nothing.
        /// </summary>
        private static string SQL_GET_Lates_MCS_WORK_QUEUE_REASONS =
                        @"SELECT *
                                                             FROM   coo.MCS_WORK_QUEUE_REASONS as a
                                                             WHERE  QUEUE_ID = @QUEUE_ID and REASON_UID= (select max(REASON_UID) from coo.MCS_WORK_QUEUE_REASONS where QUEUE_ID=a.QUEUE_ID) 
                                                             order by QUEUE_ID,REASON_SEQ_NBR";

        /// <summary>
        /// Matches the full key of one row: queue, group and sequence number. Other rows of the
        /// same group are left in place.
        /// </summary>
        private static string SQL_DELETE_MCS_WORK_QUEUE_REASON =
                        @"DELETE FROM coo.MCS_WORK_QUEUE_REASONS
                                                                WHERE  QUEUE_ID = @QUEUE_ID AND REASON_UID = @REASON_UID AND REASON_SEQ_NBR = @REASON_SEQ_NBR";

        /// <summary>
        /// Despite its name, this reads the highest REASON_UID, not REASON_SEQ_NBR. MAX over no
        /// rows still returns one row holding NULL, and GetMaxReasonSeq treats that NULL as 0
        /// before adding one.
        /// </summary>
        private const string SQL_GetMaxReasonSeq = @"SELECT MAX(REASON_UID)
FROM coo.[MCS_WORK_QUEUE_REASONS]
  where QUEUE_ID = @QUEUE_ID";
        /// <summary>
        /// Insert a new McsWorkQueueReasonsDto
        ///
        /// <table><tr><td>SQL&nbsp;PROCESSING</td></tr><tr><td><pre>
        /// INSERT INTO coo.MCS_WORK_QUEUE_REASONS
        /// (CREATE_TS,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,QUEUE_ID,REASON_UID,REASON_EN_TEXT,REASON_FR_TEXT,REASON_VALUE,REASON_SEQ_NBR )
        /// VALUES  (@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@QUEUE_ID,@REASON_UID,@REASON_EN_TEXT,@REASON_FR_TEXT,@REASON_VALUE,@REASON_SEQ_NBR )
        /// </pre></td></tr></table>
        ///
        /// </summary>
        /// <param name="mcsWorkQueueReasonsDto"> McsWorkQueueReasonsDto </param>
        /// <exception cref="PermitDataLayer.DaoException"> If issue with data processing </exception>
        public void insertMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto)
        {
            // Declared outside the try so the finally block can release whatever was created
            // before a failure. Either variable may still be null when the finally block runs.
            DbConnection database = null;
            DbCommand dbCmd = null;

            try
            {
                database = getDatabaseConnection();
                dbCmd = CreateDBCommand(database, SQL_INSERT_MCS_WORK_QUEUE_REASONS);
                // parmIndex indexes into this array below, so its size must cover all eleven
                // PopulateDBParameter calls. A smaller array would throw before the command runs.
                DbParameter[] parms = CreateDBParameter(dbCmd, 11);

                int parmIndex = 0;
                // Each parameter is named after its @ placeholder, and that name ties the value to
                // its column. The order of these calls therefore differs from the column list in
                // the SQL; for example, REASON_UID is set after the texts here but comes before
                // them in the statement.
                PopulateDBParameter(parms[parmIndex++], "CREATE_TS", mcsWorkQueueReasonsDto.CreateTs);
                PopulateDBParameter(parms[parmIndex++], "CREATE_USERID", mcsWorkQueueReasonsDto.CreateUserid);
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_TS", mcsWorkQueueReasonsDto.LastUpdTs);
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_USERID", mcsWorkQueueReasonsDto.LastUpdUserid);
                PopulateDBParameter(parms[parmIndex++], "OFFICE_ID", mcsWorkQueueReasonsDto.OfficeId);
                PopulateDBParameter(parms[parmIndex++], "QUEUE_ID", mcsWorkQueueReasonsDto.QueueId);
                PopulateDBParameter(parms[parmIndex++], "REASON_EN_TEXT", mcsWorkQueueReasonsDto.ReasonEnText);
                PopulateDBParameter(parms[parmIndex++], "REASON_FR_TEXT", mcsWorkQueueReasonsDto.ReasonFrText);
                PopulateDBParameter(parms[parmIndex++], "REASON_VALUE", mcsWorkQueueReasonsDto.ReasonValue);
                // Neither REASON_UID nor REASON_SEQ_NBR is generated in this method; the caller
                // supplies both. For example, the first row of a new group can take its uid from
                // GetMaxReasonSeq.
                PopulateDBParameter(parms[parmIndex++], "REASON_UID", mcsWorkQueueReasonsDto.ReasonUid);
                PopulateDBParameter(parms[parmIndex++], "REASON_SEQ_NBR", mcsWorkQueueReasonsDto.ReasonSeqNbr);

                dbCmd.Parameters.AddRange(parms);
                // The affected-row count is ignored. A duplicate key or any other database error
                // surfaces as a DbException and is wrapped below.
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException exp)
            {
                // Only a DbException is wrapped into a DaoException, with the original kept as the
                // inner exception. Anything else, such as the NullReferenceException from a null
                // DTO, passes out unchanged after the finally block runs.
                throw new DaoException("Exception in McsWorkQueueReasonsDaoSql.insertMcsWorkQueueReasonsDto():" + exp.Message, exp);
            }
            finally
            {
                // Disposes the command before closing the connection it was created on.
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (database != null)
                {
                    database.Close();
                }
            }
        }

        /// <summary>
        /// Query for MCS_WORK_QUEUE_REASONS table
        /// </summary>
        /// <returns>List of McsWorkQueueReasonsDto DTO's</returns>
        /// <exception cref="PermitDataLayer.DaoException"> If issue with data processing </exception>
        public List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDto(int queueId)
        {
            // Created up front so that a queue with no rows returns an empty list, never null.
            List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtoList = new List<McsWorkQueueReasonsDto>();
            McsWorkQueueReasonsDto mcsWorkQueueReasonsDto = null;

            DbConnection database = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            try
            {
                database = getDatabaseConnection();

                dbCmd = CreateDBCommand(database, SQL_GET_MCS_WORK_QUEUE_REASONS);
                DbParameter[] parms = CreateDBParameter(dbCmd, 1);
                // queueId is the only filter, so rows from every REASON_UID group of the queue are
                // returned together.
                PopulateDBParameter(parms[0], "QUEUE_ID", queueId);

                dbCmd.Parameters.AddRange(parms);
                dr = dbCmd.ExecuteReader();

                // Each Read moves to the next row, and rsToDto reads the current one. It is
                // therefore called only after Read has returned true.
                while (dr.Read())
                {
                    mcsWorkQueueReasonsDto = rsToDto(dr);
                    mcsWorkQueueReasonsDtoList.Add(mcsWorkQueueReasonsDto);
                }
            }
            catch (DbException exp)
            {
                throw new DaoException("Exception in McsWorkQueueReasonsDaoSql.getMcsWorkQueueReasonsDto():" + exp.Message, exp);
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
                if (database != null)
                {
                    database.Close();
                }
            }
            // Reached only when no exception escaped. The list holds one DTO per row, in the order
            // the reader delivered them.
            return mcsWorkQueueReasonsDtoList;
        }


        /// <summary>
        /// Query for MCS_WORK_QUEUE_REASONS table
        /// </summary>
        /// <returns>List of McsWorkQueueReasonsDto DTO's</returns>
        /// <exception cref="PermitDataLayer.DaoException"> If issue with data processing </exception>
        public List<McsWorkQueueReasonsDto> getLatestMcsWorkQueueReasonsDtos(int queueId)
        {
            // Logs entry only; this method writes no matching exit message.
            logger.debug("Entering getLatestMcsWorkQueueReasonsDtos.getLatestMcsWorkQueueReasonsDtos()");
            List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtoList = new List<McsWorkQueueReasonsDto>();
            McsWorkQueueReasonsDto mcsWorkQueueReasonsDto = null;

            DbConnection database = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            try
            {
                database = getDatabaseConnection();

                dbCmd = CreateDBCommand(database, SQL_GET_Lates_MCS_WORK_QUEUE_REASONS);
                DbParameter[] parms = CreateDBParameter(dbCmd, 1);
                PopulateDBParameter(parms[0], "QUEUE_ID", queueId);

                dbCmd.Parameters.AddRange(parms);
                // The subquery is evaluated inside the same statement, so the group selection and
                // the row read happen in one round trip.
                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    mcsWorkQueueReasonsDto = rsToDto(dr);
                    mcsWorkQueueReasonsDtoList.Add(mcsWorkQueueReasonsDto);
                }
            }
            catch (Exception exp)
            {
                // Unlike the DbException handlers elsewhere, this catches every exception, logs it
                // as fatal and rethrows a plain Exception instead of a DaoException. A caller that
                // catches only DaoException will not catch failures from this method.
                logger.fatal("Exception in getLatestMcsWorkQueueReasonsDtos.getLatestMcsWorkQueueReasonsDtos():" + exp);
                throw new Exception("Exception in getLatestMcsWorkQueueReasonsDtos.getLatestMcsWorkQueueReasonsDtos():" + exp.Message, exp);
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
                if (database != null)
                {
                    database.Close();
                }
            }
            // Empty when the queue has no rows at all. Otherwise it holds every row of the single
            // highest group.
            return mcsWorkQueueReasonsDtoList;
        }

        /// <summary>
        /// Gets the next reason uid for a queue (highest REASON_UID plus one)
        /// </summary>
        /// <returns></returns>
        public int GetMaxReasonSeq(int queueid)
        {
            logger.debug("Entering McsWorkQueueReasonsDaoSql.GetMaxReasonSeq()");
            DbConnection database = null;
            DbCommand dbCmd = null;
            // Starts at 0, so a queue with no rows ends up with 1 after the increment on return.
            int ReasonMaxSeqnumber = 0;

            try
            {
                database = getDatabaseConnection();

                dbCmd = CreateDBCommand(database, SQL_GetMaxReasonSeq);
                DbParameter[] parms = CreateDBParameter(dbCmd, 1);
                PopulateDBParameter(parms[0], "QUEUE_ID", queueid);

                dbCmd.Parameters.AddRange(parms);
                // ExecuteScalar returns the first column of the first row, which here is the MAX
                // value.
                Object reason_max_seq = dbCmd.ExecuteScalar();

                // DBNull means the queue has no rows yet, so the default 0 stays. Example: stored
                // uids 1, 2 and 5 give 5 here and 6 on return.
                if (reason_max_seq != System.DBNull.Value)
                    ReasonMaxSeqnumber = System.Convert.ToInt32(reason_max_seq);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsWorkQueueReasonsDaoSql.GetMaxReasonSeq():" + exp);
                // Same handling as in getLatestMcsWorkQueueReasonsDtos: logged as fatal, then
                // rethrown as a plain Exception carrying the original as its inner exception.
                throw new Exception("Exception in McsWorkQueueReasonsDaoSql.GetMaxReasonSeq():" + exp.Message, exp);
            }
            finally
            {
                // Here the connection is closed before the command is disposed. Both steps still
                // run whether or not the query failed.
                if (database != null)
                    database.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            logger.debug("Exiting McsWorkQueueReasonsDaoSql.GetMaxReasonSeq()");
            // The prefix increment returns the value after adding one, so the result is one above
            // the highest stored REASON_UID for the queue.
            return ++ReasonMaxSeqnumber;
        }

        /// <summary>
        /// Update an existing McsWorkQueueReasonsDto
        ///
        /// <table><tr><td>SQL&nbsp;PROCESSING</td></tr><tr><td><pre>
        /// update coo.MCS_WORK_QUEUE_REASONS set CREATE_TS=@CREATE_TS,CREATE_USERID=@CREATE_USERID,LAST_UPD_TS=@LAST_UPD_TS,
        /// LAST_UPD_USERID=@LAST_UPD_USERID,OFFICE_ID=@OFFICE_ID,QUEUE_ID=@QUEUE_ID,REASON_UID=@REASON_UID,
        /// REASON_EN_TEXT=@REASON_EN_TEXT,REASON_FR_TEXT=@REASON_FR_TEXT,REASON_VALUE=@REASON_VALUE,REASON_SEQ_NBR=@REASON_SEQ_NBR
        /// where QUEUE_ID =@QUEUE_ID AND REASON_UID =@REASON_UID AND REASON_SEQ_NBR =@REASON_SEQ_NBR
        /// </pre></td></tr></table>
        ///
        /// </summary>
        /// <param name="mcsWorkQueueReasonsDto"> McsWorkQueueReasonsDto </param>
        /// <exception cref="PermitDataLayer.DaoException"> If issue with data processing </exception>
        public void updateMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto)
        {
            // Declared outside the try so the finally block can release them after a failure.
            // Either may still be null at that point.
            DbConnection database = null;
            DbCommand dbCmd = null;

            try
            {
                // Each update opens its own connection, so separate calls are not part of one
                // transaction here.
                database = getDatabaseConnection();
                dbCmd = CreateDBCommand(database, SQL_UPDATE_MCS_WORK_QUEUE_REASONS);
                // This must stay at 11, matching the calls below. The SET list and the WHERE
                // clause reuse the same @QUEUE_ID, @REASON_UID and @REASON_SEQ_NBR parameters, so
                // no extra parameters are needed for the WHERE.
                DbParameter[] parms = CreateDBParameter(dbCmd, 11);

                int parmIndex = 0;
                // CREATE_TS and CREATE_USERID are in the SET list as well. The stored creation
                // values are therefore replaced by whatever the DTO holds.
                PopulateDBParameter(parms[parmIndex++], "CREATE_TS", mcsWorkQueueReasonsDto.CreateTs);
                PopulateDBParameter(parms[parmIndex++], "CREATE_USERID", mcsWorkQueueReasonsDto.CreateUserid);
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_TS", mcsWorkQueueReasonsDto.LastUpdTs);
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_USERID", mcsWorkQueueReasonsDto.LastUpdUserid);
                PopulateDBParameter(parms[parmIndex++], "OFFICE_ID", mcsWorkQueueReasonsDto.OfficeId);
                // QUEUE_ID, REASON_UID and REASON_SEQ_NBR feed both the SET list and the WHERE
                // clause. A matched row keeps the same key, so this update cannot move a row to
                // another queue, group or sequence number.
                PopulateDBParameter(parms[parmIndex++], "QUEUE_ID", mcsWorkQueueReasonsDto.QueueId);
                PopulateDBParameter(parms[parmIndex++], "REASON_EN_TEXT", mcsWorkQueueReasonsDto.ReasonEnText);
                PopulateDBParameter(parms[parmIndex++], "REASON_FR_TEXT", mcsWorkQueueReasonsDto.ReasonFrText);
                PopulateDBParameter(parms[parmIndex++], "REASON_VALUE", mcsWorkQueueReasonsDto.ReasonValue);
                PopulateDBParameter(parms[parmIndex++], "REASON_UID", mcsWorkQueueReasonsDto.ReasonUid);
                PopulateDBParameter(parms[parmIndex++], "REASON_SEQ_NBR", mcsWorkQueueReasonsDto.ReasonSeqNbr);

                dbCmd.Parameters.AddRange(parms);
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException exp)
            {
                // Only a DbException is wrapped into a DaoException. Other exceptions, such as the
                // one from a null DTO, pass out unchanged.
                throw new DaoException("Exception in McsWorkQueueReasonsDaoSql.updateMcsWorkQueueReasonsDto():" + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (database != null)
                {
                    database.Close();
                }
            }
        }

        /// <summary>
        /// Delete from MCS_WORK_QUEUE_REASONS where QUEUE_ID = @QUEUE_ID
        ///
        /// <table><tr><td>SQL&nbsp;PROCESSING</td></tr><tr><td><pre>
        /// delete from coo.MCS_WORK_QUEUE_REASONS where QUEUE_ID = @QUEUE_ID
        /// </pre></td></tr></table>
        ///
        /// </summary>
        /// <param name="queueId"> int </param>
        /// <exception cref="PermitDataLayer.DaoException"> If issue with data processing </exception>

        public void deleteMcsWorkQueueReasonsDtoByQueueId(int queueId)
        {
            DbConnection database = null;
            DbCommand dbCmd = null;
            int parmIndex = 0;

            try
            {
                // Each delete opens its own connection, so a delete here and an insert elsewhere
                // are not one transaction.
                database = getDatabaseConnection();
                dbCmd = CreateDBCommand(database, SQL_DELETE_MCS_WORK_QUEUE_REASONS_BY_QUEUEID);
                DbParameter[] parms = CreateDBParameter(dbCmd, 1);
                PopulateDBParameter(parms[parmIndex++], "QUEUE_ID", queueId);

                dbCmd.Parameters.AddRange(parms);
                // Removes all groups of the queue in one statement. The count of deleted rows is
                // not returned to the caller.
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException exp)
            {
                throw new DaoException("Exception in McsWorkQueueReasonsDaoSql.deleteMcsWorkQueueReasonsDto():" + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (database != null)
                {
                    database.Close();
                }
            }
        }

        /// <summary>
        /// Delete from MCS_WORK_QUEUE_REASONS one reason of a queue by reason uid and sequence number
        /// </summary>
        /// <param name="queueId"> int </param>
        /// <exception cref="PermitDataLayer.DaoException"> If issue with data processing </exception>

        public void deleteMcsWorkQueueReasonsDtoByQueueId(int queueId, int reasonUid, int reasonSeqNbr)
        {
            logger.debug(@" Starting McsWorkQueueReasonsDaoSql.deleteMcsWorkQueueReasonsDtoByQueueId()");

            // Built only for the fatal log below, so a failed delete records the queue, uid and
            // sequence number it targeted.
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("QUEUE_ID", queueId);
            queryParameters.Add("REASON_UID", reasonUid);
            queryParameters.Add("REASON_SEQ_NBR", reasonSeqNbr);

            DbConnection database = null;
            DbCommand dbCmd = null;
            int parmIndex = 0;

            try
            {
                database = getDatabaseConnection();
                dbCmd = CreateDBCommand(database, SQL_DELETE_MCS_WORK_QUEUE_REASON);
                // Three parameters, one per WHERE placeholder. All three must match for a row to
                // be removed.
                DbParameter[] parms = CreateDBParameter(dbCmd, 3);
                PopulateDBParameter(parms[parmIndex++], "QUEUE_ID", queueId);
                PopulateDBParameter(parms[parmIndex++], "REASON_UID", reasonUid);
                PopulateDBParameter(parms[parmIndex++], "REASON_SEQ_NBR", reasonSeqNbr);

                dbCmd.Parameters.AddRange(parms);
                // A key that is no longer stored removes nothing and raises no error, because the
                // affected-row count is ignored.
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException exp)
            {
                // Logs the parameter dump with the database message first, then wraps the error as
                // a DaoException, as the other non-query methods do.
                logger.fatal("Exception in McsWorkQueueReasonsDaoSql.deleteMcsWorkQueueReasonsDtoByQueueId():Data:-[" + StringUtil.GiveStringOfParas(queryParameters) + "]" + exp.Message, exp);
                throw new DaoException("Exception in McsWorkQueueReasonsDaoSql.deleteMcsWorkQueueReasonsDtoByQueueId():" + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (database != null)
                {
                    database.Close();
                }
            }

            // Written only on success; a failed delete leaves the method through the throw above
            // before reaching this line.
            logger.debug(@"Ending McsWorkQueueReasonsDaoSql.deleteMcsWorkQueueReasonsDtoByQueueId()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name, so the column order that
        /// SELECT * produces does not matter. It returns null only when the reader itself is null;
        /// both query methods pass a reader already positioned by Read.
        /// </summary>
        private McsWorkQueueReasonsDto rsToDto(DbDataReader dr)
        {
            McsWorkQueueReasonsDto mcsWorkQueueReasonsDto = null;
            if (dr != null)
            {
                mcsWorkQueueReasonsDto = new McsWorkQueueReasonsDto();
                // The base-class helpers read each column by name. How they handle a NULL column
                // value is up to those helpers.
                mcsWorkQueueReasonsDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mcsWorkQueueReasonsDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mcsWorkQueueReasonsDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsWorkQueueReasonsDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsWorkQueueReasonsDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsWorkQueueReasonsDto.QueueId = getIntValue(dr, "QUEUE_ID");
                mcsWorkQueueReasonsDto.ReasonEnText = getStringValue(dr, "REASON_EN_TEXT");
                mcsWorkQueueReasonsDto.ReasonFrText = getStringValue(dr, "REASON_FR_TEXT");
                mcsWorkQueueReasonsDto.ReasonValue = getStringValue(dr, "REASON_VALUE");
                mcsWorkQueueReasonsDto.ReasonUid = getIntValue(dr, "REASON_UID");
                mcsWorkQueueReasonsDto.ReasonSeqNbr = getIntValue(dr, "REASON_SEQ_NBR");
            }

            // One new DTO per call, so the list entries in the callers are separate objects.
            return mcsWorkQueueReasonsDto;
        }

    }
}

/*
 * Inserts, reads, updates and deletes rows of the coo.MCS_PERMIT_ATTACHMENTS table, mapping each
 * row to and from McsPermitAttachmentsDto. Each public method is self-contained: it gets a fresh
 * connection from the BasicDaoSql base, builds a command from one of the static SQL strings, fills
 * a parameter array one slot at a time, executes, and releases the command, any reader and the
 * connection in its finally block. The two read methods turn result rows into DTOs through
 * rsToDto. A DbException is logged with the input values and rethrown wrapped in a plain
 * Exception, while other exceptions pass through unlogged. Calls share no state beyond the static
 * SQL text and the logger, so they can be made in any order.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;

using GenUtil.Util;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements the McsPermitAttachmentsDao operations using the connection, command, parameter
    /// and column-reading helpers inherited from BasicDaoSql.
    /// </summary>
    public class McsPermitAttachmentsDaoSql : BasicDaoSql, McsPermitAttachmentsDao
    {
        /// <summary>
        /// Static, so one logger serves every instance of this DAO.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitAttachmentsDaoSql));

        /// <summary>
        /// Eleven named placeholders, one per column; insertMcsPermitAttachmentsDto must supply a
        /// parameter for each name, so adding a column here also means raising its parameter count
        /// and adding a PopulateDBParameter call.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_ATTACHMENTS = @"Insert into coo.MCS_PERMIT_ATTACHMENTS
            (ACCOUNT_NBR,
             ATTACHMENT_ID,
             ATTACHMENT_NAME,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PERMIT_CCYY,
             PERMIT_CD,
             SEQ_NBR,
             SUP_NBR,
             PERMIT_MM)
            values
            (@ACCOUNT_NBR,
             @ATTACHMENT_ID,
             @ATTACHMENT_NAME,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PERMIT_CCYY,
             @PERMIT_CD,
             @SEQ_NBR,
             @SUP_NBR,
             @PERMIT_MM)";

        /// <summary>
        /// Filters on seven columns, which together pick out one attachment; SELECT * is used
        /// because rsToDto reads every column by name.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ATTACHMENTS = @"Select * from coo.MCS_PERMIT_ATTACHMENTS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ATTACHMENT_ID = @ATTACHMENT_ID
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and PERMIT_MM = @PERMIT_MM";

        /// <summary>
        /// Only ATTACHMENT_NAME, LAST_UPD_TS, LAST_UPD_USERID and OFFICE_ID are changed; the seven
        /// filter columns cannot be changed through this statement.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_ATTACHMENTS = @"Update coo.MCS_PERMIT_ATTACHMENTS
            set ATTACHMENT_NAME = @ATTACHMENT_NAME,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ATTACHMENT_ID = @ATTACHMENT_ID
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and PERMIT_MM = @PERMIT_MM
";

        /// <summary>
        /// Uses the same seven-column filter as the single-row select, so it removes exactly the
        /// rows that getMcsPermitAttachmentsDto would find.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_ATTACHMENTS = @"Delete from coo.MCS_PERMIT_ATTACHMENTS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ATTACHMENT_ID = @ATTACHMENT_ID
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and PERMIT_MM = @PERMIT_MM";

        /// <summary>
        /// Leaves out ATTACHMENT_ID, so it returns every attachment that shares the other six
        /// values.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ATTACHMENTS_BY_SUPPLIMENT = @"Select * from coo.MCS_PERMIT_ATTACHMENTS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and PERMIT_MM = @PERMIT_MM";

        #region McsPermitAttachmentsDao Members
        /// <summary>
        /// Writes one new row from all eleven DTO properties; a null DTO throws
        /// NullReferenceException on the first property read, which is not a DbException and so
        /// escapes without the fatal log.
        /// </summary>
        public void insertMcsPermitAttachmentsDto(McsPermitAttachmentsDto mcsPermitAttachmentsDto)
        {
            logger.debug("Entering McsPermitAttachmentsDaoSql.insertMcsPermitAttachmentsDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_INSERT_MCS_PERMIT_ATTACHMENTS);

                // The count must equal the number of PopulateDBParameter calls below, because each
                // call advances iIndex by one slot in the returned array; eleven here matches the
                // eleven placeholders in the insert SQL.
                DbParameter[] dbParameterArr = CreateDBParameter(dbCommand, 11);

                int iIndex = 0;
                PopulateDBParameter(dbParameterArr[iIndex++], "ACCOUNT_NBR", mcsPermitAttachmentsDto.AccountNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "ATTACHMENT_ID", mcsPermitAttachmentsDto.AttachmentId);
                PopulateDBParameter(dbParameterArr[iIndex++], "ATTACHMENT_NAME", mcsPermitAttachmentsDto.AttachmentName);
                PopulateDBParameter(dbParameterArr[iIndex++], "LAST_UPD_TS", mcsPermitAttachmentsDto.LastUpdTs);
                PopulateDBParameter(dbParameterArr[iIndex++], "LAST_UPD_USERID", mcsPermitAttachmentsDto.LastUpdUserid);
                PopulateDBParameter(dbParameterArr[iIndex++], "OFFICE_ID", mcsPermitAttachmentsDto.OfficeId);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CCYY", mcsPermitAttachmentsDto.PermitCcyy);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CD", mcsPermitAttachmentsDto.PermitCd);
                PopulateDBParameter(dbParameterArr[iIndex++], "SEQ_NBR", mcsPermitAttachmentsDto.SeqNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "SUP_NBR", mcsPermitAttachmentsDto.SupNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_MM", mcsPermitAttachmentsDto.PermitMm);

                // Parameters are attached only after every slot is filled, so the command never
                // runs with a partly built set.
                dbCommand.Parameters.AddRange(dbParameterArr);

                dbCommand.ExecuteNonQuery();
            }
            catch (DbException sqle)
            {
                // The DTO's values are written into the fatal log so the failing row can be
                // identified before the exception leaves this method.
                logger.fatal("Exception in McsPermitAttachmentsDaoSql.insertMcsPermitAttachmentsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitAttachmentsDto) + "]:" + sqle.Message);
                // The original DbException is kept as InnerException; callers see a plain
                // Exception and must unwrap it to reach provider details.
                throw new Exception("Exception in McsPermitAttachmentsDaoSql.insertMcsPermitAttachmentsDto():" + sqle.Message, sqle);
            }
            finally
            {
                // Both null checks are needed because getDatabaseConnection or CreateDBCommand may
                // throw before the variables are assigned; the command is disposed before its
                // connection is closed.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitAttachmentsDaoSql.insertMcsPermitAttachmentsDto()");
            return;
        }

        /// <summary>
        /// Returns the matching row as a DTO, or null when no row matches the seven key values; if
        /// several rows matched, only the first one read is returned.
        /// </summary>
        public McsPermitAttachmentsDto getMcsPermitAttachmentsDto(int accountNbr, int attachmentId, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDto()");

            // This dictionary is used only by the catch block's log message; it is built before
            // the try so the values are available whatever step fails.
            Dictionary<String, Object> keyParaHash = new Dictionary<string, object>();
            keyParaHash.Add("accountNbr", accountNbr);
            keyParaHash.Add("attachmentId", attachmentId);
            keyParaHash.Add("permitCcyy", permitCcyy);
            keyParaHash.Add("permitCd", permitCd);
            keyParaHash.Add("seqNbr", seqNbr);
            keyParaHash.Add("supNbr", supNbr);
            keyParaHash.Add("permitMm", permitMm);

            McsPermitAttachmentsDto mcsPermitAttachmentsDto = null;

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_ATTACHMENTS);

                // Seven slots for the seven filter placeholders of the select.
                DbParameter[] dbParameterArr = CreateDBParameter(dbCommand, 7);

                int iIndex = 0;
                PopulateDBParameter(dbParameterArr[iIndex++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "ATTACHMENT_ID", attachmentId);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CCYY", permitCcyy);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameterArr[iIndex++], "SEQ_NBR", seqNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "SUP_NBR", supNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_MM", permitMm);

                dbCommand.Parameters.AddRange(dbParameterArr);

                // ExecuteReader is used because the statement returns rows; the reader stays open
                // until the finally block closes it.
                dataReader = dbCommand.ExecuteReader();

                // One Read call only: true positions the reader on the first row for rsToDto,
                // false leaves the result null.
                if (dataReader.Read())
                {
                    mcsPermitAttachmentsDto = rsToDto(dataReader);
                }
            }
            catch (DbException sqle)
            {
                // Logs the key values, since there is no DTO here, through
                // StringUtil.GiveStringOfParas.
                logger.fatal("Exception in McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDto()-Data[" + StringUtil.GiveStringOfParas(keyParaHash) + "]:" + sqle.Message);
                throw new Exception("Exception in McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDto():" + sqle.Message, sqle);
            }
            finally
            {
                // Each resource is released only if it was created, so a failure at any earlier
                // step still cleans up what exists, and the connection is always closed last.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDto()");
            return mcsPermitAttachmentsDto;
        }


        /// <summary>
        /// Finds the row by the DTO's seven key properties and overwrites its four other columns
        /// with the DTO's values.
        /// </summary>
        public void updateMcsPermitAttachmentsDto(McsPermitAttachmentsDto mcsPermitAttachmentsDto)
        {
            logger.debug("Entering McsPermitAttachmentsDaoSql.updateMcsPermitAttachmentsDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_MCS_PERMIT_ATTACHMENTS);

                // Eleven slots: four for the SET values, filled first, then seven for the WHERE
                // keys, for example slot 0 is ATTACHMENT_NAME and slot 4 is ACCOUNT_NBR.
                DbParameter[] dbParameterArr = CreateDBParameter(dbCommand, 11);

                int iIndex = 0;
                PopulateDBParameter(dbParameterArr[iIndex++], "ATTACHMENT_NAME", mcsPermitAttachmentsDto.AttachmentName);
                PopulateDBParameter(dbParameterArr[iIndex++], "LAST_UPD_TS", mcsPermitAttachmentsDto.LastUpdTs);
                PopulateDBParameter(dbParameterArr[iIndex++], "LAST_UPD_USERID", mcsPermitAttachmentsDto.LastUpdUserid);
                PopulateDBParameter(dbParameterArr[iIndex++], "OFFICE_ID", mcsPermitAttachmentsDto.OfficeId);

                PopulateDBParameter(dbParameterArr[iIndex++], "ACCOUNT_NBR", mcsPermitAttachmentsDto.AccountNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "ATTACHMENT_ID", mcsPermitAttachmentsDto.AttachmentId);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CCYY", mcsPermitAttachmentsDto.PermitCcyy);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CD", mcsPermitAttachmentsDto.PermitCd);
                PopulateDBParameter(dbParameterArr[iIndex++], "SEQ_NBR", mcsPermitAttachmentsDto.SeqNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "SUP_NBR", mcsPermitAttachmentsDto.SupNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_MM", mcsPermitAttachmentsDto.PermitMm);

                dbCommand.Parameters.AddRange(dbParameterArr);

                // The affected-row count is discarded, so a DTO whose keys match no row completes
                // without error and changes nothing.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException sqle)
            {
                // Same logging and wrapping as the insert: the DTO values go to the fatal log and
                // the DbException becomes the inner exception.
                logger.fatal("Exception in McsPermitAttachmentsDaoSql.updateMcsPermitAttachmentsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitAttachmentsDto) + "]:" + sqle.Message);
                throw new Exception("Exception in McsPermitAttachmentsDaoSql.updateMcsPermitAttachmentsDto():" + sqle.Message, sqle);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitAttachmentsDaoSql.updateMcsPermitAttachmentsDto()");
            return;
        }

        /// <summary>
        /// Deletes by the seven key values; as with the update, the row count is ignored, so
        /// deleting a missing row is silent.
        /// </summary>
        public void deleteMcsPermitAttachmentsDto(int accountNbr, int attachmentId, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering McsPermitAttachmentsDaoSql.deleteMcsPermitAttachmentsDto()");

            Dictionary<String, Object> keyParaHash = new Dictionary<string, object>();
            keyParaHash.Add("accountNbr", accountNbr);
            keyParaHash.Add("attachmentId", attachmentId);
            keyParaHash.Add("permitCcyy", permitCcyy);
            keyParaHash.Add("permitCd", permitCd);
            keyParaHash.Add("seqNbr", seqNbr);
            keyParaHash.Add("supNbr", supNbr);
            keyParaHash.Add("permitMm", permitMm);

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_DELETE_MCS_PERMIT_ATTACHMENTS);

                // Seven slots, matching the seven WHERE placeholders of the delete SQL.
                DbParameter[] dbParameterArr = CreateDBParameter(dbCommand, 7);

                int iIndex = 0;
                PopulateDBParameter(dbParameterArr[iIndex++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "ATTACHMENT_ID", attachmentId);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CCYY", permitCcyy);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameterArr[iIndex++], "SEQ_NBR", seqNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "SUP_NBR", supNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_MM", permitMm);

                dbCommand.Parameters.AddRange(dbParameterArr);

                // ExecuteNonQuery because the delete returns no rows.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException sqle)
            {
                // Logs the key values passed in, so a failed delete can be traced to its row.
                logger.fatal("Exception in McsPermitAttachmentsDaoSql.deleteMcsPermitAttachmentsDto()-Data[" + StringUtil.GiveStringOfParas(keyParaHash) + "]:" + sqle.Message);
                throw new Exception("Exception in McsPermitAttachmentsDaoSql.deleteMcsPermitAttachmentsDto():" + sqle.Message, sqle);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitAttachmentsDaoSql.deleteMcsPermitAttachmentsDto()");
            return;
        }

        #endregion

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name; it must be called only
        /// after Read returned true, and a null reader gives a null result.
        /// </summary>
        private McsPermitAttachmentsDto rsToDto(DbDataReader dr)
        {
            McsPermitAttachmentsDto mcsPermitAttachmentsDto = null;

            if (dr != null)
            {
                mcsPermitAttachmentsDto = new McsPermitAttachmentsDto();
                // Integer, string, date-time and short columns each use their own base-class
                // getter so the value fits the DTO property's type.
                mcsPermitAttachmentsDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                mcsPermitAttachmentsDto.AttachmentId = getIntValue(dr, "ATTACHMENT_ID");
                mcsPermitAttachmentsDto.AttachmentName = getStringValue(dr, "ATTACHMENT_NAME");
                mcsPermitAttachmentsDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitAttachmentsDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitAttachmentsDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitAttachmentsDto.PermitCcyy = getShortValue(dr, "PERMIT_CCYY");
                mcsPermitAttachmentsDto.PermitCd = getStringValue(dr, "PERMIT_CD");
                mcsPermitAttachmentsDto.SeqNbr = getIntValue(dr, "SEQ_NBR");
                mcsPermitAttachmentsDto.SupNbr = getShortValue(dr, "SUP_NBR");
                mcsPermitAttachmentsDto.PermitMm = getShortValue(dr, "PERMIT_MM");

            }
            return mcsPermitAttachmentsDto;
        }

        /// <summary>
        /// Returns every attachment under one combination of account, permit year, code, sequence,
        /// supplement and month; for example, rows with ATTACHMENT_ID 1 and 2 that share those six
        /// values produce a list of two DTOs.
        /// </summary>
        public List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDtoBySuppliment()");

            Dictionary<String, Object> keyParaHash = new Dictionary<string, object>();
            keyParaHash.Add("accountNbr", accountNbr);
            keyParaHash.Add("permitCcyy", permitCcyy);
            keyParaHash.Add("permitCd", permitCd);
            keyParaHash.Add("seqNbr", seqNbr);
            keyParaHash.Add("supNbr", supNbr);
            keyParaHash.Add("permitMm", permitMm);

            // Created before the try, so a query that matches nothing returns an empty list rather
            // than null.
            List<McsPermitAttachmentsDto> mcsPermitAttachmentsDtos = new List<McsPermitAttachmentsDto>();

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_ATTACHMENTS_BY_SUPPLIMENT);

                // Six slots, one fewer than the single-row lookup, because ATTACHMENT_ID is not
                // part of this filter.
                DbParameter[] dbParameterArr = CreateDBParameter(dbCommand, 6);

                int iIndex = 0;
                PopulateDBParameter(dbParameterArr[iIndex++], "ACCOUNT_NBR", accountNbr);

                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CCYY", permitCcyy);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameterArr[iIndex++], "SEQ_NBR", seqNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "SUP_NBR", supNbr);
                PopulateDBParameter(dbParameterArr[iIndex++], "PERMIT_MM", permitMm);

                dbCommand.Parameters.AddRange(dbParameterArr);

                dataReader = dbCommand.ExecuteReader();

                // Each successful Read advances to the next row, and rsToDto makes one DTO per row
                // in the order the database returns them.
                while (dataReader.Read())
                {
                    mcsPermitAttachmentsDtos.Add(rsToDto(dataReader));
                }
            }
            catch (DbException sqle)
            {
                // Logs the six filter values before wrapping and rethrowing the DbException.
                logger.fatal("Exception in McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDtoBySuppliment()-Data[" + StringUtil.GiveStringOfParas(keyParaHash) + "]:" + sqle.Message);
                throw new Exception("Exception in McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDtoBySuppliment():" + sqle.Message, sqle);
            }
            finally
            {
                // The same guarded cleanup as the single-row read: command, then reader, then
                // connection, each only if it was created.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitAttachmentsDaoSql.getMcsPermitAttachmentsDto()");
            return mcsPermitAttachmentsDtos;
        }
    }
}

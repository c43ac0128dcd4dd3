/*
 * Reads and writes rows of coo.MCS_PERMIT_TAG. Each row ties a TAG_UID to a permit supplement
 * identified by six key columns: account, permit code, year, month, sequence and supplement
 * number. Every data method follows one pattern: get a connection from the base class, build a
 * command from one of the static SQL strings, fill named parameters from a DTO, execute, then
 * dispose the command and close the connection in a finally block. Insert, update, delete and
 * IsPermitTag match on all seven columns including TAG_UID. GetPemitTagDto lists every tag under
 * the six-column supplement key and maps each row through rsToPemitTagDto.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Gets its connection, command, parameter and column-reading helpers from BasicDaoSql and
    /// declares no instance fields of its own, so the only state that lasts between calls is the
    /// static logger and SQL text.
    /// </summary>
    public class McsPermitTagDaoSql : BasicDaoSql, McsPermitTagDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsPermitTagDaoSql));

        /// <summary>
        /// All eleven columns are written. The first seven form the key that the update, delete and
        /// exact-select statements match on.
        /// </summary>
        private static String SQL_INSERT_PERMIT_TAG = @"INSERT INTO coo.MCS_PERMIT_TAG
                                                                           (ACCOUNT_NBR,
                                                                            PERMIT_CD,
                                                                            PERMIT_CCYY,
                                                                            PERMIT_MM,
                                                                            SEQ_NBR,
                                                                            SUP_NBR,
                                                                            TAG_UID,
                                                                            LAST_UPD_TS,
                                                                            LAST_UPD_USERID, 
                                                                            OFFICE_ID,
                                                                            WORKSTATION_ID)
                                                               VALUES      (
                                                                            @ACCOUNT_NBR,
                                                                            @PERMIT_CD,
                                                                            @PERMIT_CCYY,
                                                                            @PERMIT_MM,
                                                                            @SEQ_NBR,
                                                                            @SUP_NBR,
                                                                            @TAG_UID,
                                                                            @LAST_UPD_TS,
                                                                            @LAST_UPD_USERID,
                                                                            @OFFICE_ID,
                                                                            @WORKSTATION_ID)";

        /// <summary>
        /// Only the four audit columns are set. The seven key columns appear only in WHERE, so this
        /// statement cannot change a key, and a key with no row updates nothing.
        /// </summary>
        private static String SQL_UPDATE_PERMIT_TAG = @"UPDATE  coo.MCS_PERMIT_TAG 
                                                      SET  LAST_UPD_TS = @LAST_UPD_TS,
                                                           LAST_UPD_USERID = @LAST_UPD_USERID,
                                                           OFFICE_ID = @OFFICE_ID,
                                                           WORKSTATION_ID = @WORKSTATION_ID
                                                      WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD
                                                            AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM
                                                            AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND
                                                            TAG_UID = @TAG_UID";

        /// <summary>
        /// Removes the rows matching the full seven-column key. A key with no row deletes nothing,
        /// and DeleteMcsPermitTag ignores the affected count, so no error is raised.
        /// </summary>
        private static String SQL_DELETE_PERMIT_TAG = @"DELETE from coo.MCS_PERMIT_TAG 
                                                      WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD
                                                            AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM
                                                            AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR 
                                                            AND TAG_UID= @TAG_UID";

        /// <summary>
        /// Same seven-column match as the delete. IsPermitTag uses it only as an existence test.
        /// </summary>
        private static String SQL_SELECT_PERMIT_TAG = @"SELECT * FROM coo.MCS_PERMIT_TAG 
                                                      WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND
                                                            PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM
                                                            AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR
                                                            AND TAG_UID = @TAG_UID";


        /// <summary>
        /// Leaves out the TAG_UID condition, so it returns every tag row under one supplement key
        /// rather than a single row.
        /// </summary>
        private static String SQL_SELECT_TAG_BY_PERMIT = @"SELECT * FROM coo.MCS_PERMIT_TAG 
                                                      WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND
                                                            PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM
                                                            AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";

        public McsPermitTagDaoSql() : base()
        {
        }

         /// <summary>
         /// Writes one row built from the DTO. A DbException is logged together with the DTO's
         /// values and rethrown wrapped in a DaoException. Other exceptions, such as a null
         /// permitTag failing at the first property read, pass through unwrapped, but the finally
         /// block still runs.
         /// </summary>
         public void InsertMcsPermitTag(McsPermitTagDto permitTag)
           {
               logger.debug("Entering McsPermitTagDaoSql.InsertMcsPermitTag()");
               DbConnection dbConn = null;
               DbCommand cStmt = null;
                
               try
               {
                   dbConn = getDatabaseConnection();
                   cStmt = CreateDBCommand(dbConn, SQL_INSERT_PERMIT_TAG);

                   // Eleven slots, one per placeholder in SQL_INSERT_PERMIT_TAG, filled in order
                   // by the i++ index. Adding a column means raising this count along with the SQL
                   // and the populate calls.
                   DbParameter[] dbParams = CreateDBParameter(cStmt, 11);
                   int i = 0;

                   PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", permitTag.AccountNbr);
                   PopulateDBParameter(dbParams[i++], "PERMIT_CD", permitTag.PermitCd);
                   PopulateDBParameter(dbParams[i++], "PERMIT_CCYY", permitTag.PermitCcyy);
                   PopulateDBParameter(dbParams[i++], "PERMIT_MM", permitTag.PermitMm);
                   PopulateDBParameter(dbParams[i++], "SEQ_NBR", permitTag.SeqNbr);
                   PopulateDBParameter(dbParams[i++], "SUP_NBR", permitTag.SupNbr);
                   PopulateDBParameter(dbParams[i++], "TAG_UID", permitTag.TagUid);
                   PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", permitTag.LastUpdTs);
                   PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", permitTag.LastUpdUserId);
                   PopulateDBParameter(dbParams[i++], "OFFICE_ID", permitTag.OfficeId);
                   PopulateDBParameter(dbParams[i++], "WORKSTATION_ID", permitTag.WorkstationId);
                 
                   // Parameters are attached only after all of them are filled. The affected-row
                   // count from ExecuteNonQuery is discarded.
                   cStmt.Parameters.AddRange(dbParams);
                   cStmt.ExecuteNonQuery();

               }
               catch (DbException e)
               {
                   logger.fatal("Exception in McsPermitTagDaoSql.InsertMcsPermitTag()-Data[" + StringUtil.InvokeMethods(permitTag) + "]:" + e.Message);
                   throw new DaoException("Exception in McsPermitTagDaoSql.InsertMcsPermitTag():" + e.Message, e);
               }
               finally
               {
                   // The command is disposed before its connection is closed. The null checks
                   // cover a failure in getDatabaseConnection or CreateDBCommand that happens
                   // before the variables are assigned.
                   if (cStmt != null)
                   {
                       cStmt.Dispose();
                   }
                   if (dbConn != null)
                   {
                       dbConn.Close();
                   }
               }

               logger.debug("Exiting McsPermitTagDaoSql.InsertMcsPermitTag()");
           }

         /// <summary>
         /// Refreshes the audit fields of the one tag row named by the DTO's seven key values. If
         /// no row matches, the statement affects zero rows and the method still returns normally.
         /// </summary>
         public void UpdateMcsPermitTag(McsPermitTagDto permitTag)
         {
             logger.debug("Entering McsPermitTagDaoSql.UpdateMcsPermitTag()");
             DbConnection dbConn = null;
             DbCommand cStmt = null;
                
             try
             {
                 dbConn = getDatabaseConnection();
                 cStmt = CreateDBCommand(dbConn, SQL_UPDATE_PERMIT_TAG);

                 // Eleven parameters even though only four columns change: seven of them are the
                 // key values that feed the WHERE clause.
                 DbParameter[] dbParams = CreateDBParameter(cStmt, 11);
                 int i = 0;


                 // The key values are bound first, followed by the four new audit values. Binding
                 // is by @name, so this order only has to stay within the eleven slots.
                 PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", permitTag.AccountNbr);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CD", permitTag.PermitCd);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CCYY", permitTag.PermitCcyy);
                 PopulateDBParameter(dbParams[i++], "PERMIT_MM", permitTag.PermitMm);
                 PopulateDBParameter(dbParams[i++], "SEQ_NBR", permitTag.SeqNbr);
                 PopulateDBParameter(dbParams[i++], "SUP_NBR", permitTag.SupNbr);
                 PopulateDBParameter(dbParams[i++], "TAG_UID", permitTag.TagUid);
                 PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", permitTag.LastUpdTs);
                 PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", permitTag.LastUpdUserId);
                 PopulateDBParameter(dbParams[i++], "OFFICE_ID", permitTag.OfficeId);
                 PopulateDBParameter(dbParams[i++], "WORKSTATION_ID", permitTag.WorkstationId);
                 
                     
                 cStmt.Parameters.AddRange(dbParams);
                 cStmt.ExecuteNonQuery();

             }
             catch (DbException e)
             {
                 logger.fatal("Exception in McsPermitTagDaoSql.UpdateMcsPermitTag()-Data[" + StringUtil.InvokeMethods(permitTag) + "]:" + e.Message);
                 throw new DaoException("Exception in McsPermitTagDaoSql.UpdateMcsPermitTag():" + e.Message, e);
             }
             finally
             {
                 if (cStmt != null)
                 {
                     cStmt.Dispose();
                 }
                 if (dbConn != null)
                 {
                     dbConn.Close();
                 }
             }

             logger.debug("Exiting McsPermitTagDaoSql.UpdateMcsPermitTag()");
         }

         /// <summary>
         /// Deletes the tag row matching all seven key values. Database errors are logged with the
         /// DTO and wrapped in a DaoException, as in the insert.
         /// </summary>
         public void DeleteMcsPermitTag(McsPermitTagDto permitTag)
         {
             logger.debug("Entering McsPermitTagDaoSql.DeleteMcsPermitTag()");

             DbConnection dbConn = null;
             DbCommand cStmt = null;
             
             
             try
             {
                 dbConn = getDatabaseConnection();
                 cStmt = CreateDBCommand(dbConn, SQL_DELETE_PERMIT_TAG);

                 // Seven slots: only the key columns, since the delete needs no audit fields.
                 DbParameter[] dbParams = CreateDBParameter(cStmt, 7);
                 int i = 0;

                 PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", permitTag.AccountNbr);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CD", permitTag.PermitCd);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CCYY", permitTag.PermitCcyy);
                 PopulateDBParameter(dbParams[i++], "PERMIT_MM", permitTag.PermitMm);
                 PopulateDBParameter(dbParams[i++], "SEQ_NBR", permitTag.SeqNbr);
                 PopulateDBParameter(dbParams[i++], "SUP_NBR", permitTag.SupNbr);
                 PopulateDBParameter(dbParams[i++], "TAG_UID", permitTag.TagUid);
                 
                        
                 cStmt.Parameters.AddRange(dbParams);
                 cStmt.ExecuteNonQuery();

             }
             catch (DbException e)
             {
                 logger.fatal("Exception in McsPermitTagDaoSql.DeleteMcsPermitTag()-Data[" + StringUtil.InvokeMethods(permitTag) + "]:" + e.Message);
                 throw new DaoException("Exception in McsPermitTagDaoSql.DeleteMcsPermitTag():" + e.Message, e);
             }
             finally
             {
                 if (cStmt != null)
                 {
                     cStmt.Dispose();
                 }
                 if (dbConn != null)
                 {
                     dbConn.Close();
                 }
             }

             logger.debug("Exiting McsPermitTagDaoSql.DeleteMcsPermitTag()");
         }

         /// <summary>
         /// Returns true when a row with the DTO's exact seven-column key exists and false
         /// otherwise. The matching row's contents are never read.
         /// </summary>
         public Boolean IsPermitTag(McsPermitTagDto PermitTag)
         {
             logger.debug("Entering McsPermitTagDaoSql.IsCartInsertedIntoRMS()");
             bool flag = false;
             DbConnection dbConn = null;
             
             DbCommand cStmt = null;
             
             DbDataReader rs = null;

             try
             {
                 dbConn = getDatabaseConnection();
                 cStmt = CreateDBCommand(dbConn, SQL_SELECT_PERMIT_TAG);
                 // Seven parameters, the same full key the delete uses.
                 DbParameter[] dbParams = CreateDBParameter(cStmt, 7);
                 int i = 0;

                
                 PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", PermitTag.AccountNbr);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CD", PermitTag.PermitCd);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CCYY", PermitTag.PermitCcyy);
                 PopulateDBParameter(dbParams[i++], "PERMIT_MM", PermitTag.PermitMm);
                 PopulateDBParameter(dbParams[i++], "SEQ_NBR", PermitTag.SeqNbr);
                 PopulateDBParameter(dbParams[i++], "SUP_NBR", PermitTag.SupNbr);
                 PopulateDBParameter(dbParams[i++], "TAG_UID", PermitTag.TagUid);
                 
                
                 cStmt.Parameters.AddRange(dbParams);
                
                rs = cStmt.ExecuteReader();

                 // A single Read is enough. The flag turns true as soon as one row appears, so
                 // extra matching rows cannot change the result.
                 if (rs.Read())
                 {
                     flag = true;
                 }
             }
             catch (DbException e)
             {
                 // This log line records the whole exception text rather than the DTO's values.
                 logger.fatal("Exception in McsPermitTagDaoSql.IsCartInsertedIntoRMS():" 
                                             + e);
                 throw new DaoException("Exception in McsPermitTagDaoSql.IsCartInsertedIntoRMS():" 
                                             + e.Message, e);
             }
             finally
             {
                 if (cStmt != null)
                 {
                     cStmt.Dispose();
                 }
                 if (rs != null)
                 {
                     rs.Close();
                 }
                 if (dbConn != null)
                 {
                     dbConn.Close();
                 }
             }

             logger.debug("Exiting McsPermitTagDaoSql.IsCartInsertedIntoRMS()");
             return flag;
         }

         /// <summary>
         /// Lists all tag rows for one permit supplement, taking the six key values from an
         /// ODSupplementDto rather than a tag DTO. Example: a supplement with tags 11, 12 and 13
         /// yields a list of three DTOs, and a supplement with no tags yields an empty list, never
         /// null.
         /// </summary>
         public List<McsPermitTagDto> GetPemitTagDto(ODSupplementDto supplementDto)
         {
             logger.debug("Entering McsPermitTagDaoSql.GetPemitTagDto()");
             DbConnection dbConn = null;
             DbCommand cStmt = null;
             DbDataReader rs = null;
             // Created before the try block, so the empty list is what comes back when no rows
             // match.
             List<McsPermitTagDto> vecPermitTag = new List<McsPermitTagDto>();
             try
             {
                 dbConn = getDatabaseConnection();

                 cStmt = CreateDBCommand(dbConn, SQL_SELECT_TAG_BY_PERMIT);

                 // Six slots, the supplement key without TAG_UID. The ODSupplementDto property
                 // names differ from the tag DTO's: PermitCode, PermitYear, SupplimentSeqNbr and
                 // SuppNbr.
                 DbParameter[] dbParams = CreateDBParameter(cStmt, 6);
                 int i = 0;

                 PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", supplementDto.AccountNbr);
                 PopulateDBParameter(dbParams[i++], "PERMIT_CD", supplementDto.PermitCode);

                 PopulateDBParameter(dbParams[i++], "PERMIT_CCYY", supplementDto.PermitYear);
                 PopulateDBParameter(dbParams[i++], "PERMIT_MM", supplementDto.PermitMm);
                 PopulateDBParameter(dbParams[i++], "SEQ_NBR", supplementDto.SupplimentSeqNbr);
                 PopulateDBParameter(dbParams[i++], "SUP_NBR", supplementDto.SuppNbr);
                 cStmt.Parameters.AddRange(dbParams);
                 rs = cStmt.ExecuteReader();

                 // Each row becomes its own DTO. List order is whatever order the database
                 // returns, because the query has no ORDER BY.
                 while (rs.Read())
                 {
                     McsPermitTagDto permitTagDto = rsToPemitTagDto(rs);
                     vecPermitTag.Add(permitTagDto);
                 }

             }
             catch (DbException e)
             {
                 logger.fatal("Exception in McsPermitAxleWgtDaoSql.insertMcsPermitAxleWgtDto()-Data[" 
                                      + StringUtil.InvokeMethods(supplementDto)
                                      + "]:"
                                      + e.Message);
                 // Unlike the other methods here, the DbException is rethrown as is, so callers of
                 // this method see a DbException rather than a DaoException.
                 throw;
             }
             finally
             {
                 // The reader is closed first, then the command is disposed and the connection
                 // closed.
                 if (rs != null)
                 {
                     rs.Close();
                 }
                 if (cStmt != null)
                 {
                     cStmt.Dispose();
                 }
                 if (dbConn != null)
                 {
                     dbConn.Close();
                 }
             }

             logger.debug("Exiting McsPermitTagDaoSql.GetPemitTagDto()");

             return vecPermitTag;
         }

         /// <summary>
         /// Copies the reader's current row into a new DTO. It returns null only when the reader
         /// itself is null and does not advance the reader.
         /// </summary>
         private McsPermitTagDto rsToPemitTagDto(DbDataReader dr)
         {
             McsPermitTagDto mcsPermitTagDto = null;
             if (dr != null)
             {
                 mcsPermitTagDto = new McsPermitTagDto();

                 // Each value is fetched by column name, so the column order produced by SELECT *
                 // does not matter here.
                 mcsPermitTagDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                 mcsPermitTagDto.PermitCd = getStringValue(dr, "PERMIT_CD");
                 mcsPermitTagDto.PermitCcyy = getIntValue(dr, "PERMIT_CCYY");
                 mcsPermitTagDto.PermitMm = getIntValue(dr, "PERMIT_MM");
                 mcsPermitTagDto.SeqNbr = getIntValue(dr, "SEQ_NBR");
                 mcsPermitTagDto.SupNbr = getIntValue(dr, "SUP_NBR");
                 mcsPermitTagDto.TagUid =  getIntValue(dr, "TAG_UID");
                 mcsPermitTagDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                 mcsPermitTagDto.LastUpdUserId = getStringValue(dr, "LAST_UPD_USERID");
                 mcsPermitTagDto.OfficeId = getStringValue(dr, "OFFICE_ID");
             }
             return mcsPermitTagDto;
         }
    }
}

/*
 * Stores and reads rows of dbo.UICMASTER. Each row pairs an interface type and operation with
 * request XML, response data, a status and failure details. InsertUICMaster first draws a new key
 * from dbo.SEQ_UICMASTER__UID1 through getUID, writes it into the DTO, and then inserts all
 * thirteen columns. UpdateUICMaster rewrites every other column of the row whose UID1 matches the
 * DTO, and getUICMasterDto loads one row by UID1 through rsToDto. Each method opens and closes its
 * own connection, so the key draw and the insert run on separate connections.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using GenUtil.Util;
using GenUtil.Dto;

namespace GenDataLayer.Dao.Sql
{
    public class UICMasterDaoSQL : BasicDaoSql, UICMasterDao
    {
        /// <summary>
        /// One static logger is shared by every instance of this DAO.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(UICMasterDaoSQL));

        /// <summary>
        /// Has thirteen placeholders, matched by the thirteen parameters InsertUICMaster builds.
        /// UID1 is bound from the DTO, which getUID has just filled.
        /// </summary>
        private static string SQL_INSERT_UICMASTER = @"Insert into dbo.UICMASTER
            (UID1,
             INTERFACETYPE,
             OPERATION,
             XML_DATA,
             STATUS,
             FAILURE_CODE,
             FAILURE_REASON,
             RESPONSE_DATA,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             WORKSTATION,SUPPORT_USERID,OFFICE_ID)
            values
            (@UID1,@INTERFACETYPE,@OPERATION,@XML_DATA,@STATUS,@FAILURE_CODE,@FAILURE_REASON,@RESPONSE_DATA,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION,@SUPPORT_USERID,@OFFICE_ID)";

        /// <summary>
        /// Overwrites all twelve non-key columns with whatever the DTO holds. If no row has that
        /// UID1, nothing changes and no error is raised.
        /// </summary>
        private static string SQL_UPDATE_UICMASTER = @"Update dbo.UICMASTER
            set INTERFACETYPE =@INTERFACETYPE,
                OPERATION =@OPERATION,
                XML_DATA =@XML_DATA,
                STATUS =@STATUS,
                FAILURE_CODE =@FAILURE_CODE,
                FAILURE_REASON =@FAILURE_REASON,
                RESPONSE_DATA =@RESPONSE_DATA,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION =@WORKSTATION,SUPPORT_USERID=@SUPPORT_USERID,OFFICE_ID=@OFFICE_ID
            where UID1 =@UID1";

        /// <summary>
        /// Returns one new key per execution. Values that are drawn but never inserted are not
        /// handed out again.
        /// </summary>
        private static string SQL_UICMASTER = @"SELECT NEXT VALUE FOR dbo.SEQ_UICMASTER__UID1 AS seq";

        private static string SQL_GET_UICMaster = @"Select * from dbo.UICMASTER
            where UID1 =@UID1";

        /// <summary>
        /// Replaces uicMaster.UID with a fresh key before inserting, so after the call the caller
        /// can read the new key from the DTO. Any UID set beforehand is discarded.
        /// </summary>
        public void InsertUICMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering UICMasterDaoSql.InsertUICMaster()");

            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                // This call sits inside the try, so a failure in getUID, which is already wrapped
                // once, is wrapped again by the catch below.
                uicMaster.UID = getUID();

                conn = getDatabaseConnection();

                stmt = CreateDBCommand(conn, SQL_INSERT_UICMASTER);

                const int numParams = 13;
                DbParameter[] dbparams = CreateDBParameter(stmt, numParams);

                int paramCtr = 0;

                PopulateDBParameter(dbparams[paramCtr++], "UID1", uicMaster.UID);
                PopulateDBParameter(dbparams[paramCtr++], "INTERFACETYPE", uicMaster.InterfaceType);
                PopulateDBParameter(dbparams[paramCtr++], "OPERATION", uicMaster.Operation);
                // The three free-text columns go through PopulateDBParameterNoCase and the rest
                // through PopulateDBParameter. UpdateUICMaster uses the same split, column for
                // column.
                PopulateDBParameterNoCase(dbparams[paramCtr++], "XML_DATA", uicMaster.RequestXml);
                PopulateDBParameter(dbparams[paramCtr++], "STATUS", uicMaster.ReturnStatus);
                PopulateDBParameter(dbparams[paramCtr++], "FAILURE_CODE", uicMaster.FailureCode);
                PopulateDBParameterNoCase(dbparams[paramCtr++], "FAILURE_REASON", uicMaster.FailureReason);
                PopulateDBParameterNoCase(dbparams[paramCtr++], "RESPONSE_DATA", uicMaster.ResponseXml);
                PopulateDBParameter(dbparams[paramCtr++], "LAST_UPD_TS", uicMaster.LastUpdTs);
                PopulateDBParameter(dbparams[paramCtr++], "LAST_UPD_USERID", uicMaster.LastUpdUser);
                PopulateDBParameter(dbparams[paramCtr++], "WORKSTATION", uicMaster.WorkStation);
                PopulateDBParameter(dbparams[paramCtr++], "SUPPORT_USERID", uicMaster.SupportUserId);
                PopulateDBParameter(dbparams[paramCtr++], "OFFICE_ID", uicMaster.OfficeId);

                stmt.Parameters.AddRange(dbparams);

                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Only e.Message is logged here, not the exception object. The rethrown exception
                // keeps e as its inner exception.
                logger.fatal("Exception in UICMasterDaoSql.InsertUICMaster()" +
                    "-Data[" + AppUtil.InvokeMethods(uicMaster) + "]:" +
                    e.Message);

                throw new Exception("Exception in UICMasterDaoSql.InsertUICMaster():" +
                    e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting UICMasterDaoSql.InsertUICMaster()");
        }

        /// <summary>
        /// Expects uicMaster.UID to hold an existing key. The affected-row count from
        /// ExecuteNonQuery is not checked, so an unknown key returns normally.
        /// </summary>
        public void UpdateUICMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering UICMasterDaoSql.UpdateUICMaster()");

            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_UPDATE_UICMASTER);

                const int numParams = 13;
                DbParameter[] dbparams = CreateDBParameter(stmt, numParams);

                int paramCtr = 0;

                // Same parameter list and order as InsertUICMaster. Here UID1 feeds the WHERE
                // clause instead of a new row.
                PopulateDBParameter(dbparams[paramCtr++], "UID1", uicMaster.UID);
                PopulateDBParameter(dbparams[paramCtr++], "INTERFACETYPE", uicMaster.InterfaceType);
                PopulateDBParameter(dbparams[paramCtr++], "OPERATION", uicMaster.Operation);
                PopulateDBParameterNoCase(dbparams[paramCtr++], "XML_DATA", uicMaster.RequestXml);
                PopulateDBParameter(dbparams[paramCtr++], "STATUS", uicMaster.ReturnStatus);
                PopulateDBParameter(dbparams[paramCtr++], "FAILURE_CODE", uicMaster.FailureCode);
                PopulateDBParameterNoCase(dbparams[paramCtr++], "FAILURE_REASON", uicMaster.FailureReason);
                PopulateDBParameterNoCase(dbparams[paramCtr++], "RESPONSE_DATA", uicMaster.ResponseXml);
                PopulateDBParameter(dbparams[paramCtr++], "LAST_UPD_TS", uicMaster.LastUpdTs);
                PopulateDBParameter(dbparams[paramCtr++], "LAST_UPD_USERID", uicMaster.LastUpdUser);
                PopulateDBParameter(dbparams[paramCtr++], "WORKSTATION", uicMaster.WorkStation);
                PopulateDBParameter(dbparams[paramCtr++], "SUPPORT_USERID", uicMaster.SupportUserId);
                PopulateDBParameter(dbparams[paramCtr++], "OFFICE_ID", uicMaster.OfficeId);

                stmt.Parameters.AddRange(dbparams);

                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in UICMasterDaoSql.UpdateUICMaster()" +
                    "-Data[" + AppUtil.InvokeMethods(uicMaster) + "]:" +
                    e.Message);

                throw new Exception("Exception in UICMasterDaoSql.UpdateUICMaster():" +
                    e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting UICMasterDaoSql.UpdateUICMaster()");

        }


        /// <summary>
        /// Returns the next sequence value, or 1 if the query yields no row. The value is read as
        /// a 64-bit integer to match the long return type.
        /// </summary>
        public long getUID()
        {
            logger.debug("Entering UICMasterDaoSql.getUID()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            long UIDValue = 1;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UICMASTER);
                dr = cmd.ExecuteReader();

                // SELECT NEXT VALUE FOR with no FROM clause returns a single row, so the loop
                // reads exactly one value. If no row is read, the default of 1 remains.
                while (dr.Read())
                {
                    UIDValue = Convert.ToInt64(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  UICMasterDaoSql.getUID() - Exception @ " + e?.ToString());

                throw new Exception("Exception @ UICMasterDaoSql.getUID() @ " +
                    e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            logger.debug("Exiting UICMasterDaoSql.getUID()");

            return UIDValue;
        }

        /// <summary>
        /// Returns the row whose UID1 equals uid, or null when no such row exists. Only the first
        /// row read is mapped.
        /// </summary>
        public UICMasterDto getUICMasterDto(long uid)
        {
            logger.debug("Entering UICMasterDaoSql.getUICMasterDto()");

            UICMasterDto uicMaster = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_UICMaster);

                const int numParams = 1;
                DbParameter[] dbparams = CreateDBParameter(cmd, numParams);

                int paramCtr = 0;

                // UID1 is the only placeholder in SQL_GET_UICMaster, so a single parameter slot is
                // enough.
                PopulateDBParameter(dbparams[paramCtr++], "UID1", uid);

                cmd.Parameters.AddRange(dbparams);

                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    uicMaster = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in UICMasterDaoSql.getUICMasterDto():" + e.Message);
                throw new Exception("Exception in UICMasterDaoSql.getUICMasterDto():"
                    + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting UICMasterDaoSql.getUICMasterDto()");

            return uicMaster;
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, and returns null only when dr itself is
        /// null. The caller must already have called Read, and the column names must match what
        /// SELECT * returns for dbo.UICMASTER.
        /// </summary>
        private UICMasterDto rsToDto(DbDataReader dr)
        {
            UICMasterDto uicMaser = null;

            if (dr != null)
            {
                uicMaser = new UICMasterDto();

                // UID1 is read as a long, matching the long key that getUID hands out.
                uicMaser.UID = getLongValue(dr, "UID1");
                uicMaser.InterfaceType = getStringValue(dr, "INTERFACETYPE");
                uicMaser.Operation = getStringValue(dr, "OPERATION");
                uicMaser.RequestXml = getStringValue(dr, "XML_DATA");
                uicMaser.ReturnStatus = getStringValue(dr, "STATUS");
                uicMaser.FailureCode = getStringValue(dr, "FAILURE_CODE");
                uicMaser.FailureReason = getStringValue(dr, "FAILURE_REASON");
                uicMaser.ResponseXml = getStringValue(dr, "RESPONSE_DATA");
                uicMaser.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                uicMaser.LastUpdUser = getStringValue(dr, "LAST_UPD_USERID");
                uicMaser.WorkStation = getStringValue(dr, "WORKSTATION");

                uicMaser.OfficeId = getStringValue(dr, "OFFICE_ID");
                uicMaser.SupportUserId = getStringValue(dr, "SUPPORT_USERID");
            }
            return uicMaser;
        }
    }
}

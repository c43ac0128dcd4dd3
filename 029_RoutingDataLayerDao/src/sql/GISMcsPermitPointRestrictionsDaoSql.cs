/*
 * Reads and writes rows of the MCS_PERMIT_POINT_RESTRICTIONS table using parameterized SQL strings
 * built once from the inherited SCHEMA prefix. Insert and update copy the 29 column values from
 * one DTO into a parameter array in a fixed order and run a non-query on the connection from
 * getDatabaseConnection. The read path uses getGeoDatabaseConnectionCGIS instead and turns each
 * returned row into a DTO through rsToDto. Every public method opens a connection, builds and
 * binds a command, executes it, logs and wraps any DbException in a DaoException, and releases the
 * command and connection in finally.
 */
using System.Data.Common;
using GenUtil.Dto.Routing;
using System;
using GenUtil.Util;
using System.Collections.Generic;
using RoutingDataLayer.Dao;

namespace RoutingDataLayer.Dao.sql
{
    /// <summary>
    /// Implements the GISMcsPermitPointRestrictionsDao contract on top of BasicDaoSql, which
    /// supplies SCHEMA, the connection getters, the command and parameter helpers and the typed
    /// reader getters used below.
    /// </summary>
    public class GISMcsPermitPointRestrictionsDaoSql : BasicDaoSql, GISMcsPermitPointRestrictionsDao
    {
        /// <summary>
        /// Shared by all instances; every public method logs entry and exit at debug level and logs
        /// failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GISMcsPermitPointRestrictionsDaoSql));

        /// <summary>
        /// Lists 29 columns and 29 matching placeholders in the same order; SEQ_NBR is not among
        /// them, so an insert never supplies the sequence number that the select later filters on.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_POINT_RESTRICTIONS = @"Insert into " +SCHEMA+ @".MCS_PERMIT_POINT_RESTRICTIONS
            (Constatus,
             ContactInfo,
             Create_TS,
             Create_UserID,
             Description,
             Direction,
             GVW,
             Height,
             HighwayName,
             Last_Upd_TS,
             Last_Upd_UserID,
             Length,
             ManualReview,
             OBJECTID,
             OFFICE_ID,
             Reason,
             Region,
             Restriction_Added,
             Restriction_Eff_Dt,
             Restriction_Exp_Dt,
             ROUTE_UID,
             SHAPE,
             Status,
             TotalLanes,
             Warning,
             WarningMsg,
             Width,
             X,
             Y)
            values
            (@Constatus,
             @ContactInfo,
             @Create_TS,
             @Create_UserID,
             @Description,
             @Direction,
             @GVW,
             @Height,
             @HighwayName,
             @Last_Upd_TS,
             @Last_Upd_UserID,
             @Length,
             @ManualReview,
             @OBJECTID,
             @OFFICE_ID,
             @Reason,
             @Region,
             @Restriction_Added,
             @Restriction_Eff_Dt,
             @Restriction_Exp_Dt,
             @ROUTE_UID,
             @SHAPE,
             @Status,
             @TotalLanes,
             @Warning,
             @WarningMsg,
             @Width,
             @X,
             @Y)";


        /// <summary>
        /// Selects every column, which matters because rsToDto reads SEQ_NBR as well as the 29
        /// columns the insert and update write; a row is matched only when both ROUTE_UID and
        /// SEQ_NBR equal the arguments.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_POINT_RESTRICTIONS = @"Select * from " + SCHEMA + @".MCS_PERMIT_POINT_RESTRICTIONS  WHERE ROUTE_UID=@ROUTE_UID AND SEQ_NBR=@SEQ_NBR";

        /// <summary>
        /// OBJECTID appears both in the SET list and in the WHERE clause and both use the same
        /// parameter, so an update can never move a row to a different OBJECTID; it only rewrites
        /// the other columns of the row whose OBJECTID the DTO carries.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_POINT_RESTRICTIONS = @"Update " + SCHEMA + @".MCS_PERMIT_POINT_RESTRICTIONS
            set Constatus = @Constatus,
                ContactInfo = @ContactInfo,
                Create_TS = @Create_TS,
                Create_UserID = @Create_UserID,
                Description = @Description,
                Direction = @Direction,
                GVW = @GVW,
                Height = @Height,
                HighwayName = @HighwayName,
                Last_Upd_TS = @Last_Upd_TS,
                Last_Upd_UserID = @Last_Upd_UserID,
                Length = @Length,
                ManualReview = @ManualReview,
                OBJECTID = @OBJECTID,
                OFFICE_ID = @OFFICE_ID,
                Reason = @Reason,
                Region = @Region,
                Restriction_Added = @Restriction_Added,
                Restriction_Eff_Dt = @Restriction_Eff_Dt,
                Restriction_Exp_Dt = @Restriction_Exp_Dt,
                ROUTE_UID = @ROUTE_UID,
                SHAPE = @SHAPE,
                Status = @Status,
                TotalLanes = @TotalLanes,
                Warning = @Warning,
                WarningMsg = @WarningMsg,
                Width = @Width,
                X = @X,
                Y = @Y
            WHERE OBJECTID = @OBJECTID";


        /// <summary>
        /// Has no WHERE clause, so running it removes every row of the table.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_POINT_RESTRICTIONS = @"Delete from " + SCHEMA + @".MCS_PERMIT_POINT_RESTRICTIONS";

        #region GISMcsPermitPointRestrictionsDao Members

        /// <summary>
        /// Writes one DTO as a new row. Any DbException is logged with the DTO's data and rethrown
        /// as a DaoException; the exit log line is skipped when that happens.
        /// </summary>
        public void insertMcsPermitPointRestrictionsDto(McsPermitPointRestrictionsDto mcsPermitPointRestrictionsDto)
        {
            logger.debug(@"Entering GISMcsPermitPointRestrictionsDaoSql.insertMcsPermitPointRestrictionsDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                // The insert goes to the connection from getDatabaseConnection, not the one the
                // read method uses, so inserted rows are only visible to
                // getMcsPermitPointRestrictionsDto if both getters reach the same data.
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_POINT_RESTRICTIONS);
                // The size must equal the number of placeholders in the insert SQL; adding a
                // column means raising this count and adding a matching PopulateDBParameter line,
                // or the array will hold an unbound slot or run out of room.
                DbParameter[] paramTable = CreateDBParameter(cmd, 29);
                // Each PopulateDBParameter call fills the next array slot and advances inx, so
                // after the last call inx is 29, one past the final slot index 28.
                int inx = 0;
                
                PopulateDBParameter(paramTable[inx++], @"Constatus", mcsPermitPointRestrictionsDto.Constatus);
                PopulateDBParameter(paramTable[inx++], @"ContactInfo", mcsPermitPointRestrictionsDto.Contactinfo);
                PopulateDBParameter(paramTable[inx++], @"Create_TS", mcsPermitPointRestrictionsDto.CreateTs);
                PopulateDBParameter(paramTable[inx++], @"Create_UserID", mcsPermitPointRestrictionsDto.CreateUserid);
                PopulateDBParameter(paramTable[inx++], @"Description", mcsPermitPointRestrictionsDto.Description);
                PopulateDBParameter(paramTable[inx++], @"Direction", mcsPermitPointRestrictionsDto.Direction);
                PopulateDBParameter(paramTable[inx++], @"GVW", mcsPermitPointRestrictionsDto.Gvw);
                PopulateDBParameter(paramTable[inx++], @"Height", mcsPermitPointRestrictionsDto.Height);
                PopulateDBParameter(paramTable[inx++], @"HighwayName", mcsPermitPointRestrictionsDto.Highwayname);
                PopulateDBParameter(paramTable[inx++], @"Last_Upd_TS", mcsPermitPointRestrictionsDto.LastUpdTs);
                PopulateDBParameter(paramTable[inx++], @"Last_Upd_UserID", mcsPermitPointRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(paramTable[inx++], @"Length", mcsPermitPointRestrictionsDto.Length);
                PopulateDBParameter(paramTable[inx++], @"ManualReview", mcsPermitPointRestrictionsDto.Manualreview);
                // This OBJECTID value comes from the caller's DTO; the insert does not generate
                // it.
                PopulateDBParameter(paramTable[inx++], @"OBJECTID", mcsPermitPointRestrictionsDto.Objectid);
                PopulateDBParameter(paramTable[inx++], @"OFFICE_ID", mcsPermitPointRestrictionsDto.OfficeId);
                PopulateDBParameter(paramTable[inx++], @"Reason", mcsPermitPointRestrictionsDto.Reason);
                PopulateDBParameter(paramTable[inx++], @"Region", mcsPermitPointRestrictionsDto.Region);
                PopulateDBParameter(paramTable[inx++], @"Restriction_Added", mcsPermitPointRestrictionsDto.RestrictionAdded);
                PopulateDBParameter(paramTable[inx++], @"Restriction_Eff_Dt", mcsPermitPointRestrictionsDto.RestrictionEffDt);
                PopulateDBParameter(paramTable[inx++], @"Restriction_Exp_Dt", mcsPermitPointRestrictionsDto.RestrictionExpDt);
                // Only ROUTE_UID is bound here; the select also needs SEQ_NBR, which this insert
                // leaves to whatever the table supplies.
                PopulateDBParameter(paramTable[inx++], @"ROUTE_UID", mcsPermitPointRestrictionsDto.RouteUid);
                PopulateDBParameter(paramTable[inx++], @"SHAPE", mcsPermitPointRestrictionsDto.Shape);
                PopulateDBParameter(paramTable[inx++], @"Status", mcsPermitPointRestrictionsDto.Status);
                PopulateDBParameter(paramTable[inx++], @"TotalLanes", mcsPermitPointRestrictionsDto.Totallanes);
                PopulateDBParameter(paramTable[inx++], @"Warning", mcsPermitPointRestrictionsDto.Warning);
                PopulateDBParameter(paramTable[inx++], @"WarningMsg", mcsPermitPointRestrictionsDto.Warningmsg);
                PopulateDBParameter(paramTable[inx++], @"Width", mcsPermitPointRestrictionsDto.Width);
                PopulateDBParameter(paramTable[inx++], @"X", mcsPermitPointRestrictionsDto.X);
                PopulateDBParameter(paramTable[inx++], @"Y", mcsPermitPointRestrictionsDto.Y);
                // Parameters are attached as one batch only after all 29 are populated, so the
                // command never runs with a partly built list.
                cmd.Parameters.AddRange (paramTable);
                // The affected-row count is discarded, so the method returns normally whether or
                // not the database reports a row written.
                cmd.ExecuteNonQuery();                
            }
            catch (DbException dbe)
            {
                // Logs the DTO through StringUtil.InvokeMethods so the failing values appear in
                // the fatal entry before the exception leaves the method.
                logger.fatal(@"Exception in GISMcsPermitPointRestrictionsDaoSql.insertMcsPermitPointRestrictionsDto()-Data["+ StringUtil.InvokeMethods(mcsPermitPointRestrictionsDto)  + "]:"+dbe.Message);
                // Only DbException is translated; any other exception passes up unchanged, though
                // the finally block still disposes the command and closes the connection.
                throw new Dao.DaoException(@"Exception in GISMcsPermitPointRestrictionsDaoSql.insertMcsPermitPointRestrictionsDto():" + dbe.Message, dbe);
            }
            finally
            {
                // Each null check covers a failure before the object was assigned, such as
                // getDatabaseConnection throwing before cmd exists.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    // The command is disposed before the connection is closed, releasing the
                    // resources in reverse order of creation.
                    conn.Close();
                }
            }

            logger.debug(@"Exiting GISMcsPermitPointRestrictionsDaoSql.insertMcsPermitPointRestrictionsDto()");
        }

        /// <summary>
        /// Returns every row whose ROUTE_UID and SEQ_NBR match, in the order the reader yields
        /// them. With no match it returns an empty list, never null; on a database error it throws
        /// a DaoException and returns nothing.
        /// </summary>
        public List<McsPermitPointRestrictionsDto> getMcsPermitPointRestrictionsDto(int routeUID, int routeSeqNbr)
        {
            logger.debug(@"Entering GISMcsPermitPointRestrictionsDaoSql.getMcsPermitPointRestrictionsDto()");

            // Nothing is added to this dictionary, so the failure log further down prints it as it
            // was created rather than the route and sequence values.
            Dictionary<String, Object> paraTable = new Dictionary<String, Object>();
            List<McsPermitPointRestrictionsDto> rList = new List<McsPermitPointRestrictionsDto>();

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                // Reads come from the CGIS geodatabase connection, unlike insert, update and
                // delete, which use getDatabaseConnection.
                conn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_POINT_RESTRICTIONS);
                // Two slots, one for each placeholder in the select: index 0 takes ROUTE_UID and
                // index 1 takes SEQ_NBR.
                DbParameter[] paramTable = CreateDBParameter(cmd, 2);
                int inx = 0;
                PopulateDBParameter(paramTable[inx++], @"ROUTE_UID", routeUID);
                PopulateDBParameter(paramTable[inx++], @"SEQ_NBR", routeSeqNbr);
                cmd.Parameters.AddRange(paramTable);
                // The reader stays open while rows are read and is closed in finally along with
                // the command and connection.
                dr = cmd.ExecuteReader();

                // Each Read advances to the next row, and rsToDto maps the current row; for
                // example, two matching rows give a list of two DTOs, each carrying its own
                // SEQ_NBR in RouteSeqNbr.
                while (dr.Read())
                {
                    rList.Add(rsToDto(dr));
                }

            }
            catch (DbException dbe)
            {
                // The logged Data section is filled from paraTable, not from the route arguments.
                logger.fatal(@"Exception in GISMcsPermitPointRestrictionsDaoSql.getMcsPermitPointRestrictionsDto()-Data["+ StringUtil.GiveStringOfParas(paraTable)  +"]:"+dbe.Message);
                throw new Dao.DaoException(@"Exception in GISMcsPermitPointRestrictionsDaoSql.getMcsPermitPointRestrictionsDto():" + dbe.Message, dbe);
            }
            finally
            {
                // The command is disposed first, then the reader is closed, then the connection;
                // each step is skipped if its object was never created.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                // Closing the reader here also covers the case where rsToDto or Read failed
                // partway through the loop.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug(@"Exiting GISMcsPermitPointRestrictionsDaoSql.getMcsPermitPointRestrictionsDto()");
            // Rows read before an exception are lost, because the throw in the catch block
            // prevents this return.
            return rList;
        }

        /// <summary>
        /// Rewrites the row whose OBJECTID matches the DTO's Objectid with the DTO's other 28
        /// values. If no row matches, the statement changes nothing and the method still returns
        /// normally, since the row count is not checked.
        /// </summary>
        public void updateMcsPermitPointRestrictionsDto(McsPermitPointRestrictionsDto mcsPermitPointRestrictionsDto)
        {
            logger.debug(@"Entering GISMcsPermitPointRestrictionsDaoSql.updateMcsPermitPointRestrictionsDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_POINT_RESTRICTIONS);
                // Same size and order as the insert; the update SQL uses the same 29 placeholder
                // names, so the two binding lists must change together.
                DbParameter[] paramTable = CreateDBParameter(cmd, 29);
                int inx = 0;
                PopulateDBParameter(paramTable[inx++], @"Constatus", mcsPermitPointRestrictionsDto.Constatus);
                PopulateDBParameter(paramTable[inx++], @"ContactInfo", mcsPermitPointRestrictionsDto.Contactinfo);
                PopulateDBParameter(paramTable[inx++], @"Create_TS", mcsPermitPointRestrictionsDto.CreateTs);
                PopulateDBParameter(paramTable[inx++], @"Create_UserID", mcsPermitPointRestrictionsDto.CreateUserid);
                PopulateDBParameter(paramTable[inx++], @"Description", mcsPermitPointRestrictionsDto.Description);
                PopulateDBParameter(paramTable[inx++], @"Direction", mcsPermitPointRestrictionsDto.Direction);
                PopulateDBParameter(paramTable[inx++], @"GVW", mcsPermitPointRestrictionsDto.Gvw);
                PopulateDBParameter(paramTable[inx++], @"Height", mcsPermitPointRestrictionsDto.Height);
                PopulateDBParameter(paramTable[inx++], @"HighwayName", mcsPermitPointRestrictionsDto.Highwayname);
                PopulateDBParameter(paramTable[inx++], @"Last_Upd_TS", mcsPermitPointRestrictionsDto.LastUpdTs);
                PopulateDBParameter(paramTable[inx++], @"Last_Upd_UserID", mcsPermitPointRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(paramTable[inx++], @"Length", mcsPermitPointRestrictionsDto.Length);
                PopulateDBParameter(paramTable[inx++], @"ManualReview", mcsPermitPointRestrictionsDto.Manualreview);
                // This one value serves both the SET clause and the WHERE filter, which is what
                // selects the target row.
                PopulateDBParameter(paramTable[inx++], @"OBJECTID", mcsPermitPointRestrictionsDto.Objectid);
                PopulateDBParameter(paramTable[inx++], @"OFFICE_ID", mcsPermitPointRestrictionsDto.OfficeId);
                PopulateDBParameter(paramTable[inx++], @"Reason", mcsPermitPointRestrictionsDto.Reason);
                PopulateDBParameter(paramTable[inx++], @"Region", mcsPermitPointRestrictionsDto.Region);
                PopulateDBParameter(paramTable[inx++], @"Restriction_Added", mcsPermitPointRestrictionsDto.RestrictionAdded);
                PopulateDBParameter(paramTable[inx++], @"Restriction_Eff_Dt", mcsPermitPointRestrictionsDto.RestrictionEffDt);
                PopulateDBParameter(paramTable[inx++], @"Restriction_Exp_Dt", mcsPermitPointRestrictionsDto.RestrictionExpDt);
                PopulateDBParameter(paramTable[inx++], @"ROUTE_UID", mcsPermitPointRestrictionsDto.RouteUid);
                PopulateDBParameter(paramTable[inx++], @"SHAPE", mcsPermitPointRestrictionsDto.Shape);
                PopulateDBParameter(paramTable[inx++], @"Status", mcsPermitPointRestrictionsDto.Status);
                PopulateDBParameter(paramTable[inx++], @"TotalLanes", mcsPermitPointRestrictionsDto.Totallanes);
                PopulateDBParameter(paramTable[inx++], @"Warning", mcsPermitPointRestrictionsDto.Warning);
                PopulateDBParameter(paramTable[inx++], @"WarningMsg", mcsPermitPointRestrictionsDto.Warningmsg);
                PopulateDBParameter(paramTable[inx++], @"Width", mcsPermitPointRestrictionsDto.Width);
                PopulateDBParameter(paramTable[inx++], @"X", mcsPermitPointRestrictionsDto.X);
                PopulateDBParameter(paramTable[inx++], @"Y", mcsPermitPointRestrictionsDto.Y);
                cmd.Parameters.AddRange(paramTable);
                // As with the insert, the returned row count is ignored.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // Logs the full DTO so the values of the failed update appear in the fatal entry.
                logger.fatal(@"Exception in GISMcsPermitPointRestrictionsDaoSql.updateMcsPermitPointRestrictionsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitPointRestrictionsDto) + "]:" + dbe.Message);
                throw new Dao.DaoException(@"Exception in GISMcsPermitPointRestrictionsDaoSql.updateMcsPermitPointRestrictionsDto():" + dbe.Message, dbe);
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

            logger.debug(@"Exiting GISMcsPermitPointRestrictionsDaoSql.updateMcsPermitPointRestrictionsDto()");
        }

        /// <summary>
        /// Takes no arguments and empties the whole table through the unfiltered delete statement,
        /// using the same connection as insert and update.
        /// </summary>
        public void deleteMcsPermitPointRestrictionsDto()
        {
            logger.debug(@"Entering GISMcsPermitPointRestrictionsDaoSql.deleteMcsPermitPointRestrictionsDto()");
            // Stays empty; it exists only so the failure log has something to print in the Data
            // section.
            Dictionary<String, Object> paraTable = new Dictionary<String, Object>();
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                // Every row is removed, so a caller that wants to keep some rows must not use this
                // method.
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_POINT_RESTRICTIONS);
                // A zero-length array, since the delete statement has no placeholders; adding it
                // to the command adds nothing.
                DbParameter[] paramTable = CreateDBParameter(cmd, 0);
                cmd.Parameters.AddRange(paramTable);
                // Deleting from an already empty table affects zero rows and completes without an
                // error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // The Data section of this log entry prints the empty paraTable.
                logger.fatal(@"Exception in GISMcsPermitPointRestrictionsDaoSql.deleteMcsPermitPointRestrictionsDto()-Data["+ StringUtil.GiveStringOfParas(paraTable)  +"]:"+dbe.Message);
                throw new Dao.DaoException(@"Exception in GISMcsPermitPointRestrictionsDaoSql.deleteMcsPermitPointRestrictionsDto():" + dbe.Message, dbe);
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

            logger.debug(@"Exiting GISMcsPermitPointRestrictionsDaoSql.deleteMcsPermitPointRestrictionsDto()");
        }
        #endregion

        #region private methods

        /// <summary>
        /// Builds one DTO from the reader's current row by column name, so the order of columns in
        /// the result does not matter but each named column must be present. It returns null only
        /// when the reader itself is null.
        /// </summary>
        private McsPermitPointRestrictionsDto rsToDto(DbDataReader dr)
        {
            McsPermitPointRestrictionsDto dto = null;
            // getMcsPermitPointRestrictionsDto only calls this with a reader it has just advanced,
            // so the null branch is not reached from there.
            if (dr != null)
            {
                dto = new McsPermitPointRestrictionsDto();
                dto.Constatus = getStringValue(dr, @"Constatus");
                dto.Contactinfo = getStringValue(dr, @"ContactInfo");
                dto.CreateTs = getDateTimeValue(dr, @"Create_TS");
                dto.CreateUserid = getStringValue(dr, @"Create_UserID");
                dto.Description = getStringValue(dr, @"Description");
                dto.Direction = getStringValue(dr, @"Direction");
                dto.Gvw = getDoubleValue(dr, @"GVW");
                dto.Height = getDoubleValue(dr, @"Height");
                dto.Highwayname = getStringValue(dr, @"HighwayName");
                dto.LastUpdTs = getDateTimeValue(dr, @"Last_Upd_TS");
                dto.LastUpdUserid = getStringValue(dr, @"Last_Upd_UserID");
                dto.Length = getDoubleValue(dr, @"Length");
                dto.Manualreview = getIntValue(dr, @"ManualReview");
                dto.Objectid = getIntValue(dr, @"OBJECTID");
                dto.OfficeId = getStringValue(dr, @"OFFICE_ID");
                dto.Reason = getStringValue(dr, @"Reason");
                dto.Region = getStringValue(dr, @"Region");
                dto.RestrictionAdded = getIntValue(dr, @"Restriction_Added");
                dto.RestrictionEffDt = getDateTimeValue(dr, @"Restriction_Eff_Dt");
                dto.RestrictionExpDt = getDateTimeValue(dr, @"Restriction_Exp_Dt");
                dto.RouteUid = getIntValue(dr, @"ROUTE_UID");
                dto.Shape = getIntValue(dr, @"SHAPE");
                dto.Status = getStringValue(dr, @"Status");
                dto.Totallanes = getIntValue(dr, @"TotalLanes");
                dto.Warning = getIntValue(dr, @"Warning");
                dto.Warningmsg = getStringValue(dr, @"WarningMsg");
                dto.Width = getDoubleValue(dr, @"Width");
                dto.X = getDoubleValue(dr, @"X");
                dto.Y = getDoubleValue(dr, @"Y");
                // SEQ_NBR is read here although neither the insert nor the update writes it; its
                // value comes from the row as stored, which is why the select uses select-all.
                dto.RouteSeqNbr = getIntValue(dr, @"SEQ_NBR");
            }
            // Callers receive a fresh DTO per row, so changing one list entry does not affect
            // another.
            return dto;
        }

        #endregion
    }
}

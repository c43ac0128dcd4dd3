/*
 * Reads and writes rows of the MCS_PERMIT_POLY_RESTRICTIONS table under the inherited SCHEMA
 * prefix. Each public method opens its own connection, builds a command from one of the static SQL
 * strings and binds named parameters. It then runs the command and closes the command and
 * connection in a finally block, so no connection or transaction is shared between calls. Inserts
 * and updates copy 28 DTO properties into parameters. The read filters by route id and sequence
 * number and maps each row back to a DTO through rsToDto. Database errors are logged and rethrown
 * wrapped in DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.Routing;
using GenUtil.Util;
namespace RoutingDataLayer.Dao.sql
{
    /// <summary>
    /// Implements GISMcsPermitPolyRestrictionsDao on top of BasicDaoSql, which supplies SCHEMA, the
    /// connection factories, the command and parameter helpers and the typed column readers used
    /// below.
    /// </summary>
    public class GISMcsPermitPolyRestrictionsDaoSql : BasicDaoSql, GISMcsPermitPolyRestrictionsDao
    {
        /// <summary>
        /// One logger is shared by every instance, since it is static; it records entry and exit at
        /// debug level and failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GISMcsPermitPolyRestrictionsDaoSql));

        /// <summary>
        /// Lists 28 columns and 28 matching @-named placeholders. Each placeholder must have a
        /// parameter of the same name added in insertMcsPermitPolyRestrictionsDto, and the count
        /// there must match. No SEQ_NBR column is written, although the read query filters on it.
        /// The \r\n breaks only format the text for logs and tracing and do not change the SQL.
        /// </summary>
        private static String SQL_INSERT_MCS_PERMIT_POLY_RESTRICTIONS = "Insert into " + SCHEMA + ".MCS_PERMIT_POLY_RESTRICTIONS\r\n" +
                                                           "            (AreaName,\r\n" +
                                                           "             Constatus,\r\n" +
                                                           "             ContactInfo,\r\n" +
                                                           "             Create_TS,\r\n" +
                                                           "             Create_UserID,\r\n" +
                                                           "             Description,\r\n" +
                                                           "             Direction,\r\n" +
                                                           "             GVW,\r\n" +
                                                           "             Height,\r\n" +
                                                           "             HighwayName,\r\n" +
                                                           "             Last_Upd_TS,\r\n" +
                                                           "             Last_Upd_UserID,\r\n" +
                                                           "             Length,\r\n" +
                                                           "             ManualReview,\r\n" +
                                                           "             OBJECTID,\r\n" +
                                                           "             OFFICE_ID,\r\n" +
                                                           "             Reason,\r\n" +
                                                           "             Region,\r\n" +
                                                           "             Restriction_Added,\r\n" +
                                                           "             Restriction_Eff_Dt,\r\n" +
                                                           "             Restriction_Exp_Dt,\r\n" +
                                                           "             ROUTE_UID,\r\n" +
                                                           "             SHAPE,\r\n" +
                                                           "             Status,\r\n" +
                                                           "             TotalLanes,\r\n" +
                                                           "             Warning,\r\n" +
                                                           "             WarningMsg,\r\n" +
                                                           "             Width)\r\n" +
                                                           "            values\r\n" +
                                                           "            (@AreaName,\r\n" +
                                                           "             @Constatus,\r\n" +
                                                           "             @ContactInfo,\r\n" +
                                                           "             @Create_TS,\r\n" +
                                                           "             @Create_UserID,\r\n" +
                                                           "             @Description,\r\n" +
                                                           "             @Direction,\r\n" +
                                                           "             @GVW,\r\n" +
                                                           "             @Height,\r\n" +
                                                           "             @HighwayName,\r\n" +
                                                           "             @Last_Upd_TS,\r\n" +
                                                           "             @Last_Upd_UserID,\r\n" +
                                                           "             @Length,\r\n" +
                                                           "             @ManualReview,\r\n" +
                                                           "             @OBJECTID,\r\n" +
                                                           "             @OFFICE_ID,\r\n" +
                                                           "             @Reason,\r\n" +
                                                           "             @Region,\r\n" +
                                                           "             @Restriction_Added,\r\n" +
                                                           "             @Restriction_Eff_Dt,\r\n" +
                                                           "             @Restriction_Exp_Dt,\r\n" +
                                                           "             @ROUTE_UID,\r\n" +
                                                           "             @SHAPE,\r\n" +
                                                           "             @Status,\r\n" +
                                                           "             @TotalLanes,\r\n" +
                                                           "             @Warning,\r\n" +
                                                           "             @WarningMsg,\r\n" +
                                                           "             @Width)";

        /// <summary>
        /// Select * returns every column, which rsToDto relies on. It must include SEQ_NBR, because
        /// rsToDto reads that column as well as the 28 that are inserted. A row is returned only
        /// when both ROUTE_UID and SEQ_NBR match.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_POLY_RESTRICTIONS = "Select * from " + SCHEMA + ".MCS_PERMIT_POLY_RESTRICTIONS " +
                                                      " WHERE ROUTE_UID=@ROUTE_UID AND SEQ_NBR=@SEQ_NBR";

        private static String SQL_UPDATE_MCS_PERMIT_POLY_RESTRICTIONS = "Update " + SCHEMA + ".MCS_PERMIT_POLY_RESTRICTIONS\r\n" +
                                                           "            set AreaName = @AreaName,\r\n" +
                                                           "                Constatus = @Constatus,\r\n" +
                                                           "                ContactInfo = @ContactInfo,\r\n" +
                                                           "                Create_TS = @Create_TS,\r\n" +
                                                           "                Create_UserID = @Create_UserID,\r\n" +
                                                           "                Description = @Description,\r\n" +
                                                           "                Direction = @Direction,\r\n" +
                                                           "                GVW = @GVW,\r\n" +
                                                           "                Height = @Height,\r\n" +
                                                           "                HighwayName = @HighwayName,\r\n" +
                                                           "                Last_Upd_TS = @Last_Upd_TS,\r\n" +
                                                           "                Last_Upd_UserID = @Last_Upd_UserID,\r\n" +
                                                           "                Length = @Length,\r\n" +
                                                           "                ManualReview = @ManualReview,\r\n" +
                                                           "                OBJECTID = @OBJECTID,\r\n" +
                                                           "                OFFICE_ID = @OFFICE_ID,\r\n" +
                                                           "                Reason = @Reason,\r\n" +
                                                           "                Region = @Region,\r\n" +
                                                           "                Restriction_Added = @Restriction_Added,\r\n" +
                                                           "                Restriction_Eff_Dt = @Restriction_Eff_Dt,\r\n" +
                                                           "                Restriction_Exp_Dt = @Restriction_Exp_Dt,\r\n" +
                                                           "                ROUTE_UID = @ROUTE_UID,\r\n" +
                                                           "                SHAPE = @SHAPE,\r\n" +
                                                           "                Status = @Status,\r\n" +
                                                           "                TotalLanes = @TotalLanes,\r\n" +
                                                           "                Warning = @Warning,\r\n" +
                                                           "                WarningMsg = @WarningMsg,\r\n" +
                                                           "                Width = @Width\r\n" +
                                                           "            WHERE OBJECTID = @OBJECTID";

        /// <summary>
        /// Has no WHERE clause, so running it removes every row of the table in that schema, not
        /// the rows of one route.
        /// </summary>
        private static String SQL_DELETE_MCS_PERMIT_POLY_RESTRICTIONS = "Delete from " + SCHEMA + ".MCS_PERMIT_POLY_RESTRICTIONS";

        /// <summary>
        /// This function inserts params mcsPermitPolyRestrictionsDto object into database
        /// </summary>
        /// <param name="mcsPermitPolyRestrictionsDto">McsPermitPolyRestrictionsDto</param>
        public void insertMcsPermitPolyRestrictionsDto(McsPermitPolyRestrictionsDto mcsPermitPolyRestrictionsDto)
        {
            // Entry and exit are both logged; if an exception escapes, the exit message further
            // down is never written.
            logger.debug("Entering GISMcsPermitPolyRestrictionsDaoSql.insertMcsPermitPolyRestrictionsDto()");
            // Both handles start as null so that the finally block can tell which of them were
            // actually created before a failure.
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                // Writes go through getDatabaseConnection, while getMcsPermitPolyRestrictionsDto
                // reads through getGeoDatabaseConnectionCGIS, so reads and writes may reach
                // different connections.
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_INSERT_MCS_PERMIT_POLY_RESTRICTIONS);

                // The array size of 28 must equal the number of PopulateDBParameter calls below. A
                // 29th call would index past the end and throw IndexOutOfRangeException, while
                // fewer calls would leave trailing parameters as CreateDBParameter made them.
                DbParameter[] parameter = CreateDBParameter(cmd, 28);
                // count is only a running index: each call uses the current slot and then moves it
                // on, so after the Width line it holds 28.
                int count = 0;

                // Each name repeats a placeholder in the insert SQL without the @. A misspelled
                // name leaves that placeholder unbound, and the error then surfaces from the
                // database at ExecuteNonQuery.
                PopulateDBParameter(parameter[count++], "AreaName", mcsPermitPolyRestrictionsDto.Areaname);
                PopulateDBParameter(parameter[count++], "Constatus", mcsPermitPolyRestrictionsDto.Constatus);
                PopulateDBParameter(parameter[count++], "ContactInfo", mcsPermitPolyRestrictionsDto.Contactinfo);
                PopulateDBParameter(parameter[count++], "Create_TS", mcsPermitPolyRestrictionsDto.CreateTs);
                PopulateDBParameter(parameter[count++], "Create_UserID", mcsPermitPolyRestrictionsDto.CreateUserid);
                PopulateDBParameter(parameter[count++], "Description", mcsPermitPolyRestrictionsDto.Description);
                PopulateDBParameter(parameter[count++], "Direction", mcsPermitPolyRestrictionsDto.Direction);
                PopulateDBParameter(parameter[count++], "GVW", mcsPermitPolyRestrictionsDto.Gvw);
                PopulateDBParameter(parameter[count++], "Height", mcsPermitPolyRestrictionsDto.Height);
                PopulateDBParameter(parameter[count++], "HighwayName", mcsPermitPolyRestrictionsDto.Highwayname);
                PopulateDBParameter(parameter[count++], "Last_Upd_TS", mcsPermitPolyRestrictionsDto.LastUpdTs);
                PopulateDBParameter(parameter[count++], "Last_Upd_UserID", mcsPermitPolyRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(parameter[count++], "Length", mcsPermitPolyRestrictionsDto.Length);
                PopulateDBParameter(parameter[count++], "ManualReview", mcsPermitPolyRestrictionsDto.Manualreview);
                // OBJECTID is supplied by the caller from the DTO rather than generated here, so
                // duplicate values are left to the table's own constraints.
                PopulateDBParameter(parameter[count++], "OBJECTID", mcsPermitPolyRestrictionsDto.Objectid);
                PopulateDBParameter(parameter[count++], "OFFICE_ID", mcsPermitPolyRestrictionsDto.OfficeId);
                PopulateDBParameter(parameter[count++], "Reason", mcsPermitPolyRestrictionsDto.Reason);
                PopulateDBParameter(parameter[count++], "Region", mcsPermitPolyRestrictionsDto.Region);
                PopulateDBParameter(parameter[count++], "Restriction_Added", mcsPermitPolyRestrictionsDto.RestrictionAdded);
                PopulateDBParameter(parameter[count++], "Restriction_Eff_Dt", mcsPermitPolyRestrictionsDto.RestrictionEffDt);
                PopulateDBParameter(parameter[count++], "Restriction_Exp_Dt", mcsPermitPolyRestrictionsDto.RestrictionExpDt);
                // RouteUid is stored in ROUTE_UID, the first of the two keys that
                // getMcsPermitPolyRestrictionsDto filters on.
                PopulateDBParameter(parameter[count++], "ROUTE_UID", mcsPermitPolyRestrictionsDto.RouteUid);
                PopulateDBParameter(parameter[count++], "SHAPE", mcsPermitPolyRestrictionsDto.Shape);
                PopulateDBParameter(parameter[count++], "Status", mcsPermitPolyRestrictionsDto.Status);
                PopulateDBParameter(parameter[count++], "TotalLanes", mcsPermitPolyRestrictionsDto.Totallanes);
                PopulateDBParameter(parameter[count++], "Warning", mcsPermitPolyRestrictionsDto.Warning);
                PopulateDBParameter(parameter[count++], "WarningMsg", mcsPermitPolyRestrictionsDto.Warningmsg);
                PopulateDBParameter(parameter[count++], "Width", mcsPermitPolyRestrictionsDto.Width);

                // The parameters are attached only after all 28 have been filled, so the command
                // never runs with a partly bound set.
                cmd.Parameters.AddRange(parameter);

                // The affected row count returned by ExecuteNonQuery is discarded, so the caller
                // cannot tell from this method how many rows were written.
                cmd.ExecuteNonQuery();
            }
            catch(DbException e)
            {
                // Only DbException is caught here. The fatal log includes the DTO's values as
                // rendered by StringUtil.InvokeMethods, which helps to identify the row that
                // failed.
                logger.fatal("Exception in GISMcsPermitPolyRestrictionsDaoSql.insertMcsPermitPolyRestrictionsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitPolyRestrictionsDto) + "]:" + e.Message);
                // The DbException is kept as the inner exception, so callers receive a
                // DaoException but can still inspect the provider's original error; other
                // exception types pass through unwrapped.
                throw new DaoException("Exception in GISMcsPermitPolyRestrictionsDaoSql.insertMcsPermitPolyRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Each handle is released only if it was created, so a failure in
                // getDatabaseConnection or CreateDBCommand does not cause a null dereference here.
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
             logger.debug("Exiting GISMcsPermitPolyRestrictionsDaoSql.insertMcsPermitPolyRestrictionsDto()");
        }

        /// <summary>
        /// This function gets the List of McsPermitPolyRestrictionsDto objects mapped to a query rule defined as SQL_GET_MCS_PERMIT_POLY_RESTRICTIONS
        /// </summary>
        /// <returns> List of McsPermitPolyRestrictionsDto objects</returns>
        public List<McsPermitPolyRestrictionsDto> getMcsPermitPolyRestrictionsDto(int routeUID, int routeSeqNbr)
        {
            // Returns one DTO per matching row, in whatever order the database returns them,
            // because the query has no ORDER BY.
            logger.debug("Entering GISMcsPermitPolyRestrictionsDaoSql.getMcsPermitPolyRestrictionsDto()");
            Dictionary<String, Object> mapParas = new Dictionary<string, object>();
            // The list is created before the try block, so a query that matches no rows returns an
            // empty list rather than null.
            List<McsPermitPolyRestrictionsDto> resultLst = new List<McsPermitPolyRestrictionsDto>();

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                // This read uses getGeoDatabaseConnectionCGIS, unlike the insert, update and
                // delete methods, which use getDatabaseConnection.
                con = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(con, SQL_GET_MCS_PERMIT_POLY_RESTRICTIONS);
                // Two parameters fill the two placeholders in the select SQL, and count ends at 2.
                DbParameter[] parameter = CreateDBParameter(cmd, 2);
                int count = 0;

                // routeUID is bound to @ROUTE_UID; for example, routeUID 15 and routeSeqNbr 2
                // select only the rows with ROUTE_UID 15 and SEQ_NBR 2.
                PopulateDBParameter(parameter[count++], "ROUTE_UID", routeUID);
                PopulateDBParameter(parameter[count++], "SEQ_NBR", routeSeqNbr);

                cmd.Parameters.AddRange(parameter);

                // The reader is kept in dr so that the finally block can close it after the loop
                // ends or after a failure.
                dr = cmd.ExecuteReader();
                // Read moves forward one row at a time and returns false after the last row, which
                // ends the loop. Each row is mapped while the reader is positioned on it.
                while (dr.Read())
                {
                    // rsToDto is always given a non-null reader here, so every element added to
                    // the list is a new, non-null DTO.
                    resultLst.Add(rsToDto(dr));
                }
            }
            catch(DbException e)
            {
                // Only DbException is caught; the fatal log prints the contents of mapParas,
                // followed by the provider's message.
                logger.fatal("Exception in GISMcsPermitPolyRestrictionsDaoSql.getMcsPermitPolyRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(mapParas) + "]:" + e.Message);
                throw new DaoException("Exception in GISMcsPermitPolyRestrictionsDaoSql.getMcsPermitPolyRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // The command, the reader and the connection are each released only when they were
                // created before the point of failure.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
             logger.debug("Exiting GISMcsPermitPolyRestrictionsDaoSql.getMcsPermitPolyRestrictionsDto()");
             // This line is reached only when no exception escaped the try block.
             return resultLst;
        }

        /// <summary>
        /// This function updates params mcsPermitPolyRestrictionsDto object into database
        /// </summary>
        /// <param name="mcsPermitPolyRestrictionsDto">McsPermitPolyRestrictionsDto</param>
        public void updateMcsPermitPolyRestrictionsDto(McsPermitPolyRestrictionsDto mcsPermitPolyRestrictionsDto)
        {
            // Overwrites all 28 columns of the row identified by the DTO's Objectid, so any
            // property left at its default is written over the stored value.
            logger.debug("Entering GISMcsPermitPolyRestrictionsDaoSql.updateMcsPermitPolyRestrictionsDto()");
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                // Uses getDatabaseConnection, like insertMcsPermitPolyRestrictionsDto.
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_UPDATE_MCS_PERMIT_POLY_RESTRICTIONS);
                // As in the insert, the array size must equal the 28 PopulateDBParameter calls
                // that follow.
                DbParameter[] parameter = CreateDBParameter(cmd, 28);
                int count = 0;

                // The names and their order repeat the insert method exactly. A column added to
                // the table needs a matching SET entry, one more call here and a larger array
                // size.
                PopulateDBParameter(parameter[count++], "AreaName", mcsPermitPolyRestrictionsDto.Areaname);
                PopulateDBParameter(parameter[count++], "Constatus", mcsPermitPolyRestrictionsDto.Constatus);
                PopulateDBParameter(parameter[count++], "ContactInfo", mcsPermitPolyRestrictionsDto.Contactinfo);
                PopulateDBParameter(parameter[count++], "Create_TS", mcsPermitPolyRestrictionsDto.CreateTs);
                PopulateDBParameter(parameter[count++], "Create_UserID", mcsPermitPolyRestrictionsDto.CreateUserid);
                PopulateDBParameter(parameter[count++], "Description", mcsPermitPolyRestrictionsDto.Description);
                PopulateDBParameter(parameter[count++], "Direction", mcsPermitPolyRestrictionsDto.Direction);
                PopulateDBParameter(parameter[count++], "GVW", mcsPermitPolyRestrictionsDto.Gvw);
                PopulateDBParameter(parameter[count++], "Height", mcsPermitPolyRestrictionsDto.Height);
                PopulateDBParameter(parameter[count++], "HighwayName", mcsPermitPolyRestrictionsDto.Highwayname);
                PopulateDBParameter(parameter[count++], "Last_Upd_TS", mcsPermitPolyRestrictionsDto.LastUpdTs);
                PopulateDBParameter(parameter[count++], "Last_Upd_UserID", mcsPermitPolyRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(parameter[count++], "Length", mcsPermitPolyRestrictionsDto.Length);
                PopulateDBParameter(parameter[count++], "ManualReview", mcsPermitPolyRestrictionsDto.Manualreview);
                // This single parameter serves both the SET OBJECTID assignment and the WHERE
                // OBJECTID filter in the update SQL.
                PopulateDBParameter(parameter[count++], "OBJECTID", mcsPermitPolyRestrictionsDto.Objectid);
                PopulateDBParameter(parameter[count++], "OFFICE_ID", mcsPermitPolyRestrictionsDto.OfficeId);
                PopulateDBParameter(parameter[count++], "Reason", mcsPermitPolyRestrictionsDto.Reason);
                PopulateDBParameter(parameter[count++], "Region", mcsPermitPolyRestrictionsDto.Region);
                PopulateDBParameter(parameter[count++], "Restriction_Added", mcsPermitPolyRestrictionsDto.RestrictionAdded);
                PopulateDBParameter(parameter[count++], "Restriction_Eff_Dt", mcsPermitPolyRestrictionsDto.RestrictionEffDt);
                PopulateDBParameter(parameter[count++], "Restriction_Exp_Dt", mcsPermitPolyRestrictionsDto.RestrictionExpDt);
                // ROUTE_UID is rewritten from the DTO, so an update can move a row to a different
                // route.
                PopulateDBParameter(parameter[count++], "ROUTE_UID", mcsPermitPolyRestrictionsDto.RouteUid);
                PopulateDBParameter(parameter[count++], "SHAPE", mcsPermitPolyRestrictionsDto.Shape);
                PopulateDBParameter(parameter[count++], "Status", mcsPermitPolyRestrictionsDto.Status);
                PopulateDBParameter(parameter[count++], "TotalLanes", mcsPermitPolyRestrictionsDto.Totallanes);
                PopulateDBParameter(parameter[count++], "Warning", mcsPermitPolyRestrictionsDto.Warning);
                PopulateDBParameter(parameter[count++], "WarningMsg", mcsPermitPolyRestrictionsDto.Warningmsg);
                PopulateDBParameter(parameter[count++], "Width", mcsPermitPolyRestrictionsDto.Width);

                cmd.Parameters.AddRange(parameter);

                // An update that matches no OBJECTID returns zero affected rows; that count is
                // discarded and no error is raised.
                cmd.ExecuteNonQuery();
            }
            catch(DbException e)
            {
                // The DTO's values are written to the fatal log before the error is wrapped, in
                // the same way as in the insert method.
                logger.fatal("Exception in GISMcsPermitPolyRestrictionsDaoSql.updateMcsPermitPolyRestrictionsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitPolyRestrictionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in GISMcsPermitPolyRestrictionsDaoSql.updateMcsPermitPolyRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
             logger.debug("Exiting GISMcsPermitPolyRestrictionsDaoSql.updateMcsPermitPolyRestrictionsDto()");
        }

        /// <summary>
        /// Takes no arguments and clears the whole table, because the delete SQL has no filter.
        /// </summary>
        public void deleteMcsPermitPolyRestrictionsDto()
        {
            logger.debug("Entering GISMcsPermitPolyRestrictionsDaoSql.deleteMcsPermitPolyRestrictionsDto()");
            Dictionary<String, Object> mapParas = new Dictionary<string, object>();
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_DELETE_MCS_PERMIT_POLY_RESTRICTIONS);
                // With a size of 0, no parameters are created, and AddRange on the next line adds
                // nothing; the delete SQL has no placeholders to bind.
                DbParameter[] parameter = CreateDBParameter(cmd, 0);

                cmd.Parameters.AddRange(parameter);


                // Every row in the table is removed in a single statement, and the number of rows
                // deleted is discarded.
                cmd.ExecuteNonQuery();
            }
            catch(DbException e)
            {
                // Only DbException is caught; it is logged at fatal level and rethrown as a
                // DaoException that keeps the original as its inner exception.
                logger.fatal("Exception in GISMcsPermitPolyRestrictionsDaoSql.deleteMcsPermitPolyRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(mapParas) + "]:" + e.Message);
                throw new DaoException("Exception in GISMcsPermitPolyRestrictionsDaoSql.deleteMcsPermitPolyRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // The finally block runs on success and on failure alike, so the command is
                // disposed and the connection closed after every call.
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
             logger.debug("Exiting GISMcsPermitPolyRestrictionsDaoSql.deleteMcsPermitPolyRestrictionsDto()");
        }
        /// <summary>
        /// Create the Dtos
        /// </summary>
        private McsPermitPolyRestrictionsDto rsToDto(DbDataReader dr)
        {
            // dto stays null only when the reader itself is null; getMcsPermitPolyRestrictionsDto
            // never passes a null reader.
            McsPermitPolyRestrictionsDto dto = null;

            // The reader must already be positioned on a row by Read, because every getter below
            // reads the current row's columns.
            if (dr != null)
            {
                dto = new McsPermitPolyRestrictionsDto();
                // Each column is read by name rather than by position, so the column order that
                // Select * returns does not matter; a column missing from the result is left to
                // the base-class getter to handle.
                dto.Areaname = getStringValue(dr, "AreaName");
                dto.Constatus = getIntValue(dr, "Constatus");
                dto.Contactinfo = getStringValue(dr, "ContactInfo");
                dto.CreateTs = getDateTimeValue(dr, "Create_TS");
                dto.CreateUserid = getStringValue(dr, "Create_UserID");
                dto.Description = getStringValue(dr, "Description");
                dto.Direction = getStringValue(dr, "Direction");
                // GVW, Height, Length and Width are read as doubles, the five timestamp and date
                // columns through getDateTimeValue, and the remaining columns as ints or strings.
                dto.Gvw = getDoubleValue(dr, "GVW");
                dto.Height = getDoubleValue(dr, "Height");
                dto.Highwayname = getStringValue(dr, "HighwayName");
                dto.LastUpdTs = getDateTimeValue(dr, "Last_Upd_TS");
                dto.LastUpdUserid = getStringValue(dr, "Last_Upd_UserID");
                dto.Length = getDoubleValue(dr, "Length");
                dto.Manualreview = getIntValue(dr, "ManualReview");
                dto.Objectid = getIntValue(dr, "OBJECTID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.Reason = getStringValue(dr, "Reason");
                dto.Region = getStringValue(dr, "Region");
                dto.RestrictionAdded = getIntValue(dr, "Restriction_Added");
                dto.RestrictionEffDt = getDateTimeValue(dr, "Restriction_Eff_Dt");
                dto.RestrictionExpDt = getDateTimeValue(dr, "Restriction_Exp_Dt");
                dto.RouteUid = getIntValue(dr, "ROUTE_UID");
                // SHAPE is read with getIntValue, the same getter used for the integer id columns.
                dto.Shape = getIntValue(dr, "SHAPE");
                dto.Status = getStringValue(dr, "Status");
                dto.Totallanes = getIntValue(dr, "TotalLanes");
                dto.Warning = getIntValue(dr, "Warning");
                dto.Warningmsg = getStringValue(dr, "WarningMsg");
                dto.Width = getDoubleValue(dr, "Width");
                // RouteSeqNbr comes from SEQ_NBR, the only column read here that the insert and
                // update statements do not write.
                dto.RouteSeqNbr = getIntValue(dr, "SEQ_NBR");

            }

            // Returns the filled DTO, or null when no reader was given.
            return dto;
        }

    }
}

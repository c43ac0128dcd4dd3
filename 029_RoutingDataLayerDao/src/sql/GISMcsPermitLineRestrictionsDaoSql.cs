/*
 * Reads and writes rows of the MCS_PERMIT_LINE_RESTRICTIONS table through parameterized ADO.NET
 * commands, moving data between McsPermitLineRestrictionsDto objects and table columns. Insert,
 * update and the select take their parameter values from a DTO or from arguments, and the select
 * turns each result row back into a DTO through rsToDto. Every method opens its own connection,
 * runs one statement, and releases the command and connection in a finally block, so the methods
 * share no state beyond the static SQL strings and the logger. Only DbException is caught; it is
 * logged and rethrown as DaoException with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.Routing;
using GenUtil.Util;

namespace RoutingDataLayer.Dao.sql
{
    /// <summary>
    /// Stateless implementation of GISMcsPermitLineRestrictionsDao; connection, command, parameter
    /// and typed column-read helpers all come from BasicDaoSql, so one instance can serve many
    /// calls.
    /// </summary>
    public class GISMcsPermitLineRestrictionsDaoSql : BasicDaoSql, GISMcsPermitLineRestrictionsDao
    {
        /// <summary>
        /// Shared by all instances; used for entry/exit debug lines and for the fatal log written
        /// before each DaoException is thrown.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(GISMcsPermitLineRestrictionsDaoSql));

        /// <summary>
        /// Lists 28 columns and 28 matching @-parameters; the table name is built once from SCHEMA
        /// when the type initializes. SEQ_NBR is not among the columns, so an insert never sets it
        /// even though the select filters on it and rsToDto reads it.
        /// </summary>
        private static readonly string SQL_INSERT_MCS_PERMIT_LINE_RESTRICTIONS = $@"Insert into {SCHEMA}.MCS_PERMIT_LINE_RESTRICTIONS
            (ConStatus,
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
             LineName,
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
             Width)
            values
            (@ConStatus,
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
             @LineName,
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
             @Width)";

        /// <summary>
        /// Matches on both ROUTE_UID and SEQ_NBR, so it returns only the rows for one sequence of
        /// one route. Select * is relied on by rsToDto, which reads columns by name, including
        /// SEQ_NBR.
        /// </summary>
        private static readonly string SQL_GET_MCS_PERMIT_LINE_RESTRICTIONS = $"Select * from {SCHEMA}.MCS_PERMIT_LINE_RESTRICTIONS " +
                                                         " WHERE ROUTE_UID=@ROUTE_UID " +
                                                               "AND SEQ_NBR=@SEQ_NBR"; 
        
        private static readonly string SQL_UPDATE_MCS_PERMIT_LINE_RESTRICTIONS = $@"Update {SCHEMA}.MCS_PERMIT_LINE_RESTRICTIONS
            set ConStatus = @ConStatus,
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
                LineName = @LineName,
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
                Width = @Width
            where OBJECTID = @OBJECTID
";

        /// <summary>
        /// Has no WHERE clause, so running it removes every row in the table.
        /// </summary>
        private static readonly string SQL_DELETE_MCS_PERMIT_LINE_RESTRICTIONS = $"Delete from {SCHEMA}.MCS_PERMIT_LINE_RESTRICTIONS";

        #region "Operation implementation"

        /// <summary>
        /// Writes one DTO as a new row. If the command fails with a DbException, the full DTO
        /// content is logged through StringUtil.InvokeMethods before a DaoException is thrown.
        /// </summary>
        public void insertMcsPermitLineRestrictionsDto(McsPermitLineRestrictionsDto mcsPermitLineRestrictionsDto)
        {
            logger.debug("Entering GISMcsPermitLineRestrictionsDaoSql.insertMcsPermitLineRestrictionsDto()");
            DbConnection dbConn = null;
            DbCommand cmd = null;

            try
            {
                // Insert and select open the connection with getGeoDatabaseConnectionCGIS, while
                // update and delete use getDatabaseConnection.
                dbConn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(dbConn, SQL_INSERT_MCS_PERMIT_LINE_RESTRICTIONS);

                // The count 28 must equal the number of PopulateDBParameter calls below and the
                // placeholders in the INSERT text; adding a column means changing all three
                // together, or parms[i++] runs past the end or leaves a parameter unset.
                var parms = CreateDBParameter(cmd, 28);
                int i = 0;

                // i is advanced after each call, so each value lands in the next parameter slot;
                // the slot order only has to be consistent here, since each parameter is given its
                // name explicitly.
                PopulateDBParameter(parms[i++], "ConStatus", mcsPermitLineRestrictionsDto.Constatus);
                PopulateDBParameter(parms[i++], "ContactInfo", mcsPermitLineRestrictionsDto.Contactinfo);
                PopulateDBParameter(parms[i++], "Create_TS", mcsPermitLineRestrictionsDto.CreateTs);
                PopulateDBParameter(parms[i++], "Create_UserID", mcsPermitLineRestrictionsDto.CreateUserid);
                PopulateDBParameter(parms[i++], "Description", mcsPermitLineRestrictionsDto.Description);
                PopulateDBParameter(parms[i++], "Direction", mcsPermitLineRestrictionsDto.Direction);
                PopulateDBParameter(parms[i++], "GVW", mcsPermitLineRestrictionsDto.Gvw);
                PopulateDBParameter(parms[i++], "Height", mcsPermitLineRestrictionsDto.Height);
                PopulateDBParameter(parms[i++], "HighwayName", mcsPermitLineRestrictionsDto.Highwayname);
                PopulateDBParameter(parms[i++], "Last_Upd_TS", mcsPermitLineRestrictionsDto.LastUpdTs);
                PopulateDBParameter(parms[i++], "Last_Upd_UserID", mcsPermitLineRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(parms[i++], "Length", mcsPermitLineRestrictionsDto.Length);
                PopulateDBParameter(parms[i++], "LineName", mcsPermitLineRestrictionsDto.Linename);
                PopulateDBParameter(parms[i++], "ManualReview", mcsPermitLineRestrictionsDto.Manualreview);
                PopulateDBParameter(parms[i++], "OBJECTID", mcsPermitLineRestrictionsDto.Objectid);
                PopulateDBParameter(parms[i++], "OFFICE_ID", mcsPermitLineRestrictionsDto.OfficeId);
                PopulateDBParameter(parms[i++], "Reason", mcsPermitLineRestrictionsDto.Reason);
                PopulateDBParameter(parms[i++], "Region", mcsPermitLineRestrictionsDto.Region);
                PopulateDBParameter(parms[i++], "Restriction_Added", mcsPermitLineRestrictionsDto.RestrictionAdded);
                PopulateDBParameter(parms[i++], "Restriction_Eff_Dt", mcsPermitLineRestrictionsDto.RestrictionEffDt);
                PopulateDBParameter(parms[i++], "Restriction_Exp_Dt", mcsPermitLineRestrictionsDto.RestrictionExpDt);
                PopulateDBParameter(parms[i++], "ROUTE_UID", mcsPermitLineRestrictionsDto.RouteUid);
                PopulateDBParameter(parms[i++], "SHAPE", mcsPermitLineRestrictionsDto.Shape);
                PopulateDBParameter(parms[i++], "Status", mcsPermitLineRestrictionsDto.Status);
                PopulateDBParameter(parms[i++], "TotalLanes", mcsPermitLineRestrictionsDto.Totallanes);
                PopulateDBParameter(parms[i++], "Warning", mcsPermitLineRestrictionsDto.Warning);
                PopulateDBParameter(parms[i++], "WarningMsg", mcsPermitLineRestrictionsDto.Warningmsg);
                PopulateDBParameter(parms[i++], "Width", mcsPermitLineRestrictionsDto.Width);

                // Parameters are attached only after all of them are populated; the command runs
                // once with the full set.
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException reaches this handler; any other exception passes up unlogged,
                // though the finally block still releases the command and connection.
                logger.fatal($"Exception in GISMcsPermitLineRestrictionsDaoSql.insertMcsPermitLineRestrictionsDto()-Data[{StringUtil.InvokeMethods(mcsPermitLineRestrictionsDto)}]:" + e.Message);
                throw new DaoException($"Exception in GISMcsPermitLineRestrictionsDaoSql.insertMcsPermitLineRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure before the command or connection was created, in
                // which case only what exists is released.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting GISMcsPermitLineRestrictionsDaoSql.insertMcsPermitLineRestrictionsDto()");
        }

        /// <summary>
        /// Returns every row matching the route id and sequence number, one DTO per row in reader
        /// order. No matching rows gives an empty list, never null.
        /// </summary>
        public List<McsPermitLineRestrictionsDto> getMcsPermitLineRestrictionsDto(int routeUId, int routeSeqNbr)
        {
            logger.debug("Entering GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto()");
            // Passed to StringUtil.GiveStringOfParas in the error log; nothing is added to it
            // before that point.
            Dictionary<string, object> m_ht = new Dictionary<string, object>();
            List<McsPermitLineRestrictionsDto> retList = new List<McsPermitLineRestrictionsDto>();

            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataReader dbReader = null;

            try
            {
                dbConn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_LINE_RESTRICTIONS);

                // Two parameters, matching the @ROUTE_UID and @SEQ_NBR placeholders in the select
                // text.
                var parms = CreateDBParameter(cmd, 2);
                int i = 0;

                PopulateDBParameter(parms[i++], "ROUTE_UID", routeUId);
                PopulateDBParameter(parms[i++], "SEQ_NBR", routeSeqNbr);

                cmd.Parameters.AddRange(parms);
                // The reader is assigned before any row is read, so the finally block can close it
                // even if rsToDto throws during the loop.
                dbReader = cmd.ExecuteReader();
                // Each Read advances to the next row; rsToDto reads the current row only and never
                // moves the reader itself.
                while (dbReader.Read())
                {
                    retList.Add(rsToDto(dbReader));
                }
            }
            catch (DbException e)
            {
                // Logs the exception and rethrows it as DaoException; rows read before the failure
                // are discarded because retList is not returned on this path.
                logger.fatal($"Exception in GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto()-Data[{StringUtil.GiveStringOfParas(m_ht)}]:" + e.Message);
                throw new DaoException($"Exception in GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed, then the reader is closed, then the connection is
                // closed.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbReader != null)
                {
                    dbReader.Close();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto()");
            return retList;
        }
        
        /// <summary>
        /// Updates the row identified by the DTO's Objectid with all 28 of its field values, so any
        /// field left at its default in the DTO is written to the table as that default.
        /// </summary>
        public void updateMcsPermitLineRestrictionsDto(McsPermitLineRestrictionsDto mcsPermitLineRestrictionsDto)
        {
            logger.debug("Entering GISMcsPermitLineRestrictionsDaoSql.updateMcsPermitLineRestrictionsDto()");
            DbConnection dbConn = null;
            DbCommand cmd = null;

            try
            {
                // Uses getDatabaseConnection rather than the CGIS connection used by insert and
                // select.
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, SQL_UPDATE_MCS_PERMIT_LINE_RESTRICTIONS);

                // Same 28-parameter layout and order as the insert; both lists must stay aligned
                // with their SQL text when a column changes.
                var parms = CreateDBParameter(cmd, 28);
                int i = 0;

                PopulateDBParameter(parms[i++], "ConStatus", mcsPermitLineRestrictionsDto.Constatus);
                PopulateDBParameter(parms[i++], "ContactInfo", mcsPermitLineRestrictionsDto.Contactinfo);
                PopulateDBParameter(parms[i++], "Create_TS", mcsPermitLineRestrictionsDto.CreateTs);
                PopulateDBParameter(parms[i++], "Create_UserID", mcsPermitLineRestrictionsDto.CreateUserid);
                PopulateDBParameter(parms[i++], "Description", mcsPermitLineRestrictionsDto.Description);
                PopulateDBParameter(parms[i++], "Direction", mcsPermitLineRestrictionsDto.Direction);
                PopulateDBParameter(parms[i++], "GVW", mcsPermitLineRestrictionsDto.Gvw);
                PopulateDBParameter(parms[i++], "Height", mcsPermitLineRestrictionsDto.Height);
                PopulateDBParameter(parms[i++], "HighwayName", mcsPermitLineRestrictionsDto.Highwayname);
                PopulateDBParameter(parms[i++], "Last_Upd_TS", mcsPermitLineRestrictionsDto.LastUpdTs);
                PopulateDBParameter(parms[i++], "Last_Upd_UserID", mcsPermitLineRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(parms[i++], "Length", mcsPermitLineRestrictionsDto.Length);
                PopulateDBParameter(parms[i++], "LineName", mcsPermitLineRestrictionsDto.Linename);
                PopulateDBParameter(parms[i++], "ManualReview", mcsPermitLineRestrictionsDto.Manualreview);
                // Supplies both the SET value and the WHERE key for OBJECTID; the statement has no
                // separate key parameter.
                PopulateDBParameter(parms[i++], "OBJECTID", mcsPermitLineRestrictionsDto.Objectid);
                PopulateDBParameter(parms[i++], "OFFICE_ID", mcsPermitLineRestrictionsDto.OfficeId);
                PopulateDBParameter(parms[i++], "Reason", mcsPermitLineRestrictionsDto.Reason);
                PopulateDBParameter(parms[i++], "Region", mcsPermitLineRestrictionsDto.Region);
                PopulateDBParameter(parms[i++], "Restriction_Added", mcsPermitLineRestrictionsDto.RestrictionAdded);
                PopulateDBParameter(parms[i++], "Restriction_Eff_Dt", mcsPermitLineRestrictionsDto.RestrictionEffDt);
                PopulateDBParameter(parms[i++], "Restriction_Exp_Dt", mcsPermitLineRestrictionsDto.RestrictionExpDt);
                PopulateDBParameter(parms[i++], "ROUTE_UID", mcsPermitLineRestrictionsDto.RouteUid);
                PopulateDBParameter(parms[i++], "SHAPE", mcsPermitLineRestrictionsDto.Shape);
                PopulateDBParameter(parms[i++], "Status", mcsPermitLineRestrictionsDto.Status);
                PopulateDBParameter(parms[i++], "TotalLanes", mcsPermitLineRestrictionsDto.Totallanes);
                PopulateDBParameter(parms[i++], "Warning", mcsPermitLineRestrictionsDto.Warning);
                PopulateDBParameter(parms[i++], "WarningMsg", mcsPermitLineRestrictionsDto.Warningmsg);
                PopulateDBParameter(parms[i++], "Width", mcsPermitLineRestrictionsDto.Width);

                cmd.Parameters.AddRange(parms);
                // The affected-row count is not checked, so updating a missing OBJECTID completes
                // silently.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal($"Exception in GISMcsPermitLineRestrictionsDaoSql.updateMcsPermitLineRestrictionsDto()-Data[{StringUtil.InvokeMethods(mcsPermitLineRestrictionsDto)}]:" + e.Message);
                throw new DaoException($"Exception in GISMcsPermitLineRestrictionsDaoSql.updateMcsPermitLineRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting GISMcsPermitLineRestrictionsDaoSql.updateMcsPermitLineRestrictionsDto()");
        }

        /// <summary>
        /// Deletes every row in the table at once; there is no argument to narrow the delete.
        /// </summary>
        public void deleteMcsPermitLineRestrictionsDto()
        {
            logger.debug("Entering GISMcsPermitLineRestrictionsDaoSql.deleteMcsPermitLineRestrictionsDto()");
            Dictionary<string, object> m_ht = new Dictionary<string, object>();
            DbConnection dbConn = null;
            DbCommand cmd = null;

            try
            {
                // Runs on the getDatabaseConnection connection, like update.
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, SQL_DELETE_MCS_PERMIT_LINE_RESTRICTIONS);

                // A parameter array of size 0, since the DELETE text has no placeholders; adding
                // it keeps the same create, add and execute sequence as the other methods.
                var parms = CreateDBParameter(cmd, 0);
                cmd.Parameters.AddRange(parms);
                // Any rows removed before a failure stay removed unless a surrounding transaction,
                // managed outside this method, rolls them back.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal($"Exception in GISMcsPermitLineRestrictionsDaoSql.deleteMcsPermitLineRestrictionsDto()-Data[{StringUtil.GiveStringOfParas(m_ht)}]:" + e.Message);
                throw new DaoException($"Exception in GISMcsPermitLineRestrictionsDaoSql.deleteMcsPermitLineRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting GISMcsPermitLineRestrictionsDaoSql.deleteMcsPermitLineRestrictionsDto()");
        }

        #endregion

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name through the typed getters of
        /// BasicDaoSql. A null reader gives a null result rather than an exception.
        /// </summary>
        private McsPermitLineRestrictionsDto rsToDto(DbDataReader dr)
        {
            McsPermitLineRestrictionsDto dto = null;
            if (dr != null)
            {
                dto = new McsPermitLineRestrictionsDto();

                // Each getter is chosen to match the DTO property type: string, DateTime, double
                // or int.
                dto.Constatus = getStringValue(dr, "ConStatus");
                dto.Contactinfo = getStringValue(dr, "ContactInfo");
                dto.CreateTs = getDateTimeValue(dr, "Create_TS");
                dto.CreateUserid = getStringValue(dr, "Create_UserID");
                dto.Description = getStringValue(dr, "Description");
                dto.Direction = getStringValue(dr, "Direction");
                dto.Gvw = getDoubleValue(dr, "GVW");
                dto.Height = getDoubleValue(dr, "Height");
                dto.Highwayname = getStringValue(dr, "HighwayName");
                dto.LastUpdTs = getDateTimeValue(dr, "Last_Upd_TS");
                dto.LastUpdUserid = getStringValue(dr, "Last_Upd_UserID");
                dto.Length = getDoubleValue(dr, "Length");
                dto.Linename = getStringValue(dr, "LineName");
                // ManualReview, Restriction_Added and Warning are read as integers, while their
                // text or detail fields, such as WarningMsg, are read separately as strings.
                dto.Manualreview = getIntValue(dr, "ManualReview");
                dto.Objectid = getIntValue(dr, "OBJECTID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.Reason = getStringValue(dr, "Reason");
                dto.Region = getStringValue(dr, "Region");
                dto.RestrictionAdded = getIntValue(dr, "Restriction_Added");
                dto.RestrictionEffDt = getDateTimeValue(dr, "Restriction_Eff_Dt");
                dto.RestrictionExpDt = getDateTimeValue(dr, "Restriction_Exp_Dt");
                dto.RouteUid = getIntValue(dr, "ROUTE_UID");
                // SHAPE is read as an int here and is written from Dto.Shape in insert and update,
                // so the two sides use the same property.
                dto.Shape = getIntValue(dr, "SHAPE");
                dto.Status = getStringValue(dr, "Status");
                dto.Totallanes = getIntValue(dr, "TotalLanes");
                dto.Warning = getIntValue(dr, "Warning");
                dto.Warningmsg = getStringValue(dr, "WarningMsg");
                dto.Width = getDoubleValue(dr, "Width");
                // SEQ_NBR is filled from the row, but insert and update never write it, so its
                // value comes from the table alone.
                dto.RouteSeqNbr = getIntValue(dr, "SEQ_NBR");
            }

            // The DTO is null only when dr was null; the loop in getMcsPermitLineRestrictionsDto
            // always passes a live reader.
            return dto;
        }
    }
}

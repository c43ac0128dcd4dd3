/*
 * Stores and reads seasonal load-restriction rows of the MCS_PERMIT_SEASONAL_RESTRICTIONS table in
 * the schema named by SCHEMA. The insert method copies 23 DTO properties into named command
 * parameters and runs one insert. The read method selects every row matching a route UID and
 * sequence number and turns each row into a DTO through rsToDto. Both methods open a connection
 * per call, release it in finally, and turn a DbException into a DaoException after logging it.
 * Writes go through getDatabaseConnection, while reads go through getGeoDatabaseConnectionCGIS.
 */
using System.Collections.Generic;
using System.Data.Common;

using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao.sql
{

    /// <summary>
    /// Each public method creates its own connection and command, so an instance keeps no per-call
    /// state; only the static logger and SQL strings are shared.
    /// </summary>
    public class GISMcsPermitSeasonalRestrictionsDaoSql : BasicDaoSql, GISMcsPermitSeasonalRestrictionsDao
    {
        private static AppLogger logger = new AppLogger(typeof(GISMcsPermitSeasonalRestrictionsDaoSql));

        /// <summary>
        /// Columns and value placeholders pair up by name. SEQ_NBR is not among them, so the insert
        /// never writes a DTO's RouteSeqNbr, even though rsToDto reads it back.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_SEASONAL_RESTRICTIONS =
            @"Insert into " + SCHEMA + @".MCS_PERMIT_SEASONAL_RESTRICTIONS
            (CLRS_ROUTE_ID,
             CREATE_TS,
             CREATE_USERID,
             EFFECTIVE_DATETIME,
             EVENT_ID,
             FROM_MEASURE,
             GEONAME,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LRB,
             JALROTOR_AREA,
             JALROTOR_REGION,
             OBJECTID,
             OFFICEID,
             OFFICIAL_STREET_NAME,
             ORN_ROAD_NET_ELEMENT_ID,
             REDUCED_LOAD_RESTR_ZONE_NAME,
             RESTR_LOAD_LOC_DESCR,
             ROUTE_UID,
             SCHEDULE,
             SEAS_HWY_LOAD_RESTR_TYPE,
             SYSTEM_DATETIME,
             TO_MEASURE)
            values
            (@CLRS_ROUTE_ID,
             @CREATE_TS,
             @CREATE_USERID,
             @EFFECTIVE_DATETIME,
             @EVENT_ID,
             @FROM_MEASURE,
             @GEONAME,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LRB,
             @JALROTOR_AREA,
             @JALROTOR_REGION,
             @OBJECTID,
             @OFFICEID,
             @OFFICIAL_STREET_NAME,
             @ORN_ROAD_NET_ELEMENT_ID,
             @REDUCED_LOAD_RESTR_ZONE_NAME,
             @RESTR_LOAD_LOC_DESCR,
             @ROUTE_UID,
             @SCHEDULE,
             @SEAS_HWY_LOAD_RESTR_TYPE,
             @SYSTEM_DATETIME,
             @TO_MEASURE)";

        /// <summary>
        /// Inserts one row and raises DaoException when the database reports an error. Other
        /// exceptions pass out unlogged, such as the NullReferenceException a null DTO causes at
        /// its first property read, but finally still releases the command and connection.
        /// </summary>
        public void insertMcsPermitSeasonalRestrictionsDto(McsPermitSeasonalRestrictionsDto mcsPermitSeasonalRestrictionsDto)
        {
            logger.debug("Entering McsPermitSeasonalRestrictionsDaoSql.insertMcsPermitSeasonalRestrictionsDto()");
            // Declared null outside the try so that finally can tell which objects were created
            // before a failure.
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_SEASONAL_RESTRICTIONS);
                // Exactly 23 parameters are made, one per placeholder. Adding a column means
                // changing this count, the SQL and the calls below together, because a 24th
                // paras[i++] would throw IndexOutOfRangeException.
                DbParameter[] paras = CreateDBParameter(cmd, 23);
                int i = 0;
                // Each name here matches a placeholder in the insert SQL without its @ sign; i
                // runs from 0 to 23 across these calls.
                PopulateDBParameter(paras[i++], "CLRS_ROUTE_ID", mcsPermitSeasonalRestrictionsDto.ClrsRouteId);
                PopulateDBParameter(paras[i++], "CREATE_TS", mcsPermitSeasonalRestrictionsDto.CreateTs);
                PopulateDBParameter(paras[i++], "CREATE_USERID", mcsPermitSeasonalRestrictionsDto.CreateUserid);
                PopulateDBParameter(paras[i++], "EFFECTIVE_DATETIME", mcsPermitSeasonalRestrictionsDto.EffectiveDatetime);
                PopulateDBParameter(paras[i++], "EVENT_ID", mcsPermitSeasonalRestrictionsDto.EventId);
                PopulateDBParameter(paras[i++], "FROM_MEASURE", mcsPermitSeasonalRestrictionsDto.FromMeasure);
                PopulateDBParameter(paras[i++], "GEONAME", mcsPermitSeasonalRestrictionsDto.Geoname);
                PopulateDBParameter(paras[i++], "LAST_UPD_TS", mcsPermitSeasonalRestrictionsDto.LastUpdTs);
                PopulateDBParameter(paras[i++], "LAST_UPD_USERID", mcsPermitSeasonalRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(paras[i++], "LRB", mcsPermitSeasonalRestrictionsDto.Lrb);
                PopulateDBParameter(paras[i++], "JALROTOR_AREA", mcsPermitSeasonalRestrictionsDto.JalrotorArea);
                PopulateDBParameter(paras[i++], "JALROTOR_REGION", mcsPermitSeasonalRestrictionsDto.JalrotorRegion);
                PopulateDBParameter(paras[i++], "OBJECTID", mcsPermitSeasonalRestrictionsDto.Objectid);
                PopulateDBParameter(paras[i++], "OFFICEID", mcsPermitSeasonalRestrictionsDto.Officeid);
                PopulateDBParameter(paras[i++], "OFFICIAL_STREET_NAME", mcsPermitSeasonalRestrictionsDto.OfficialStreetName);
                PopulateDBParameter(paras[i++], "ORN_ROAD_NET_ELEMENT_ID", mcsPermitSeasonalRestrictionsDto.OrnRoadNetElementId);
                PopulateDBParameter(paras[i++], "REDUCED_LOAD_RESTR_ZONE_NAME", mcsPermitSeasonalRestrictionsDto.ReducedLoadRestrZoneName);
                PopulateDBParameter(paras[i++], "RESTR_LOAD_LOC_DESCR", mcsPermitSeasonalRestrictionsDto.RestrLoadLocDescr);
                PopulateDBParameter(paras[i++], "ROUTE_UID", mcsPermitSeasonalRestrictionsDto.RouteUid);
                PopulateDBParameter(paras[i++], "SCHEDULE", mcsPermitSeasonalRestrictionsDto.Schedule);
                PopulateDBParameter(paras[i++], "SEAS_HWY_LOAD_RESTR_TYPE", mcsPermitSeasonalRestrictionsDto.SeasHwyLoadRestrType);
                PopulateDBParameter(paras[i++], "SYSTEM_DATETIME", mcsPermitSeasonalRestrictionsDto.SystemDatetime);
                PopulateDBParameter(paras[i++], "TO_MEASURE", mcsPermitSeasonalRestrictionsDto.ToMeasure);
                // Parameters are attached only after all of them are populated, so a failure while
                // populating means nothing is executed.
                cmd.Parameters.AddRange(paras);
                // The affected-row count returned here is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log line includes the DTO's contents, rendered by StringUtil.InvokeMethods,
                // so the failing row can be identified. The DaoException keeps the DbException as
                // its inner exception.
                logger.fatal("Exception in McsPermitSeasonalRestrictionsDaoSql.insertMcsPermitSeasonalRestrictionsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitSeasonalRestrictionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitSeasonalRestrictionsDaoSql.insertMcsPermitSeasonalRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Each null check skips an object that was never created because an earlier step
                // threw.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            // Reached only after a successful insert, because the catch always rethrows.
            logger.debug("Exiting McsPermitSeasonalRestrictionsDaoSql.insertMcsPermitSeasonalRestrictionsDto()");
        }

        /// <summary>
        /// Select * returns every column that rsToDto reads by name, including SEQ_NBR, which the
        /// insert does not set.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_SEASONAL_RESTRICTIONS = "Select * from " + SCHEMA + @".MCS_PERMIT_SEASONAL_RESTRICTIONS WHERE 
    ROUTE_UID=@routeUID AND SEQ_NBR=@SEQ_NBR";

        /// <summary>
        /// Returns every row matching both the route UID and the sequence number. The order is
        /// whatever the database yields, since the query has no ORDER BY. When nothing matches, the
        /// result is an empty list rather than null.
        /// </summary>
        public List<McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID, int routeSeqNbr)
        {
            logger.debug("Entering McsPermitSeasonalRestrictionsDaoSql.getMcsPermitSeasonalRestrictionsDto()");
            Dictionary<string, object> paraHash = new Dictionary<string, object>();
            List<McsPermitSeasonalRestrictionsDto> list = new List<McsPermitSeasonalRestrictionsDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_SEASONAL_RESTRICTIONS);
                DbParameter[] paras = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(paras[i++], "routeUID", routeUID);
                PopulateDBParameter(paras[i++], "SEQ_NBR", routeSeqNbr);
                cmd.Parameters.AddRange(paras);
                // Each Read advances the reader by one row, and rsToDto maps the current row while
                // the reader is still open.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    list.Add(rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSeasonalRestrictionsDaoSql.getMcsPermitSeasonalRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(paraHash) + "]:" + e.Message);
                // Callers get a single exception type to handle, and any rows already read are
                // discarded.
                throw new DaoException("Exception in McsPermitSeasonalRestrictionsDaoSql.getMcsPermitSeasonalRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // The command, reader and connection are released whether the read succeeded or
                // failed.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitSeasonalRestrictionsDaoSql.getMcsPermitSeasonalRestrictionsDto()");
            return list;
        }



        /// <summary>
        /// Maps the reader's current row to a new DTO by column name and returns null only when dr
        /// itself is null. The caller must already have advanced the reader with Read.
        /// </summary>
        private McsPermitSeasonalRestrictionsDto rsToDto(DbDataReader dr)
        {
            McsPermitSeasonalRestrictionsDto dto = null;
            if (dr != null)
            {
                dto = new McsPermitSeasonalRestrictionsDto();
                dto.ClrsRouteId = getStringValue(dr, "CLRS_ROUTE_ID");
                dto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                dto.EffectiveDatetime = getDateTimeValue(dr, "EFFECTIVE_DATETIME");
                dto.EventId = getIntValue(dr, "EVENT_ID");
                dto.FromMeasure = getDecimalValue(dr, "FROM_MEASURE");
                dto.Geoname = getStringValue(dr, "GEONAME");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.Lrb = getStringValue(dr, "LRB");
                dto.JalrotorArea = getStringValue(dr, "JALROTOR_AREA");
                dto.JalrotorRegion = getStringValue(dr, "JALROTOR_REGION");
                dto.Objectid = getIntValue(dr, "OBJECTID");
                dto.Officeid = getStringValue(dr, "OFFICEID");
                dto.OfficialStreetName = getStringValue(dr, "OFFICIAL_STREET_NAME");
                dto.OrnRoadNetElementId = getIntValue(dr, "ORN_ROAD_NET_ELEMENT_ID");
                dto.ReducedLoadRestrZoneName = getStringValue(dr, "REDUCED_LOAD_RESTR_ZONE_NAME");
                dto.RestrLoadLocDescr = getStringValue(dr, "RESTR_LOAD_LOC_DESCR");
                dto.RouteUid = getIntValue(dr, "ROUTE_UID");
                dto.Schedule = getIntValue(dr, "SCHEDULE");
                dto.SeasHwyLoadRestrType = getStringValue(dr, "SEAS_HWY_LOAD_RESTR_TYPE");
                dto.SystemDatetime = getDateTimeValue(dr, "SYSTEM_DATETIME");
                dto.ToMeasure = getDecimalValue(dr, "TO_MEASURE");
                // SEQ_NBR fills RouteSeqNbr, the column matched against routeSeqNbr in the query.
                dto.RouteSeqNbr = getIntValue(dr, "SEQ_NBR");
            }
            return dto;
        }
    }
}

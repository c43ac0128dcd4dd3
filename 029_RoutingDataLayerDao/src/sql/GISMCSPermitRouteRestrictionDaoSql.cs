/*
 * Reads and writes rows of the MCS_PERMIT_PERMANENT_RESTRICTIONS table in the schema named by the
 * inherited SCHEMA value, mapping each row to and from a PermanantRestrictionDto. The two query
 * methods get a connection from getGeoDatabaseConnectionCGIS, bind route values as parameters and
 * turn each returned row into a DTO through the private rsToDto mapper. The insert, update and
 * delete methods get a connection from getDatabaseConnection and run one non-query statement each.
 * Every method builds its command with the inherited CreateDBCommand, CreateDBParameter and
 * PopulateDBParameter helpers, opens and closes its own connection, and logs any DbException
 * before rethrowing it wrapped in a DaoException.
 */
using GenUtil.Dto.Routing;
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;

namespace RoutingDataLayer.Dao.sql
{

    /// <summary>
    /// This is the implementation class for the GISMCSPermitRouteRestrictionDao interface for table 
    /// MCS_PERMIT_PERMANENT_RESTRICTIONS.
    /// </summary>
    public class GISMCSPermitRouteRestrictionDaoSql : BasicDaoSql, GISMCSPermitRouteRestrictionDao
    {
        /// <summary>
        /// Shared by all instances. Each public method writes a debug line on entry and on exit,
        /// and a fatal line just before it rethrows a database error, so a failed call leaves an
        /// entry line but no exit line.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GISMCSPermitRouteRestrictionDaoSql));
        /// <summary>
        /// Returns every column for one route at one sequence number, and
        /// getMcsPermitRouteRestrictionsDto binds both placeholders. Because it selects every
        /// column, rsToDto can look up each name it reads, SEQ_NBR included, provided the table has
        /// that column.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ROUTE_RESTRICTIONS = "Select * from " + SCHEMA + ".MCS_PERMIT_PERMANENT_RESTRICTIONS WHERE ROUTE_UID=@ROUTE_UID AND SEQ_NBR=@SEQ_NBR";
        /// <summary>
        /// Filters on route only. getPermanantRestrictionDtoForRestrictionType appends an AND
        /// condition to a local copy of this text, so the string has to keep ending in a WHERE
        /// clause that another AND can follow.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ROUTE_RESTRICTIONS_FOR_RESTRICTIONTYPE = "Select * from " + SCHEMA + ".MCS_PERMIT_PERMANENT_RESTRICTIONS WHERE ROUTE_UID=@ROUTE_UID";

        /// <summary>
        /// The column list and the values list are in the same order and must stay paired, because
        /// the Nth column receives the Nth value. There are 90 columns, and OBJECTID is one of
        /// them, so the row key comes from the caller's DTO rather than being generated here.
        /// SEQ_NBR, which rsToDto reads, is not in this list. To add a column, add it to both lists
        /// here, add a PopulateDBParameter call in insertMcsPermanentRestrictionsDto and raise the
        /// count passed to CreateDBParameter.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMANENT_RESTRICTIONS = "Insert into " + SCHEMA + @".MCS_PERMIT_PERMANENT_RESTRICTIONS
            (AT_MEASURE,
             BMSID,
             CLRS_ROUTE_ID,
             EFFECTIVE_DATETIME,
             ERRROR_TYPE,
             FACILITY_CODE_1,
             FACILITY_CODE_2,
             FACILITY_CODE_3,
             FACILITY_CODE_4,
             FACILITY_CODE_5,
             FACILITY_CODE_6,
             FACILITY_CODE_7,
             FACILITY_CODE_8,
             GEOMETRY_UPDATE_DATETIME,
             HWY_SFFIX,
             HWY407_ID,
             HWYDISTINTNM,
             HWYINTNUM,
             HWYSFFIX,
             LANE_DIRECTION_1,
             LANE_DIRECTION_2,
             LANE_DIRECTION_3,
             LANE_DIRECTION_4,
             LANE_DIRECTION_5,
             LANE_DIRECTION_6,
             LANE_DIRECTION_7,
             LANE_DIRECTION_8,
             LANE_HORIZ_CLEARANCE_1,
             LANE_HORIZ_CLEARANCE_2,
             LANE_HORIZ_CLEARANCE_3,
             LANE_HORIZ_CLEARANCE_4,
             LANE_HORIZ_CLEARANCE_5,
             LANE_HORIZ_CLEARANCE_6,
             LANE_HORIZ_CLEARANCE_7,
             LANE_HORIZ_CLEARANCE_8,
             LANE_NUMBER_1,
             LANE_NUMBER_2,
             LANE_NUMBER_3,
             LANE_NUMBER_4,
             LANE_NUMBER_5,
             LANE_NUMBER_6,
             LANE_NUMBER_7,
             LANE_NUMBER_8,
             LANE_TYPE_CODE_1,
             LANE_TYPE_CODE_2,
             LANE_TYPE_CODE_3,
             LANE_TYPE_CODE_4,
             LANE_TYPE_CODE_5,
             LANE_TYPE_CODE_6,
             LANE_TYPE_CODE_7,
             LANE_TYPE_CODE_8,
             LANE_VERT_CLEARANCE_1,
             LANE_VERT_CLEARANCE_2,
             LANE_VERT_CLEARANCE_3,
             LANE_VERT_CLEARANCE_4,
             LANE_VERT_CLEARANCE_5,
             LANE_VERT_CLEARANCE_6,
             LANE_VERT_CLEARANCE_7,
             LANE_VERT_CLEARANCE_8,
             LATITUDE_DD,
             LEVEL_AT_RESTR,
             LOAD_CAPACITY_TYPE_1,
             LOAD_CAPACITY_TYPE_2,
             LOAD_CAPACITY_TYPE_3,
             LOAD_LEVEL_1,
             LOAD_LEVEL_2,
             LOAD_LEVEL_3,
             LOCATION_ACCURACY,
             LONGITUDE_DD,
             MAX_LOAD_LEVEL_RESTR_1,
             MAX_LOAD_LEVEL_RESTR_2,
             MAX_LOAD_LEVEL_RESTR_3,
             JALROTOR_AREA,
             JALROTOR_REGION,
             NUMBER_OF_LANES,
             OBJECTID,
             OGF_ID,
             ORN_ROAD_NET_ELEMENT_ID,
             OSCLIS_ID,
             RESTR_TYPE,
             RESTRICTION_TYPE,
             ROUTE_UID,
             SECTDSCRPT,
             SIGN_ID,
             SITE_NUMBER,
             SITE_TYPE,
             SYSTEM_DATETIME,
             TOTAL_HORIZ_CLEARANCE,
             VERIFICATION_STATUS_DATE,
             VERIFICATION_STATUS_FLG)
            values
            (@AT_MEASURE,
             @BMSID,
             @CLRS_ROUTE_ID,
             @EFFECTIVE_DATETIME,
             @ERRROR_TYPE,
             @FACILITY_CODE_1,
             @FACILITY_CODE_2,
             @FACILITY_CODE_3,
             @FACILITY_CODE_4,
             @FACILITY_CODE_5,
             @FACILITY_CODE_6,
             @FACILITY_CODE_7,
             @FACILITY_CODE_8,
             @GEOMETRY_UPDATE_DATETIME,
             @HWY_SFFIX,
             @HWY407_ID,
             @HWYDISTINTNM,
             @HWYINTNUM,
             @HWYSFFIX,
             @LANE_DIRECTION_1,
             @LANE_DIRECTION_2,
             @LANE_DIRECTION_3,
             @LANE_DIRECTION_4,
             @LANE_DIRECTION_5,
             @LANE_DIRECTION_6,
             @LANE_DIRECTION_7,
             @LANE_DIRECTION_8,
             @LANE_HORIZ_CLEARANCE_1,
             @LANE_HORIZ_CLEARANCE_2,
             @LANE_HORIZ_CLEARANCE_3,
             @LANE_HORIZ_CLEARANCE_4,
             @LANE_HORIZ_CLEARANCE_5,
             @LANE_HORIZ_CLEARANCE_6,
             @LANE_HORIZ_CLEARANCE_7,
             @LANE_HORIZ_CLEARANCE_8,
             @LANE_NUMBER_1,
             @LANE_NUMBER_2,
             @LANE_NUMBER_3,
             @LANE_NUMBER_4,
             @LANE_NUMBER_5,
             @LANE_NUMBER_6,
             @LANE_NUMBER_7,
             @LANE_NUMBER_8,
             @LANE_TYPE_CODE_1,
             @LANE_TYPE_CODE_2,
             @LANE_TYPE_CODE_3,
             @LANE_TYPE_CODE_4,
             @LANE_TYPE_CODE_5,
             @LANE_TYPE_CODE_6,
             @LANE_TYPE_CODE_7,
             @LANE_TYPE_CODE_8,
             @LANE_VERT_CLEARANCE_1,
             @LANE_VERT_CLEARANCE_2,
             @LANE_VERT_CLEARANCE_3,
             @LANE_VERT_CLEARANCE_4,
             @LANE_VERT_CLEARANCE_5,
             @LANE_VERT_CLEARANCE_6,
             @LANE_VERT_CLEARANCE_7,
             @LANE_VERT_CLEARANCE_8,
             @LATITUDE_DD,
             @LEVEL_AT_RESTR,
             @LOAD_CAPACITY_TYPE_1,
             @LOAD_CAPACITY_TYPE_2,
             @LOAD_CAPACITY_TYPE_3,
             @LOAD_LEVEL_1,
             @LOAD_LEVEL_2,
             @LOAD_LEVEL_3,
             @LOCATION_ACCURACY,
             @LONGITUDE_DD,
             @MAX_LOAD_LEVEL_RESTR_1,
             @MAX_LOAD_LEVEL_RESTR_2,
             @MAX_LOAD_LEVEL_RESTR_3,
             @JALROTOR_AREA,
             @JALROTOR_REGION,
             @NUMBER_OF_LANES,
             @OBJECTID,
             @OGF_ID,
             @ORN_ROAD_NET_ELEMENT_ID,
             @OSCLIS_ID,
             @RESTR_TYPE,
             @RESTRICTION_TYPE,
             @ROUTE_UID,
             @SECTDSCRPT,
             @SIGN_ID,
             @SITE_NUMBER,
             @SITE_TYPE,
             @SYSTEM_DATETIME,
             @TOTAL_HORIZ_CLEARANCE,
             @VERIFICATION_STATUS_DATE,
             @VERIFICATION_STATUS_FLG)";

        /// <summary>
        /// Looks a row up by OBJECTID, the same key that the update and delete statements use in
        /// their WHERE clauses.
        /// </summary>
        private static string SQL_GET_MCS_PERMANENT_RESTRICTIONS = "Select * from " + SCHEMA + @".MCS_PERMIT_PERMANENT_RESTRICTIONS
            where OBJECTID = @OBJECTID";

        /// <summary>
        /// Sets 89 columns, which are all the insert columns except OBJECTID. OBJECTID appears only
        /// in the WHERE clause, where it picks the row, so an update can never change a row's key.
        /// If no row has that OBJECTID, the statement changes nothing and raises no error. Every
        /// other column is overwritten, so this is a full-row replace and not a partial update.
        /// Keep the SET list, the parameter calls in updateMcsPermanentRestrictionsDto and the
        /// parameter count in step.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMANENT_RESTRICTIONS = "Update " + SCHEMA + @".MCS_PERMIT_PERMANENT_RESTRICTIONS
            set AT_MEASURE = @AT_MEASURE,
                BMSID = @BMSID,
                CLRS_ROUTE_ID = @CLRS_ROUTE_ID,
                EFFECTIVE_DATETIME = @EFFECTIVE_DATETIME,
                ERRROR_TYPE = @ERRROR_TYPE,
                FACILITY_CODE_1 = @FACILITY_CODE_1,
                FACILITY_CODE_2 = @FACILITY_CODE_2,
                FACILITY_CODE_3 = @FACILITY_CODE_3,
                FACILITY_CODE_4 = @FACILITY_CODE_4,
                FACILITY_CODE_5 = @FACILITY_CODE_5,
                FACILITY_CODE_6 = @FACILITY_CODE_6,
                FACILITY_CODE_7 = @FACILITY_CODE_7,
                FACILITY_CODE_8 = @FACILITY_CODE_8,
                GEOMETRY_UPDATE_DATETIME = @GEOMETRY_UPDATE_DATETIME,
                HWY_SFFIX = @HWY_SFFIX,
                HWY407_ID = @HWY407_ID,
                HWYDISTINTNM = @HWYDISTINTNM,
                HWYINTNUM = @HWYINTNUM,
                HWYSFFIX = @HWYSFFIX,
                LANE_DIRECTION_1 = @LANE_DIRECTION_1,
                LANE_DIRECTION_2 = @LANE_DIRECTION_2,
                LANE_DIRECTION_3 = @LANE_DIRECTION_3,
                LANE_DIRECTION_4 = @LANE_DIRECTION_4,
                LANE_DIRECTION_5 = @LANE_DIRECTION_5,
                LANE_DIRECTION_6 = @LANE_DIRECTION_6,
                LANE_DIRECTION_7 = @LANE_DIRECTION_7,
                LANE_DIRECTION_8 = @LANE_DIRECTION_8,
                LANE_HORIZ_CLEARANCE_1 = @LANE_HORIZ_CLEARANCE_1,
                LANE_HORIZ_CLEARANCE_2 = @LANE_HORIZ_CLEARANCE_2,
                LANE_HORIZ_CLEARANCE_3 = @LANE_HORIZ_CLEARANCE_3,
                LANE_HORIZ_CLEARANCE_4 = @LANE_HORIZ_CLEARANCE_4,
                LANE_HORIZ_CLEARANCE_5 = @LANE_HORIZ_CLEARANCE_5,
                LANE_HORIZ_CLEARANCE_6 = @LANE_HORIZ_CLEARANCE_6,
                LANE_HORIZ_CLEARANCE_7 = @LANE_HORIZ_CLEARANCE_7,
                LANE_HORIZ_CLEARANCE_8 = @LANE_HORIZ_CLEARANCE_8,
                LANE_NUMBER_1 = @LANE_NUMBER_1,
                LANE_NUMBER_2 = @LANE_NUMBER_2,
                LANE_NUMBER_3 = @LANE_NUMBER_3,
                LANE_NUMBER_4 = @LANE_NUMBER_4,
                LANE_NUMBER_5 = @LANE_NUMBER_5,
                LANE_NUMBER_6 = @LANE_NUMBER_6,
                LANE_NUMBER_7 = @LANE_NUMBER_7,
                LANE_NUMBER_8 = @LANE_NUMBER_8,
                LANE_TYPE_CODE_1 = @LANE_TYPE_CODE_1,
                LANE_TYPE_CODE_2 = @LANE_TYPE_CODE_2,
                LANE_TYPE_CODE_3 = @LANE_TYPE_CODE_3,
                LANE_TYPE_CODE_4 = @LANE_TYPE_CODE_4,
                LANE_TYPE_CODE_5 = @LANE_TYPE_CODE_5,
                LANE_TYPE_CODE_6 = @LANE_TYPE_CODE_6,
                LANE_TYPE_CODE_7 = @LANE_TYPE_CODE_7,
                LANE_TYPE_CODE_8 = @LANE_TYPE_CODE_8,
                LANE_VERT_CLEARANCE_1 = @LANE_VERT_CLEARANCE_1,
                LANE_VERT_CLEARANCE_2 = @LANE_VERT_CLEARANCE_2,
                LANE_VERT_CLEARANCE_3 = @LANE_VERT_CLEARANCE_3,
                LANE_VERT_CLEARANCE_4 = @LANE_VERT_CLEARANCE_4,
                LANE_VERT_CLEARANCE_5 = @LANE_VERT_CLEARANCE_5,
                LANE_VERT_CLEARANCE_6 = @LANE_VERT_CLEARANCE_6,
                LANE_VERT_CLEARANCE_7 = @LANE_VERT_CLEARANCE_7,
                LANE_VERT_CLEARANCE_8 = @LANE_VERT_CLEARANCE_8,
                LATITUDE_DD = @LATITUDE_DD,
                LEVEL_AT_RESTR = @LEVEL_AT_RESTR,
                LOAD_CAPACITY_TYPE_1 = @LOAD_CAPACITY_TYPE_1,
                LOAD_CAPACITY_TYPE_2 = @LOAD_CAPACITY_TYPE_2,
                LOAD_CAPACITY_TYPE_3 = @LOAD_CAPACITY_TYPE_3,
                LOAD_LEVEL_1 = @LOAD_LEVEL_1,
                LOAD_LEVEL_2 = @LOAD_LEVEL_2,
                LOAD_LEVEL_3 = @LOAD_LEVEL_3,
                LOCATION_ACCURACY = @LOCATION_ACCURACY,
                LONGITUDE_DD = @LONGITUDE_DD,
                MAX_LOAD_LEVEL_RESTR_1 = @MAX_LOAD_LEVEL_RESTR_1,
                MAX_LOAD_LEVEL_RESTR_2 = @MAX_LOAD_LEVEL_RESTR_2,
                MAX_LOAD_LEVEL_RESTR_3 = @MAX_LOAD_LEVEL_RESTR_3,
                JALROTOR_AREA = @JALROTOR_AREA,
                JALROTOR_REGION = @JALROTOR_REGION,
                NUMBER_OF_LANES = @NUMBER_OF_LANES,
                OGF_ID = @OGF_ID,
                ORN_ROAD_NET_ELEMENT_ID = @ORN_ROAD_NET_ELEMENT_ID,
                OSCLIS_ID = @OSCLIS_ID,
                RESTR_TYPE = @RESTR_TYPE,
                RESTRICTION_TYPE = @RESTRICTION_TYPE,
                ROUTE_UID = @ROUTE_UID,
                SECTDSCRPT = @SECTDSCRPT,
                SIGN_ID = @SIGN_ID,
                SITE_NUMBER = @SITE_NUMBER,
                SITE_TYPE = @SITE_TYPE,
                SYSTEM_DATETIME = @SYSTEM_DATETIME,
                TOTAL_HORIZ_CLEARANCE = @TOTAL_HORIZ_CLEARANCE,
                VERIFICATION_STATUS_DATE = @VERIFICATION_STATUS_DATE,
                VERIFICATION_STATUS_FLG = @VERIFICATION_STATUS_FLG
            where OBJECTID = @OBJECTID
";
        /// <summary>
        /// Deletes by OBJECTID alone. A key that matches no row deletes nothing and raises no
        /// error, and nothing else in the row is checked before removal.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMANENT_RESTRICTIONS = "Delete from " + SCHEMA + @".MCS_PERMIT_PERMANENT_RESTRICTIONS
            where OBJECTID = @OBJECTID";
        /// <summary>
        /// Implementation for getting the permanent restrictions for given route uid and route sequence number.
        /// </summary>
        public List<PermanantRestrictionDto> getMcsPermitRouteRestrictionsDto(int routeUID, int routeSeqNbr)
        {

            logger.debug("Entering McsPermitRouteRestrictionsDaoSql.getMcsPermitRouteRestrictionsDto()");
            Dictionary<String, Object> Data = new Dictionary<String, Object>();
            // Filled in the order the reader returns rows, one DTO per row. If no row matches, the
            // method returns this list empty, not null.
            List<PermanantRestrictionDto> mcsPermitRouteRestrictionsDtos = new List<PermanantRestrictionDto>();
            // The connection, command and reader are declared outside the try and start as null,
            // so the finally block can release whatever was created before a failure. Each is
            // null-checked there because an exception can occur before it is assigned.
            DbConnection connection = null;
            DbCommand cmdSelect = null;
            DbDataReader reader = null;

            try
            {
                // Both queries use getGeoDatabaseConnectionCGIS, while the write methods use
                // getDatabaseConnection, so reads and writes go through two different inherited
                // getters. No Open call is made here, so ExecuteReader relies on the connection
                // being returned already open.
                connection = getGeoDatabaseConnectionCGIS();

                cmdSelect = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_ROUTE_RESTRICTIONS);
                // Two slots, one for each placeholder in SQL_GET_MCS_PERMIT_ROUTE_RESTRICTIONS.
                // The i++ index fills them in order, so this count must equal the number of
                // PopulateDBParameter calls that follow.
                DbParameter[] dp = CreateDBParameter(cmdSelect, 2);
                int i = 0;
                // The names are written without the @ that the SQL text uses, and each must match
                // its placeholder. The values are bound as parameters and never joined into the
                // SQL string. For routeUID 12 and routeSeqNbr 3, only rows with ROUTE_UID 12 and
                // SEQ_NBR 3 come back.
                PopulateDBParameter(dp[i++], "ROUTE_UID", routeUID);
                PopulateDBParameter(dp[i++], "SEQ_NBR", routeSeqNbr);


                // The parameters are attached to the command only after all of them have been
                // filled, and only then is the reader opened.
                cmdSelect.Parameters.AddRange(dp);
                reader = cmdSelect.ExecuteReader();

                // Each Read call moves to the next row and returns false once the rows run out.
                // rsToDto reads whatever row is current, so it may only be called after Read has
                // returned true, as it is here.
                while (reader.Read())
                {
                    mcsPermitRouteRestrictionsDtos.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                // Only DbException is caught. It is logged, then wrapped in a DaoException that
                // keeps the original as its inner exception, so callers deal with one exception
                // type for database errors. Any other exception passes through without this log
                // line, but the finally block still runs.
                logger.fatal("Exception in McsPermitRouteRestrictionsDaoSql.getMcsPermitRouteRestrictionsDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(Data) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitRouteRestrictionsDaoSql.getMcsPermitRouteRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Runs both on success and on failure, so the command, reader and connection are
                // released even when ExecuteReader or a row mapping throws.
                if (cmdSelect != null)
                {
                    cmdSelect.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRouteRestrictionsDaoSql.getMcsPermitRouteRestrictionsDto()");
            // The list is complete before the reader and connection are closed, so the caller
            // never holds an open database resource.
            return mcsPermitRouteRestrictionsDtos;

        }

        /// <summary>
        /// Implementation for getting the permanent restrictions of given route uid whose restriction type contains the given text.
        /// </summary>
        public List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID,String restrictionType)
        {
            logger.debug("Entering McsPermitRouteRestrictionsDaoSql.getPermanantRestrictionDtoForRestrictionType()");
            Dictionary<String, Object> Data = new Dictionary<String, Object>();
            List<PermanantRestrictionDto> mcsPermitRouteRestrictionsDtos = new List<PermanantRestrictionDto>();
            DbConnection connection = null;
            DbCommand cmdSelect = null;
            DbDataReader reader = null;

            try
            {
                connection = getGeoDatabaseConnectionCGIS();
                // Copies the shared query into a local string. Strings are immutable, so the +=
                // below creates a new string and leaves the static text unchanged for later calls.
                string SQL_STATEMENT = SQL_GET_MCS_PERMIT_ROUTE_RESTRICTIONS_FOR_RESTRICTIONTYPE;
                // The leading space separates the clause from the base text, and the trailing
                // space separates it from anything appended later. The pattern itself is supplied
                // through a parameter and never placed in the SQL text.
                SQL_STATEMENT += " AND RESTRICTION_TYPE like @RESTRICTION_TYPE ";
                cmdSelect = CreateDBCommand(connection, SQL_STATEMENT);
                // Two slots, one for ROUTE_UID and one for RESTRICTION_TYPE, filled in that order
                // below.
                DbParameter[] dp = CreateDBParameter(cmdSelect, 2);
                int i = 0;
                PopulateDBParameter(dp[i++], "ROUTE_UID", routeUID);
                // Puts a % wildcard on each side so the text matches anywhere inside
                // RESTRICTION_TYPE. For the text HEIGHT the bound value is %HEIGHT%, which matches
                // both HEIGHT and MAX HEIGHT LIMIT. A null restrictionType joins as nothing and
                // gives %%, which matches every row of the route whose RESTRICTION_TYPE isn't
                // NULL. Any % or _ inside the caller's text also act as wildcards and are not
                // matched literally.
                PopulateDBParameter(dp[i++], "RESTRICTION_TYPE", "%" + restrictionType + "%");
                

                cmdSelect.Parameters.AddRange(dp);
                // Unlike the first query, this one has no SEQ_NBR filter, so rows for every
                // sequence number of the route can come back. The RouteSeqNbr on each DTO tells
                // them apart.
                reader = cmdSelect.ExecuteReader();

                while (reader.Read())
                {
                    mcsPermitRouteRestrictionsDtos.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                // Handled the same way as the other query: a fatal log line, then a DaoException
                // that wraps the DbException as its inner exception.
                logger.fatal("Exception in McsPermitRouteRestrictionsDaoSql.getPermanantRestrictionDtoForRestrictionType()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(Data) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitRouteRestrictionsDaoSql.getPermanantRestrictionDtoForRestrictionType():" + e.Message, e);
            }
            finally
            {
                // Same cleanup as getMcsPermitRouteRestrictionsDto: dispose the command, close the
                // reader, then close the connection, each only if it was created.
                if (cmdSelect != null)
                {
                    cmdSelect.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRouteRestrictionsDaoSql.getPermanantRestrictionDtoForRestrictionType()");
            // Rows are in reader order, and the list is empty when nothing matches.
            return mcsPermitRouteRestrictionsDtos;
        }
        /// <summary>
       /// This SQL is used for inserting record in MCS_PERMIT_PERMANENT_RESTRICTIONS table. If there will be any
       /// error while executing this SQL a new DaoException will be thrown which will encapsulate all the errors.
       /// </summary>
       public void insertMcsPermanentRestrictionsDto(PermanantRestrictionDto mcsPermanentRestrictionsDto)
        {
            logger.debug("Entering McsPermanentRestrictionsDaoSql.insertMcsPermanentRestrictionsDto()");
            // no input validations required here. It must be earlier taken care of by client program.


            DbConnection connection = null;
            // Only a connection and a command are needed, because ExecuteNonQuery returns no rows
            // to read.
            DbCommand cmdInsert = null;
            try
            {
                // Writes go through getDatabaseConnection, not the CGIS getter that the queries
                // use. As in the queries, no Open call is made, so the connection is used as
                // returned.
                connection = getDatabaseConnection();
                cmdInsert = CreateDBCommand(connection, SQL_INSERT_MCS_PERMANENT_RESTRICTIONS);


                // 90 slots, one for each column of SQL_INSERT_MCS_PERMANENT_RESTRICTIONS. The
                // calls below fill indexes 0 through 89, so the count and the calls must change
                // together whenever a column is added or removed.
                DbParameter[] dp = CreateDBParameter(cmdInsert, 90);
                int i = 0;
				// Each call pairs a placeholder name with the DTO property for the same column.
				// The order follows the column list in the SQL, and every value is bound exactly
				// as the DTO holds it, with no checks or defaults applied in this method.
				PopulateDBParameter(dp[i++], "AT_MEASURE", mcsPermanentRestrictionsDto.AtMeasure);
				PopulateDBParameter(dp[i++], "BMSID", mcsPermanentRestrictionsDto.Bmsid);
				PopulateDBParameter(dp[i++], "CLRS_ROUTE_ID", mcsPermanentRestrictionsDto.ClrsRouteId);
				PopulateDBParameter(dp[i++], "EFFECTIVE_DATETIME", mcsPermanentRestrictionsDto.EffectiveDatetime);
				PopulateDBParameter(dp[i++], "ERRROR_TYPE", mcsPermanentRestrictionsDto.ErrrorType);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_1", mcsPermanentRestrictionsDto.FacilityCode1);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_2", mcsPermanentRestrictionsDto.FacilityCode2);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_3", mcsPermanentRestrictionsDto.FacilityCode3);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_4", mcsPermanentRestrictionsDto.FacilityCode4);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_5", mcsPermanentRestrictionsDto.FacilityCode5);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_6", mcsPermanentRestrictionsDto.FacilityCode6);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_7", mcsPermanentRestrictionsDto.FacilityCode7);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_8", mcsPermanentRestrictionsDto.FacilityCode8);
				PopulateDBParameter(dp[i++], "GEOMETRY_UPDATE_DATETIME", mcsPermanentRestrictionsDto.GeometryUpdateDatetime);
				PopulateDBParameter(dp[i++], "HWY_SFFIX", mcsPermanentRestrictionsDto.HwySffix);
				PopulateDBParameter(dp[i++], "HWY407_ID", mcsPermanentRestrictionsDto.Hwy407Id);
				PopulateDBParameter(dp[i++], "HWYDISTINTNM", mcsPermanentRestrictionsDto.Hwydistintnm);
				PopulateDBParameter(dp[i++], "HWYINTNUM", mcsPermanentRestrictionsDto.Hwyintnum);
				PopulateDBParameter(dp[i++], "HWYSFFIX", mcsPermanentRestrictionsDto.Hwysffix);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_1", mcsPermanentRestrictionsDto.LaneDirection1);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_2", mcsPermanentRestrictionsDto.LaneDirection2);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_3", mcsPermanentRestrictionsDto.LaneDirection3);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_4", mcsPermanentRestrictionsDto.LaneDirection4);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_5", mcsPermanentRestrictionsDto.LaneDirection5);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_6", mcsPermanentRestrictionsDto.LaneDirection6);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_7", mcsPermanentRestrictionsDto.LaneDirection7);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_8", mcsPermanentRestrictionsDto.LaneDirection8);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_1", mcsPermanentRestrictionsDto.LaneHorizClearance1);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_2", mcsPermanentRestrictionsDto.LaneHorizClearance2);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_3", mcsPermanentRestrictionsDto.LaneHorizClearance3);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_4", mcsPermanentRestrictionsDto.LaneHorizClearance4);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_5", mcsPermanentRestrictionsDto.LaneHorizClearance5);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_6", mcsPermanentRestrictionsDto.LaneHorizClearance6);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_7", mcsPermanentRestrictionsDto.LaneHorizClearance7);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_8", mcsPermanentRestrictionsDto.LaneHorizClearance8);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_1", mcsPermanentRestrictionsDto.LaneNumber1);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_2", mcsPermanentRestrictionsDto.LaneNumber2);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_3", mcsPermanentRestrictionsDto.LaneNumber3);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_4", mcsPermanentRestrictionsDto.LaneNumber4);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_5", mcsPermanentRestrictionsDto.LaneNumber5);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_6", mcsPermanentRestrictionsDto.LaneNumber6);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_7", mcsPermanentRestrictionsDto.LaneNumber7);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_8", mcsPermanentRestrictionsDto.LaneNumber8);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_1", mcsPermanentRestrictionsDto.LaneTypeCode1);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_2", mcsPermanentRestrictionsDto.LaneTypeCode2);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_3", mcsPermanentRestrictionsDto.LaneTypeCode3);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_4", mcsPermanentRestrictionsDto.LaneTypeCode4);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_5", mcsPermanentRestrictionsDto.LaneTypeCode5);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_6", mcsPermanentRestrictionsDto.LaneTypeCode6);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_7", mcsPermanentRestrictionsDto.LaneTypeCode7);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_8", mcsPermanentRestrictionsDto.LaneTypeCode8);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_1", mcsPermanentRestrictionsDto.LaneVertClearance1);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_2", mcsPermanentRestrictionsDto.LaneVertClearance2);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_3", mcsPermanentRestrictionsDto.LaneVertClearance3);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_4", mcsPermanentRestrictionsDto.LaneVertClearance4);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_5", mcsPermanentRestrictionsDto.LaneVertClearance5);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_6", mcsPermanentRestrictionsDto.LaneVertClearance6);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_7", mcsPermanentRestrictionsDto.LaneVertClearance7);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_8", mcsPermanentRestrictionsDto.LaneVertClearance8);
				PopulateDBParameter(dp[i++], "LATITUDE_DD", mcsPermanentRestrictionsDto.LatitudeDd);
				PopulateDBParameter(dp[i++], "LEVEL_AT_RESTR", mcsPermanentRestrictionsDto.LevelAtRestr);
				PopulateDBParameter(dp[i++], "LOAD_CAPACITY_TYPE_1", mcsPermanentRestrictionsDto.LoadCapacityType1);
				PopulateDBParameter(dp[i++], "LOAD_CAPACITY_TYPE_2", mcsPermanentRestrictionsDto.LoadCapacityType2);
				PopulateDBParameter(dp[i++], "LOAD_CAPACITY_TYPE_3", mcsPermanentRestrictionsDto.LoadCapacityType3);
				PopulateDBParameter(dp[i++], "LOAD_LEVEL_1", mcsPermanentRestrictionsDto.LoadLevel1);
				PopulateDBParameter(dp[i++], "LOAD_LEVEL_2", mcsPermanentRestrictionsDto.LoadLevel2);
				PopulateDBParameter(dp[i++], "LOAD_LEVEL_3", mcsPermanentRestrictionsDto.LoadLevel3);
				PopulateDBParameter(dp[i++], "LOCATION_ACCURACY", mcsPermanentRestrictionsDto.LocationAccuracy);
				PopulateDBParameter(dp[i++], "LONGITUDE_DD", mcsPermanentRestrictionsDto.LongitudeDd);
				PopulateDBParameter(dp[i++], "MAX_LOAD_LEVEL_RESTR_1", mcsPermanentRestrictionsDto.MaxLoadLevelRestr1);
				PopulateDBParameter(dp[i++], "MAX_LOAD_LEVEL_RESTR_2", mcsPermanentRestrictionsDto.MaxLoadLevelRestr2);
				PopulateDBParameter(dp[i++], "MAX_LOAD_LEVEL_RESTR_3", mcsPermanentRestrictionsDto.MaxLoadLevelRestr3);
				PopulateDBParameter(dp[i++], "JALROTOR_AREA", mcsPermanentRestrictionsDto.JalrotorArea);
				PopulateDBParameter(dp[i++], "JALROTOR_REGION", mcsPermanentRestrictionsDto.JalrotorRegion);
				PopulateDBParameter(dp[i++], "NUMBER_OF_LANES", mcsPermanentRestrictionsDto.NumberOfLanes);
				// OBJECTID is taken from the DTO like any other column, and this method neither
				// generates nor checks it. The caller decides the key that update and delete will
				// later use.
				PopulateDBParameter(dp[i++], "OBJECTID", mcsPermanentRestrictionsDto.Objectid);
				PopulateDBParameter(dp[i++], "OGF_ID", mcsPermanentRestrictionsDto.OgfId);
				PopulateDBParameter(dp[i++], "ORN_ROAD_NET_ELEMENT_ID", mcsPermanentRestrictionsDto.OrnRoadNetElementId);
				PopulateDBParameter(dp[i++], "OSCLIS_ID", mcsPermanentRestrictionsDto.OsclisId);
				PopulateDBParameter(dp[i++], "RESTR_TYPE", mcsPermanentRestrictionsDto.RestrType);
				PopulateDBParameter(dp[i++], "RESTRICTION_TYPE", mcsPermanentRestrictionsDto.RestrictionType);
				// ROUTE_UID is written from the DTO. Both query methods filter on this column, so
				// a row can only be found again under the route it was written with.
				PopulateDBParameter(dp[i++], "ROUTE_UID", mcsPermanentRestrictionsDto.RouteUid);
				PopulateDBParameter(dp[i++], "SECTDSCRPT", mcsPermanentRestrictionsDto.Sectdscrpt);
				PopulateDBParameter(dp[i++], "SIGN_ID", mcsPermanentRestrictionsDto.SignId);
				PopulateDBParameter(dp[i++], "SITE_NUMBER", mcsPermanentRestrictionsDto.SiteNumber);
				PopulateDBParameter(dp[i++], "SITE_TYPE", mcsPermanentRestrictionsDto.SiteType);
				PopulateDBParameter(dp[i++], "SYSTEM_DATETIME", mcsPermanentRestrictionsDto.SystemDatetime);
				PopulateDBParameter(dp[i++], "TOTAL_HORIZ_CLEARANCE", mcsPermanentRestrictionsDto.TotalHorizClearance);
				PopulateDBParameter(dp[i++], "VERIFICATION_STATUS_DATE", mcsPermanentRestrictionsDto.VerificationStatusDate);
				PopulateDBParameter(dp[i++], "VERIFICATION_STATUS_FLG", mcsPermanentRestrictionsDto.VerificationStatusFlg);

                // All 90 parameters are attached at once, then the statement runs. Its
                // affected-row count is not used.
                cmdInsert.Parameters.AddRange(dp);
                cmdInsert.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The DTO itself is passed to InvokeMethods to build the Data text for the fatal
                // log, so the logged line relates to the record that failed. The DaoException
                // message carries only the database error text.
                logger.fatal("Exception in McsPermanentRestrictionsDaoSql.insertMcsPermanentRestrictionsDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(mcsPermanentRestrictionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermanentRestrictionsDaoSql.insertMcsPermanentRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Releases the command and then the connection, whether or not the insert
                // succeeded. No transaction is opened in this method, so each call stands on its
                // own.
                if (cmdInsert != null)
                {
                    cmdInsert.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermanentRestrictionsDaoSql.insertMcsPermanentRestrictionsDto()");
        }

        /// <summary>
        /// This SQL is used for updating record in MCS_PERMIT_PERMANENT_RESTRICTIONS table. If there will be any
        /// error while executing this SQL a new DaoException will be thrown which will encapsulate all the errors.
        /// </summary>
        public void updateMcsPermanentRestrictionsDto(PermanantRestrictionDto mcsPermanentRestrictionsDto)
        {

            logger.debug("Entering McsPermanentRestrictionsDaoSql.updateMcsPermanentRestrictionsDto()");

            // no input validations required here. It must be earlier taken care of by client program.


            DbConnection connection = null;
            DbCommand cmdUpdate = null;

            try
            {
                // Uses the same write connection getter as insert and delete.
                connection = getDatabaseConnection();
                cmdUpdate = CreateDBCommand(connection, SQL_UPDATE_MCS_PERMANENT_RESTRICTIONS);


                // 90 slots: the 89 SET values plus OBJECTID for the WHERE clause. The count must
                // change whenever a SET column is added or removed.
                DbParameter[] dp = CreateDBParameter(cmdUpdate, 90);
                int i = 0;
				// The SET values are bound in the column order of
				// SQL_UPDATE_MCS_PERMANENT_RESTRICTIONS. Every column is overwritten with the
				// DTO's current value, so to change one field safely, load the row first, change
				// that property, and pass the whole DTO back.
				PopulateDBParameter(dp[i++], "AT_MEASURE", mcsPermanentRestrictionsDto.AtMeasure);
				PopulateDBParameter(dp[i++], "BMSID", mcsPermanentRestrictionsDto.Bmsid);
				PopulateDBParameter(dp[i++], "CLRS_ROUTE_ID", mcsPermanentRestrictionsDto.ClrsRouteId);
				PopulateDBParameter(dp[i++], "EFFECTIVE_DATETIME", mcsPermanentRestrictionsDto.EffectiveDatetime);
				PopulateDBParameter(dp[i++], "ERRROR_TYPE", mcsPermanentRestrictionsDto.ErrrorType);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_1", mcsPermanentRestrictionsDto.FacilityCode1);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_2", mcsPermanentRestrictionsDto.FacilityCode2);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_3", mcsPermanentRestrictionsDto.FacilityCode3);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_4", mcsPermanentRestrictionsDto.FacilityCode4);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_5", mcsPermanentRestrictionsDto.FacilityCode5);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_6", mcsPermanentRestrictionsDto.FacilityCode6);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_7", mcsPermanentRestrictionsDto.FacilityCode7);
				PopulateDBParameter(dp[i++], "FACILITY_CODE_8", mcsPermanentRestrictionsDto.FacilityCode8);
				PopulateDBParameter(dp[i++], "GEOMETRY_UPDATE_DATETIME", mcsPermanentRestrictionsDto.GeometryUpdateDatetime);
				PopulateDBParameter(dp[i++], "HWY_SFFIX", mcsPermanentRestrictionsDto.HwySffix);
				PopulateDBParameter(dp[i++], "HWY407_ID", mcsPermanentRestrictionsDto.Hwy407Id);
				PopulateDBParameter(dp[i++], "HWYDISTINTNM", mcsPermanentRestrictionsDto.Hwydistintnm);
				PopulateDBParameter(dp[i++], "HWYINTNUM", mcsPermanentRestrictionsDto.Hwyintnum);
				PopulateDBParameter(dp[i++], "HWYSFFIX", mcsPermanentRestrictionsDto.Hwysffix);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_1", mcsPermanentRestrictionsDto.LaneDirection1);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_2", mcsPermanentRestrictionsDto.LaneDirection2);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_3", mcsPermanentRestrictionsDto.LaneDirection3);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_4", mcsPermanentRestrictionsDto.LaneDirection4);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_5", mcsPermanentRestrictionsDto.LaneDirection5);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_6", mcsPermanentRestrictionsDto.LaneDirection6);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_7", mcsPermanentRestrictionsDto.LaneDirection7);
				PopulateDBParameter(dp[i++], "LANE_DIRECTION_8", mcsPermanentRestrictionsDto.LaneDirection8);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_1", mcsPermanentRestrictionsDto.LaneHorizClearance1);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_2", mcsPermanentRestrictionsDto.LaneHorizClearance2);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_3", mcsPermanentRestrictionsDto.LaneHorizClearance3);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_4", mcsPermanentRestrictionsDto.LaneHorizClearance4);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_5", mcsPermanentRestrictionsDto.LaneHorizClearance5);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_6", mcsPermanentRestrictionsDto.LaneHorizClearance6);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_7", mcsPermanentRestrictionsDto.LaneHorizClearance7);
				PopulateDBParameter(dp[i++], "LANE_HORIZ_CLEARANCE_8", mcsPermanentRestrictionsDto.LaneHorizClearance8);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_1", mcsPermanentRestrictionsDto.LaneNumber1);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_2", mcsPermanentRestrictionsDto.LaneNumber2);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_3", mcsPermanentRestrictionsDto.LaneNumber3);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_4", mcsPermanentRestrictionsDto.LaneNumber4);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_5", mcsPermanentRestrictionsDto.LaneNumber5);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_6", mcsPermanentRestrictionsDto.LaneNumber6);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_7", mcsPermanentRestrictionsDto.LaneNumber7);
				PopulateDBParameter(dp[i++], "LANE_NUMBER_8", mcsPermanentRestrictionsDto.LaneNumber8);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_1", mcsPermanentRestrictionsDto.LaneTypeCode1);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_2", mcsPermanentRestrictionsDto.LaneTypeCode2);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_3", mcsPermanentRestrictionsDto.LaneTypeCode3);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_4", mcsPermanentRestrictionsDto.LaneTypeCode4);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_5", mcsPermanentRestrictionsDto.LaneTypeCode5);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_6", mcsPermanentRestrictionsDto.LaneTypeCode6);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_7", mcsPermanentRestrictionsDto.LaneTypeCode7);
				PopulateDBParameter(dp[i++], "LANE_TYPE_CODE_8", mcsPermanentRestrictionsDto.LaneTypeCode8);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_1", mcsPermanentRestrictionsDto.LaneVertClearance1);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_2", mcsPermanentRestrictionsDto.LaneVertClearance2);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_3", mcsPermanentRestrictionsDto.LaneVertClearance3);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_4", mcsPermanentRestrictionsDto.LaneVertClearance4);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_5", mcsPermanentRestrictionsDto.LaneVertClearance5);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_6", mcsPermanentRestrictionsDto.LaneVertClearance6);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_7", mcsPermanentRestrictionsDto.LaneVertClearance7);
				PopulateDBParameter(dp[i++], "LANE_VERT_CLEARANCE_8", mcsPermanentRestrictionsDto.LaneVertClearance8);
				PopulateDBParameter(dp[i++], "LATITUDE_DD", mcsPermanentRestrictionsDto.LatitudeDd);
				PopulateDBParameter(dp[i++], "LEVEL_AT_RESTR", mcsPermanentRestrictionsDto.LevelAtRestr);
				PopulateDBParameter(dp[i++], "LOAD_CAPACITY_TYPE_1", mcsPermanentRestrictionsDto.LoadCapacityType1);
				PopulateDBParameter(dp[i++], "LOAD_CAPACITY_TYPE_2", mcsPermanentRestrictionsDto.LoadCapacityType2);
				PopulateDBParameter(dp[i++], "LOAD_CAPACITY_TYPE_3", mcsPermanentRestrictionsDto.LoadCapacityType3);
				PopulateDBParameter(dp[i++], "LOAD_LEVEL_1", mcsPermanentRestrictionsDto.LoadLevel1);
				PopulateDBParameter(dp[i++], "LOAD_LEVEL_2", mcsPermanentRestrictionsDto.LoadLevel2);
				PopulateDBParameter(dp[i++], "LOAD_LEVEL_3", mcsPermanentRestrictionsDto.LoadLevel3);
				PopulateDBParameter(dp[i++], "LOCATION_ACCURACY", mcsPermanentRestrictionsDto.LocationAccuracy);
				PopulateDBParameter(dp[i++], "LONGITUDE_DD", mcsPermanentRestrictionsDto.LongitudeDd);
				PopulateDBParameter(dp[i++], "MAX_LOAD_LEVEL_RESTR_1", mcsPermanentRestrictionsDto.MaxLoadLevelRestr1);
				PopulateDBParameter(dp[i++], "MAX_LOAD_LEVEL_RESTR_2", mcsPermanentRestrictionsDto.MaxLoadLevelRestr2);
				PopulateDBParameter(dp[i++], "MAX_LOAD_LEVEL_RESTR_3", mcsPermanentRestrictionsDto.MaxLoadLevelRestr3);
				PopulateDBParameter(dp[i++], "JALROTOR_AREA", mcsPermanentRestrictionsDto.JalrotorArea);
				PopulateDBParameter(dp[i++], "JALROTOR_REGION", mcsPermanentRestrictionsDto.JalrotorRegion);
				PopulateDBParameter(dp[i++], "NUMBER_OF_LANES", mcsPermanentRestrictionsDto.NumberOfLanes);
				// OBJECTID is left out at this point, where the insert binds it, because the
				// update statement does not set that column. It is bound last, for the WHERE
				// clause.
				PopulateDBParameter(dp[i++], "OGF_ID", mcsPermanentRestrictionsDto.OgfId);
				PopulateDBParameter(dp[i++], "ORN_ROAD_NET_ELEMENT_ID", mcsPermanentRestrictionsDto.OrnRoadNetElementId);
				PopulateDBParameter(dp[i++], "OSCLIS_ID", mcsPermanentRestrictionsDto.OsclisId);
				PopulateDBParameter(dp[i++], "RESTR_TYPE", mcsPermanentRestrictionsDto.RestrType);
				PopulateDBParameter(dp[i++], "RESTRICTION_TYPE", mcsPermanentRestrictionsDto.RestrictionType);
				PopulateDBParameter(dp[i++], "ROUTE_UID", mcsPermanentRestrictionsDto.RouteUid);
				PopulateDBParameter(dp[i++], "SECTDSCRPT", mcsPermanentRestrictionsDto.Sectdscrpt);
				PopulateDBParameter(dp[i++], "SIGN_ID", mcsPermanentRestrictionsDto.SignId);
				PopulateDBParameter(dp[i++], "SITE_NUMBER", mcsPermanentRestrictionsDto.SiteNumber);
				PopulateDBParameter(dp[i++], "SITE_TYPE", mcsPermanentRestrictionsDto.SiteType);
				PopulateDBParameter(dp[i++], "SYSTEM_DATETIME", mcsPermanentRestrictionsDto.SystemDatetime);
				PopulateDBParameter(dp[i++], "TOTAL_HORIZ_CLEARANCE", mcsPermanentRestrictionsDto.TotalHorizClearance);
				PopulateDBParameter(dp[i++], "VERIFICATION_STATUS_DATE", mcsPermanentRestrictionsDto.VerificationStatusDate);
				PopulateDBParameter(dp[i++], "VERIFICATION_STATUS_FLG", mcsPermanentRestrictionsDto.VerificationStatusFlg);
				// Picks the row to replace. A DTO whose Objectid was never read from the table, or
				// that names a row deleted since, matches nothing.
				PopulateDBParameter(dp[i++], "OBJECTID", mcsPermanentRestrictionsDto.Objectid);

                cmdUpdate.Parameters.AddRange(dp);
                // The affected-row count is not checked, so an update that matches no row still
                // returns normally, the same as a successful one.
                cmdUpdate.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Logs the whole DTO, as the insert does, then wraps the DbException in a
                // DaoException.
                logger.fatal("Exception in McsPermanentRestrictionsDaoSql.updateMcsPermanentRestrictionsDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(mcsPermanentRestrictionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermanentRestrictionsDaoSql.updateMcsPermanentRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Same release order as the insert: the command, then the connection, each only if
                // it was created.
                if (cmdUpdate != null)
                {
                    cmdUpdate.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermanentRestrictionsDaoSql.updateMcsPermanentRestrictionsDto()");
        }

        /// <summary>
        /// This SQL is used for deleting record in MCS_PERMIT_PERMANENT_RESTRICTIONS table. If there will be any
        /// error while executing this SQL a new DaoException will be thrown which will encapsulate all the errors.
        /// </summary>
        public void deleteMcsPermanentRestrictionsDto(int objectid)
        {
            logger.debug("Entering McsPermanentRestrictionsDaoSql.deleteMcsPermanentRestrictionsDto()");

            // no input validations required here. It must be earlier taken care of by client program.
            Dictionary<String, Object> Data = new Dictionary<String, Object>();
            // Records the key so that the fatal log line below can show which OBJECTID failed to
            // delete.
            Data.Add("objectid", objectid);

            DbConnection connection = null;
            DbCommand cmdDelete = null;

            try
            {
                // Uses the write connection getter, as insert and update do.
                connection = getDatabaseConnection();
                cmdDelete = CreateDBCommand(connection, SQL_DELETE_MCS_PERMANENT_RESTRICTIONS);

                // A single slot, for the OBJECTID key.
                DbParameter[] dp = CreateDBParameter(cmdDelete, 1);
                int i = 0;
				PopulateDBParameter(dp[i++], "OBJECTID", objectid);

                cmdDelete.Parameters.AddRange(dp);
                // The affected-row count is ignored, so deleting an OBJECTID that no longer exists
                // returns normally, and calling delete twice with the same key is harmless.
                cmdDelete.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The Data text holds the objectid recorded above, so the log shows which key
                // failed.
                logger.fatal("Exception in McsPermanentRestrictionsDaoSql.deleteMcsPermanentRestrictionsDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(Data) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermanentRestrictionsDaoSql.deleteMcsPermanentRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Releases the command and then the connection on every path, including after a
                // DbException.
                if (cmdDelete != null)
                {
                    cmdDelete.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermanentRestrictionsDaoSql.deleteMcsPermanentRestrictionsDto()");
        }

        /// <summary>
	/// This will take the DbReader and convert that to Dto
	/// </summary>
	private PermanantRestrictionDto rsToDto(DbDataReader dr)
        {

            // Stays null only when dr is null. Given a reader, the method always returns a new DTO
            // filled from the current row.
            PermanantRestrictionDto mcsPermanentRestrictionsDto = null;

            // Both callers in this class pass the open reader from inside their Read loops, so
            // they never reach the null branch.
            if (dr != null)
            {
                mcsPermanentRestrictionsDto = new PermanantRestrictionDto();
// Each column is read by name from the current row with a typed getter, so the column order of the
// SELECT * result doesn't matter. The getter chosen for a column sets the .NET type the DTO
// property receives, so changing a property's type means changing its getter here too.
mcsPermanentRestrictionsDto.AtMeasure = getDoubleValue(dr, "AT_MEASURE");
mcsPermanentRestrictionsDto.Bmsid = getStringValue(dr, "BMSID");
mcsPermanentRestrictionsDto.ClrsRouteId = getStringValue(dr, "CLRS_ROUTE_ID");
mcsPermanentRestrictionsDto.EffectiveDatetime = getDateTimeValue(dr, "EFFECTIVE_DATETIME");
mcsPermanentRestrictionsDto.ErrrorType = getStringValue(dr, "ERRROR_TYPE");
mcsPermanentRestrictionsDto.FacilityCode1 = getStringValue(dr, "FACILITY_CODE_1");
mcsPermanentRestrictionsDto.FacilityCode2 = getStringValue(dr, "FACILITY_CODE_2");
mcsPermanentRestrictionsDto.FacilityCode3 = getStringValue(dr, "FACILITY_CODE_3");
mcsPermanentRestrictionsDto.FacilityCode4 = getStringValue(dr, "FACILITY_CODE_4");
mcsPermanentRestrictionsDto.FacilityCode5 = getStringValue(dr, "FACILITY_CODE_5");
mcsPermanentRestrictionsDto.FacilityCode6 = getStringValue(dr, "FACILITY_CODE_6");
mcsPermanentRestrictionsDto.FacilityCode7 = getStringValue(dr, "FACILITY_CODE_7");
mcsPermanentRestrictionsDto.FacilityCode8 = getStringValue(dr, "FACILITY_CODE_8");
mcsPermanentRestrictionsDto.GeometryUpdateDatetime = getDateTimeValue(dr, "GEOMETRY_UPDATE_DATETIME");
mcsPermanentRestrictionsDto.HwySffix = getStringValue(dr, "HWY_SFFIX");
mcsPermanentRestrictionsDto.Hwy407Id = getStringValue(dr, "HWY407_ID");
// HWYDISTINTNM is read with getDoubleValue and HWYINTNUM with getIntValue, even though the names
// are alike. The getter here, not the name, decides what each property holds.
mcsPermanentRestrictionsDto.Hwydistintnm = getDoubleValue(dr, "HWYDISTINTNM");
mcsPermanentRestrictionsDto.Hwyintnum = getIntValue(dr, "HWYINTNUM");
mcsPermanentRestrictionsDto.Hwysffix = getStringValue(dr, "HWYSFFIX");
mcsPermanentRestrictionsDto.LaneDirection1 = getStringValue(dr, "LANE_DIRECTION_1");
mcsPermanentRestrictionsDto.LaneDirection2 = getStringValue(dr, "LANE_DIRECTION_2");
mcsPermanentRestrictionsDto.LaneDirection3 = getStringValue(dr, "LANE_DIRECTION_3");
mcsPermanentRestrictionsDto.LaneDirection4 = getStringValue(dr, "LANE_DIRECTION_4");
mcsPermanentRestrictionsDto.LaneDirection5 = getStringValue(dr, "LANE_DIRECTION_5");
mcsPermanentRestrictionsDto.LaneDirection6 = getStringValue(dr, "LANE_DIRECTION_6");
mcsPermanentRestrictionsDto.LaneDirection7 = getStringValue(dr, "LANE_DIRECTION_7");
mcsPermanentRestrictionsDto.LaneDirection8 = getStringValue(dr, "LANE_DIRECTION_8");
// The eight horizontal clearance columns, like the vertical ones and TOTAL_HORIZ_CLEARANCE, are
// read through getShortValue, while the lane numbers below use getIntValue.
mcsPermanentRestrictionsDto.LaneHorizClearance1 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_1");
mcsPermanentRestrictionsDto.LaneHorizClearance2 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_2");
mcsPermanentRestrictionsDto.LaneHorizClearance3 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_3");
mcsPermanentRestrictionsDto.LaneHorizClearance4 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_4");
mcsPermanentRestrictionsDto.LaneHorizClearance5 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_5");
mcsPermanentRestrictionsDto.LaneHorizClearance6 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_6");
mcsPermanentRestrictionsDto.LaneHorizClearance7 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_7");
mcsPermanentRestrictionsDto.LaneHorizClearance8 = getShortValue(dr, "LANE_HORIZ_CLEARANCE_8");
mcsPermanentRestrictionsDto.LaneNumber1 = getIntValue(dr, "LANE_NUMBER_1");
mcsPermanentRestrictionsDto.LaneNumber2 = getIntValue(dr, "LANE_NUMBER_2");
mcsPermanentRestrictionsDto.LaneNumber3 = getIntValue(dr, "LANE_NUMBER_3");
mcsPermanentRestrictionsDto.LaneNumber4 = getIntValue(dr, "LANE_NUMBER_4");
mcsPermanentRestrictionsDto.LaneNumber5 = getIntValue(dr, "LANE_NUMBER_5");
mcsPermanentRestrictionsDto.LaneNumber6 = getIntValue(dr, "LANE_NUMBER_6");
mcsPermanentRestrictionsDto.LaneNumber7 = getIntValue(dr, "LANE_NUMBER_7");
mcsPermanentRestrictionsDto.LaneNumber8 = getIntValue(dr, "LANE_NUMBER_8");
mcsPermanentRestrictionsDto.LaneTypeCode1 = getStringValue(dr, "LANE_TYPE_CODE_1");
mcsPermanentRestrictionsDto.LaneTypeCode2 = getStringValue(dr, "LANE_TYPE_CODE_2");
mcsPermanentRestrictionsDto.LaneTypeCode3 = getStringValue(dr, "LANE_TYPE_CODE_3");
mcsPermanentRestrictionsDto.LaneTypeCode4 = getStringValue(dr, "LANE_TYPE_CODE_4");
mcsPermanentRestrictionsDto.LaneTypeCode5 = getStringValue(dr, "LANE_TYPE_CODE_5");
mcsPermanentRestrictionsDto.LaneTypeCode6 = getStringValue(dr, "LANE_TYPE_CODE_6");
mcsPermanentRestrictionsDto.LaneTypeCode7 = getStringValue(dr, "LANE_TYPE_CODE_7");
mcsPermanentRestrictionsDto.LaneTypeCode8 = getStringValue(dr, "LANE_TYPE_CODE_8");
mcsPermanentRestrictionsDto.LaneVertClearance1 = getShortValue(dr, "LANE_VERT_CLEARANCE_1");
mcsPermanentRestrictionsDto.LaneVertClearance2 = getShortValue(dr, "LANE_VERT_CLEARANCE_2");
mcsPermanentRestrictionsDto.LaneVertClearance3 = getShortValue(dr, "LANE_VERT_CLEARANCE_3");
mcsPermanentRestrictionsDto.LaneVertClearance4 = getShortValue(dr, "LANE_VERT_CLEARANCE_4");
mcsPermanentRestrictionsDto.LaneVertClearance5 = getShortValue(dr, "LANE_VERT_CLEARANCE_5");
mcsPermanentRestrictionsDto.LaneVertClearance6 = getShortValue(dr, "LANE_VERT_CLEARANCE_6");
mcsPermanentRestrictionsDto.LaneVertClearance7 = getShortValue(dr, "LANE_VERT_CLEARANCE_7");
mcsPermanentRestrictionsDto.LaneVertClearance8 = getShortValue(dr, "LANE_VERT_CLEARANCE_8");
// The latitude and longitude columns are both read through getDoubleValue.
mcsPermanentRestrictionsDto.LatitudeDd = getDoubleValue(dr, "LATITUDE_DD");
mcsPermanentRestrictionsDto.LevelAtRestr = getStringValue(dr, "LEVEL_AT_RESTR");
mcsPermanentRestrictionsDto.LoadCapacityType1 = getStringValue(dr, "LOAD_CAPACITY_TYPE_1");
mcsPermanentRestrictionsDto.LoadCapacityType2 = getStringValue(dr, "LOAD_CAPACITY_TYPE_2");
mcsPermanentRestrictionsDto.LoadCapacityType3 = getStringValue(dr, "LOAD_CAPACITY_TYPE_3");
mcsPermanentRestrictionsDto.LoadLevel1 = getStringValue(dr, "LOAD_LEVEL_1");
mcsPermanentRestrictionsDto.LoadLevel2 = getStringValue(dr, "LOAD_LEVEL_2");
mcsPermanentRestrictionsDto.LoadLevel3 = getStringValue(dr, "LOAD_LEVEL_3");
mcsPermanentRestrictionsDto.LocationAccuracy = getStringValue(dr, "LOCATION_ACCURACY");
mcsPermanentRestrictionsDto.LongitudeDd = getDoubleValue(dr, "LONGITUDE_DD");
mcsPermanentRestrictionsDto.MaxLoadLevelRestr1 = getIntValue(dr, "MAX_LOAD_LEVEL_RESTR_1");
mcsPermanentRestrictionsDto.MaxLoadLevelRestr2 = getIntValue(dr, "MAX_LOAD_LEVEL_RESTR_2");
mcsPermanentRestrictionsDto.MaxLoadLevelRestr3 = getIntValue(dr, "MAX_LOAD_LEVEL_RESTR_3");
mcsPermanentRestrictionsDto.JalrotorArea = getStringValue(dr, "JALROTOR_AREA");
mcsPermanentRestrictionsDto.JalrotorRegion = getStringValue(dr, "JALROTOR_REGION");
mcsPermanentRestrictionsDto.NumberOfLanes = getIntValue(dr, "NUMBER_OF_LANES");
// OBJECTID is read back so the DTO can later be handed to updateMcsPermanentRestrictionsDto, or
// its key to deleteMcsPermanentRestrictionsDto, to reach this same row.
mcsPermanentRestrictionsDto.Objectid = getIntValue(dr, "OBJECTID");
mcsPermanentRestrictionsDto.OgfId = getIntValue(dr, "OGF_ID");
mcsPermanentRestrictionsDto.OrnRoadNetElementId = getIntValue(dr, "ORN_ROAD_NET_ELEMENT_ID");
mcsPermanentRestrictionsDto.OsclisId = getStringValue(dr, "OSCLIS_ID");
mcsPermanentRestrictionsDto.RestrType = getStringValue(dr, "RESTR_TYPE");
mcsPermanentRestrictionsDto.RestrictionType = getStringValue(dr, "RESTRICTION_TYPE");
mcsPermanentRestrictionsDto.RouteUid = getShortValue(dr, "ROUTE_UID");
mcsPermanentRestrictionsDto.Sectdscrpt = getStringValue(dr, "SECTDSCRPT");
mcsPermanentRestrictionsDto.SignId = getStringValue(dr, "SIGN_ID");
mcsPermanentRestrictionsDto.SiteNumber = getStringValue(dr, "SITE_NUMBER");
mcsPermanentRestrictionsDto.SiteType = getStringValue(dr, "SITE_TYPE");
mcsPermanentRestrictionsDto.SystemDatetime = getDateTimeValue(dr, "SYSTEM_DATETIME");
mcsPermanentRestrictionsDto.TotalHorizClearance = getShortValue(dr, "TOTAL_HORIZ_CLEARANCE");
mcsPermanentRestrictionsDto.VerificationStatusDate = getDateTimeValue(dr, "VERIFICATION_STATUS_DATE");
mcsPermanentRestrictionsDto.VerificationStatusFlg = getStringValue(dr, "VERIFICATION_STATUS_FLG");
                // SEQ_NBR fills RouteSeqNbr. It is part of the first query's filter but is not
                // among the columns that the insert and update statements write.
                mcsPermanentRestrictionsDto.RouteSeqNbr = getIntValue(dr, "SEQ_NBR");
            }

            // Returned to the read loop, which adds it to the result list.
            return mcsPermanentRestrictionsDto;
        }

    }
}

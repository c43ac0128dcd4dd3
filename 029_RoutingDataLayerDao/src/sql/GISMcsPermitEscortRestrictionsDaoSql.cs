/*
 * Writes escort restriction rows into the MCS_PERMIT_ESCORT_RESTRICTIONS table through the main
 * database connection, and reads the official street names of a route's rows through the GIS
 * database connection. Both public methods follow the pattern inherited from BasicDaoSql: open a
 * connection, build a text command from a static SQL string, fill and attach parameters, execute,
 * then release the command and connection in a finally block. Database errors are logged at fatal
 * level and rethrown as DaoException with the original as inner exception, so a SqlClient timeout
 * surfaces through isTimedOut. A private mapper turns a reader row into the DTO using the base
 * class's null defaults.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.Routing;
using GenUtil.Util;


namespace RoutingDataLayer.Dao.sql
{
    public class GISMcsPermitEscortRestrictionsDaoSql : BasicDaoSql, GISMcsPermitEscortRestrictionsDao
    {
        #region SQLs

        private static AppLogger logger = new AppLogger(typeof(GISMcsPermitEscortRestrictionsDaoSql));

        #region insert

        /// <summary>
        /// Built once when the type initializes, using SCHEMA as it is at that moment. Its 25
        /// columns and @ placeholders line up one to one with the parameters filled in
        /// insertMcsPermitEscortRestrictionsDto.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_ESCORT_RESTRICTIONS = "Insert into " + SCHEMA + ".MCS_PERMIT_ESCORT_RESTRICTIONS" +
            "            (CLRS_ROUTE_ID," +
            "             CREATE_TS," +
            "             CREATE_USERID," +
            "             DIRECTION_OF_TRAFFIC_FLOW," +
            "             EFFECTIVE_DATETIME," +
            "             ESCWIDTHREQ," +
            "             EVENT_ID," +
            "             FROM_MEASURE," +
            "             LAST_UPD_TS," +
            "             LAST_UPD_USERID," +
            "             OBJECTID," +
            "             OFFICEID," +
            "             OFFICIAL_STREET_NAME," +
            "             ORN_ROAD_NET_ELEMENT_ID," +
            "             ROAD_CLASS," +
            "             ROUTE_NAME_1," +
            "             ROUTE_NAME_2," +
            "             ROUTE_NAME_3," +
            "             ROUTE_NAME_4," +
            "             ROUTE_NUMBER_1," +
            "             ROUTE_NUMBER_2," +
            "             ROUTE_NUMBER_3," +
            "             ROUTE_UID," +
            "             SYSTEM_DATETIME," +
            "             TO_MEASURE)" +
            "            values" +
            "            (@CLRS_ROUTE_ID," +
            "             @CREATE_TS," +
            "             @CREATE_USERID," +
            "             @DIRECTION_OF_TRAFFIC_FLOW," +
            "             @EFFECTIVE_DATETIME," +
            "             @ESCWIDTHREQ," +
            "             @EVENT_ID," +
            "             @FROM_MEASURE," +
            "             @LAST_UPD_TS," +
            "             @LAST_UPD_USERID," +
            "             @OBJECTID," +
            "             @OFFICEID," +
            "             @OFFICIAL_STREET_NAME," +
            "             @ORN_ROAD_NET_ELEMENT_ID," +
            "             @ROAD_CLASS," +
            "             @ROUTE_NAME_1," +
            "             @ROUTE_NAME_2," +
            "             @ROUTE_NAME_3," +
            "             @ROUTE_NAME_4," +
            "             @ROUTE_NUMBER_1," +
            "             @ROUTE_NUMBER_2," +
            "             @ROUTE_NUMBER_3," +
            "             @ROUTE_UID," +
            "             @SYSTEM_DATETIME," +
            "             @TO_MEASURE)";

        /// <summary>
        /// Writes one row per call from the DTO and returns nothing. A database failure raises
        /// DaoException with the database error as inner exception.
        /// </summary>
        public void insertMcsPermitEscortRestrictionsDto(McsPermitEscortRestrictionsDto mcsPermitEscortRestrictionsDto)
        {
            logger.debug("Entering McsPermitEscortRestrictionsDaoSql.insertMcsPermitEscortRestrictionsDto()");

            DbConnection con = null;
            DbCommand cStmt = null;

            try
            {
                con = getDatabaseConnection();
                cStmt = CreateDBCommand(con, SQL_INSERT_MCS_PERMIT_ESCORT_RESTRICTIONS);

                // The size must equal the number of PopulateDBParameter calls below. A lower count
                // makes aPara[counter++] throw IndexOutOfRangeException, and a higher one leaves
                // unfilled parameters in the command.
                DbParameter[] aPara = CreateDBParameter(cStmt, 25);

                int counter = 0;
                // Each value is named from its column via getParameterString. DateTime values
                // equal to DateTime.MinValue and null references are sent as NULL, while value
                // types such as ints are sent as they are, so a 0 is stored as 0.
                PopulateDBParameter(aPara[counter++], "CLRS_ROUTE_ID", mcsPermitEscortRestrictionsDto.ClrsRouteId);
                PopulateDBParameter(aPara[counter++], "CREATE_TS", mcsPermitEscortRestrictionsDto.CreateTs);
                PopulateDBParameter(aPara[counter++], "CREATE_USERID", mcsPermitEscortRestrictionsDto.CreateUserid);
                PopulateDBParameter(aPara[counter++], "DIRECTION_OF_TRAFFIC_FLOW", mcsPermitEscortRestrictionsDto.DirectionOfTrafficFlow);
                PopulateDBParameter(aPara[counter++], "EFFECTIVE_DATETIME", mcsPermitEscortRestrictionsDto.EffectiveDatetime);
                PopulateDBParameter(aPara[counter++], "ESCWIDTHREQ", mcsPermitEscortRestrictionsDto.Escwidthreq);
                PopulateDBParameter(aPara[counter++], "EVENT_ID", mcsPermitEscortRestrictionsDto.EventId);
                PopulateDBParameter(aPara[counter++], "FROM_MEASURE", mcsPermitEscortRestrictionsDto.FromMeasure);
                PopulateDBParameter(aPara[counter++], "LAST_UPD_TS", mcsPermitEscortRestrictionsDto.LastUpdTs);
                PopulateDBParameter(aPara[counter++], "LAST_UPD_USERID", mcsPermitEscortRestrictionsDto.LastUpdUserid);
                PopulateDBParameter(aPara[counter++], "OBJECTID", mcsPermitEscortRestrictionsDto.Objectid);
                PopulateDBParameter(aPara[counter++], "OFFICEID", mcsPermitEscortRestrictionsDto.Officeid);
                PopulateDBParameter(aPara[counter++], "OFFICIAL_STREET_NAME", mcsPermitEscortRestrictionsDto.OfficialStreetName);
                PopulateDBParameter(aPara[counter++], "ORN_ROAD_NET_ELEMENT_ID", mcsPermitEscortRestrictionsDto.OrnRoadNetElementId);
                PopulateDBParameter(aPara[counter++], "ROAD_CLASS", mcsPermitEscortRestrictionsDto.RoadClass);
                PopulateDBParameter(aPara[counter++], "ROUTE_NAME_1", mcsPermitEscortRestrictionsDto.RouteName1);
                PopulateDBParameter(aPara[counter++], "ROUTE_NAME_2", mcsPermitEscortRestrictionsDto.RouteName2);
                PopulateDBParameter(aPara[counter++], "ROUTE_NAME_3", mcsPermitEscortRestrictionsDto.RouteName3);
                PopulateDBParameter(aPara[counter++], "ROUTE_NAME_4", mcsPermitEscortRestrictionsDto.RouteName4);
                PopulateDBParameter(aPara[counter++], "ROUTE_NUMBER_1", mcsPermitEscortRestrictionsDto.RouteNumber1);
                PopulateDBParameter(aPara[counter++], "ROUTE_NUMBER_2", mcsPermitEscortRestrictionsDto.RouteNumber2);
                PopulateDBParameter(aPara[counter++], "ROUTE_NUMBER_3", mcsPermitEscortRestrictionsDto.RouteNumber3);
                PopulateDBParameter(aPara[counter++], "ROUTE_UID", mcsPermitEscortRestrictionsDto.RouteUid);
                PopulateDBParameter(aPara[counter++], "SYSTEM_DATETIME", mcsPermitEscortRestrictionsDto.SystemDatetime);
                PopulateDBParameter(aPara[counter++], "TO_MEASURE", mcsPermitEscortRestrictionsDto.ToMeasure);

                // The parameters were created detached, so they reach the command only here, just
                // before execution.
                cStmt.Parameters.AddRange(aPara);
                cStmt.ExecuteNonQuery();


            }//try
            catch (DbException e)
            {
                // Only DbException is caught. The DTO's data, as rendered by
                // StringUtil.InvokeMethods, goes into the fatal log before wrapping, and any other
                // exception type passes through unwrapped and unlogged.
                logger.fatal("Exception in McsPermitEscortRestrictionsDaoSql.insertMcsPermitEscortRestrictionsDto()" +
                    "-Data[" + StringUtil.InvokeMethods(mcsPermitEscortRestrictionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitEscortRestrictionsDaoSql.insertMcsPermitEscortRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike. The null checks cover a failure in
                // getDatabaseConnection or CreateDBCommand before the variable was assigned.
                if (cStmt != null) cStmt.Dispose();
                if (con != null) con.Close();
            }
            // Reached only when the insert succeeded, since the catch always rethrows.
            logger.debug("Exiting McsPermitEscortRestrictionsDaoSql.insertMcsPermitEscortRestrictionsDto()");
        }//insertMcsPermitEscortRestrictionsDto

        #endregion

        #region select
        /// <summary>
        /// Filters on both ROUTE_UID and SEQ_NBR; of the selected columns, only
        /// OFFICIAL_STREET_NAME is used.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ESCORT_RESTRICTIONS = "Select * from " + SCHEMA + ".MCS_PERMIT_ESCORT_RESTRICTIONS WHERE " +
            "    ROUTE_UID=@routeUID AND SEQ_NBR=@SEQ_NBR";

        /// <summary>
        /// Returns the OFFICIAL_STREET_NAME of each matching row in reader order, with NULL names
        /// as empty strings and duplicates kept. No match gives an empty list; the method never
        /// returns null.
        /// </summary>
        public List<string> getMcsPermitEscortRestrictionsDto(int routeUID, int routeSeqNbr)
        {
            logger.debug("Entering McsPermitEscortRestrictionsDaoSql.getMcsPermitEscortRestrictionsDto()");

            Dictionary<string, object> paras = new Dictionary<string, object>();

            List<string> officialStreetUIDs = new List<string>();

            DbConnection con = null;
            DbCommand cStmt = null;
            DbDataReader dr = null;
            try
            {
                // Reads from the GIS connection, not the main one used by the insert, so the two
                // methods work against separately configured databases.
                con = getGeoDatabaseConnectionCGIS();
                cStmt = CreateDBCommand(con, SQL_GET_MCS_PERMIT_ESCORT_RESTRICTIONS);
                DbParameter[] aPara = CreateDBParameter(cStmt, 2);

                int counter = 0;
                // Under SqlClient these names become @routeUID and @SEQ_NBR, matching the
                // placeholders in the statement.
                PopulateDBParameter(aPara[counter++], "routeUID", routeUID);
                PopulateDBParameter(aPara[counter++], "SEQ_NBR", routeSeqNbr);

                cStmt.Parameters.AddRange(aPara);
                dr = cStmt.ExecuteReader();

                // Each row adds one entry. For example, if routeUID 7 with sequence 2 matches
                // three rows, the list gets three names, possibly repeated.
                while (dr.Read())
                {
                    officialStreetUIDs.Add(getStringValue(dr, "OFFICIAL_STREET_NAME"));
                }//while
            }//try
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitEscortRestrictionsDaoSql.getMcsPermitEscortRestrictionsDto()" +
                    "-Data[" + StringUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitEscortRestrictionsDaoSql.getMcsPermitEscortRestrictionsDto():" + e.Message, e);
            }//catch
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }//finally

            logger.debug("Exiting McsPermitEscortRestrictionsDaoSql.getMcsPermitEscortRestrictionsDto()");
            return officialStreetUIDs;

        }//getMcsPermitEscortRestrictionsDto
        #endregion

        #endregion

        #region Private method

        /// <summary>
        /// Maps the current reader row to a DTO, passing each column through the base helpers, so
        /// NULL dates become DateTime.MinValue, NULL numbers 0 and NULL strings "". If such a DTO
        /// is passed to the insert, the MinValue dates go out as NULL again, but empty strings and
        /// zeros are stored as values, not NULL. A null reader returns null, and the reader must
        /// already be positioned on a row by Read.
        /// </summary>
        private McsPermitEscortRestrictionsDto rsToDto(DbDataReader dr)
        {
            McsPermitEscortRestrictionsDto dto = null;

            if (dr != null)
            {
                dto = new McsPermitEscortRestrictionsDto();
                dto.ClrsRouteId = getStringValue(dr, "CLRS_ROUTE_ID");
                dto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                dto.DirectionOfTrafficFlow = getStringValue(dr, "DIRECTION_OF_TRAFFIC_FLOW");
                dto.EffectiveDatetime = getDateTimeValue(dr, "EFFECTIVE_DATETIME");
                // Escwidthreq is read as a double and the measures as shorts. A stored measure
                // outside the short range makes Convert.ToInt16 throw OverflowException.
                dto.Escwidthreq = getDoubleValue(dr, "ESCWIDTHREQ");
                dto.EventId = getIntValue(dr, "EVENT_ID");
                dto.FromMeasure = getShortValue(dr, "FROM_MEASURE");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.Objectid = getIntValue(dr, "OBJECTID");
                dto.Officeid = getStringValue(dr, "OFFICEID");
                dto.OfficialStreetName = getStringValue(dr, "OFFICIAL_STREET_NAME");
                dto.OrnRoadNetElementId = getIntValue(dr, "ORN_ROAD_NET_ELEMENT_ID");
                dto.RoadClass = getStringValue(dr, "ROAD_CLASS");
                dto.RouteName1 = getStringValue(dr, "ROUTE_NAME_1");
                dto.RouteName2 = getStringValue(dr, "ROUTE_NAME_2");
                dto.RouteName3 = getStringValue(dr, "ROUTE_NAME_3");
                dto.RouteName4 = getStringValue(dr, "ROUTE_NAME_4");
                dto.RouteNumber1 = getStringValue(dr, "ROUTE_NUMBER_1");
                dto.RouteNumber2 = getStringValue(dr, "ROUTE_NUMBER_2");
                dto.RouteNumber3 = getStringValue(dr, "ROUTE_NUMBER_3");
                dto.RouteUid = getIntValue(dr, "ROUTE_UID");
                dto.SystemDatetime = getDateTimeValue(dr, "SYSTEM_DATETIME");
                dto.ToMeasure = getShortValue(dr, "TO_MEASURE");
            }
            return dto;
        }


        #endregion
    }
}

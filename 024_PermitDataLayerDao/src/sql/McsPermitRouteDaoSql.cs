/*
 * Reads and writes rows of coo.MCS_PERMIT_ROUTE, keyed by the pair ROUTE_UID and SEQ_NBR, and
 * hands out new key values for them. Every public method opens its own connection through
 * getDatabaseConnection, builds named parameters with CreateDBParameter and PopulateDBParameter,
 * runs one statement and releases its reader, command and connection in a finally block, so no
 * state is shared between calls except the static logger. The single-row reads all pass the first
 * result row to rsToDto, which maps columns by name onto a McsPermitRouteDto, and they return null
 * when no row matches. A new route is keyed by taking a number from getRouteUID and a sequence
 * from getMaxRouteSeqNbr before calling insertMcsPermitRouteDto. Insert, get, update and delete
 * wrap a DbException in a DaoException, while the key and latest-row methods wrap any exception in
 * a plain Exception.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;

using GenUtil.Dto.Routing;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
	///<summary>
	///This is an implementation class for McsPermitRouteDao which uses SqlClient to obtain
	///the database data
	///</summary>
	public class McsPermitRouteDaoSql : BasicDaoSql, McsPermitRouteDao
	{
		/// <summary>
		/// Shared by every method for its entering and exiting debug lines and for the fatal entry
		/// written just before an error is rethrown.
		/// </summary>
		private static AppLogger logger      = new AppLogger(typeof(McsPermitRouteDaoSql));

		/// <summary>
		/// Names 31 columns and 31 placeholders in the same order, so insertMcsPermitRouteDto must
		/// create exactly 31 parameters whose names match these placeholders; a column added here
		/// needs a new placeholder, a new PopulateDBParameter line and a higher count there.
		/// </summary>
		private const string SQL_INSERT_MCS_PERMIT_ROUTE =
			@"Insert into coo.MCS_PERMIT_ROUTE
            (ETR_407_F,BRIDGES,CREATE_TS,CREATE_USERID,DESTINATION,LAST_UPD_TS,LAST_UPD_USERID,MUNCIPALITY_LIST,
             OFFICE_ID,ORIGIN,ROUTE_DETAILS,ROUTE_DIRECTION,ROUTE_REASON,ROUTE_STATUS,ROUTE_UID,SEQ_NBR,TEMP_BARRIERS,
             TOTAL_DIST,TRACTOR_PLATE_NBR,TRAILER_PLATE_NBR1,TRAILER_PLATE_NBR2,TRAILER_PLATE_NBR3,
             TRANSPONDER_NBR,VIA_POINTS,WARNINGS,BORDER_CROSSING_F, TRAVEL_GTA_F,ROUTE_STATUS_DT,VIA_ROUTES,LANE_TYPE,VIA_ROUTES_REPLACED)
             VALUES
            (@ETR_407_F,@BRIDGES,@CREATE_TS,@CREATE_USERID,@DESTINATION,@LAST_UPD_TS,@LAST_UPD_USERID,@MUNCIPALITY_LIST,
             @OFFICE_ID,@ORIGIN,@ROUTE_DETAILS,@ROUTE_DIRECTION,@ROUTE_REASON,@ROUTE_STATUS,@ROUTE_UID,@SEQ_NBR,@TEMP_BARRIERS,
             @TOTAL_DIST,@TRACTOR_PLATE_NBR,@TRAILER_PLATE_NBR1,@TRAILER_PLATE_NBR2,@TRAILER_PLATE_NBR3,
             @TRANSPONDER_NBR,@VIA_POINTS,@WARNINGS,@BORDER_CROSSING_F, @TRAVEL_GTA_F, @ROUTE_STATUS_DT, @VIA_ROUTES, @LANE_TYPE, @VIA_ROUTES_REPLACED)";

		/// <summary>
		/// Selects every column so that rsToDto can read each field it maps by name.
		/// </summary>
		private const string SQL_GET_MCS_PERMIT_ROUTE =
			@"Select * from coo.MCS_PERMIT_ROUTE
            where ROUTE_UID = @ROUTE_UID
              and SEQ_NBR = @SEQ_NBR";

		/// <summary>
		/// Sets 29 columns and uses the two key columns only in the WHERE clause, giving 31
		/// parameters, so this statement cannot change a row's key; CREATE_TS and CREATE_USERID are
		/// overwritten too, so the dto must still carry the row's original creation values.
		/// </summary>
		private const string SQL_UPDATE_MCS_PERMIT_ROUTE =
			@"Update coo.MCS_PERMIT_ROUTE
            SET ETR_407_F = @ETR_407_F,
                BRIDGES = @BRIDGES,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DESTINATION = @DESTINATION,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MUNCIPALITY_LIST = @MUNCIPALITY_LIST,
                OFFICE_ID = @OFFICE_ID,
                ORIGIN = @ORIGIN,
                ROUTE_DETAILS = @ROUTE_DETAILS,
                ROUTE_DIRECTION = @ROUTE_DIRECTION,
                ROUTE_REASON = @ROUTE_REASON,
                ROUTE_STATUS = @ROUTE_STATUS,
                TEMP_BARRIERS = @TEMP_BARRIERS,
                TOTAL_DIST = @TOTAL_DIST,
                TRACTOR_PLATE_NBR = @TRACTOR_PLATE_NBR,
                TRAILER_PLATE_NBR1 = @TRAILER_PLATE_NBR1,
                TRAILER_PLATE_NBR2 = @TRAILER_PLATE_NBR2,
                TRAILER_PLATE_NBR3 = @TRAILER_PLATE_NBR3,
                TRANSPONDER_NBR = @TRANSPONDER_NBR,
                VIA_POINTS = @VIA_POINTS,
                WARNINGS = @WARNINGS,
                BORDER_CROSSING_F = @BORDER_CROSSING_F,
                TRAVEL_GTA_F = @TRAVEL_GTA_F,
                ROUTE_STATUS_DT = @ROUTE_STATUS_DT,
                VIA_ROUTES = @VIA_ROUTES,
                LANE_TYPE = @LANE_TYPE,
                VIA_ROUTES_REPLACED =@VIA_ROUTES_REPLACED
            WHERE ROUTE_UID = @ROUTE_UID
              AND SEQ_NBR = @SEQ_NBR";

		/// <summary>
		/// Removes the rows that match both key values; a pair with no row deletes nothing and
		/// raises no error, because the affected count is not checked.
		/// </summary>
		private const string SQL_DELETE_MCS_PERMIT_ROUTE =
			@"Delete from coo.MCS_PERMIT_ROUTE
            where ROUTE_UID = @ROUTE_UID
              and SEQ_NBR = @SEQ_NBR";
		/// <summary>
		/// Holds a stored procedure name rather than SQL text; getRouteUID sets
		/// CommandType.StoredProcedure so the command runs it as a procedure.
		/// </summary>
		private const string PERMIT_ROUTE_UID_SEQUENCE = "coo.PERMIT_ROUTE_UID_SEQUENCE";

		/// <summary>
		/// MAX returns one row with NULL when the route has no rows yet, a case getMaxRouteSeqNbr
		/// turns into sequence 1.
		/// </summary>
		private const string GET_MAX_PERMIT_ROUTE_SEQUENCE = @"SELECT MAX(SEQ_NBR) FROM coo.MCS_PERMIT_ROUTE WHERE ROUTE_UID = @ROUTE_UID ";

		/// <summary>
		/// The subquery finds the highest SEQ_NBR for the route and the outer query returns that
		/// row, so a route with no rows gives an empty result.
		/// </summary>
		private const string GET_MAX_MCSPERMITROUTEDTO =
			@"select * from coo.MCS_PERMIT_ROUTE where ROUTE_UID  = @ROUTE_UID and SEQ_NBR = (select Max(SEQ_NBR) from coo.MCS_PERMIT_ROUTE where ROUTE_UID = @ROUTE_UID)";

		/// <summary>
		/// Joins each route to the MCS_PERMIT_ODOW_SUP rows carrying the given QUEUE_ID and keeps
		/// only each route's highest-SEQ_NBR row; a queue linked to several routes yields one row
		/// per route, with no ORDER BY among them.
		/// </summary>
		private const string SQL_GetMaxMcsPermitRouteDtoByQueueId =
			@"SELECT a.*
  FROM coo.[MCS_PERMIT_ROUTE] a
  inner join  coo.MCS_PERMIT_ODOW_SUP b
  on a.ROUTE_UID=b.ROUTE_UID
  and b.QUEUE_ID=@QUEUE_ID
  where  a.SEQ_NBR = (select Max(SEQ_NBR) from coo.MCS_PERMIT_ROUTE where ROUTE_UID = a.ROUTE_UID)";
		///<summary>
		///This method inserts a new row for MCS_PERMIT_ROUTE.
		///</summary>
		///<param name="mcsPermitRouteDto"> - the dto instance which is inserted to the database</param>
		public void insertMcsPermitRouteDto(McsPermitRouteDto mcsPermitRouteDto)
		{
			logger.debug("Entering McsPermitRouteDaoSql.insertMcsPermitRouteDto()");
			DbConnection conn        = null;
			DbCommand cmd            = null;
			try
			{
				// Each call takes its own connection and closes it in the finally block, so calls
				// share no transaction.
				conn    = getDatabaseConnection();
				cmd     = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_ROUTE);
				// The array is sized to the 31 placeholders; each paramCnt++ fills the next slot,
				// so one PopulateDBParameter line too many would index past the array.
				DbParameter[] param = CreateDBParameter(cmd, 31);

				int paramCnt = 0;
				// Parameters pair with placeholders by the name given here, not by slot, so the
				// names must match the SQL exactly.
				PopulateDBParameter(param[paramCnt++], "ETR_407_F" , mcsPermitRouteDto.Etr407F);
				PopulateDBParameter(param[paramCnt++], "BRIDGES" , mcsPermitRouteDto.Bridges);
				PopulateDBParameter(param[paramCnt++], "CREATE_TS" , mcsPermitRouteDto.CreateTs);
				PopulateDBParameter(param[paramCnt++], "CREATE_USERID" , mcsPermitRouteDto.CreateUserid);
				PopulateDBParameter(param[paramCnt++], "DESTINATION" , mcsPermitRouteDto.Destination);
				PopulateDBParameter(param[paramCnt++], "LAST_UPD_TS" , mcsPermitRouteDto.LastUpdTs);
				PopulateDBParameter(param[paramCnt++], "LAST_UPD_USERID" , mcsPermitRouteDto.LastUpdUserid);
				PopulateDBParameter(param[paramCnt++], "MUNCIPALITY_LIST" , mcsPermitRouteDto.MuncipalityList);
				PopulateDBParameter(param[paramCnt++], "OFFICE_ID" , mcsPermitRouteDto.OfficeId);
				PopulateDBParameter(param[paramCnt++], "ORIGIN" , mcsPermitRouteDto.Origin);
				PopulateDBParameter(param[paramCnt++], "ROUTE_DETAILS" , mcsPermitRouteDto.RouteDetails);
				PopulateDBParameter(param[paramCnt++], "ROUTE_DIRECTION" , mcsPermitRouteDto.RouteDirection);
				PopulateDBParameter(param[paramCnt++], "ROUTE_REASON" , mcsPermitRouteDto.RouteReason);
				PopulateDBParameter(param[paramCnt++], "ROUTE_STATUS" , mcsPermitRouteDto.RouteStatus);
				PopulateDBParameter(param[paramCnt++], "ROUTE_UID" , mcsPermitRouteDto.RouteUid);
				PopulateDBParameter(param[paramCnt++], "SEQ_NBR" , mcsPermitRouteDto.SeqNbr);
				PopulateDBParameter(param[paramCnt++], "TEMP_BARRIERS" , mcsPermitRouteDto.TempBarriers);
				PopulateDBParameter(param[paramCnt++], "TOTAL_DIST" , mcsPermitRouteDto.TotalDist);
				PopulateDBParameter(param[paramCnt++], "TRACTOR_PLATE_NBR" , mcsPermitRouteDto.TractorPlateNbr);
				PopulateDBParameter(param[paramCnt++], "TRAILER_PLATE_NBR1" , mcsPermitRouteDto.TrailerPlateNbr1);
				PopulateDBParameter(param[paramCnt++], "TRAILER_PLATE_NBR2" , mcsPermitRouteDto.TrailerPlateNbr2);
				PopulateDBParameter(param[paramCnt++], "TRAILER_PLATE_NBR3" , mcsPermitRouteDto.TrailerPlateNbr3);
				PopulateDBParameter(param[paramCnt++], "TRANSPONDER_NBR" , mcsPermitRouteDto.TransponderNbr);
				PopulateDBParameter(param[paramCnt++], "VIA_POINTS" , mcsPermitRouteDto.ViaPoints);
				PopulateDBParameter(param[paramCnt++], "WARNINGS" , mcsPermitRouteDto.Warnings);
				PopulateDBParameter(param[paramCnt++], "BORDER_CROSSING_F" , mcsPermitRouteDto.BorderCrossingF);
				PopulateDBParameter(param[paramCnt++], "TRAVEL_GTA_F" , mcsPermitRouteDto.TravelGTAF);
				PopulateDBParameter(param[paramCnt++], "ROUTE_STATUS_DT" , mcsPermitRouteDto.RouteStatusDate);
				// VIA_ROUTES and VIA_ROUTES_REPLACED go through PopulateDBParameterNoCase rather
				// than PopulateDBParameter, and updateMcsPermitRouteDto does the same, so both
				// statements store these two values alike.
				PopulateDBParameterNoCase(param[paramCnt++], "VIA_ROUTES" , mcsPermitRouteDto.ViaRouteStops);
				PopulateDBParameter(param[paramCnt++], "LANE_TYPE" , mcsPermitRouteDto.LaneType);
	            PopulateDBParameterNoCase(param[paramCnt++], "VIA_ROUTES_REPLACED" , mcsPermitRouteDto.ViaRoutesReplaced);

                // Attaches the parameters in one call only after every slot is filled.
                cmd.Parameters.AddRange(param);
				// The affected row count is discarded; any DbException the insert raises is caught
				// below.
				cmd.ExecuteNonQuery();
			}
			catch (DbException sqle)
			{
				// Only a DbException is caught; a null dto throws a NullReferenceException while
				// filling parameters, which escapes unlogged and unwrapped. The log includes the
				// dto's values via StringUtil.InvokeMethods, and the DaoException keeps the
				// original as its inner exception.
				logger.fatal("Exception in McsPermitRouteDaoSql.insertMcsPermitRouteDto()" +
					"-Data["+StringUtil.InvokeMethods(mcsPermitRouteDto)+"]:" + sqle.Message);
				throw new DaoException("Exception in McsPermitRouteDaoSql.insertMcsPermitRouteDto():" + sqle.Message, sqle);
			}
			finally
			{
				// The null checks are needed because a failure in getDatabaseConnection or
				// CreateDBCommand leaves the later variables unassigned.
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			// Reached only on success, since every caught failure is rethrown.
			logger.debug("Exiting McsPermitRouteDaoSql.insertMcsPermitRouteDto()");
		}//end of method

		///<summary>
		///This method loads a McsPermitRouteDto.
		///</summary>
		///<param name="routeUid">
		///the key of the dto which is loaded
		///</param>
		///<param name="seqNbr">
		///the key of the dto which is loaded
		///</param>
		///<returns>
		///model dto McsPermitRouteDto
		///</returns>
		public McsPermitRouteDto getMcsPermitRouteDto(int routeUid, int seqNbr)
		{
			logger.debug("Entering McsPermitRouteDaoSql.getMcsPermitRouteDto()");
			// Used only to put the key values into the fatal log message if the query fails.
			Dictionary<string, object> paraMap    = new Dictionary<string, object>();
			paraMap.Add("routeUid", routeUid);
			paraMap.Add("seqNbr", seqNbr);

			McsPermitRouteDto mcsPermitRouteDto   = null;
			DbConnection conn             = null;
			DbCommand cmd                 = null;
			DbDataReader dr               = null;
			try
			{
				conn  = getDatabaseConnection();
				cmd   = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_ROUTE);
				// Two slots, one for each key placeholder in the statement.
				DbParameter[] param = CreateDBParameter(cmd, 2);
				int paramCnt = 0;
				PopulateDBParameter(param[paramCnt++], "ROUTE_UID", routeUid);
				PopulateDBParameter(param[paramCnt++], "SEQ_NBR", seqNbr);

                cmd.Parameters.AddRange(param);
				dr  = cmd.ExecuteReader();
				// Only the first row is read; when no row matches, the method returns null, so
				// callers must check for null before using the result.
				if (dr.Read())
				{
					mcsPermitRouteDto = rsToDto(dr);
				}
			}
			catch (DbException sqle)
			{
				logger.fatal("Exception in McsPermitRouteDaoSql.getMcsPermitRouteDto()" +
					"-Data["+StringUtil.GiveStringOfParas(paraMap)+"]:" +  sqle.Message);
				throw new DaoException("Exception in McsPermitRouteDaoSql.getMcsPermitRouteDto():" + sqle.Message, sqle);
			}
			finally
			{
				// Command, reader and connection are each released here whether or not the read
				// succeeded.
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
			logger.debug("Exiting McsPermitRouteDaoSql.getMcsPermitRouteDto()");
			return mcsPermitRouteDto;
		}// end of method

		///<summary>
		///This method updates a MCS_PERMIT_ROUTE row.
		///</summary>
		///<param name="mcsPermitRouteDto"> - the dto instance which is updated to the database</param>
		public void updateMcsPermitRouteDto(McsPermitRouteDto mcsPermitRouteDto)
		{
			logger.debug("Entering McsPermitRouteDaoSql.updateMcsPermitRouteDto()");
			DbConnection conn    = null;
			DbCommand cmd        = null;

			try
			{
				conn     = getDatabaseConnection();
				cmd      = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_ROUTE);
				// Same 31 names as the insert, though ROUTE_UID and SEQ_NBR come later in the
				// slots; since pairing is by name, their order does not change the statement.
				DbParameter[] param = CreateDBParameter(cmd, 31);

				int paramCnt = 0;
				PopulateDBParameter(param[paramCnt++], "ETR_407_F" , mcsPermitRouteDto.Etr407F);
				PopulateDBParameter(param[paramCnt++], "BRIDGES" , mcsPermitRouteDto.Bridges);
				PopulateDBParameter(param[paramCnt++], "CREATE_TS" , mcsPermitRouteDto.CreateTs);
				PopulateDBParameter(param[paramCnt++], "CREATE_USERID" , mcsPermitRouteDto.CreateUserid);
				PopulateDBParameter(param[paramCnt++], "DESTINATION" , mcsPermitRouteDto.Destination);
				PopulateDBParameter(param[paramCnt++], "LAST_UPD_TS" , mcsPermitRouteDto.LastUpdTs);
				PopulateDBParameter(param[paramCnt++], "LAST_UPD_USERID" , mcsPermitRouteDto.LastUpdUserid);
				PopulateDBParameter(param[paramCnt++], "MUNCIPALITY_LIST" , mcsPermitRouteDto.MuncipalityList);
				PopulateDBParameter(param[paramCnt++], "OFFICE_ID" , mcsPermitRouteDto.OfficeId);
				PopulateDBParameter(param[paramCnt++], "ORIGIN" , mcsPermitRouteDto.Origin);
				PopulateDBParameter(param[paramCnt++], "ROUTE_DETAILS" , mcsPermitRouteDto.RouteDetails);
				PopulateDBParameter(param[paramCnt++], "ROUTE_DIRECTION" , mcsPermitRouteDto.RouteDirection);
				PopulateDBParameter(param[paramCnt++], "ROUTE_REASON" , mcsPermitRouteDto.RouteReason);
				PopulateDBParameter(param[paramCnt++], "ROUTE_STATUS" , mcsPermitRouteDto.RouteStatus);
				PopulateDBParameter(param[paramCnt++], "TEMP_BARRIERS" , mcsPermitRouteDto.TempBarriers);
				PopulateDBParameter(param[paramCnt++], "TOTAL_DIST" , mcsPermitRouteDto.TotalDist);
				PopulateDBParameter(param[paramCnt++], "TRACTOR_PLATE_NBR" , mcsPermitRouteDto.TractorPlateNbr);
				PopulateDBParameter(param[paramCnt++], "TRAILER_PLATE_NBR1" , mcsPermitRouteDto.TrailerPlateNbr1);
				PopulateDBParameter(param[paramCnt++], "TRAILER_PLATE_NBR2" , mcsPermitRouteDto.TrailerPlateNbr2);
				PopulateDBParameter(param[paramCnt++], "TRAILER_PLATE_NBR3" , mcsPermitRouteDto.TrailerPlateNbr3);
				PopulateDBParameter(param[paramCnt++], "TRANSPONDER_NBR" , mcsPermitRouteDto.TransponderNbr);
				PopulateDBParameter(param[paramCnt++], "VIA_POINTS" , mcsPermitRouteDto.ViaPoints);
				PopulateDBParameter(param[paramCnt++], "WARNINGS" , mcsPermitRouteDto.Warnings);
				// These two values choose which row is changed; a dto whose key matches no row
				// updates nothing and raises no error.
				PopulateDBParameter(param[paramCnt++], "ROUTE_UID" , mcsPermitRouteDto.RouteUid);
				PopulateDBParameter(param[paramCnt++], "SEQ_NBR" , mcsPermitRouteDto.SeqNbr);
				PopulateDBParameter(param[paramCnt++], "BORDER_CROSSING_F" , mcsPermitRouteDto.BorderCrossingF);
				PopulateDBParameter(param[paramCnt++], "TRAVEL_GTA_F" , mcsPermitRouteDto.TravelGTAF);
				PopulateDBParameter(param[paramCnt++], "ROUTE_STATUS_DT" , mcsPermitRouteDto.RouteStatusDate);
				PopulateDBParameterNoCase(param[paramCnt++], "VIA_ROUTES" , mcsPermitRouteDto.ViaRouteStops);
				PopulateDBParameter(param[paramCnt++], "LANE_TYPE" , mcsPermitRouteDto.LaneType);
				PopulateDBParameterNoCase(param[paramCnt++], "VIA_ROUTES_REPLACED" , mcsPermitRouteDto.ViaRoutesReplaced);

                cmd.Parameters.AddRange(param);
				// The number of rows changed is not returned, so a caller cannot tell a matched
				// update from an unmatched one.
				cmd.ExecuteNonQuery();
			}
			catch (DbException sqle)
			{
				logger.fatal("Exception in McsPermitRouteDaoSql.updateMcsPermitRouteDto()" +
					"-Data["+StringUtil.InvokeMethods(mcsPermitRouteDto)+"]:" + sqle.Message);
				throw new DaoException("Exception in McsPermitRouteDaoSql.updateMcsPermitRouteDto():" + sqle.Message, sqle);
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
			logger.debug("Exiting McsPermitRouteDaoSql.updateMcsPermitRouteDto()");
		}

		///<summary>
		///This method deletes a MCS_PERMIT_ROUTE row.
		///</summary>
		///<param name="routeUid">
		///the key of the dto which is loaded
		///</param>
		///<param name="seqNbr">
		///the key of the dto which is loaded
		///</param>
		public void deleteMcsPermitRouteDto(int routeUid, int seqNbr)
		{
			logger.debug("Entering McsPermitRouteDaoSql.deleteMcsPermitRouteDto()");
			// Kept only for the fatal log message, as in getMcsPermitRouteDto.
			Dictionary<string, object> paraMap    = new Dictionary<string, object>();
			paraMap.Add("routeUid", routeUid);
			paraMap.Add("seqNbr", seqNbr);

			DbConnection conn = null;
			DbCommand cmd     = null;
			try
			{
				conn      = getDatabaseConnection();
				cmd       = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_ROUTE);
				DbParameter[] param  = CreateDBParameter(cmd, 2);
				int paramCnt  = 0;
				PopulateDBParameter(param[paramCnt++], "ROUTE_UID", routeUid);
				PopulateDBParameter(param[paramCnt++], "SEQ_NBR", seqNbr);

                cmd.Parameters.AddRange(param);
				cmd.ExecuteNonQuery();
			}
			catch (DbException sqle)
			{
				logger.fatal("Exception in McsPermitRouteDaoSql.deleteMcsPermitRouteDto()" +
					"-Data["+StringUtil.GiveStringOfParas(paraMap)+"]:" + sqle.Message);
				throw new DaoException("Exception in McsPermitRouteDaoSql.deleteMcsPermitRouteDto():" + sqle.Message, sqle);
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
			logger.debug("Exiting McsPermitRouteDaoSql.deleteMcsPermitRouteDto()");
		}// end of method

		/// <summary>
		/// Coverts DataReader to Dto
		/// </summary>
		/// <param name="dr">
		/// DataReader
		/// </param>
		/// <returns>
		/// populated McsPermitRouteDto object
		/// </returns>
		private McsPermitRouteDto rsToDto(DbDataReader dr)
		{
			// A null reader yields a null dto; the callers in this class only pass a reader after
			// Read has returned true.
			McsPermitRouteDto mcsPermitRouteDto = null;
			if (dr != null)
			{
				// Must run while the reader is on a row, and every column named below must be in
				// the result set; the SELECT * and a.* queries give that.
				mcsPermitRouteDto = new McsPermitRouteDto();
				mcsPermitRouteDto.Etr407F = getStringValue(dr, "ETR_407_F");
				mcsPermitRouteDto.Bridges = getStringValue(dr, "BRIDGES");
				// The helper picks the type per column: CREATE_TS, LAST_UPD_TS and ROUTE_STATUS_DT
				// are read as dates, ROUTE_UID and SEQ_NBR as ints, and all others, TOTAL_DIST
				// included, as strings.
				mcsPermitRouteDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
				mcsPermitRouteDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
				mcsPermitRouteDto.Destination = getStringValue(dr, "DESTINATION");
				mcsPermitRouteDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mcsPermitRouteDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				mcsPermitRouteDto.MuncipalityList = getStringValue(dr, "MUNCIPALITY_LIST");
				mcsPermitRouteDto.OfficeId = getStringValue(dr, "OFFICE_ID");
				mcsPermitRouteDto.Origin = getStringValue(dr, "ORIGIN");
				mcsPermitRouteDto.RouteDetails = getStringValue(dr, "ROUTE_DETAILS");
				mcsPermitRouteDto.RouteDirection = getStringValue(dr, "ROUTE_DIRECTION");
				mcsPermitRouteDto.RouteReason = getStringValue(dr, "ROUTE_REASON");
				mcsPermitRouteDto.RouteStatus = getStringValue(dr, "ROUTE_STATUS");
				mcsPermitRouteDto.RouteUid = getIntValue(dr, "ROUTE_UID");
				mcsPermitRouteDto.SeqNbr = getIntValue(dr, "SEQ_NBR");
				mcsPermitRouteDto.TempBarriers = getStringValue(dr, "TEMP_BARRIERS");
				mcsPermitRouteDto.TotalDist = getStringValue(dr, "TOTAL_DIST");
				mcsPermitRouteDto.TractorPlateNbr = getStringValue(dr, "TRACTOR_PLATE_NBR");
				mcsPermitRouteDto.TrailerPlateNbr1 = getStringValue(dr, "TRAILER_PLATE_NBR1");
				mcsPermitRouteDto.TrailerPlateNbr2 = getStringValue(dr, "TRAILER_PLATE_NBR2");
				mcsPermitRouteDto.TrailerPlateNbr3 = getStringValue(dr, "TRAILER_PLATE_NBR3");
				mcsPermitRouteDto.TransponderNbr = getStringValue(dr, "TRANSPONDER_NBR");
				mcsPermitRouteDto.ViaPoints = getStringValue(dr, "VIA_POINTS");
				mcsPermitRouteDto.Warnings = getStringValue(dr, "WARNINGS");
				mcsPermitRouteDto.BorderCrossingF = getStringValue(dr, "BORDER_CROSSING_F");
				mcsPermitRouteDto.TravelGTAF = getStringValue(dr, "TRAVEL_GTA_F");
				mcsPermitRouteDto.RouteStatusDate = getDateTimeValue(dr, "ROUTE_STATUS_DT");
				// The VIA_ROUTES column fills the ViaRouteStops property, the same pairing the
				// insert and update use.
				mcsPermitRouteDto.ViaRouteStops = getStringValue(dr, "VIA_ROUTES");
				mcsPermitRouteDto.LaneType = getStringValue(dr, "LANE_TYPE");
				mcsPermitRouteDto.ViaRoutesReplaced = getStringValue(dr, "VIA_ROUTES_REPLACED");

            }
			return mcsPermitRouteDto;
		}//end of rsToDto


		///<summary>
		///This method gets the next number from the database sequence
		///</summary>
		///<remarks>
		///This method requires a database sequence
		///</remarks>
		///<returns>int</returns>
		public int getRouteUID()
		{
			logger.debug("Entering McsPermitRouteDaoSql.getRouteUID()");
			// Stays 0 if the procedure returns no row, so a caller receives 0 instead of an
			// exception.
			int uid        = 0;
			DbConnection conn      = null;
			DbCommand cmd          = null;
			DbDataReader dr        = null;
			try
			{
				conn  = getDatabaseConnection();
				// The command text is the procedure name, not a query.
				cmd   = CreateDBCommand(conn, PERMIT_ROUTE_UID_SEQUENCE);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				dr    = cmd.ExecuteReader();
				if (dr.Read())
				{
					// Reads the new number from a result column named seq in the procedure's first
					// row.
					uid = getIntValue(dr, "seq");
				}
			}
			catch (Exception e)
			{
				// Any exception, not only a DbException, is logged and rethrown as a plain
				// Exception, so a caller catching DaoException does not catch failures here.
				logger.fatal("Exception in McsPermitRouteDaoSql.getRouteUID():" + e);
				throw new Exception("Exception in McsPermitRouteDaoSql.getRouteUID():" + e.Message, e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting McsPermitRouteDaoSql.getRouteUID()");
			return uid;
		}// end of method

		///<summary>
		///This method will get the maximum sequence number of the route
		///and adds 1 to ensure that it returns a unique number
		///</summary>
		///<param name="routeUid"> - the route uid requested (int)</param>
		///<remarks>
		/// This method requires a reference to the table
		///</remarks>
		///<returns>int</returns>
		public int getMaxRouteSeqNbr(int routeUid)
		{
			logger.debug("Entering McsPermitRouteDaoSql.getMaxRouteSeqNbr()");
			DbConnection conn = null;
			DbCommand cmd     = null;
			// Holds the result, which the method returns as the maximum plus one.
			int seqNbr        = 0;

			try
			{
				conn  = getDatabaseConnection();
				cmd   = CreateDBCommand(conn, GET_MAX_PERMIT_ROUTE_SEQUENCE);

				DbParameter[] param = CreateDBParameter(cmd, 1);
				int paramCnt = 0;
				PopulateDBParameter(param[paramCnt++], "ROUTE_UID", routeUid);

                cmd.Parameters.AddRange(param);

				// ExecuteScalar returns the first column of the first row, which is the MAX value
				// or DBNull when the route has no rows.
				object maxVal   = cmd.ExecuteScalar();
				// Example: a route with sequences 1, 2 and 3 gives 3 and the method returns 4; a
				// route with no rows gives DBNull, which becomes 0, so the method returns 1.
				seqNbr = Convert.ToInt32((maxVal == DBNull.Value ? 0 : maxVal));
				seqNbr = seqNbr + 1;

			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsPermitRouteDaoSql.getMaxRouteSeqNbr():" + e);
				throw new Exception("Exception in McsPermitRouteDaoSql.getMaxRouteSeqNbr():" + e.Message, e);
			}
			finally
			{
				// Connection and command are both released whatever the outcome; this method opens
				// no reader.
				if (conn != null)
				{
					conn.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting McsPermitRouteDaoSql.getMaxRouteSeqNbr()");
			return seqNbr;
		}// end of method

		///<summary>
		///This method loads a McsPermitRouteDto.
		///</summary>
		///<param name="routeUid"> the key of the dto which is loaded</param>
		///<returns>
		///model dto McsPermitRouteDto
		///</returns>
		public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
		{
			logger.debug("Entering McsPermitRouteDaoSql.getMaxMcsPermitRouteDto()");
			McsPermitRouteDto mcsPermitRouteDto = null;
			DbConnection conn           = null;
			DbCommand cmd               = null;
			DbDataReader dr             = null;
			try
			{
				conn  = getDatabaseConnection();
				// Loads the row with the highest sequence number for the route, using the same key
				// placeholder twice.
				cmd   = CreateDBCommand(conn, GET_MAX_MCSPERMITROUTEDTO);
				DbParameter[] param = CreateDBParameter(cmd, 1);
				int paramCnt = 0;
				PopulateDBParameter(param[paramCnt++], "ROUTE_UID", routeUid);

                cmd.Parameters.AddRange(param);
				dr  = cmd.ExecuteReader();
				// A route with no rows returns null.
				if (dr.Read())
				{
					mcsPermitRouteDto = rsToDto(dr);
				}
			}
			catch (Exception e)
			{
				// As in getRouteUID, failures come back as a plain Exception rather than a
				// DaoException.
				logger.fatal("Exception in McsPermitRouteDaoSql.getMaxMcsPermitRouteDto():" + e);
				throw new Exception("Exception in McsPermitRouteDaoSql.getMaxMcsPermitRouteDto():" + e.Message, e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				if (conn != null)
				{
					conn.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting McsPermitRouteDaoSql.getMaxMcsPermitRouteDto()");
			return mcsPermitRouteDto;
		}

		/// <summary>
		/// Returns the highest-sequence route row for a route linked to the given queue id through
		/// MCS_PERMIT_ODOW_SUP, or null when the queue is linked to no route.
		/// </summary>
		public McsPermitRouteDto GetMaxMcsPermitRouteDtoByQueueId(int QueueId)
		{
			logger.debug("Entering McsPermitRouteDaoSql.GetMaxMcsPermitRouteDtoByQueueId()");
			McsPermitRouteDto mcsPermitRouteDto = null;
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GetMaxMcsPermitRouteDtoByQueueId);
				DbParameter[] param = CreateDBParameter(cmd, 1);
				// The statement has one placeholder, so the single slot is filled directly at
				// index 0.
				PopulateDBParameter(param[0], "QUEUE_ID", QueueId);

				cmd.Parameters.AddRange(param);
				dr = cmd.ExecuteReader();
				// Only the first row is mapped; when the queue links to several routes, which of
				// their latest rows comes first is left to the database.
				if (dr.Read())
				{
					mcsPermitRouteDto = rsToDto(dr);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsPermitRouteDaoSql.GetMaxMcsPermitRouteDtoByQueueId():" + e);
				throw new Exception("Exception in McsPermitRouteDaoSql.GetMaxMcsPermitRouteDtoByQueueId():" + e.Message, e);
			}
			finally
			{
				// Connection, command and reader are each released here on both success and
				// failure.
				if (conn != null)
				{
					conn.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (dr != null)
				{
					dr.Close();
				}
			}
			logger.debug("Exiting McsPermitRouteDaoSql.GetMaxMcsPermitRouteDtoByQueueId()");
			return mcsPermitRouteDto;
		}
	}
}

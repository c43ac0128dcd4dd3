/*
 * Reads the rows of the ON_LINE_RESTRICTION table in the geo database that expire on one calendar
 * day, and turns each row into an ONLineRestrictionsDto. getONLineRestrictionsDto opens a
 * connection and binds the date to the query's single parameter. It then walks the reader and
 * hands each current row to rsToDto. Finally it releases the command, reader and connection in its
 * finally block. Database errors are logged and rethrown as DaoException. The connection, command,
 * parameter and typed column helpers all come from BasicDaoSql.
 */
using GenUtil.Dto.Routing;
using GenUtil.Util;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace RoutingDataLayer.Dao.sql
{
    public class GISONLineRestrictionsDaoSql : BasicDaoSql, GISONLineRestrictionsDao
    {
        private static AppLogger logger = new AppLogger(typeof(GISONLineRestrictionsDaoSql));

        /// <summary>
        /// Style 21 renders a date as yyyy-mm-dd hh:mi:ss.mmm, so keeping only the first ten
        /// characters leaves the calendar date alone. Both sides are cut this way, so a parameter
        /// at any time of day matches every row that expires on that same day, whatever the row's
        /// own time part.
        /// </summary>
        private static String SQL_GET_ON_LINE_RESTRICTIONS = "Select * from " + SCHEMA + ".ON_LINE_RESTRICTION " +
                                                                " WHERE CONVERT(CHAR(10),Restriction_Exp_Dt,21) = CONVERT(CHAR(10),@Restriction_Exp_Dt,21)";


        /// <summary>
        /// Returns one DTO per matching row, in reader order, or an empty list when no row expires
        /// on that day. It never returns null.
        /// </summary>
        public List<ONLineRestrictionsDto> getONLineRestrictionsDto(DateTime UpcExpDate)
        {
            logger.debug("Entering ONLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto()");
            Dictionary<String, Object> map = new Dictionary<String, Object>();
            List<ONLineRestrictionsDto> retValue = new List<ONLineRestrictionsDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(conn, SQL_GET_ON_LINE_RESTRICTIONS);
                // The array size must equal the number of PopulateDBParameter calls below, because
                // i indexes straight into it; one call too many throws IndexOutOfRangeException.
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                int i = 0;
                // The name matches the @Restriction_Exp_Dt placeholder, and only the date part of
                // UpcExpDate affects which rows come back.
                PopulateDBParameter(parameters[i++], "Restriction_Exp_Dt", UpcExpDate);

                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    retValue.Add(rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                // Only DbException is logged and wrapped, with the original kept as the inner
                // exception. Any other exception leaves the method as it is, and in both cases the
                // finally block still runs.
                logger.fatal("Exception in GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(map)
                                                                                                                + "]:" + e.Message);
                throw new DaoException("Exception in GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Each resource is checked for null because the failure can happen before it
                // exists, for example when the connection cannot be obtained, so nothing was ever
                // assigned to cmd or dr.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting GISMcsPermitLineRestrictionsDaoSql.getMcsPermitLineRestrictionsDto()");
            return retValue;

        }

        //=========private methods =============

        private ONLineRestrictionsDto rsToDto(DbDataReader dr)
        {
            // Fills one DTO property per column of the reader's current row, choosing the string,
            // date, double or int reader by the column's type. It returns null only for a null
            // reader, so every element the loop adds is non-null.
            ONLineRestrictionsDto dto = null;
            if (dr != null)
            {
                dto = new ONLineRestrictionsDto();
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
                dto.Manualreview = getIntValue(dr, "ManualReview");
                dto.Objectid = getIntValue(dr, "OBJECTID");
                dto.Reason = getStringValue(dr, "Reason");
                dto.Region = getStringValue(dr, "Region");
                dto.RestrictionAdded = getIntValue(dr, "Restriction_Added");
                dto.RestrictionEffDt = getDateTimeValue(dr, "Restriction_Eff_Dt");
                dto.RestrictionExpDt = getDateTimeValue(dr, "Restriction_Exp_Dt");
                dto.Shape = getIntValue(dr, "SHAPE");
                dto.Status = getStringValue(dr, "Status");
                dto.Totallanes = getIntValue(dr, "TotalLanes");
                dto.Warning = getIntValue(dr, "Warning");
                dto.Warningmsg = getStringValue(dr, "WarningMsg");
                dto.Width = getDoubleValue(dr, "Width");

            }
            return dto;
        }
    }
}

/*
 * Loads the rows of the ON_POINT_RESTRICTION table in the geo database whose expiry falls on a
 * given day, producing one ONPointRestrictionsDto each. getONPointRestrictionsDto obtains a
 * connection, runs the date-filtered query with one bound parameter and passes each current row to
 * rsToDto. It closes the command, reader and connection whether or not the query succeeds. A
 * DbException is logged and rethrown as DaoException, and other exceptions pass through untouched.
 */
using GenUtil.Dto.Routing;
using GenUtil.Util;

using System;
using System.Collections.Generic;
using System.Data.Common;

namespace RoutingDataLayer.Dao.sql
{
    public class GISONPointRestrictionsDaoSql : BasicDaoSql, GISONPointRestrictionsDao
    {
        private static AppLogger logger = new AppLogger(typeof(GISONPointRestrictionsDaoSql));

        /// <summary>
        /// CONVERT with style 21 to CHAR(10) keeps just the yyyy-mm-dd part on both sides, so the
        /// match is by day and the time portions of the column and of the parameter are both
        /// ignored.
        /// </summary>
        private static String SQL_GET_ON_POINT_RESTRICTIONS = "Select * from " + SCHEMA + ".ON_POINT_RESTRICTION" +
                                                                "  WHERE CONVERT(CHAR(10),Restriction_Exp_Dt,21) = CONVERT(CHAR(10),@Restriction_Exp_Dt,21)";

        /// <summary>
        /// The result holds one DTO per row in the order the reader yields them; with no row for
        /// that day it is empty, not null.
        /// </summary>
        public List<ONPointRestrictionsDto> getONPointRestrictionsDto(DateTime UpcExpDate)
        {
            logger.debug("Entering ONPointRestrictionsDaoSql.getONPointRestrictionsDto()");
            Dictionary<String, Object> map = new Dictionary<String, Object>();
            List<ONPointRestrictionsDto> retValue = new List<ONPointRestrictionsDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(conn, SQL_GET_ON_POINT_RESTRICTIONS);
                // One slot for the single parameter; the size has to change together with the
                // PopulateDBParameter calls, since i indexes the array directly.
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                int i = 0;
                // Bound under the name used by the @Restriction_Exp_Dt placeholder in the query
                // text.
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
                // Logs, then wraps the error in DaoException with the original attached, so
                // callers see one exception type for database failures.
                logger.fatal("Exception in ONPointRestrictionsDaoSql.getONPointRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(map)
                                                                                                                + "]:" + e.Message);
                throw new DaoException("Exception in ONPointRestrictionsDaoSql.getONPointRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // The null checks let the cleanup run safely when an earlier step threw before the
                // command, reader or connection was assigned.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ONPointRestrictionsDaoSql.getONPointRestrictionsDto()");
            return retValue;

        }
        //===========================private methods ==============================

        private ONPointRestrictionsDto rsToDto(DbDataReader dr)
        {
            // Builds a new DTO from the reader's current row, one column per property, using the
            // typed reader that matches each column. Null comes back only when the reader itself
            // is null, which the loop above never passes.
            ONPointRestrictionsDto dto = null;
            if (dr != null)
            {
                dto = new ONPointRestrictionsDto();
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
                // X and Y are read as doubles, the same way as the GVW, Height, Length and Width
                // columns.
                dto.X = getDoubleValue(dr, "X");
                dto.Y = getDoubleValue(dr, "Y");

            }
            return dto;
        }
    }
}

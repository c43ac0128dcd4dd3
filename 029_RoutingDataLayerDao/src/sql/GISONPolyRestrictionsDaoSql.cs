/*
 * Fetches the rows of the ON_POLY_RESTRICTION table in the geo database that expire on a chosen
 * day, as ONPolyRestrictionsDto objects. getONPolyRestrictionsDto gets a connection and binds the
 * date. It reads every row through rsToDto and always closes the command, reader and connection in
 * its finally block. A DbException is logged and rethrown as DaoException carrying the original.
 * The query and cleanup follow the same steps as the line and point restriction readers, and only
 * the table and the column mapping differ.
 */
using GenUtil.Dto.Routing;
using GenUtil.Util;

using System;
using System.Collections.Generic;
using System.Data.Common;

using System.Data.SqlClient;

namespace RoutingDataLayer.Dao.sql
{
    public class GISONPolyRestrictionsDaoSql : BasicDaoSql, GISONPolyRestrictionsDao
    {
        private static AppLogger logger = new AppLogger(typeof(GISONPolyRestrictionsDaoSql));

        /// <summary>
        /// Both sides are converted with style 21 and cut to ten characters, leaving only
        /// yyyy-mm-dd. Any time of day in the parameter therefore selects every row expiring on
        /// that date.
        /// </summary>
        private static String SQL_GET_ON_POLY_RESTRICTIONS = "Select * from " + SCHEMA + ".ON_POLY_RESTRICTION" +
                                                                "  WHERE CONVERT(CHAR(10),Restriction_Exp_Dt,21) = CONVERT(CHAR(10),@Restriction_Exp_Dt,21)";


        /// <summary>
        /// Returns one DTO per row in reader order, and an empty list rather than null when nothing
        /// matches.
        /// </summary>
        public List<ONPolyRestrictionsDto> getONPolyRestrictionsDto(DateTime UpcExpDate)
        {
            logger.debug("Entering ONPolyRestrictionsDaoSql.getONPolyRestrictionsDto()");
            Dictionary<String, Object> map = new Dictionary<String, Object>();
            List<ONPolyRestrictionsDto> retValue = new List<ONPolyRestrictionsDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(conn, SQL_GET_ON_POLY_RESTRICTIONS);
                // The count of one must stay equal to the number of PopulateDBParameter calls,
                // which write into the array by index.
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                int i = 0;
                // The parameter name must stay in step with the @Restriction_Exp_Dt placeholder in
                // SQL_GET_ON_POLY_RESTRICTIONS.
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
                // Only DbException is caught here, and the original is kept as the inner exception
                // of the DaoException.
                logger.fatal("Exception in ONPolyRestrictionsDaoSql.getONPolyRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(map)
                                                                                                                + "]:" + e.Message);
                throw new DaoException("Exception in ONPolyRestrictionsDaoSql.getONPolyRestrictionsDto():" + e.Message, e);
            }
            finally
            {
                // Null checks cover the case where the connection or command step threw before the
                // later resources were created.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ONPolyRestrictionsDaoSql.getONPolyRestrictionsDto");
            return retValue;

        }

        //===========================private methods ==============================

        private ONPolyRestrictionsDto rsToDto(DbDataReader dr)
        {
            // Copies each column of the current row into a new DTO with the typed reader for that
            // column, returning null only when the reader is null.
            ONPolyRestrictionsDto dto = null;
            if (dr != null)
            {
                dto = new ONPolyRestrictionsDto();
                // ConStatus is read with getIntValue here, so this DTO's Constatus holds an
                // integer, whereas the line and point mappings read a column of the same name as a
                // string.
                dto.Constatus = getIntValue(dr, "ConStatus");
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
                // Areaname is read where the line mapping reads LineName; the remaining columns
                // match that mapping.
                dto.Areaname = getStringValue(dr, "Areaname");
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

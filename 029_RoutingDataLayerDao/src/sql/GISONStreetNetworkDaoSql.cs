/*
 * Returns the distinct ROAD_ID values of the ONSTREETNETWORK table in the schema named by SCHEMA,
 * sorted ascending, for rows matching a condition supplied by the caller. The condition text is
 * appended directly after WHERE, with no parameters. A DbException is logged and rethrown as
 * DaoException, and finally releases the command, reader and connection.
 */
using System.Data.Common;

using GenUtil.Util;
using System.Collections.Generic;

namespace RoutingDataLayer.Dao.sql
{
    public class GISONStreetNetworkDaoSql : BasicDaoSql, GISONStreetNetworkDao
    {
        private static AppLogger logger = new AppLogger(typeof(GISONStreetNetworkDaoSql));

        /// <summary>
        /// The statement ends with WHERE, so every call must supply a non-empty condition to
        /// complete it.
        /// </summary>
        private string SQL_GET_ROAD_IDS = "Select distinct ROAD_ID from " + SCHEMA + "." + @"ONSTREETNETWORK WHERE ";

        public List<int> getdistinctRoadIds(string whereClause)
        {
            logger.debug("Entering GISONStreetNetworkDaoSql.getdistinctRoadIds()");
            Dictionary<string, object> paraHash = new Dictionary<string, object>();
            List<int> roadIds = new List<int>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getGeoDatabaseConnectionCGIS();
                // For example, a whereClause of ROAD_ID > 10 produces "... ONSTREETNETWORK WHERE
                // ROAD_ID > 10 order by ROAD_ID".
                string sql = SQL_GET_ROAD_IDS + whereClause + " order by ROAD_ID";
                cmd = CreateDBCommand(conn, sql);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    roadIds.Add(getIntValue(dr, "ROAD_ID"));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in GISONStreetNetworkDaoSql.getdistinctRoadIds()-Data[" + StringUtil.GiveStringOfParas(paraHash) + "]:" + e.Message);
                throw new DaoException("Exception in GISONStreetNetworkDaoSql.getdistinctRoadIds():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting GISONStreetNetworkDaoSql.getdistinctRoadIds()");
            // Empty when no row matches the condition.
            return roadIds;
        }
    }
}

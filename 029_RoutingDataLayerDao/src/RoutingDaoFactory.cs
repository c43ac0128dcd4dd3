/*
 * Hands out data-access objects for routing and GIS restriction tables behind their interface
 * types, so callers never construct the SQL classes directly. Every getter builds a new instance
 * on each call. The factory itself caches and shares nothing, so a caller may keep its object as
 * long as needed or ask again for a fresh one.
 */
using RoutingDataLayer.Dao.sql;


namespace RoutingDataLayer.Dao
{
    /// <summary>
    /// Has only static members. Swapping an implementation means changing the single return
    /// statement of the matching getter, and every caller follows.
    /// </summary>
    public class RoutingDaoFactory
    {
        public static ODBridgeDao getBridgeDao()
        {
            return new ODBridgeDaoSql();
        }

        public static ODConstructionDao getODConstructionDao()
        {
            return new ODConstructionDaoSql();
        }

        public static RoutingTransLogDao getTransLogDao()
        {
            return new RoutingTransLogDaoSql();
        }

        public static OnintersectionsDao getOnintersectionsDao()
        {
            return new OnintersectionsDaoSql();
        }

        public static GISMCSPermitRouteRestrictionDao getGISMCSPermitRouteRestrictionDao()
        {
            return new GISMCSPermitRouteRestrictionDaoSql();
        }

        public static GISMcsPermitLineRestrictionsDao getGISMcsPermitLineRestrictionsDao()
        {
            return new GISMcsPermitLineRestrictionsDaoSql();
        }

        public static GISMcsPermitPointRestrictionsDao getGISMcsPermitPointRestrictionsDao()
        {
            return new GISMcsPermitPointRestrictionsDaoSql();
        }

        public static GISMcsPermitPolyRestrictionsDao getGISMcsPermitPolyRestrictionsDao()
        {
            return new GISMcsPermitPolyRestrictionsDaoSql();
        }
        public static GISONStreetNetworkDao getGISONStreetNetworkDao()
        {
            return new GISONStreetNetworkDaoSql();
        }
        public static GISONPointRestrictionsDao getGISONPointRestrictionsDao()
        {
            return new GISONPointRestrictionsDaoSql();
        }
        public static GISONLineRestrictionsDao getGISONLineRestrictionsDao()
        {
            return new GISONLineRestrictionsDaoSql();
        }
        public static GISONPolyRestrictionsDao getGISONPolyRestrictionsDao()
        {
            return new GISONPolyRestrictionsDaoSql();
        }
        /// <summary>
        /// The escort object reads its connection settings when it is constructed, through the
        /// field initializers it inherits from BasicDaoSql.
        /// </summary>
        public static GISMcsPermitEscortRestrictionsDao getGISMcsPermitEscortRestrictionsDao()
        {
            return new GISMcsPermitEscortRestrictionsDaoSql();
        }
        public static GISMcsPermitSeasonalRestrictionsDao getGISMcsPermitSeasonalRestrictionsDao()
        {
            return new GISMcsPermitSeasonalRestrictionsDaoSql();
        }
    }
}

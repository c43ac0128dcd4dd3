/*
 * Declares a lookup of distinct integer road ids for a caller-supplied where clause.
 */
using System;
using System.Collections.Generic;

namespace RoutingDataLayer.Dao
{
    public interface GISONStreetNetworkDao
    {
        List<int> getdistinctRoadIds(String whereClause);
    }
}

/*
 * Declares one lookup returning distinct integer road ids, filtered by a caller-supplied
 * whereClause string.
 */
using System.Collections.Generic;

namespace RoutingServiceLayer.Service
{
    public interface GISONStreetNetworkService
    {
        List<int> getdistinctRoadIds(string whereClause);
    }
}

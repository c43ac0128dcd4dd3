/*
 * Declares one lookup that returns junction ids, as doubles, for a pair of street names.
 */
using System.Collections.Generic;

namespace RoutingServiceLayer.Service
{
    public interface OnIntersactionService
    {
        List<double> getIntersectionJunctionIdListList(string strretName1, string streetName2);
    }
}

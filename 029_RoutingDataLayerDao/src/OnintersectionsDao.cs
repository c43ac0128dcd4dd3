/*
 * Declares insert, update and delete of intersection records, and a lookup that takes two street
 * names and returns junction ids as doubles.
 */
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface OnintersectionsDao
    {
        void insertOnintersectionsDto(OnintersectionsDto onintersectionsDto);
        List<double> getIntersectionJunctionIdListList(string strretName1, string streetName2);
        void updateOnintersectionsDto(OnintersectionsDto onintersectionsDto);
        void deleteOnintersectionsDto();
    }
}

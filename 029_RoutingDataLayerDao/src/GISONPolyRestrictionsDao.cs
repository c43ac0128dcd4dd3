/*
 * Declares one lookup of polygon restriction records filtered by a date argument.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISONPolyRestrictionsDao
    {
        List<ONPolyRestrictionsDto> getONPolyRestrictionsDto(DateTime UpcExpDate);
    }
}

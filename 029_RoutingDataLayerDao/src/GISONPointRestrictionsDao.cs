/*
 * Declares one lookup of point restriction records, filtered by a single date argument.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISONPointRestrictionsDao
    {
        List<ONPointRestrictionsDto> getONPointRestrictionsDto(DateTime UpcExpDate);
    }
}

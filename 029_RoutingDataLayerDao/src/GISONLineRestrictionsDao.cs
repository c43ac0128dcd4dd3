/*
 * Declares one lookup of line restriction records filtered by a date argument.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISONLineRestrictionsDao
    {
        List<ONLineRestrictionsDto> getONLineRestrictionsDto(DateTime UpcExpDate);
    }
}

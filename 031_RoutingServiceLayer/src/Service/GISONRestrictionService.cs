/*
 * Declares one lookup that returns TemporaryRestriconsVo records for a given processing date.
 */
using GenUtil.Dto.Routing.VO;
using System;
using System.Collections.Generic;

namespace RoutingServiceLayer.Service
{
    public interface GISONRestrictionService
    {
        List<TemporaryRestriconsVo> getUpcomingRestriconsExp(DateTime processDate);
    }
}

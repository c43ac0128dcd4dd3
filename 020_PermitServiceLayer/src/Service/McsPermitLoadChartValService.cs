/*
 * Declares one read of McsPermitLoadChartValDto rows for a permit's load chart, addressed by
 * jurisdiction, permit code, permit sequence number and load chart uid.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitLoadChartValService
    {
        List<McsPermitLoadChartValDto> GetPermitLoadChartDtos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid);
    }
}

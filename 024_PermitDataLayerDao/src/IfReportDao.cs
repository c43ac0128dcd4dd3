/*
 * Declares a single lookup of IfReportingServiceDto by an int SrvcProvId.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface IfReportDao
    {
        IfReportingServiceDto getReportingServiceProv(int SrvcProvId);
    }
}

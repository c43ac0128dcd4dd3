/*
 * Declares inserting McsPrmtJsonDataDto records and reading one back by its integer Uid.
 */
#region

using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitJSonDataService
    {
        void insertMcsPrmtJsonDataDto(McsPrmtJsonDataDto mcsPrmtJsonDataDto);

        McsPrmtJsonDataDto getMcsPrmtJsonDataDto(int Uid);
    }
}

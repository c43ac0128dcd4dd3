/*
 * Declares a list insert and a single update for McsIrCredAssignDto. The insert's SessionContext
 * defaults to null, so callers may omit it and then pass null.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIrCredAssignCommandService
    {
        void insertMcsIrCredAssignDtoList(List<McsIrCredAssignDto> mcsIrCredAssignDtoList, SessionContext context = null); 
        void updateMcsIrCredAssignDto(McsIrCredAssignDto mcsIrcredAssignDto);
    }
}

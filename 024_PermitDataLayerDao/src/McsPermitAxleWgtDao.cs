/*
 * Declares axle weight rows keyed by axleNbr and axleUid, with getAxleUid returning an int and a
 * VO List read by axleUid alone.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitAxleWgtDao
    {
        void insertMcsPermitAxleWgtDto(McsPermitAxleWgtDto mcsPermitAxleWgtDto);
        /// <summary>
        /// Both key parts are int, so the compiler does not check their order in get and delete.
        /// </summary>
        McsPermitAxleWgtDto getMcsPermitAxleWgtDto(int axleNbr, int axleUid);
        void updateMcsPermitAxleWgtDto(McsPermitAxleWgtDto mcsPermitAxleWgtDto);
        void deleteMcsPermitAxleWgtDto(int axleNbr, int axleUid);
        int getAxleUid();
        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);
    }
}

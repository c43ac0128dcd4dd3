/*
 * Declares credential assignment records keyed by an int uid, with getNextUid, insert, update, get
 * and delete by uid, and a VO List lookup over an Int32 array of request numbers.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsOoCredAssignDao
    {
        void insertMcsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssignDto);
        McsOoCredAssignDto getMcsOoCredAssignDto(int uid);
        /// <summary>
        /// The fromRePrint flag is passed along with the request number array.
        /// </summary>
        List<McsOoCredAssignDtoVo> getMcsOoCredAssignDtoVosByRequestNbr(Int32[] RequestNbr, bool fromRePrint);
        void updateMcsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssignDto);
        void deleteMcsOoCredAssignDto(int uid);
        int getNextUid();
    }
}

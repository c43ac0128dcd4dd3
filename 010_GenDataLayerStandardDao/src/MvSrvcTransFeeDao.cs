/*
 * Declares the data access contract for service transaction fee records: insert and update take a
 * whole MvSrvcTransFeeDto, while get and delete take the same fee name and transaction id pair as
 * the key.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvSrvcTransFeeDao
    {
        void insertMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto);

        MvSrvcTransFeeDto getMvSrvcTransFeeDto(string srvcTransFeeNm, int srvcTransId);

        void updateMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto);

        void deleteMvSrvcTransFeeDto(string srvcTransFeeNm, int srvcTransId);

        List<MvSrvcTransFeeDto> getBySrvcTransId(int srvcTransId);

        List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId);
    }
}

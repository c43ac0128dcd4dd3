/*
 * Only insert and a four-part-key fetch are offered for MvSrvcTransDistDto rows: financial
 * transaction id, GL code, fee name and invId.
 */
using System;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvSrvcTransDistDao
    {
        void insertMvSrvcTransDistDto(MvSrvcTransDistDto mvTransFeeDistDto);
        MvSrvcTransDistDto getMvSrvcTransDistDto(int finTransId, String srvcTransGlCd, String srvcTransFeeNm, int invId);
    }
}

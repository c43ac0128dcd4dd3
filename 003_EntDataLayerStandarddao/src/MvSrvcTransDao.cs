/*
 * Create, read, update and delete for MvSrvcTransDto rows keyed by service transaction id, plus
 * per-session queries for all rows and for the minimum and maximum transaction ids.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvSrvcTransDao
    {
        void insertMvSrvcTransDto(MvSrvcTransDto mvSrvcTransDto);
        MvSrvcTransDto getMvSrvcTransDto(int srvcTransId);
        void updateMvSrvcTransDto(MvSrvcTransDto mvSrvcTransDto);
        void deleteMvSrvcTransDto(int srvcTransId);
        int getMaxTransId(int sessionId);
        List<MvSrvcTransDto> getBySessionID(int sessionId);
        int getMinTransId(int sessionId);
    }
}

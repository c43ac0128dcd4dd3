/*
 * Declares the contract for service transaction records tied to session numbers: creating a new
 * id, inserting, updating, and reading records by session or by id. Ids are int here except in
 * getSessionId, which takes a long.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface ServiceTransDao
    {
        int getNewServiceTransID();
        bool insertServiceTransId(ServiceTransDto stDto);
        ServiceTransDto getTransactionIdFor(int session_Nbr);
        ServiceTransDto getSessionId(long serviceTransId);
        int getOldServiceTransId(int sessionNbr);
        int getMaxServiceTransId(int sessionNbr);
        List<ServiceTransDto> getBySessionID(int sessionId);
        void updateMcsSrvcTransDto(ServiceTransDto mcsSrvcTransDto);
    }
}

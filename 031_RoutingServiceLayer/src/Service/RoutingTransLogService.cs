/*
 * Contract implemented by RoutingTransLogServiceImpl: two service-trans id lookups keyed by
 * session number, plus a transactional back-out that returns its result as AppErrors.
 */
using System.Collections;
using GenUtil.Util;


namespace RoutingServiceLayer.Service
{
    public interface RoutingTransLogService
    {
        long getOldServiceTransId(long sessionNbr);

        long getMaxServiceTransId(long sessionNbr);

        AppErrors backOutOdow(int transId, string programGrpId, SessionContext sessionContext, string path, string baseJuris, Hashtable addlParameters);



    }



}

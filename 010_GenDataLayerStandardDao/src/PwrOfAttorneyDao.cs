/*
 * Declares data access for power of attorney records keyed by account number, fleet number, fleet
 * expiry year, application type and sequence number. It adds history lookups by service timestamp
 * for IRP and IFTA and a delete of all rows for one fleet.
 */
using Utility.Standard.Dto.IRP;

using System.Collections.Generic;

namespace GenDataLayer.Standard.Dao
{
    public interface PwrOfAttorneyDao
    {

        bool insertPwrOfAttorney(PwrOfAttorneyDto pwrOfAttorneyDto);

        List<PwrOfAttorneyDto> getPwrOfAttorneys(int can, int fltNo, int flExpYr, string appType);

        short fetchSeqNo(int can, short fleetno, short fltyear, string apptype);

        PwrOfAttorneyDto getPwrOfAttorney(int can, int flNbr, int flExpYr, int seqno, string apptype);

        List<PwrOfAttorneyDto> getPwrOfAttorneysHistIfta(int can, int fltNo, int flExpYr, string appType, System.DateTime srvcts);

        void deletePwrOfAttorney(int can, string clientAppType, short fltNbr, short fltExpYear, short seqNbr, System.DateTime pwrSrvcTs);

        List<PwrOfAttorneyDto> getPwrOfAttorneysHistIrp(int can, int fltNo, int flExpYr, string appType, System.DateTime srvcts);

        void deleteAllPwrOfAttorney(int can, string appType, short flNbr, short flExpYear);
    }
}

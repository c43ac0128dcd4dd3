/*
 * Declares power-of-attorney lookups under can, fleet number, fleet year and an application type
 * string. The lookups return current or history lists, one record by sequence number, or a
 * sequence number.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;


namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IPwrOfAttorneyQueryService
    {
        /// <summary>
        /// This and getPwrOfAttorneysHistIrp take the same parameters, including a DateTime srvcts
        /// that getPwrOfAttorneys lacks.
        /// </summary>
        System.Collections.Generic.List<PwrOfAttorneyDto> getPwrOfAttorneysHistIfta(int can, short fltNo, short flExpYr, string appType, DateTime srvcts);
        System.Collections.Generic.List<PwrOfAttorneyDto> getPwrOfAttorneysHistIrp(int can, short fltNo, short flExpYr, string appType, DateTime srvcts);
        System.Collections.Generic.List<PwrOfAttorneyDto> getPwrOfAttorneys(int can, short fltNo, short flExpYr, string appType);
        /// <summary>
        /// Returns an int sequence number. getPwrOfAttorney takes a short seqno, so a value passed
        /// from here needs an explicit narrowing cast.
        /// </summary>
        int fetchSeqNo(int can, short fleetno, short fltyear, String apptype);
        PwrOfAttorneyDto getPwrOfAttorney(int can, short flNbr, short flExpYr, short seqno, string apptype);
    }
}

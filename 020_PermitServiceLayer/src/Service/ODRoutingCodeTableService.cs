/*
 * Declares routing code lookups by county, by township, range, section and segment, and by msLink
 * with idNum; several return the untyped ArrayList, so callers cast each element.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil.Dto.OO;


namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The interface class for the DataService
    /// </summary>
    public interface ODRoutingCodeTableService
    {
        ArrayList getFieldOptionsForCounty(int countyCode);

        ArrayList getRouteForLocation(int township, string rangeNo, string sectionNo, int stateSegSeq);
        bool matchLocationRoute(string routeNo, ArrayList locations);
        ODRoutingCodeTableDto getRoutingCodeTableDto(string msLink, int idNum);
        /// <summary>
        /// KeyValuePair is a struct, so the result is never null; its default value has null Key
        /// and Value.
        /// </summary>
        KeyValuePair<string, string> fetchRouteRecordForPermitInq(int township, string rangeno, string sectiono);
        ODRoutingCodeTableDto getRoutingdtoForStreet(Int32 township, string rangeNo, string sectionNo, Int32 stateSegSeq);
    }
}

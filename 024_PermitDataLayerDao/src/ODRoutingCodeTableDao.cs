using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the Routing_Code_Table table. This interface
/// defines the contract that has to be implemented for managing the Routing_Code_Table table. The
/// data managed by this table is encapsulated in the ODRoutingCodeTableDto class.
public interface ODRoutingCodeTableDao {

    /// <summary>
    /// Returns an untyped ArrayList, so callers have to cast each item.
    /// </summary>
    System.Collections.ArrayList getOptionsForCounty(int countyCode);
    System.Collections.ArrayList getRouteForLocation(int township, string rangeNo, string sectionNo, int stateSegSeq);

    /// <summary>
    /// Checks whether routeNo fits the given locations.
    /// </summary>
    bool matchLocationRoute(string routeNo, System.Collections.ArrayList locations);
    ODRoutingCodeTableDto getRoutingCodeTableDto(string msLink, Int32 idNum);

    /// <summary>
    /// Returns a key/value pair for the route at the township, range and section.
    /// </summary>
    KeyValuePair<string, string> fetchRouteRecordForPermitInq(int township, string rangeno, string sectiono);
    ODRoutingCodeTableDto getRoutingdtoForStreet(int township, string rangeNo, string sectionNo, int stateSegSeq);
}
}

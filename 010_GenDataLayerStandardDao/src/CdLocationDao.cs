/*
 * Declares the data-access operations for CdLocationDto records: insert, update and delete,
 * lookups of one row or a list by several filters, a location-id lookup by name, and a paged
 * DataSet query for permit locations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{

    public interface CdLocationDao
    {
        void insertCdLocationDto(CdLocationDto cdLocationDto);
        void updateCdLocationDto(CdLocationDto cdLocationDto);
        /// <summary>
        /// Delete needs both an effective date and a location id, while getCdLocationDto below
        /// finds a row by the id alone.
        /// </summary>
        void deleteCdLocationDto(DateTime cdEffDt, string locId);
        /// <summary>
        /// A call with no argument binds to the parameterless overload declared below, because C#
        /// prefers the candidate that fills no optional parameter, so the "F" default never applies
        /// to such a call.
        /// </summary>
        List<CdLocationDto> getCdLocationDtoList(string offType = "F");
        CdLocationDto getCdLocationDto(string locId);
        CdLocationDto getCdLocation(DateTime today, string locId);
        List<CdLocationDto> fetchCdLocation(DateTime cdffDt, DateTime cdExpDt);
        List<CdLocationDto> getCdLocationGivenUserId(string userId);
        List<CdLocationDto> getCdLocationDtosGivenInvtMgtInd(string invtMgtInd);
        List<CdLocationDto> getCdLocationList(string locId, string locName
                                                  , string county, string officeType, int countyCode);
        string getLocId(string ServiceLocationName);
        /// <summary>
        /// totalCount is passed by ref, so the caller must assign it before the call, and the
        /// implementation can write a value back into it.
        /// </summary>
        DataSet getPermitLocationDataSet(string userId, string userName, int currentIndex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        List<CdLocationDto> getCdLocationDtoList();
        List<CdOBPSrvcLocDto> getCdOBPServiceLocationDtoList();
    }
}

using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using System.Data;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Offices are filtered by office type, which defaults to F.
    /// </summary>
    public interface ICdLocationQueryService
    {
        /// <summary>
        /// Fetching the information from the database
        /// </summary>
        /// <returns></returns>
        List<CdLocationDto> getCdLocationDtoList(string offType = "F");

        /// <summary>
        /// Fetching the information from the database
        /// </summary>
        /// <returns></returns>
        CdLocationDto getCdLocationDto(string locId);

        /// <summary>
        /// Fetching the information from the database
        /// </summary>
        /// <returns></returns>
        List<CdLocationDto> fetchCdLocation(DateTime cdffDt, DateTime cdExpDt);

        /// <summary>
        /// Fetching the record from the database
        /// </summary>
        /// <returns></returns>
        CdLocationDto getCdLocationGivenLocId(string locId, DateTime date);
        /// <summary>
        /// This method gets the loc name and possible loc if it can be given the user id and the user name.
        /// </summary>
        /// <returns></returns>
        List<CdLocationDto> getCdLocationGivenUserId(string userId);
        /// <summary>
        /// This method will return the service location name unless a hif.
        /// If HIF then hif order pin will be appended
        /// </summary>
        /// <param name="ServiceLocationId"></param>
        /// <returns>  string</returns>
        string getCdLocationDescNewWithhif(string ServiceLocationId);
        
        /// <summary>
        /// Receives the loc name and returns the loc id.  Used for permits.
        /// </summary>
        /// <param name="ServiceLocationName"></param>
        /// <returns></returns>
        string getLocId(string ServiceLocationName);

        /// <summary>
        /// This method returns CdLocationDtos. if context.RoleId= 8 then the return value would contain entire location list
        /// Else return value would contian location list to which the User belongs
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="locName"></param>
        /// <param name="county"></param>
        /// <param name="officeType"></param>
        /// <param name="countyCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        List<CdLocationDto> getCdLocationDtoList(string locId, string locName, string county, string officeType, int countyCode, SessionContext context);
        /// <summary>
        /// Paged lookup; totalCount returns the full row count.
        /// </summary>
        DataSet getPermitLocationDataSet(string userId, string userName, int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        /// <summary>
        /// Lists the online service locations, which are kept apart from the office locations
        /// above.
        /// </summary>
        List<CdOBPSrvcLocDto> getCdOBPServiceLocationDtoList();
    }
}

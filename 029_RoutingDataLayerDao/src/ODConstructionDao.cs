/*
 * Declares data access for construction records and their notifications: insert, with a new uid
 * and id number obtained by separate calls, single and filtered lookups, a paged and sorted
 * inquiry with a matching count, county name and number lookups, restriction detail queries by
 * object id and county number, and a notification list for a report date.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using System.Data;
using System.Web.UI.WebControls;

namespace RoutingDataLayer.Dao
{
    public interface ODConstructionDao
    {
        void insertConstruction(ODConstructionDto oDConstructionDto);
        int getNewConstructionUid();
        int getIdNumSeq();
        ODConstructionDto getsingleRecord(int IdNum, int Uid);
        ODConstructionDto[] getConstructionDetails(string constructionname, string city, string county);
        /// <summary>
        /// Takes the same three filters as the count method below, plus a sort column, an ASP.NET
        /// SortDirection value, a page size and a page index, and returns the page as a DataSet.
        /// </summary>
        DataSet getDsConstructionForInquiry(string contactname, string city, string county, string sortexpression,
            SortDirection direction, int pagesize, int pageindex);
        int getConstructionDtosCountForInquiry(string contactname, string city, string county);
        List<ODConstructionDto> getConstructionInquiryByCounty(int county);
        void updateConstructionDetails(int objectId);
        void insertConstructionNotification(ODConstructionNotificationDto constructionNotificationDto);
        List<ODConstructionNotificationDto> getConstructionForReport(System.DateTime date);
        List<string> getCounties();
        int getCountyNum(string CountyName);
        DataSet getConstruction(int CountyNumber);
        DataSet getRestrictionDetails(int ObjectId,int CountyNbr);
        List<string> getRestrictionDetailsT(int objectid, int CountyNbr);
        int getRestrictionCountyNBR(int ObjectId);
        List<ODConstructionDto> getConstructionData(int CountyNumber);
    }
}

/*
 * Declares two client support reads: a sorted, paged DataSet filtered by user, can, date range and
 * location, with a ref total count, and one McsClientSupportDto by uid.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsClientSupportQueryService
    {
        DataSet getMcsClientSupportDto(string userId, int can, DateTime fromDate, DateTime toDate, string locationId, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        McsClientSupportDto getMcsClientSupportDtoByUID(int uid);
    }
}

/*
 * Declares lookups of self-registration DTOs by registration key, by TIN, or by TIN or USDOT
 * number together with a status string, plus a paged queue search. The single-record lookups
 * return one DTO, while the status lookups return lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegistrationQueryService
    {
        McsSelfRegistrationDto getMcsSelfRegistrationDto(int selfRegUid1);
        McsSelfRegistrationDto getMcsSelfRegistrationDtoByTin(int tin);
        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string status);
        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByUSDOTAndStatus(int usdot, string status);
        McsSelfRegistrationDto getMcsSelfRegistrationRejectedDtoByTin(int tin);
        /// <summary>
        /// Returns one page as a DataSet, with CurrentIndex and the sort expression and direction
        /// choosing the page and its order. The ref totalCount lets the implementation write a
        /// count back alongside the page.
        /// </summary>
        DataSet getMcsSelfRegistrationQueueDto(DateTime fromDate, DateTime todate, string status, string AppliedBy, string RequestFor,
            int TIn, int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount);
    }
}

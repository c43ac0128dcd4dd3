/*
 * Declares two lookups of CviewInqDto records. One returns a single record keyed by account,
 * fleet, expiry, VIN and operation type; the other returns records between two dates.
 */
using Utility.Standard.Dto.CVIEW;
using System;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICviewInqQuerySevice
    {
        public CviewInqDto fetchCviewInqDto(int accountNbr, short flNbr, short flExpYeat, short flExpMm, string VIN, string oprType);

        public List<CviewInqDto> fetchCviewInqDtos(DateTime fromDate, DateTime toDate);
    }
}

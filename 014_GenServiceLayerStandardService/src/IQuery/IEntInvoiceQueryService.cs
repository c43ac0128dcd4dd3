/*
 * Declares invoice lookups. It covers obtaining an invoice number and fetching invoices by number,
 * by client, by date or from an array of numbers. It also covers a paged DataSet search for
 * miscellaneous fees with a ref totalCount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
	public interface IEntInvoiceQueryService
	{
        int getInvNo();
        EntInvoiceDto fetchInvDtls(int invNo);
        EntInvoiceDto fetchInvForMiscellaneousSearch(int invNo);
        EntInvoiceDto[] fetchEntInventoryDtos(int can);
        DataSet fetchEntInvoiceforMiscellaneousfee(int can, DateTime invoicedate, DateTime fromdate, DateTime todate, string sortExpression, SortDirection sortDirection, int currentIndex, int count,ref int totalCount);
        List<EntInvoiceDto> fetchInvforLeeway(DateTime date);
        List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId);

        List<EntInvoiceDto> getInvoiceDtos(int[] invoiceNbrs);
    }
}

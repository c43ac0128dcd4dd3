/*
 * Declares search queries behind posting payments. They return PostPaymentSearchDto lists or a
 * paged DataSet, filtered by a search DTO and, for two of them, a SessionContext and a supplement
 * status list.
 */
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace GenDataLayer.Standard.Dao
{
    public interface PostPaymentDao
    {

        /// <summary>
        /// The optional arguments default to isFromPostPayment false and to sorting by C.CART_ID
        /// ascending, so callers may pass only the context, search DTO and status lists.
        /// </summary>
        List<PostPaymentSearchDto> getPostPaymentVobyInvoiceid(SessionContext context,PostPaymentSearchDto PostpaymentDto, List<string> supplementStatus, List<string> taxreturnStatus, bool isFromPostPayment=false, string SortExpression = "C.CART_ID", SortDirection SortDirection= SortDirection.ASC);
        List<PostPaymentSearchDto> getOOPostPaymentVobyInvoiceid(PostPaymentSearchDto PostpaymentDto);
        List<PostPaymentSearchDto> getPostPaymentVobyInvoiceidForTitle(PostPaymentSearchDto PostpaymentDto);
        DataSet getPostPaymentDtosSearch(SessionContext context, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, PostPaymentSearchDto postPaymentDto, List<string> supplementStatus, ref int totalCount, bool isFromPostPayment = false);
        List<PostPaymentSearchDto> getPostPaymentDtosSearch();
    }
}

/*
 * Declares fuel-tax queries keyed by invoice number, or by can with a location number. It also has
 * a payment-posting call that takes a request and returns a response, and a transaction back-out
 * that returns AppErrors.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Vo.Enterprise;

namespace GenOutbound.Standard.Service.IQuery{
    public interface IFTAXQueryService{
        String ProgAreaFromInvoiceNo(int invoiceNo);
        FtLocationDto getLocation(int can, int locNbr);
        PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request);
        /// <summary>
        /// The plural form takes an array of invoice numbers and returns an array; the singular
        /// form below takes one number and returns one DTO.
        /// </summary>
        FtTaxReturnDto[] GetTaxReturnDtosForInvoiceNbrs(int[] invoiceNbrs);
        FtTaxReturnDto GetTaxReturnDtoForInvoiceNbr(int invoiceNbr);
        AppErrors getTransBackOut(List<int> TransIds, string ProgInd, SessionContext context, string path, Dictionary<Object, object> hashTable, bool transactionBackOpenEditCheck);
        String getFTAXFuelType(String invoiceData);
        bool isOpenTransactionExist(int can);
        /// <summary>
        /// All six values together select one tax return, including the amendment number and the
        /// return quarter and year.
        /// </summary>
        FtTaxReturnDto getFtTaxReturnDto(int can, int loc_nbr, int amendment_nbr, String fuel_type, int return_qtr, int return_year );

    }
}

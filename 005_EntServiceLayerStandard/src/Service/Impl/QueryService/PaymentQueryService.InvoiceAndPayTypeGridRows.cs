/*
 * Turns delimited strings posted from the cart and payment-type grids into DTO lists.
 * getEntInvDtosFromGrid splits the cart string on '^' and the fields of each invoice on '%', and
 * also looks up each invoice to copy its ProgramArea. GetRowsFromgvPaymentTypeGrid splits rows on
 * '%' and fields on '*'. The two methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Unity;
using Unity.Resolution;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        /*non-actions methods*/
        /// <summary>
        /// convert the cart invoice string to EntInvoiceDto list
        /// </summary>
        /// <param name="addToCartInvoiceNbr"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public List<EntInvoiceDto> getEntInvDtosFromGrid(String addToCartInvoiceNbr, SessionContext irpSessionContext)
        {
            logger.debug("Entering of PaymentCommandService.getEntInvDtosFromGrid()");

            // A null input throws here. Elements are read in pairs: a non-blank element marks that
            // the element after it holds an invoice record.
            String[] addToCartInvoices = addToCartInvoiceNbr.Split('^');
            List<EntInvoiceDto> list = new List<EntInvoiceDto>();
            String regType = string.Empty;
            // The bound stops before the last element, so the marker always has a following
            // record. For example, "x^rec^" splits into ["x","rec",""]: i=0 is non-blank, the
            // method parses "rec", and i ends at 2, which ends the loop.
            for (Int32 i = 0; i < addToCartInvoices.Length - 1; i++)
            {
               // A blank element moves the loop on by one without parsing anything.
               if(StringUtil.isNotBlank(addToCartInvoices[i]))
                {
                    EntInvoiceDto invVo = new EntInvoiceDto();
                    // The record needs at least 11 '%' fields (indexes 0 to 10), or
                    // IndexOutOfRangeException is thrown.
                    String[] eachInvoice = addToCartInvoices[i + 1].Split('%');
                    // Skips the record element so it is not taken as the next marker.
                    i++;

                    EntInvoiceDto outInvo = _EntInvoiceDao.fetchInvDtls(StringUtil.ConvertToInt(eachInvoice[2]),"");
                    regType = eachInvoice[9];
                    invVo.RegType = regType;
                    invVo.AccountNo = StringUtil.ConvertToInt(eachInvoice[0]);
                    invVo.LegalName = eachInvoice[1];
                    invVo.InvoiceNo = StringUtil.ConvertToInt(eachInvoice[2]);
                    invVo.InvoiceDt = StringUtil.ConvertToDateTime(eachInvoice[3]);
                    invVo.Description = eachInvoice[4];
                    invVo.DepInvId = StringUtil.ConvertToInt(eachInvoice[5]);
                    // Field 6 fills both CAD amounts and field 7 fills both USD amounts.
                    invVo.CART_PAY_AMT_CAD = StringUtil.ConvertToDecimal(eachInvoice[6]);
                    invVo.InvoiceAmtDueCad = StringUtil.ConvertToDecimal(eachInvoice[6]);
                    invVo.CART_PAY_AMT_USD = StringUtil.ConvertToDecimal(eachInvoice[7]);
                    invVo.InvoiceAmtDueUsd = StringUtil.ConvertToDecimal(eachInvoice[7]);
                    invVo.InvoiceAmtDueRoundedUsd = StringUtil.ConvertToDecimal(eachInvoice[8]);
                    invVo.CartId = StringUtil.ConvertToInt(eachInvoice[10]); // the cart id follows the type, as the cart page writes the selection
                    // An invoice not found by the DAO gets an empty ProgramArea.
                    invVo.ProgramArea = outInvo != null ? outInvo.ProgramArea: "";

                    list.Add(invVo);
                }              
                
            }
            logger.debug("Exiting of PaymentCommandService.getEntInvDtosFromGrid()");
            return list;
        }

        /// <summary>
        /// convert the Rows from table gvPaymentType to a list of PaymentVo
        /// </summary>
        /// <param name="getPayTypeGridRows"></param>
        /// <returns></returns>
        public List<PaymentVo> GetRowsFromgvPaymentTypeGrid(String getPayTypeGridRows)
        {
            List<PaymentVo> paymentList = new List<PaymentVo>();

            // Blank input returns an empty list.
            if (StringUtil.isNotBlank(getPayTypeGridRows))
            {
                String[] getRows = getPayTypeGridRows.Split('%');
                foreach(String val in  getRows)
                {
                    if (StringUtil.isNotBlank(val))
                    {
                        // Each non-blank row needs at least four '*' fields.
                        String[] row = val.Split('*');
                        PaymentVo paymentVo = new PaymentVo();
                        // Only the exact lowercase "true" sets the flag.
                        paymentVo.DeleteChk = row[0] == "true";
                        paymentVo.PayTypeDesc = row[1];
                        paymentVo.PayType= row[1];
                        paymentVo.PaymentNo = row[2];
                        decimal amt = StringUtil.ConvertToDecimal(row[3]);
                        // A zero, negative or unparsable amount leaves PaymentAmount unset.
                        if(amt > 0.00m)
                        {
                            paymentVo.PaymentAmount = amt.ToString();
                        }
                        paymentList.Add(paymentVo);
                    }
                }                
            }
            return paymentList;
        }
    }
}

/*
 * Declares IRP reads used around payment cancellation: validating invoices against a cart, backing
 * out a transaction, and loading a supplement by invoice and vehicle fees by fleet.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface IIRPCancelPaymentQueryService 
    {
        string ValidateIRPForCancelPayment(List<EntInvoiceDto> entInvoiceDtos, int cartid);

        AppErrors getTransBackOut(int TransId, string ProgInd, string path, bool TansactionEditCheck, SessionContext context);

        SupplementDto getSupplemtDto(int invoiceId);

        /// <summary>
        /// The fleet number, expiry year, expiry month and supplement number are Int16, so int
        /// values must be narrowed before the call.
        /// </summary>
        VehicleFeeDto[] getVehicleFeeDtos(int accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr);

    }
}

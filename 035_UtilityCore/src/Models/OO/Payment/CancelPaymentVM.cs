/*
 * Defines three models for payment screens. CancelPaymentVM holds inputs for account number,
 * permit type with its option list, permit year and permit number, plus a flag for whether the
 * grid is shown. PaymentDetailsVM, built on AccountSectionBase, holds one permit transaction's
 * invoice, payment and refund fields as display strings, a session context kept in a private field
 * behind get and set methods, and a list of PaymentDetails rows. Each PaymentDetails row pairs a
 * payment number and type with a decimal amount.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.OO.Payment;

public class CancelPaymentVM  : OOBaseViewModel
{
    [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cRange(cRangeAttribute.RangeType.AccountNo)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
    public string? AccountNo { get; set; }

    /// <summary>
    /// Selected value of the permit type dropdown; permitTypeList supplies its options and is null
    /// until filled.
    /// </summary>
    [Display(Name = "lblPermitVWAType", ResourceType = typeof(Standard.Resources.AppResources))]
    public string permitType { get; set; }

    public List<SelectListItem>? permitTypeList { get; set; }
    
    /// <summary>
    /// Limited to four characters by a literal length, with the numbers filter and the range
    /// defined for FleetExpirationYear, so the permit year shares whatever year range fleet
    /// expiration uses.
    /// </summary>
    [Display(Name = "lblPermitYear", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cTextBoxMaxlength(4)]
    [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
    public string? PermitYear { get; set; }

    /// <summary>
    /// Has a length limit of 10 but no numeric filter or range, unlike AccountNo and PermitYear.
    /// </summary>
    [Display(Name = "lblPermitNo", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextBoxMaxlength(10)]
    public string? PermitNo { get; set; }
    
    /// <summary>
    /// Defaults to false, so the grid flag stays off until set to true.
    /// </summary>
    public bool isDisplayGrid { get; set; }
}

public class  PaymentDetailsVM : AccountSectionBase
{
    
    /// <summary>
    /// Stored in a private field rather than a property, so MVC model binding, which sets public
    /// properties, never fills it from a request; it is set only through setSessionContext.
    /// </summary>
    private Standard.Util.SessionContext sessionContext;

    [Display(Name = "lblTransactionType", ResourceType = typeof(Standard.Resources.AppResources))]
    public string TransactionType { get; set; }
    
    [Display(Name = "lblPermitSubtype", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PermitTypeSub { get; set; }

    [Display(Name = "lblPermitNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PermitNo { get; set; }

    [Display(Name = "lblEffectiveDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string EffectiveDate { get; set; }

    [Display(Name = "lblEndDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string EndDate { get; set; }

    [Display(Name = "lblRefundStatus", ResourceType = typeof(Standard.Resources.AppResources))]
    public string RefundStatus { get; set; }

    [Display(Name = "lblRefundStatusDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string RefundStatusDate { get; set; }

    /// <summary>
    /// Marked with cIsAmount while still typed as string; PaymentAmount and
    /// TotalAmountPaidForAllInvoices also hold amounts but carry only Display.
    /// </summary>
    [cIsAmount]
    [Display(Name = "lblRefundAmt", ResourceType = typeof(Standard.Resources.AppResources))]
    public string RefundAmt { get; set; }

    [Display(Name = "lblInvoiceDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string InvoiceDate { get; set; }

    [Display(Name = "lblInvoiceNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string InvoiceNo { get; set; }

    [Display(Name = "lblPaymentReceiptDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PaymentReceiptDate { get; set; }

    [Display(Name = "lblCartId", ResourceType = typeof(Standard.Resources.AppResources))]
    public string CartId { get; set; }

    [Display(Name = "lblPayerCustomer", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PayerAccountNo { get; set; }

    [Display(Name = "lblFinancialTransId", ResourceType = typeof(Standard.Resources.AppResources))]
    public string FinancialTransId { get; set; }

    [Display(Name = "lblInvoicesPaidTogether", ResourceType = typeof(Standard.Resources.AppResources))]
    public string InvoicesPaidTogether { get; set; }

    [Display(Name = "lblTotalAmountPaidForAllInvoices", ResourceType = typeof(Standard.Resources.AppResources))]
    public string TotalAmountPaidForAllInvoices { get; set; }

    [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
    public string LastUpdatedUserID { get; set; }

    /// <summary>
    /// Its label key starts with hdr, unlike the lbl keys used by the other properties.
    /// </summary>
    [Display(Name = "hdrPaymentUserID", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? PaymentUserID { get; set; }

    [Display(Name = "lblPaymentOfficeID", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? PaymentOfficeID { get; set; }
    
    [Display(Name = "lblPaymentType", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PaymentType { get; set; }
    
    [Display(Name = "lblPaymentNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PaymentNo { get; set; }
    
    [Display(Name = "lblPaymentAmt", ResourceType = typeof(Standard.Resources.AppResources))]
    public string PaymentAmount { get; set; }
    
    [Display(Name = "lblEscrowRefundType", ResourceType = typeof(Standard.Resources.AppResources))]
    public string EscrowRefundType { get; set; }

    public Standard.Util.SessionContext getSessionContext()
    {
        return sessionContext;
    }

    public void setSessionContext(Standard.Util.SessionContext sessionContext)
    {
        this.sessionContext = sessionContext;
    }

    /// <summary>
    /// Null until assigned; whereas PaymentNo, PaymentType and PaymentAmount above describe one
    /// payment as strings, this list can hold several payments.
    /// </summary>
    public List<PaymentDetails> paymentDetails { get; set; }
}

/// <summary>
/// PaymentAmt is decimal here while PaymentDetailsVM.PaymentAmount is a string, so moving a value
/// between them needs a parse or a format.
/// </summary>
public class PaymentDetails
{
    public string PaymentNo { get; set; }

    public string PaymentType { get; set; }

    public decimal PaymentAmt { get; set; }
}

using System;

namespace Utility.Standard.Vo.Enterprise;

// Request of the parent-system "add to cash drawer" call that 005's CashDrawerCommandService
// builds and hands to the UIC connector (added by 005's helper beside FeeDetailsRequestVo).

/// <summary>
/// One closed cash drawer: business date, user, location and its carts.
/// </summary>
public class AddToCashDrawerRequestVo
{
    public DateTime busDt { get; set; }
    public bool busDtSpecified { get; set; }
    public string userId { get; set; }
    public int locId { get; set; }
    public int totalNbrOfCarts { get; set; }
    public CartRequestVo[] cartRequestVos { get; set; }
}

/// <summary>
/// One cart of the drawer with its invoices and payments.
/// </summary>
public class CartRequestVo
{
    public int accountNbr { get; set; }
    public double cartAmount { get; set; }
    public int cartId { get; set; }
    public int cashDrId { get; set; }
    public InvoiceDetailsRequestVo[] invoiceRequestVos { get; set; }
    public PaymentDetailsRequestVo[] paymentDetailsRequest { get; set; }
}

/// <summary>
/// One invoice of a cart with its fee lines.
/// </summary>
public class InvoiceDetailsRequestVo
{
    public int accountNbr { get; set; }
    public string appType { get; set; }
    public FeeDetailsRequestVo[] feeDetailsRequestVos { get; set; }
    public DateTime feeRateEffDate { get; set; }
    public bool feeRateEffDateSpecified { get; set; }
    public short fleetNbr { get; set; }
    public short fleetYear { get; set; }
    public double invoiceAmount { get; set; }
    public int invoiceNbr { get; set; }
    public int nbrOfPermits { get; set; }
    public string permitType { get; set; }
    public int quantity { get; set; }
    public DateTime suppEffDate { get; set; }
    public bool suppEffDateSpecified { get; set; }
    public short suppNbr { get; set; }
    public string suppType { get; set; }
    public string taxType { get; set; }
}

/// <summary>
/// Inquiry of the parent system's cash drawer of one user, location and business day.
/// </summary>
public class CashDrawerStatusRequestVo
{
    public DateTime businessDate { get; set; }
    public bool businessDateSpecified { get; set; }
    public string cashDrUserId { get; set; }
    public int locationId { get; set; }
    public string cashDrawerStatus { get; set; }
}

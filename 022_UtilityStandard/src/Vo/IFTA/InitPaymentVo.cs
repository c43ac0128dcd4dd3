/*
 * Holds an account's data for a payment screen: registrant and fleet details, license year,
 * supplement, invoice and receipt dates, delivery and printer choices, escrow balances and a list
 * of fee rows. The only logic is in the constructor. No list is created here, so each stays null
 * until assigned.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.IFTA
{
  public class InitPaymentVo
  {
    public InitPaymentVo()
    {
      // FleetNo is preset to "1" only when this flag is exactly "Y"; the comparison is ordinal and
      // case-sensitive, so "y" leaves FleetNo null.
      if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
      {
        FleetNo = "1";
      }
    }
    public int? AccountNo { get; set; }
    public string RegistrantName { get; set; }
    public string DBAName { get; set; }
    public string FleetNo { get; set; }
    public string TIN { get; set; }
    public string USDOTNo { get; set; }
    public short? LicenseYear { get; set; }
    public string SuppNo { get; set; }
    public string SuppDesc { get; set; }
    public string SupplementStatus { get; set; }
    public DateTime? EffectiveDate { get; set; }
    /// <summary>
    /// Non-nullable, so an invoice that was never set reads as 0.
    /// </summary>
    public int invoiceNbr { get; set; }
    public DateTime? InvoiceDate { get; set; }
    public DateTime? PaymentReceiptDate { get; set; }
    public string NoOfIFTADecal { get; set; }
    public string ElectronicDeliveryType { get; set; }
    public List<SelectListItemVo> ElectronicDeliveryTypeList { get; set; }
    public string Email { get; set; }
    public string Fax { get; set; }
    public string Printer { get; set; }
    public List<SelectListItemVo> PrinterList { get; set; }
    public string EnterpriseEscrowBalance { get; set; }
    public string IFTAEscrowBalance { get; set; }
    public string JavascriptCode { get; set; }
    public List<FeeDetailRow> FeeDetailRows { get; set; }

    /// <summary>
    /// One fee line: its amounts are decimal and default to 0, and WaiveF defaults to false.
    /// </summary>
    public class FeeDetailRow
    {
      public FeeDetailRow() { }

      public decimal FeeAmount { get; set; }
      public string FeeCode { get; set; }
      public string FeeDescription { get; set; }
      public string GlCode { get; set; }
      public decimal OriginalFeeAmount { get; set; }
      public decimal TotalDue { get; set; }
      public bool WaiveF { get; set; }
    }
  }
}

/*
 * Builds a bilingual payment receipt PDF for one financial transaction and returns its file path,
 * and separately orders mileage records by jurisdiction group. generatePaymentDetail reads payment
 * rows, the invoice, the payment location, the IRP or O/O supplement, card payments, cart fees and
 * permit fees from the injected services and DAOs. It fills three tables of a dataset whose layout
 * comes from an XSD, then hands the dataset to the report exporter. One receipt row is built up
 * field by field and added at the end, while payment-type and permit-fee rows are added as they
 * are read. The print flag and the message it selects are class-level fields shared with the rest
 * of the partial class, and sortMileageDto relies only on the jurisdiction query service.
 */
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Util;

using Constants = Utility.Standard.Util.Constants;

using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo;
using EntDataLayer.Standard.dao;
using Utility.Standard.Interface;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Returns the full PDF path, or an empty string when the invoice matches none of the three
        /// receipt cases below. Any exception is logged and rethrown wrapped, so a caller gets a
        /// path, an empty string or an exception.
        /// </summary>
        public string generatePaymentDetail(string officeId, int accountNo, string invoiceNo, int finTranId,
            int CartID, string elecDelType, string PrinterName, SessionContext context)
        {
            string path = "";
            // reportPath is the value returned and stays empty unless a receipt is exported.
            string reportPath = "";

            DataSet dsPayment = null;
            // -1 is the starting value handed by ref to the paged payment query below.
            int nextStartIndex = -1;
            string ProgramArea = string.Empty;
            // Chooses between the GEN1238 and GEN1134 messages when a printer name is given.
            bool bCommonException = false;
            string TakeCanFlagfromConstant = Constants.IsCanadianJurisdiction ? "Y" : "N";
            // Collects the IRPPAY67 error raised when printing is required but no printer name is
            // given.
            AppErrors ae = new AppErrors();
            try
            {
                EntInvoiceDto entInvoiceDto = null;

                // Reads payment rows for the transaction from index 1 in ascending order. The row
                // count of the first table later decides the IRP case and whether a zero payment
                // row is written.
                dsPayment = _paymentQueryService.getDatasetForPaymentReport(finTranId,
                     1, "FINANCIAL_TRANS ", Utility.Standard.Vo.Enterprise.SortDirection.ASC,
                     ref nextStartIndex);

                // invoiceNo must parse as an int, or Convert.ToInt32 throws and the catch rethrows
                // it wrapped.
                entInvoiceDto = _EntInvoiceDao.fetchInvDtls(Convert.ToInt32(invoiceNo), "");

                // An invoice that is not found gives an empty program area, which then matches
                // none of the receipt cases.
                ProgramArea = entInvoiceDto != null ? entInvoiceDto.ProgramArea : string.Empty;

                // A receipt is produced in three cases: an O/O invoice with an amount due of zero
                // or more, IRP with at least one payment row, or a PRE-PAID program area, all
                // compared ignoring case. For example, ProgramArea "irp" with no payment rows
                // matches none of them, so no file is written and "" is returned.
                if ((entInvoiceDto != null && entInvoiceDto.InvoiceAmtDueCad >= 0 && StringUtil.equalsIgnoreCase(ProgramArea, "O/O"))
                    || (StringUtil.equalsIgnoreCase(ProgramArea, "IRP") && dsPayment.Tables[0].Rows.Count > 0)
                    || StringUtil.equalsIgnoreCase(ProgramArea, "PRE-PAID"))
                {
                    path = Constants.ReportFolderPath.Enterprise.PaymentReceiptIRPOOPdfPath; ;
                    string ReportFilename = "";
                    // The file name carries the time and a unique suffix, so two receipts generated
                    // in the same second get different paths.
                    ReportFilename = "Payment_Receipt_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + "_" + Guid.NewGuid().ToString("N") + ".pdf";
                    // Creates the receipt folder on first use so the export does not hit a missing
                    // directory.
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.Enterprise.PaymentReceiptIRPOOPdfPath);
                    }

                    // The folder is trimmed and joined directly to the file name, so the
                    // configured path must already end with a separator.
                    reportPath = path.Trim() + ReportFilename;
                    DataSet dsReport = new DataSet();
                    // Loading the schema creates the Payment_Receipt, PaymentTypes and
                    // PermitWiseFees tables with their columns. Every NewRow and column assignment
                    // below depends on it.
                    dsReport.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                    // The payment record supplies the office for the location lookup and the
                    // payment date and time. When it is null, those columns are left unset.
                    MvFinPayDto finPayDto = _mvFinPayDao.getMvFinPayDto(finTranId);
                    CdLocationDto locationDto = null;
                    if (finPayDto != null)
                        locationDto = _CdLocationQueryService.getCdLocationDto(finPayDto.OfficeId);

                    SupplementDto supplementDto = null;
                    ODSupplementDto oOSupplementDto = null;

                    // Only one supplement kind is loaded, chosen by program area. For PRE-PAID
                    // both stay null, so the fleet, supplement and permit columns stay empty.
                    if (StringUtil.equalsIgnoreCase(ProgramArea, "IRP"))
                    {
                        supplementDto = _paymentQueryService.getSupplementDto(Convert.ToInt32(invoiceNo));
                    }
                    else if (StringUtil.equalsIgnoreCase(ProgramArea, "O/O"))
                    {
                        oOSupplementDto = _ooQueryService.getSupplementByInvoiceNo(Convert.ToInt32(invoiceNo));
                    }
                    //Fill DataSet for MagTek PayType for report 
                    DataTable PaymentReciptTbl = dsReport.Tables["Payment_Receipt"];
                    // This single row gathers every receipt-level field and is added to its table
                    // only after the product text and HST total are set.
                    DataRow drMagTekPayType = PaymentReciptTbl.NewRow();

                    // Card details come only from web payments of this transaction; with none, the
                    // card columns stay unset.
                    List<MvWebPayDto> webPaymentDtos = _MvWebPayDao.getWebPaymentByFinancialTransId(finTranId);
                    McsOnMpgResponseDto mpgResponseDto = null;
                    McsOnMpgResponseDto ponMpgResponseDto = null;

                    // A web payment whose pay type contains CI fills the plain card columns, and
                    // one containing UI fills the _usd columns of the same row. With several
                    // matching payments the last one wins, and pay types containing neither are
                    // skipped.
                    if (webPaymentDtos != null && webPaymentDtos.Count > 0)
                    {
                        for (int wpCt = 0; wpCt < webPaymentDtos.Count; wpCt++)
                        {
                            if (webPaymentDtos[wpCt].PayType.Contains("CI"))
                            {
                                ponMpgResponseDto = null;
                                // The gateway response is looked up only to take the card holder
                                // name; without a transaction id the holder is empty.
                                if (webPaymentDtos[wpCt].TransactionId != null && webPaymentDtos[wpCt].TransactionId != "")
                                {
                                    ponMpgResponseDto = _mcsOnMpgResponseDao.getMcsOnMpgResponseDto(webPaymentDtos[wpCt].TransactionId);
                                }

                                CdPayTypeDto cdCredPayTypeDto = null;
                                cdCredPayTypeDto = _CdPayTypeDao.getCdPayTypeDto(webPaymentDtos[wpCt].PayType);

                                // True when a transaction id is present, which is the case where
                                // the card brand label is used.
                                bool IsCardTypeNull = StringUtil.isNotBlank(webPaymentDtos[wpCt].TransactionId);
                                string Mastercard_Credit = StringUtil.equalsIgnoreCase(webPaymentDtos[wpCt].PayType, "CICRD") ? AppResources.lblCreditEF : AppResources.lblDebitEF;
                                if (IsCardTypeNull)
                                {
                                    // With a transaction id, the label comes from the brand code
                                    // VI, AX, MC, MD or PV. Any other code gives "", and the
                                    // CardType assignment below then falls back to the credit or
                                    // debit label.
                                    Mastercard_Credit =
                                        webPaymentDtos[wpCt].CardType == "VI" ? AppResources.lblVisaEF :
                                        webPaymentDtos[wpCt].CardType == "AX" ? "AMEX" :
                                        webPaymentDtos[wpCt].CardType == "MC" ? AppResources.lblMastercardEF :
                                        webPaymentDtos[wpCt].CardType == "MD" ? AppResources.lblMastercardDebitEF :
                                        webPaymentDtos[wpCt].CardType == "PV" ? AppResources.lblVisaDebitEF : "";
                                }
                                else
                                {
                                    // Without a transaction id, every brand check yields the label
                                    // already chosen. The label is therefore credit for CICRD and
                                    // debit for any other pay type.
                                    if (StringUtil.equalsIgnoreCase(webPaymentDtos[wpCt].PayType, "CICRD"))
                                    {
                                        Mastercard_Credit = webPaymentDtos[wpCt].CardType == "VI" ? AppResources.lblCreditEF :
                                                    webPaymentDtos[wpCt].CardType == "MC" ? AppResources.lblCreditEF : Mastercard_Credit;
                                    }
                                    else
                                    {
                                        Mastercard_Credit = webPaymentDtos[wpCt].CardType == "VI" ? AppResources.lblDebitEF :
                                                     webPaymentDtos[wpCt].CardType == "MC" ? AppResources.lblDebitEF :
                                                     webPaymentDtos[wpCt].CardType == "P" ? AppResources.lblDebitEF : Mastercard_Credit;
                                    }

                                }
                                mpgResponseDto = new McsOnMpgResponseDto();
                                // The web payment's own uid, not the gateway transaction id, is
                                // printed as the transaction reference.
                                mpgResponseDto.TransactionId = webPaymentDtos[wpCt].WebPayUid.ToString();
                                // A null holder name, or a missing gateway response, becomes an
                                // empty string.
                                mpgResponseDto.CardHoldername = ponMpgResponseDto != null ? ponMpgResponseDto.CardHoldername == null ? string.Empty : ponMpgResponseDto.CardHoldername : string.Empty;
                                // A blank brand label falls back to credit for CICRD and debit
                                // otherwise, so the card type column is never blank.
                                mpgResponseDto.CardType = StringUtil.isNotBlank(Mastercard_Credit) ? Mastercard_Credit :
                                    StringUtil.equalsIgnoreCase(webPaymentDtos[wpCt].PayType, "CICRD") ? AppResources.lblCreditEF : AppResources.lblDebitEF;
                                mpgResponseDto.CardNbr = webPaymentDtos[wpCt].CcMaskNbr;
                                // The bank reference is the first six characters of the
                                // workstation id when it is longer than six. For example,
                                // "ABCDEFGH" gives "ABCDEF", while a six-character or null id
                                // gives "".
                                mpgResponseDto.RefNbr = (webPaymentDtos[wpCt].WorkstationId?.Length > 6 ? Convert.ToString(webPaymentDtos[wpCt].WorkstationId?.Substring(0, 6)) : "");
                                mpgResponseDto.ConfirmationNbr = webPaymentDtos[wpCt].Auth;
                                mpgResponseDto.Result2 = "SUCCESS";//7225 - Set value to Result2 to apply correct transaction status

                                // A transaction id marks a gateway payment and gets the configured
                                // receipt transaction type; otherwise the payment is labelled POS
                                // PAD.
                                if (webPaymentDtos[wpCt].TransactionId != null && webPaymentDtos[wpCt].TransactionId != "")
                                    drMagTekPayType["Trans_Type"] = Constants.IrpSettings.PayReceiptTransType;
                                else
                                    drMagTekPayType["Trans_Type"] = "POS PAD";

                                if (mpgResponseDto != null)
                                {
                                    drMagTekPayType["Trans_Ref_Nbr"] = mpgResponseDto.TransactionId;
                                    drMagTekPayType["Card_Holder"] = mpgResponseDto.CardHoldername;
                                    drMagTekPayType["Card_Type"] = mpgResponseDto.CardType;
                                    drMagTekPayType["Card_Nbr"] = mpgResponseDto.CardNbr;
                                    drMagTekPayType["Bank_Ref_Nbr"] = mpgResponseDto.RefNbr;
                                    drMagTekPayType["Auth_Nbr"] = mpgResponseDto.ConfirmationNbr;
                                    // Each status is written as the English value followed by a
                                    // French label. With Result2 set to SUCCESS just above, this
                                    // gives "SUCCESS / RÉUSSI"; an unrecognised value would be
                                    // written alone.
                                    if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "SUCCESS"))
                                    {
                                        drMagTekPayType["Trans_Status"] = mpgResponseDto.Result2 + " / RÉUSSI";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "DECLINE"))
                                    {
                                        drMagTekPayType["Trans_Status"] = mpgResponseDto.Result2 + " / Refusée";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "APPROVED"))
                                    {
                                        drMagTekPayType["Trans_Status"] = mpgResponseDto.Result2 + " / APPROUVÉ";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "NOT COMPLETED"))
                                    {
                                        drMagTekPayType["Trans_Status"] = mpgResponseDto.Result2 + " / NON COMPLETÉE";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "CANCELLED"))
                                    {
                                        drMagTekPayType["Trans_Status"] = mpgResponseDto.Result2 + " / ANNULÉE";
                                    }
                                    else
                                    {
                                        drMagTekPayType["Trans_Status"] = mpgResponseDto.Result2;
                                    }
                                }
                            }
                            else if (webPaymentDtos[wpCt].PayType.Contains("UI")) //Ticket 7336 - To get the CPG card payment details
                            {
                                ponMpgResponseDto = null;
                                if (webPaymentDtos[wpCt].TransactionId != null && webPaymentDtos[wpCt].TransactionId != "")
                                {
                                    ponMpgResponseDto = _mcsOnMpgResponseDao.getMcsOnMpgResponseDto(webPaymentDtos[wpCt].TransactionId);
                                }

                                CdPayTypeDto cdCredPayTypeDto = null;
                                cdCredPayTypeDto = _CdPayTypeDao.getCdPayTypeDto(webPaymentDtos[wpCt].PayType);

                                bool IsCardTypeNull = StringUtil.isNotBlank(webPaymentDtos[wpCt].TransactionId);
                                // The starting label is credit only for UICRD, and without a
                                // transaction id it is kept as is.
                                string Mastercard_Credit = StringUtil.equalsIgnoreCase(webPaymentDtos[wpCt].PayType, "UICRD") ? AppResources.lblCreditEF : AppResources.lblDebitEF;
                                if (IsCardTypeNull)
                                {
                                    Mastercard_Credit =
                                        webPaymentDtos[wpCt].CardType == "VI" ? AppResources.lblVisaEF :
                                        webPaymentDtos[wpCt].CardType == "AX" ? "AMEX" :
                                        webPaymentDtos[wpCt].CardType == "MC" ? AppResources.lblMastercardEF :
                                        webPaymentDtos[wpCt].CardType == "MD" ? AppResources.lblMastercardDebitEF :
                                        webPaymentDtos[wpCt].CardType == "PV" ? AppResources.lblVisaDebitEF : "";
                                }
                                else
                                {
                                    if (StringUtil.equalsIgnoreCase(webPaymentDtos[wpCt].PayType, "UICRD"))
                                    {
                                        Mastercard_Credit = webPaymentDtos[wpCt].CardType == "VI" ? AppResources.lblCreditEF :
                                                    webPaymentDtos[wpCt].CardType == "MC" ? AppResources.lblCreditEF : Mastercard_Credit;
                                    }
                                    else
                                    {
                                        Mastercard_Credit = webPaymentDtos[wpCt].CardType == "VI" ? AppResources.lblDebitEF :
                                                     webPaymentDtos[wpCt].CardType == "MC" ? AppResources.lblDebitEF :
                                                     webPaymentDtos[wpCt].CardType == "P" ? AppResources.lblDebitEF : Mastercard_Credit;
                                    }

                                }
                                mpgResponseDto = new McsOnMpgResponseDto();
                                mpgResponseDto.TransactionId = webPaymentDtos[wpCt].WebPayUid.ToString();
                                mpgResponseDto.CardHoldername = ponMpgResponseDto != null ? ponMpgResponseDto.CardHoldername == null ? string.Empty : ponMpgResponseDto.CardHoldername : string.Empty;
                                mpgResponseDto.CardType = StringUtil.isNotBlank(Mastercard_Credit) ? Mastercard_Credit :
                                    StringUtil.equalsIgnoreCase(webPaymentDtos[wpCt].PayType, "UICRD") ? AppResources.lblCreditEF : AppResources.lblDebitEF;
                                mpgResponseDto.CardNbr = webPaymentDtos[wpCt].CcMaskNbr;
                                // Same six-character rule as the plain columns: an id of length
                                // six or less, or a null id, gives "".
                                mpgResponseDto.RefNbr = (webPaymentDtos[wpCt].WorkstationId?.Length > 6 ? Convert.ToString(webPaymentDtos[wpCt].WorkstationId?.Substring(0, 6)) : "");
                                mpgResponseDto.ConfirmationNbr = webPaymentDtos[wpCt].Auth;
                                mpgResponseDto.Result2 = "SUCCESS";//7225 - Set value to Result2 to apply correct transaction status

                                // Same choice of transaction type as the CI branch, stored in
                                // Trans_Type_usd.
                                if (webPaymentDtos[wpCt].TransactionId != null && webPaymentDtos[wpCt].TransactionId != "")
                                    drMagTekPayType["Trans_Type_usd"] = Constants.IrpSettings.PayReceiptTransType;
                                else
                                    drMagTekPayType["Trans_Type_usd"] = "POS PAD";

                                if (mpgResponseDto != null)
                                {
                                    drMagTekPayType["Trans_Ref_Nbr_usd"] = mpgResponseDto.TransactionId;
                                    drMagTekPayType["Card_Holder_usd"] = mpgResponseDto.CardHoldername;
                                    drMagTekPayType["Card_Type_usd"] = mpgResponseDto.CardType;
                                    drMagTekPayType["Card_Nbr_usd"] = mpgResponseDto.CardNbr;
                                    drMagTekPayType["Bank_Ref_Nbr_usd"] = mpgResponseDto.RefNbr;
                                    drMagTekPayType["Auth_Nbr_usd"] = mpgResponseDto.ConfirmationNbr;
                                    if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "SUCCESS"))
                                    {
                                        drMagTekPayType["Trans_Status_usd"] = mpgResponseDto.Result2 + " / RÉUSSI";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "DECLINE"))
                                    {
                                        drMagTekPayType["Trans_Status_usd"] = mpgResponseDto.Result2 + " / Refusée";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "APPROVED"))
                                    {
                                        drMagTekPayType["Trans_Status_usd"] = mpgResponseDto.Result2 + " / APPROUVÉ";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "NOT COMPLETED"))
                                    {
                                        drMagTekPayType["Trans_Status_usd"] = mpgResponseDto.Result2 + " / NON COMPLETÉE";
                                    }
                                    else if (mpgResponseDto.Result2 != null && StringUtil.equalsIgnoreCase(mpgResponseDto.Result2.Trim(), "CANCELLED"))
                                    {
                                        drMagTekPayType["Trans_Status_usd"] = mpgResponseDto.Result2 + " / ANNULÉE";
                                    }
                                    else
                                    {
                                        drMagTekPayType["Trans_Status_usd"] = mpgResponseDto.Result2;
                                    }
                                }

                            }
                        }
                    }

                    string address1 = "", address2 = "", zip = "", jurisdiction = "";
                    if (locationDto != null)
                    {
                        address1 = locationDto.Address;
                        // City and jurisdiction are joined with " , " when the trimmed
                        // jurisdiction is not blank. For example, "Ottawa" and "ON" give "Ottawa ,
                        // ON", and a blank Jur gives just the city.
                        address2 = locationDto.City + (StringUtil.isNotBlank(locationDto.Jur.Trim()) ? " , " + locationDto.Jur : "");
                        zip = locationDto.PostCd;
                    }

                    if (supplementDto != null)
                    {
                        // A fleet number of zero leaves fleet and supplement blank. Otherwise the
                        // fleet is zero-padded to three digits, e.g. 7 becomes "007", while 1234
                        // stays "1234".
                        if (supplementDto.FltNbr == 0)
                        {
                            drMagTekPayType["Fleet"] = "";
                            drMagTekPayType["SupplementNo"] = "";
                        }
                        else
                        {
                            drMagTekPayType["Fleet"] = supplementDto.FltNbr.ToString("000");
                            drMagTekPayType["SupplementNo"] = supplementDto.SuppNbr;
                        }
                    }
                    else if (oOSupplementDto != null)
                    {
                        // For O/O, permit and application numbers are shown instead of fleet
                        // details.
                        drMagTekPayType["Permit_Nbr"] = oOSupplementDto.PermitNbr;
                        drMagTekPayType["Application_Nbr"] = oOSupplementDto.ApplicationNbr;
                    }

                    drMagTekPayType["AccountNo"] = accountNo;
                    drMagTekPayType["Address1"] = address1;
                    drMagTekPayType["Address2"] = address2;
                    drMagTekPayType["Zip"] = zip;
                    drMagTekPayType["Jurisdiction"] = jurisdiction;
                    drMagTekPayType["CartID"] = CartID;
                    drMagTekPayType["Hst"] = Constants.UtilSettings.ONHstNumber;

                    if (finPayDto != null)
                    {
                        drMagTekPayType["OfficeNo"] = finPayDto.OfficeId;
                        // The same payment timestamp is split into a yyyy/MM/dd date column and a
                        // 24-hour HH:mm:ss time column.
                        drMagTekPayType["PaymentDateTime"] = finPayDto.FinPayDt.ToString("yyyy/MM/dd");
                        drMagTekPayType["PaymentTime"] = finPayDto.FinPayDt.ToString("HH:mm:ss");
                    }
                    ////To DataTable "PaymentTypes"

                    DataTable PaymentTypesTbl = dsReport.Tables["PaymentTypes"];
                    if (dsPayment != null)
                    {
                        // Starts empty so the Count check below works when there is no O/O
                        // supplement.
                        List<MvCustCrEscrowDto> custCrEscrowDtos = new List<MvCustCrEscrowDto>();
                        if (oOSupplementDto != null)
                        {
                            custCrEscrowDtos = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(oOSupplementDto.FinancialTrans);
                        }
                        // An O/O CPT supplement with stored credit produces one row from the first
                        // escrow only, showing its change in credit in CAD and zero in USD. For
                        // example, current 150.00 and previous 100.00 give 50.00, and the normal
                        // payment rows are not listed.
                        if (oOSupplementDto != null && oOSupplementDto.SuppTypeInd == "CPT" && custCrEscrowDtos.Count > 0)
                        {
                            DataRow drKeyValue = PaymentTypesTbl.NewRow();

                            drKeyValue["PAY_TYPE_DESC"] = "OO Stored Credit - " + custCrEscrowDtos.FirstOrDefault().EscrowNbr.ToString();
                            drKeyValue["USD"] = "0.00";
                            drKeyValue["CAD"] = custCrEscrowDtos.FirstOrDefault().CrAmtCur - custCrEscrowDtos.FirstOrDefault().CrAmtPrev;

                            PaymentTypesTbl.Rows.Add(drKeyValue);
                        }
                        else
                        {
                            // With no payment rows, one zero row is still added so the receipt
                            // shows a payment line.
                            if (dsPayment.Tables[0].Rows.Count == 0)
                            {
                                DataRow drKeyValue = PaymentTypesTbl.NewRow();

                                drKeyValue["USD"] = "0.00";
                                drKeyValue["CAD"] = "0.00";

                                PaymentTypesTbl.Rows.Add(drKeyValue);
                            }
                            else
                            {
                                foreach (DataRow dr in dsPayment.Tables[0].Rows)
                                {
                                    DataRow drKeyValue = PaymentTypesTbl.NewRow();

                                    // Joins the English and French descriptions, e.g. "Cash" and
                                    // "Comptant" give "Cash / Comptant".
                                    string payTypeDesc = dr["PAY_TYPE_DESC"].ToString().Trim() + " / " + dr["PAY_TYPE_DESC_F"].ToString().Trim();

                                    drKeyValue["PAY_TYPE_DESC"] = payTypeDesc;
                                    drKeyValue["CAD"] = StringUtil.ConvertToDecimal(dr["CAD"]?.ToString());
                                    drKeyValue["USD"] = StringUtil.ConvertToDecimal(dr["USD"]?.ToString());
                                    PaymentTypesTbl.Rows.Add(drKeyValue);
                                }
                            }
                        }
                    }

                    // HST is summed over the 13H fees of every invoice in the cart, not only
                    // invoiceNo. For example, two invoices with fees of 1.30 and 2.60 give 3.90.
                    List<MvInvPayDto> invPays = _MvInvPayDao.getInvPayDtosGivenCartId(CartID, true);
                    string ProdableNames = string.Empty;
                    decimal HST13Amt = 0.00M;
                    foreach (MvInvPayDto invPayDto in invPays)
                    {
                        List<MvSrvcTransFeeDto> srvcTransFeeDtos = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(invPayDto.InvId);
                        foreach (MvSrvcTransFeeDto srvcTransFeeDto in srvcTransFeeDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(srvcTransFeeDto.SrvcTransFeeNm, "13H"))
                            {
                                HST13Amt += srvcTransFeeDto.SrvcFeeAmt; //NFR#8100 - 13% Tax Issue
                            }
                        }
                    }
                    // For IRP with a fleet number above zero, the product text starts with the
                    // supplement line and adds one line per TLL, DFC or NSF fee on this invoice. A
                    // repeated fee code repeats its line, and other codes add nothing.
                    if (StringUtil.equalsIgnoreCase(ProgramArea, "IRP") && supplementDto != null && supplementDto.FltNbr > 0)
                    {
                        ProdableNames = "IRP Supplement / Demande supplémentaire IRP";
                        List<MvSrvcTransFeeDto> srvcTransFeeDtos = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(Convert.ToInt32(invoiceNo));
                        foreach (MvSrvcTransFeeDto srvcTransFeeDto in srvcTransFeeDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(srvcTransFeeDto.SrvcTransFeeNm, "TLL"))
                            {
                                ProdableNames += "\nOutstanding Highway Tolls / Péages de l'autoroute impayés";
                            }
                            else if (StringUtil.equalsIgnoreCase(srvcTransFeeDto.SrvcTransFeeNm, "DFC"))
                            {
                                ProdableNames += "\nDefaulted Fines (DFCC) / Paiements DFCC";
                            }
                            else if (StringUtil.equalsIgnoreCase(srvcTransFeeDto.SrvcTransFeeNm, "NSF"))
                            {
                                ProdableNames += "\nNSF Cheque / Chèque sans provision";
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(ProgramArea, "O/O") && oOSupplementDto != null)
                    {
                        ProdableNames = "O/O Transaction / Transaction PDE";
                    }
                    else if (StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn().Trim(), "PRE-PAID")
                    && StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea.Trim(), "O/O"))
                    {
                        ProdableNames = "O/O Pre-paid Deposit / Dépôt anticipé PDE";
                    }
                    else if (StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn().Trim(), "PRE-PAID")
                        && StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea.Trim(), "IRP"))
                    {
                        ProdableNames = "IRP Pre-paid Deposit / Dépôt anticipé IRP";
                    }
                    drMagTekPayType["Prod_Service"] = ProdableNames;
                    drMagTekPayType["HST_13"] = HST13Amt;

                    // The receipt row is added only now, once all its columns are set.
                    PaymentReciptTbl.Rows.Add(drMagTekPayType);
                    // Printing is required only when the electronic delivery type is "P". This
                    // field also drives the message block after the receipt branch.
                    IsPrintRequired = (ElectronicDeliveryType == "P" ? true : false);

                    if (StringUtil.equalsIgnoreCase(ProgramArea, "O/O") && oOSupplementDto != null)
                    {

                        // Permit fees are listed for every O/O supplement of the financial
                        // transaction, not only the one found by invoice number.
                        DataTable PermitWiseFeestbl = dsReport.Tables["PermitWiseFees"];
                        List<ODSupplementDto> oOSupplementDtoList = _ooQueryService.getSupplementDtosByFinancialTrans(finTranId);

                        if (oOSupplementDtoList != null && oOSupplementDtoList.Count > 0)
                        {
                            // Sorted by application number, then permit number, then permit code,
                            // so fee lines come out grouped per application.
                            oOSupplementDtoList = oOSupplementDtoList.OrderBy(dto => dto.ApplicationNbr).
                                                                     ThenBy(dto => dto.PermitNbr)
                                                                    .ThenBy(dto => dto.PermitCode)
                                                                    .ToList();
                        }

                        List<CodeTableDto> codeTableDtos = _CodeTableQueryService.getAllFromCodeTable("PMTTRNS").ToList();

                        foreach (ODSupplementDto supDto in oOSupplementDtoList)
                        {
                            // Each supplement type must exist in the PMTTRNS code table. Otherwise
                            // Find returns null, reading TableE throws, and the whole call fails
                            // through the catch.
                            string sequenceName = codeTableDtos.Find(a => a.TableCode == supDto.SuppTypeInd).TableE;
                            DataRow drPermitWiseFeeType = PermitWiseFeestbl.NewRow();
                            drPermitWiseFeeType["TransactionType"] = sequenceName;
                            drPermitWiseFeeType["ApplicationNo"] = supDto.ApplicationNbr;
                            drPermitWiseFeeType["PermitNbr"] = supDto.PermitNbr;
                            // CPT supplements show the admin fee; all other types show the
                            // individual fee.
                            drPermitWiseFeeType[Constants.OO.PermitCRFields.PermitFee] = supDto.SuppTypeInd == "CPT" ? Convert.ToDecimal(supDto.AdminFeeAmount) : supDto.IndividualFee;
                            PermitWiseFeestbl.Rows.Add(drPermitWiseFeeType);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(ProgramArea, "O/O") && oOSupplementDto == null)
                    {
                        // An O/O invoice without a supplement still gets one empty permit-fee row,
                        // so that table is not empty.
                        DataTable PermitWiseFeestbl = dsReport.Tables["PermitWiseFees"];
                        DataRow drPermitWiseFeeType = PermitWiseFeestbl.NewRow();
                        PermitWiseFeestbl.Rows.Add(drPermitWiseFeeType);
                    }

                    // O/O invoices, including O/O pre-paid, use the O/O receipt report, and all
                    // others use the IRP/O/O receipt. Both export the dataset as PDF to reportPath
                    // and pass the print flag and PrinterName along.
                    if (StringUtil.equalsIgnoreCase(ProgramArea, "O/O") ||
                        (StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn().Trim(), "PRE-PAID")
                        && StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea.Trim(), "O/O")))
                    {
                        Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PaymentReceiptOOReport, dsReport, string.Empty, string.Empty
                           , reportPath, IsPrintRequired, ExportFormatType.PortableDocFormat, dsReport, PrinterName);
                    }
                    else
                    {
                        Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PaymentReceiptIRPOO, dsReport, string.Empty, string.Empty
                          , reportPath, IsPrintRequired, ExportFormatType.PortableDocFormat, dsReport, PrinterName);
                    }
                }
                //------------------------------------
                //Print Payment Receipt for PMO download
                //------------------------------------
                if (IsPrintRequired)
                {
                    // With a printer name, the success or common-exception message is set on the
                    // shared message field; without one, an IRPPAY67 error is recorded.
                    if (StringUtil.IsNotNull(PrinterName))
                    {
                        if (bCommonException)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblPaymentReceiprt);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblPaymentReceiprt);
                        }
                    }
                    else
                    {
                        ae.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.generatePaymentDetail():" + ex);
                // The original exception is kept as the inner exception, and the debug line below
                // is reached only on success.
                throw new Exception("Exception in EntGenerateReport.generatePaymentDetail():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.generatePaymentDetail()");
            return reportPath;
        }
        /// <summary>
        /// Reorders mileage records into four groups and keeps input order inside each: base
        /// jurisdiction first, then other Canadian, then US-listed, then any other. For example,
        /// [US1, CA1, BASE, X] gives [BASE, CA1, US1, X].
        /// </summary>
        private MileageDto[] sortMileageDto(MileageDto[] mileageDtos)
        {
            List<MileageDto> CANmilelst = new List<MileageDto>();
            List<MileageDto> normalmilelst = new List<MileageDto>();
            List<MileageDto> USmilelst = new List<MileageDto>();

            // Both jurisdiction lists are loaded once per call, by country code C and U.
            List<string> CanadianCountryDetails = _cdJurQueryService.getJurisByCountryCode("C");
            List<string> UnitedStatesCountryDetails = _cdJurQueryService.getJurisByCountryCode("U");

            foreach (MileageDto milDto in mileageDtos)
            {
                // The US check comes first, so a jurisdiction found in both lists joins the US
                // group. CANmilelst collects the records whose jurisdiction is in the US list.
                if (UnitedStatesCountryDetails.Contains(milDto.getJur()))
                {
                    CANmilelst.Add(milDto);
                }
                else if (CanadianCountryDetails.Contains(milDto.getJur()))
                {
                    // The base jurisdiction moves to the front only if it is in the Canadian list.
                    // Each occurrence is inserted at index 0, so with duplicates the last one read
                    // ends up first.
                    if (Constants.UtilSettings.BaseJuris == milDto.getJur())
                    {
                        normalmilelst.Insert(0, milDto);
                    }
                    else
                    {
                        normalmilelst.Add(milDto);
                    }
                }
                else
                {
                    // USmilelst collects jurisdictions found in neither list and is appended last.
                    USmilelst.Add(milDto);
                }
            }
            // The order of these appends fixes the group order: US-listed records follow the
            // Canadian ones, and unmatched records come after them.
            normalmilelst.AddRange(CANmilelst);
            normalmilelst.AddRange(USmilelst);

            return normalmilelst.ToArray();
        }
    }
}

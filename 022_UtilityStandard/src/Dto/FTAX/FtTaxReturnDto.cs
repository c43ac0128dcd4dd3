/*
 * Holds the header values of a return (Can, LocNo, year, quarter, fuel type, amendment number,
 * status flags, dates and previous-balance amounts) and converts them to and from one string.
 * getString encrypts 46 values one by one with DtoEncryptDecrypt and ends each with "##", mostly
 * in alphabetical order of property name with AuditF last. setObject decrypts a string of that
 * shape and assigns the pieces back in the identical order. Neither method touches ftTaxReturnVO,
 * so its values do not travel in the string. Reordering or adding a property needs matching edits
 * in both methods and in the element count.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    /// <summary>
    /// Unlike the detail and fees DTOs in this document there is no copy constructor, so a copy has
    /// to be made property by property.
    /// </summary>
    public class FtTaxReturnDto
    {
        private int can;
        private short locNo;
        private int returnYear;
        private int returnQtr;
        private string fuelType;
        private int amendNbr;
        /// <summary>
        /// returnType is the only member marked [DataMember]; every field, this one included,
        /// reaches string form through getString.
        /// </summary>
        [DataMember]
        private string returnType;
        private int sessionNbr;
        private int financialTrans;
        private string returnStatus;
        private string estimatedF;
        private string noOperationF;
        private string inputType;
        private int taxableUnit;
        private int totalTaxableUnit;
        private DateTime dueDt;
        private DateTime filedDt;
        private DateTime processedDt;
        private DateTime lastCalcDt;
        private DateTime lastPaidDt;
        private int invoiceNo;
        private DateTime invoicedDt;
        private decimal prvTaxBal;
        private decimal prvRemainBalAmt;
        private decimal prvTotalDue;
        private short prvNbrMonthsLate;
        private decimal prvPenIntlM;
        private decimal prvPaidM;
        private short nbrMonthsLate;
        private DateTime createTs;
        private string createUserId;
        private int oriInvoiceNo;
        private DateTime oriInvoiceDt;
        private string reverseIntF;
        private string reversePanaltyF;
        private decimal clientRefundM;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string penaltyAdjFlag;
        private decimal mPenalty;
        private string elecDeliveryType;
        private string elecDeliveryDetail;
        private string workstationId;
        private string officeId;
        private string auditF;

        public int Can { get => can; set => can = value; }
        public short LocNo { get => locNo; set => locNo = value; }
        public int ReturnYear { get => returnYear; set => returnYear = value; }
        public int ReturnQtr { get => returnQtr; set => returnQtr = value; }
        public string FuelType { get => fuelType; set => fuelType = value; }
        /// <summary>
        /// AmendNbr is an int, but setObject parses it with Convert.ToInt16, so only values from
        /// -32768 to 32767 come back from a round trip; the same range holds for ReturnYear and
        /// ReturnQtr.
        /// </summary>
        public int AmendNbr { get => amendNbr; set => amendNbr = value; }
        public string ReturnType { get => returnType; set => returnType = value; }
        public int SessionNbr { get => sessionNbr; set => sessionNbr = value; }
        public int FinancialTrans { get => financialTrans; set => financialTrans = value; }
        public string ReturnStatus { get => returnStatus; set => returnStatus = value; }
        public string EstimatedF { get => estimatedF; set => estimatedF = value; }
        public string NoOperationF { get => noOperationF; set => noOperationF = value; }
        public string InputType { get => inputType; set => inputType = value; }
        public int TaxableUnit { get => taxableUnit; set => taxableUnit = value; }
        public int TotalTaxableUnit { get => totalTaxableUnit; set => totalTaxableUnit = value; }
        public DateTime DueDt { get => dueDt; set => dueDt = value; }
        public DateTime FiledDt { get => filedDt; set => filedDt = value; }
        public DateTime ProcessedDt { get => processedDt; set => processedDt = value; }
        public DateTime LastCalcDt { get => lastCalcDt; set => lastCalcDt = value; }
        public DateTime LastPaidDt { get => lastPaidDt; set => lastPaidDt = value; }
        public int InvoiceNo { get => invoiceNo; set => invoiceNo = value; }
        public DateTime InvoicedDt { get => invoicedDt; set => invoicedDt = value; }
        public decimal PrvTaxBal { get => prvTaxBal; set => prvTaxBal = value; }
        public decimal PrvRemainBalAmt { get => prvRemainBalAmt; set => prvRemainBalAmt = value; }
        public decimal PrvTotalDue { get => prvTotalDue; set => prvTotalDue = value; }
        public short PrvNbrMonthsLate { get => prvNbrMonthsLate; set => prvNbrMonthsLate = value; }
        public decimal PrvPenIntlM { get => prvPenIntlM; set => prvPenIntlM = value; }
        public decimal PrvPaidM { get => prvPaidM; set => prvPaidM = value; }
        public short NbrMonthsLate { get => nbrMonthsLate; set => nbrMonthsLate = value; }
        public DateTime CreateTs { get => createTs; set => createTs = value; }
        public string CreateUserId { get => createUserId; set => createUserId = value; }
        public int OriInvoiceNo { get => oriInvoiceNo; set => oriInvoiceNo = value; }
        public DateTime OriInvoiceDt { get => oriInvoiceDt; set => oriInvoiceDt = value; }
        public string ReverseIntF { get => reverseIntF; set => reverseIntF = value; }
        public string ReversePanaltyF { get => reversePanaltyF; set => reversePanaltyF = value; }
        public decimal ClientRefundM { get => clientRefundM; set => clientRefundM = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        public string PenaltyAdjFlag { get => penaltyAdjFlag; set => penaltyAdjFlag = value; }
        public decimal MPenalty { get => mPenalty; set => mPenalty = value; }

        /// <summary>
        /// RefundF, CancellationF and CancellationDate are auto-properties with no named backing
        /// field, yet getString and setObject write and read them like the rest.
        /// </summary>
        public string RefundF { get; set; }
        public string CancellationF { get; set; }

        public DateTime CancellationDate { get; set; }
        public string ElecDeliveryType { get => elecDeliveryType; set => elecDeliveryType = value; }
        public string ElecDeliveryDetail { get => elecDeliveryDetail; set => elecDeliveryDetail = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string AuditF { get => auditF; set => auditF = value; }
        /// <summary>
        /// Not part of the getString/setObject string, so setObject leaves whatever object is
        /// already here in place (null on a freshly built DTO).
        /// </summary>
        public FtTaxReturnVO ftTaxReturnVO { get; set; }
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Pieces follow alphabetical property order rather than declaration order; with
                // AmendNbr = 3 and Can = 1001 the string starts with the encryption of "3", "##",
                // the encryption of "1001", "##".
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(AmendNbr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                // DateTime.MinValue, the value of a DateTime never assigned, is written as an
                // empty string; any other date goes through the culture-dependent
                // DateTime.ToString().
                tempString += DtoEncryptDecrypt.stringEncryption(CancellationDate == DateTime.MinValue ? "" : CancellationDate.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(CancellationF == null ? "" : CancellationF.Trim()) + "##";
                // Decimal amounts are written with Convert.ToString and read with
                // Convert.ToDecimal, both under the current culture; 12.50m keeps its scale and
                // becomes "12.50" where the separator is a period, so writer and reader must use
                // the same decimal separator.
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ClientRefundM)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(CreateUserId == null ? "" : CreateUserId.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(DueDt == DateTime.MinValue ? "" : DueDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ElecDeliveryDetail == null ? "" : ElecDeliveryDetail.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ElecDeliveryType == null ? "" : ElecDeliveryType.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(EstimatedF == null ? "" : EstimatedF.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(FiledDt == DateTime.MinValue ? "" : FiledDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(FinancialTrans)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(FuelType == null ? "" : FuelType.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(InputType == null ? "" : InputType.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(InvoiceNo)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(InvoicedDt == DateTime.MinValue ? "" : InvoicedDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastCalcDt == DateTime.MinValue ? "" : LastCalcDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastPaidDt == DateTime.MinValue ? "" : LastPaidDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                // Uses the backing field directly; because the property is a plain pass-through
                // this gives the same text as reading LastUpdUserId, and it is the 21st piece.
                tempString += DtoEncryptDecrypt.stringEncryption(lastUpdUserId == null ? "" : lastUpdUserId.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(LocNo)) + "##";
                // NbrMonthsLate is a short, so its text always fits the (short) cast applied when
                // setObject reads it back.
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(NbrMonthsLate)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(NoOperationF == null ? "" : NoOperationF.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(OriInvoiceDt == DateTime.MinValue ? "" : OriInvoiceDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(OriInvoiceNo)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ProcessedDt == DateTime.MinValue ? "" : ProcessedDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvNbrMonthsLate)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvPaidM)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvPenIntlM)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvRemainBalAmt)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvTaxBal)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvTotalDue)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(RefundF == null ? "" : RefundF.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnQtr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ReturnStatus == null ? "" : ReturnStatus.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ReturnType == null ? "" : ReturnType.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnYear)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ReverseIntF == null ? "" : ReverseIntF.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(ReversePanaltyF == null ? "" : ReversePanaltyF.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(SessionNbr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(TaxableUnit)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(TotalTaxableUnit)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                // AuditF comes after WorkstationId and breaks the alphabetical run; it is the 46th
                // and last piece, and any field appended after it must also be read after AuditF
                // in setObject.
                tempString += DtoEncryptDecrypt.stringEncryption(AuditF == null ? "" : AuditF.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            return tempString;
        }

        public void setObject(string tempString)
        {
            // One more than the 46 pieces getString writes; index 46 is never read below.
            int NoOfElements = 47;
            string[] arrayOfString = new string[NoOfElements];     //Storing individual string values
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The input must be a string produced by this class's getString; a string from
                // another DTO would put pieces into the wrong properties or fail at the first
                // numeric parse.
                arrayOfString = DtoEncryptDecrypt.stringDecryption(tempString, NoOfElements);

                // Convert.ToInt16 yields 0 for a null piece, throws FormatException for empty or
                // non-numeric text and OverflowException outside the short range, then widens to
                // the int property; a failure stops the method with the earlier properties already
                // overwritten.
                AmendNbr = Convert.ToInt16(arrayOfString[i++]);
                Can = Convert.ToInt32(arrayOfString[i++]);
                // How an empty piece (an unset date on the writing side) turns into a DateTime is
                // decided by StringUtil.ConvertToDateTime.
                CancellationDate = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                CancellationF = arrayOfString[i++];
                ClientRefundM = Convert.ToDecimal(arrayOfString[i++]);
                CreateTs = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                CreateUserId = arrayOfString[i++];
                DueDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                ElecDeliveryDetail = arrayOfString[i++];
                ElecDeliveryType = arrayOfString[i++];
                EstimatedF = arrayOfString[i++];
                FiledDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                FinancialTrans = Convert.ToInt32(arrayOfString[i++]);
                FuelType = arrayOfString[i++];
                InputType = arrayOfString[i++];
                InvoiceNo = Convert.ToInt32(arrayOfString[i++]);
                InvoicedDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                LastCalcDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                LastPaidDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                // Writes the backing field, like getString reads it; this is position 21 in both
                // methods.
                lastUpdUserId = arrayOfString[i++];
                LocNo = Convert.ToInt16(arrayOfString[i++]);
                // Parsed as an int and then cast to short; text written from the short property is
                // always in range, so the cast keeps the value unchanged.
                NbrMonthsLate = (short)Convert.ToInt32(arrayOfString[i++]);
                NoOperationF = arrayOfString[i++];
                OfficeId = arrayOfString[i++];
                OriInvoiceDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                OriInvoiceNo = Convert.ToInt32(arrayOfString[i++]);
                ProcessedDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                PrvNbrMonthsLate = (short)Convert.ToInt32(arrayOfString[i++]);
                PrvPaidM = Convert.ToDecimal(arrayOfString[i++]);
                PrvPenIntlM = Convert.ToDecimal(arrayOfString[i++]);
                PrvRemainBalAmt = Convert.ToDecimal(arrayOfString[i++]);
                PrvTaxBal = Convert.ToDecimal(arrayOfString[i++]);
                PrvTotalDue = Convert.ToDecimal(arrayOfString[i++]);
                RefundF = arrayOfString[i++];
                ReturnQtr = Convert.ToInt16(arrayOfString[i++]);
                ReturnStatus = arrayOfString[i++];
                ReturnType = arrayOfString[i++];
                // ReturnYear is an int but passes through Convert.ToInt16 here, so a four-digit
                // year parses while anything above 32767 throws OverflowException.
                ReturnYear = Convert.ToInt16(arrayOfString[i++]);
                ReverseIntF = arrayOfString[i++];
                ReversePanaltyF = arrayOfString[i++];
                SessionNbr = Convert.ToInt32(arrayOfString[i++]);
                TaxableUnit = Convert.ToInt32(arrayOfString[i++]);
                TotalTaxableUnit = Convert.ToInt32(arrayOfString[i++]);
                WorkstationId = arrayOfString[i++];
                // AuditF is read last, at index 45, matching its place at the end of getString.
                AuditF = arrayOfString[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
    /// <summary>
    /// Three values reachable through FtTaxReturnDto.ftTaxReturnVO; FtTaxReturnDto's string methods
    /// neither encrypt nor restore them.
    /// </summary>
    public class FtTaxReturnVO
    {
        public decimal AmtDue { get; set; }
        public string BankRPTCY_F { get; set; }
        public DateTime BankRPCT_EndDate { get; set; }
    }
}

/*
 * Holds one tax return record as get/set properties and converts it to and from a single delimited
 * string. getString reduces each of 61 values to text, passes it through
 * DtoEncryptDecrypt.stringEncryption and appends "##", always in the same fixed order. setObject
 * hands such a string to stringDecryption with a count of 61 and assigns the returned array back
 * by index. The position of a value in that order is the only link between the two methods, so
 * adding, removing or moving a value means changing both in step. Dates equal to DateTime.MinValue
 * travel as empty text, and null strings become empty text or, for four flags, "N".
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Plain data holder: every setter stores its value unchanged with no validation, and all
    /// conversion rules live in getString and setObject.
    /// </summary>
    public class IfTaxReturnDto
    {
        #region class members
        /// <summary>
        /// can through amendNbr take positions 0 to 5 of the string form, in declaration order.
        /// </summary>
        private int can;
        /// <summary>
        /// Int16, so setObject's Int16.Parse throws OverflowException for text outside -32768 to
        /// 32767, and FormatException for empty text.
        /// </summary>
        private Int16 fleetNo;
        private int returnYear;
        private int returnQtr;
        private string fuelType;
        private int amendNbr;
        /// <summary>
        /// The only field with a DataMember attribute; getString and setObject treat it like any
        /// other string, at position 6.
        /// </summary>
        [DataMember] private string returnType;
        private int sessionNbr;
        private int financialTrans;
        private string returnStatus;
        private string estimatedF;
        private string noOperationF;
        private string errorCd;
        /// <summary>
        /// Mile and gallon totals are whole numbers read back with int.Parse, which throws on empty
        /// text; only totalNonIftaGallons has an empty check.
        /// </summary>
        private int totalMiles;
        private int totalIftaMiles;
        private int totalNonIftaMiles;
        private int totalGallons;
        /// <summary>
        /// Written with Convert.ToString and read with decimal.Parse, both under the current
        /// culture, so a value written under one decimal separator reads back correctly only under
        /// a culture that uses the same separators.
        /// </summary>
        private decimal mpgFactor;
        /// <summary>
        /// An unset date is DateTime.MinValue, the default of a DateTime field; getString writes it
        /// as empty text and setObject turns empty text back into MinValue.
        /// </summary>
        private DateTime postMarkDt;
        private DateTime filedDt;
        private DateTime processedDt;
        private DateTime lastCalcDt;
        private DateTime lastPaidDt;
        private int invoiceNo;
        private DateTime remittedDt;
        private DateTime invoicedDt;
        /// <summary>
        /// The prv amounts are written at positions 27 to 32 with nbrMonthsLate at 33, each read
        /// back with a strict decimal.Parse or Int16.Parse.
        /// </summary>
        private decimal prvTaxBal;
        private decimal prvRemainBalAmt;
        private decimal prvTotalDue;
        /// <summary>
        /// Declared among the prior-balance fields but written at position 48, after ReturnSign,
        /// not next to its neighbours here.
        /// </summary>
        private int totalNonIftaGallons;
        private Int16 prvNbrMonthsLate;
        private decimal prvPenIntlM;
        private decimal prvPaidM;
        /// <summary>
        /// Int16 like fleetNo, so the same -32768 to 32767 limit applies when setObject parses it.
        /// </summary>
        private Int16 nbrMonthsLate;
        private DateTime createTs;
        private string createUserId;
        /// <summary>
        /// oriInvoiceNo is an int at position 36, and oriInvoiceDt follows at 37 with the
        /// MinValue-to-empty rule.
        /// </summary>
        private int oriInvoiceNo;
        private DateTime oriInvoiceDt;
        /// <summary>
        /// transmitReturnF, reverseIntF and reversePanaltyF sit at positions 38 to 40; only
        /// reverseIntF gets special null and empty handling.
        /// </summary>
        private string transmitReturnF;
        private string reverseIntF;
        private string reversePanaltyF;
        private decimal clientRemittedM;
        private decimal clientRefundM;
        /// <summary>
        /// Position 43; parsed with int.Parse.
        /// </summary>
        private int autditUid;
        private string comment;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        /// <summary>
        /// leeWayM, penaltyAdjFlag and mPenalty are not part of the string form, so setObject
        /// leaves whatever values this object already holds.
        /// </summary>
        private decimal leeWayM;
        private string penaltyAdjFlag;
        private decimal mPenalty;
        /// <summary>
        /// Exposed as the ReturnSign property; a null value is written as "N", at position 47.
        /// </summary>
        private string returnSignF;

        /// <summary>
        /// The three percentage and override decimals take positions 52 to 54 and use the same
        /// culture-dependent decimal conversion as mpgFactor.
        /// </summary>
        private decimal milePercentage;
        private decimal fuelPercentage;
        private decimal overridedMpg;
        /// <summary>
        /// getString and setObject use paymentDT and payOption directly instead of their
        /// properties, which behaves the same because those properties only pass values through.
        /// </summary>
        private DateTime paymentDT;
        private string payOption;
        /// <summary>
        /// The two delivery strings are the last values in the string form, at positions 59 and 60.
        /// </summary>
        private string elecDeliveryType;
        private string elecDeliveryDetail;

        /// <summary>
        /// workstationId and officeId are written at positions 57 and 58, trimmed, with null as
        /// empty text.
        /// </summary>
        private string workstationId;
        private string officeId;
        #endregion
        #region Properties		
        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        public Int16 FleetNo
        {
            get { return fleetNo; }
            set { fleetNo = value; }
        }
        public int ReturnYear
        {
            get { return returnYear; }
            set { returnYear = value; }
        }
        public int ReturnQtr
        {
            get { return returnQtr; }
            set { returnQtr = value; }
        }
        public string FuelType
        {
            get { return fuelType; }
            set { fuelType = value; }
        }
        public int AmendNbr
        {
            get { return amendNbr; }
            set { amendNbr = value; }
        }
        public string ReturnType
        {
            get { return returnType; }
            set { returnType = value; } 
        }
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }
        public int FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }
        public string ReturnStatus
        {
            get { return returnStatus; }
            set { returnStatus = value; }
        }
        public string EstimatedF
        {
            get { return estimatedF; }
            set { estimatedF = value; }
        }
        public string NoOperationF
        {
            get { return noOperationF; }
            set { noOperationF = value; }
        }
        public string ErrorCd
        {
            get { return errorCd; }
            set { errorCd = value; }
        }
        public int TotalMiles
        {
            get { return totalMiles; }
            set { totalMiles = value; }
        }
        public int TotalIftaMiles
        {
            get { return totalIftaMiles; }
            set { totalIftaMiles = value; }
        }
        public int TotalNonIftaMiles
        {
            get { return totalNonIftaMiles; }
            set { totalNonIftaMiles = value; }
        }
        public int TotalGallons
        {
            get { return totalGallons; }
            set { totalGallons = value; }
        }
        public decimal MpgFactor
        {
            get { return mpgFactor; }
            set { mpgFactor = value; }
        }
        public DateTime PostMarkDt
        {
            get { return postMarkDt; }
            set { postMarkDt = value; }
        }
        public DateTime FiledDt
        {
            get { return filedDt; }
            set { filedDt = value; }
        }
        public DateTime ProcessedDt
        {
            get { return processedDt; }
            set { processedDt = value; }
        }
        public DateTime LastCalcDt
        {
            get { return lastCalcDt; }
            set { lastCalcDt = value; }
        }
        public DateTime LastPaidDt
        {
            get { return lastPaidDt; }
            set { lastPaidDt = value; }
        }
        public int InvoiceNo
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }
        public DateTime RemittedDt
        {
            get { return remittedDt; }
            set { remittedDt = value; }
        }
        public DateTime InvoicedDt
        {
            get { return invoicedDt; }
            set { invoicedDt = value; }
        }
        public decimal PrvTaxBal
        {
            get { return prvTaxBal; }
            set { prvTaxBal = value; }
        }
        public decimal PrvRemainBalAmt
        {
            get { return prvRemainBalAmt; }
            set { prvRemainBalAmt = value; }
        }
        public decimal PrvTotalDue
        {
            get { return prvTotalDue; }
            set { prvTotalDue = value; }
        }
        public int TotalNonIftaGallons
        {
            get { return totalNonIftaGallons; }
            set { totalNonIftaGallons = value; }
        }
        public Int16 PrvNbrMonthsLate
        {
            get { return prvNbrMonthsLate; }
            set { prvNbrMonthsLate = value; }
        }
        public decimal PrvPenIntlM
        {
            get { return prvPenIntlM; }
            set { prvPenIntlM = value; }
        }
        public decimal PrvPaidM
        {
            get { return prvPaidM; }
            set { prvPaidM = value; }
        }
        public Int16 NbrMonthsLate
        {
            get { return nbrMonthsLate; }
            set { nbrMonthsLate = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        public int OriInvoiceNo
        {
            get { return oriInvoiceNo; }
            set { oriInvoiceNo = value; }
        }
        public DateTime OriInvoiceDt
        {
            get { return oriInvoiceDt; }
            set { oriInvoiceDt = value; }
        }
        public string TransmitReturnF
        {
            get { return transmitReturnF; }
            set { transmitReturnF = value; }
        }
        public string ReverseIntF
        {
            get { return reverseIntF; }
            set { reverseIntF = value; }
        }
        public string ReversePanaltyF
        {
            get { return reversePanaltyF; }
            set { reversePanaltyF = value; }
        }
        public decimal ClientRemittedM
        {
            get { return clientRemittedM; }
            set { clientRemittedM = value; }
        }
        public decimal ClientRefundM
        {
            get { return clientRefundM; }
            set { clientRefundM = value; }
        }
        public int AutditUid
        {
            get { return autditUid; }
            set { autditUid = value; }
        }
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public decimal LeeWayM
        {
            get { return leeWayM; }
            set { leeWayM = value; }
        }
        public string PenaltyAdjFlag
        {
            get { return penaltyAdjFlag; }
            set { penaltyAdjFlag = value; }
        }
        public decimal MPenalty
        {
            get { return mPenalty; }
            set { mPenalty = value; }
        }

        public string ReturnSign
        {
            get
            {
                return returnSignF;
            }

            set
            {
                returnSignF = value;
            }
        }

        /// <summary>
        /// RefundF, CanIFTALicenseF and CancellationDate are auto-properties with no field in the
        /// members region; a null RefundF or CanIFTALicenseF is written as "N".
        /// </summary>
        public string RefundF { get; set; }

        public string CanIFTALicenseF { get; set; }

        /// <summary>
        /// Follows the MinValue-to-empty rule at position 50.
        /// </summary>
        public DateTime CancellationDate { get; set; }

        public decimal MilePercentage
        {
            get
            {
                return milePercentage;
            }

            set
            {
                milePercentage = value;
            }
        }

        public decimal FuelPercentage
        {
            get
            {
                return fuelPercentage;
            }

            set
            {
                fuelPercentage = value;
            }
        }

        public decimal OverridedMpg
        {
            get
            {
                return overridedMpg;
            }

            set
            {
                overridedMpg = value;
            }
        }

        public DateTime PaymentDT
        {
            get
            {
                return paymentDT;
            }

            set
            {
                paymentDT = value;
            }
        }

        public string PayOption
        {
            get
            {
                return payOption;
            }

            set
            {
                payOption = value;
            }
        }

        public string ElecDeliveryType
        {
            get
            {
                return elecDeliveryType;
            }

            set
            {
                elecDeliveryType = value;
            }
        }

        public string ElecDeliveryDetail
        {
            get
            {
                return elecDeliveryDetail;
            }

            set
            {
                elecDeliveryDetail = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return workstationId;
            }

            set
            {
                workstationId = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        /// <summary>
        /// Neither getString nor setObject touches this reference, so it does not survive a round
        /// trip through the string form.
        /// </summary>
        public IfTaxReturnVO ifTaxReturnVO { get; set; }
        #endregion

        /// <summary>
        /// Builds the result by concatenation: for each value, the output of stringEncryption
        /// followed by "##", so a successful call yields 61 segments each ending in "##". Numbers
        /// go through Convert.ToString, dates through ToString() or empty text for MinValue, and
        /// strings are trimmed with null becoming empty text or "N". For example, Can 1234
        /// contributes stringEncryption("1234") + "##". A single DtoEncryptDecrypt instance serves
        /// every value.
        /// </summary>
        public string getString()
        {
            string temp_str = "";
            DtoEncryptDecrypt dcrypt = new DtoEncryptDecrypt();
            try
            {
                // Position 0; each later line appends to the end, so the line order in this block
                // is exactly the index order setObject reads.
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.FleetNo)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.ReturnYear)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.ReturnQtr)) + "##";
                // Strings are trimmed before encoding, so a value such as " D " can only come back
                // from setObject as "D".
                temp_str = temp_str + dcrypt.stringEncryption(this.FuelType == null ? "" : this.FuelType.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.AmendNbr)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ReturnType == null ? "" : this.ReturnType.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.SessionNbr)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.FinancialTrans)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ReturnStatus == null ? "" : this.ReturnStatus.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.EstimatedF == null ? "" : this.EstimatedF.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.NoOperationF == null ? "" : this.NoOperationF.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ErrorCd == null ? "" : this.ErrorCd.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.TotalMiles)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.TotalIftaMiles)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.TotalNonIftaMiles)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.TotalGallons)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.MpgFactor)) + "##";
                // DateTime.ToString() uses the current culture and setObject uses DateTime.Parse,
                // also culture-dependent, so the writing and reading sides need matching culture
                // settings.
                temp_str = temp_str + dcrypt.stringEncryption(this.PostMarkDt == DateTime.MinValue ? "" : this.PostMarkDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.FiledDt == DateTime.MinValue ? "" : this.FiledDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ProcessedDt == DateTime.MinValue ? "" : this.ProcessedDt.ToString()) + "##";
                // Position 21 carries PostMarkDt a second time, in the slot setObject reads right
                // after ProcessedDt; taking it out would shift every later position by one.
                temp_str = temp_str + dcrypt.stringEncryption(this.PostMarkDt == DateTime.MinValue ? "" : this.PostMarkDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.LastCalcDt == DateTime.MinValue ? "" : this.LastCalcDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.LastPaidDt == DateTime.MinValue ? "" : this.LastPaidDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.InvoiceNo)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.RemittedDt == DateTime.MinValue ? "" : this.RemittedDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.InvoicedDt == DateTime.MinValue ? "" : this.InvoicedDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.PrvTaxBal)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.PrvRemainBalAmt)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.PrvTotalDue)) + "##";
                // PrvNbrMonthsLate is an Int16, written as plain digits such as "3".
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.PrvNbrMonthsLate)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.PrvPenIntlM)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.PrvPaidM)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.NbrMonthsLate)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.CreateUserId == null ? "" : this.CreateUserId.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.OriInvoiceNo)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.OriInvoiceDt == DateTime.MinValue ? "" : this.OriInvoiceDt.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.TransmitReturnF == null ? "" : this.TransmitReturnF.Trim()) + "##";
                // A null ReverseIntF is written as "N", while setObject turns an empty value at
                // this position into a single space.
                temp_str = temp_str + dcrypt.stringEncryption(this.ReverseIntF == null ? "N" : this.ReverseIntF.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ReversePanaltyF == null ? "" : this.ReversePanaltyF.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.ClientRemittedM)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.ClientRefundM)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.AutditUid)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.Comment == null ? "" : this.Comment.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.LastUpdUserId == null ? "" : this.LastUpdUserId.Trim()) + "##";
                // Position 47; null becomes "N".
                temp_str = temp_str + dcrypt.stringEncryption(this.ReturnSign == null ? "N" : this.ReturnSign.Trim()) + "##";
                // Position 48, which setObject is the only numeric field to accept as empty.
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.TotalNonIftaGallons)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.CanIFTALicenseF == null ? "N" : this.CanIFTALicenseF.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.CancellationDate == DateTime.MinValue ? "" : this.CancellationDate.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.RefundF == null ? "N" : this.RefundF.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.MilePercentage)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.FuelPercentage)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.OverridedMpg)) + "##";
                // Convert.ToString on a string returns it as is, null included, so payOption is
                // neither trimmed nor defaulted like the other strings.
                temp_str = temp_str + dcrypt.stringEncryption(Convert.ToString(this.payOption)) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.paymentDT == DateTime.MinValue ? "" : this.paymentDT.ToString()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ElecDeliveryType == null ? "" : this.ElecDeliveryType.Trim()) + "##";
                temp_str = temp_str + dcrypt.stringEncryption(this.ElecDeliveryDetail == null ? "" : this.ElecDeliveryDetail.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return temp_str;
        }

        /// <summary>
        /// Fills this object from a string produced by getString: stringDecryption receives the
        /// whole string and the count 61, and the returned array is read by index 0 to 60, each
        /// entry parsed to its property's type. Parsing is strict: int.Parse, Int16.Parse and
        /// decimal.Parse throw FormatException on empty or non-numeric text and OverflowException
        /// when out of range. Assignments run in order, so a failure part way through leaves
        /// earlier properties already overwritten.
        /// </summary>
        public void setObject(string accString)
        {
            int totalCnt = 61;
            // Replaced by the array stringDecryption returns on the next line.
            String[] str_arr = new String[totalCnt];
            DtoEncryptDecrypt dcrypt = new DtoEncryptDecrypt();
            try
            {
                str_arr = dcrypt.stringDecryption(accString, totalCnt);
                // Indexes mirror getString line by line, e.g. 0 is Can, 4 FuelType, 47 ReturnSign.
                this.Can = int.Parse(str_arr[0]);
                this.FleetNo = Int16.Parse(str_arr[1]);
                this.ReturnYear = int.Parse(str_arr[2]);
                this.ReturnQtr = int.Parse(str_arr[3]);
                this.FuelType = str_arr[4];
                this.AmendNbr = int.Parse(str_arr[5]);
                this.ReturnType = str_arr[6];
                this.SessionNbr = int.Parse(str_arr[7]);
                this.FinancialTrans = int.Parse(str_arr[8]);
                this.ReturnStatus = str_arr[9];
                this.EstimatedF = str_arr[10];
                this.NoOperationF = str_arr[11];
                this.ErrorCd = str_arr[12];
                this.TotalMiles = int.Parse(str_arr[13]);
                this.TotalIftaMiles = int.Parse(str_arr[14]);
                this.TotalNonIftaMiles = int.Parse(str_arr[15]);
                this.TotalGallons = int.Parse(str_arr[16]);
                this.MpgFactor = decimal.Parse(str_arr[17]);
                // Empty text is the MinValue marker written by getString; any other text must
                // parse with DateTime.Parse under the current culture.
                this.PostMarkDt = str_arr[18] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[18]);
                this.FiledDt = str_arr[19] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[19]);
                this.ProcessedDt = str_arr[20] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[20]);
                // Index 21 is assigned to PostMarkDt again and overwrites the value read from 18;
                // getString writes the same date to both.
                this.PostMarkDt = str_arr[21] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[21]);
                this.LastCalcDt = str_arr[22] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[22]);
                this.LastPaidDt = str_arr[23] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[23]);
                this.InvoiceNo = int.Parse(str_arr[24]);
                this.RemittedDt = str_arr[25] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[25]);
                this.InvoicedDt = str_arr[26] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[26]);
                this.PrvTaxBal = decimal.Parse(str_arr[27]);
                this.PrvRemainBalAmt = decimal.Parse(str_arr[28]);
                this.PrvTotalDue = decimal.Parse(str_arr[29]);
                this.PrvNbrMonthsLate = Int16.Parse(str_arr[30]);
                this.PrvPenIntlM = decimal.Parse(str_arr[31]);
                this.PrvPaidM = decimal.Parse(str_arr[32]);
                this.NbrMonthsLate = Int16.Parse(str_arr[33]);
                this.CreateTs = str_arr[34] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[34]);
                this.CreateUserId = str_arr[35];
                this.OriInvoiceNo = int.Parse(str_arr[36]);
                this.OriInvoiceDt = str_arr[37] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[37]);                
                this.TransmitReturnF = str_arr[38];
                // An empty ReverseIntF becomes a single space here, not empty text or "N".
                this.ReverseIntF = str_arr[39] == "" ? " " : str_arr[39];
                this.ReversePanaltyF = str_arr[40];
                this.ClientRemittedM = decimal.Parse(str_arr[41]);
                this.ClientRefundM = decimal.Parse(str_arr[42]);
                this.AutditUid = int.Parse(str_arr[43]);
                this.Comment = str_arr[44];
                this.LastUpdTs = str_arr[45] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[45]);
                this.LastUpdUserId = str_arr[46];
                this.ReturnSign = str_arr[47];
                // The only numeric value with an empty check: empty text gives 0 instead of an
                // exception.
                this.TotalNonIftaGallons = str_arr[48] == "" ? 0 : int.Parse(str_arr[48]);
                this.CanIFTALicenseF = str_arr[49];
                this.CancellationDate = str_arr[50] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[50]);
                this.RefundF = str_arr[51];
                // Uses the same strict, culture-dependent decimal.Parse as the other amounts;
                // empty text throws.
                this.MilePercentage = decimal.Parse(str_arr[52]);
                this.FuelPercentage = decimal.Parse(str_arr[53]);
                this.OverridedMpg = decimal.Parse(str_arr[54]);
                this.payOption = str_arr[55];
                this.paymentDT = str_arr[56] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[56]);
                this.WorkstationId = str_arr[57];
                this.OfficeId = str_arr[58];
                // Convert.ToString on a string returns the same string, so these two assignments
                // behave like the plain ones above.
                this.ElecDeliveryType = Convert.ToString(str_arr[59]);
                this.ElecDeliveryDetail = Convert.ToString(str_arr[60]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}

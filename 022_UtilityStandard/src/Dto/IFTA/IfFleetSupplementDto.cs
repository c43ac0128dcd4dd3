/*
 * Carries one fleet supplement record of forty fields and turns it to and from a single string.
 * getString encrypts each field with DtoEncryptDecrypt and appends "##" after each one, in a fixed
 * order. setObject decrypts such a string into forty parts and parses them back by position, so
 * the two methods must keep the same field order and count. Unset dates travel as empty text and
 * come back as DateTime.MinValue. The copy constructor and equals cover the same forty fields, and
 * Status and SupStatInd are two names for one stored value.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Derives from IftaBaseDto, which supplies the sdf member that getString uses to format dates.
    /// The class adds no checks of its own, so every property accepts any value, including null
    /// strings.
    /// </summary>
    public class IfFleetSupplementDto : IftaBaseDto
    {
        /// <summary>
        /// Numeric fields default to 0 and are written as their decimal text. setObject parses them
        /// back with int.Parse, so an empty or non-numeric part makes it throw FormatException.
        /// </summary>
        private int can;
        private int flNbr;
        private int flExpCcyy;
        private int supNbr;
        private int sessionNbr;
        /// <summary>
        /// Held as a long rather than an int, and read back with long.Parse, so a value above the
        /// int range, such as 3000000000, still round-trips.
        /// </summary>
        private long financialTrans;
        /// <summary>
        /// String fields may be null. getString encrypts an empty string in place of null and trims
        /// the others, so what setObject reads back for them was never null and had no outer spaces
        /// before encryption.
        /// </summary>
        private String supTypeInd;
        private String supStatInd;
        /// <summary>
        /// DateTime.MinValue marks a date as unset. getString sends it as empty text and setObject
        /// maps empty text back to MinValue, so a never-assigned supEffDt survives a round trip as
        /// MinValue.
        /// </summary>
        private DateTime supEffDt;
        private DateTime billDt;
        private int origInvNbr;
        private DateTime origInvDt;
        private int invoiceNbr;
        private DateTime invoiceDt;
        private DateTime paymentDt;
        /// <summary>
        /// Flag fields are kept as strings, not bools. Nothing in this class limits their values,
        /// and getString trims them before encryption.
        /// </summary>
        private String tempPermitF;
        private int iftaDecalNbr;
        /// <summary>
        /// The decal range bounds are strings, unlike iftaDecalNbr, so setObject does not parse
        /// them and they may hold any text.
        /// </summary>
        private String startDecalNbr;
        private String endDecalNbr;
        private DateTime shipmentDt;
        private String supComment;
        private String incompleteAppF;
        private String pwrOfAttorneyF;
        private String taxReturnIssueF;
        private String approvalF;
        private String otherDocF;
        private String issueComment;
        private String paymentMadeF;
        private String invoiceGeneratedF;
        /// <summary>
        /// Unlike the other dates, the create and last-update timestamps are written with
        /// Convert.ToString rather than the sdf format, so their text follows the current culture's
        /// default date and time format.
        /// </summary>
        private DateTime createTs;
        private String createUserId;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String outstandingLibF;
        private String oossoF;
        private String workstationId;
        private String officeId;
        /// <summary>
        /// Copied, compared and serialized like the other numeric fields; it sits at position 37 of
        /// the string.
        /// </summary>
        private int cashDrawID;
        /// <summary>
        /// These two delivery fields come after cashDrawID and are the last two parts of the
        /// serialized string, at positions 38 and 39.
        /// </summary>
        private string elecDeliveryType;
        private string elecDeliveryDetail;

        /// <summary>
        /// Leaves every field at its default: 0 for numbers, null for strings and DateTime.MinValue
        /// for dates. getString writes MinValue as empty text for the dates it formats with sdf.
        /// </summary>
        public IfFleetSupplementDto() {
        }

        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }

        public int FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }

        public int FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }

        public int SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }

        public int SessionNbr
        {
            get { return sessionNbr; }
            set { this.sessionNbr = value; }
        }

        public long FinancialTrans
        {
            get { return financialTrans; }
            set { this.financialTrans = value; }
        }

        public String SupTypeInd
        {
            get { return supTypeInd; }
            set { this.supTypeInd = value; }
        }

        /// <summary>
        /// A second name for the supStatInd field, so setting Status also changes SupStatInd. The
        /// copy constructor, equals and the string form hold this value once.
        /// </summary>
        public String Status
        {
            get { return supStatInd; }
            set { this.supStatInd = value; }
        }

        public String SupStatInd
        {
            get { return supStatInd; }
            set { this.supStatInd = value; }
        }

        public DateTime SupEffDt
        {
            get { return supEffDt; }
            set { this.supEffDt = value; }
        }

        public DateTime BillDt
        {
            get { return billDt; }
            set { this.billDt = value; }
        }

        public int OrigInvNbr
        {
            get { return origInvNbr; }
            set { this.origInvNbr = value; }
        }

        public DateTime OrigInvDt
        {
            get { return origInvDt; }
            set { this.origInvDt = value; }
        }

        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { this.invoiceNbr = value; }
        }

        public DateTime InvoiceDt
        {
            get { return invoiceDt; }
            set { this.invoiceDt = value; }
        }

        public DateTime PaymentDt
        {
            get { return paymentDt; }
            set { this.paymentDt = value; }
        }

        public String TempPermitF
        {
            get { return tempPermitF; }
            set { this.tempPermitF = value; }
        }

        public int IftaDecalNbr
        {
            get { return iftaDecalNbr; }
            set { this.iftaDecalNbr = value; }
        }

        public String StartDecalNbr
        {
            get { return startDecalNbr; }
            set { this.startDecalNbr = value; }
        }

        public String EndDecalNbr
        {
            get { return endDecalNbr; }
            set { this.endDecalNbr = value; }
        }

        public DateTime ShipmentDt
        {
            get { return shipmentDt; }
            set { this.shipmentDt = value; }
        }

        public String SupComment
        {
            get { return supComment; }
            set { this.supComment = value; }
        }

        public String IncompleteAppF
        {
            get { return incompleteAppF; }
            set { this.incompleteAppF = value; }
        }

        public String PwrOfAttorneyF
        {
            get { return pwrOfAttorneyF; }
            set { this.pwrOfAttorneyF = value; }
        }

        public String TaxReturnIssueF
        {
            get { return taxReturnIssueF; }
            set { this.taxReturnIssueF = value; }
        }

        public String ApprovalF
        {
            get { return approvalF; }
            set { this.approvalF = value; }
        }

        public String OtherDocF
        {
            get { return otherDocF; }
            set { this.otherDocF = value; }
        }

        public String IssueComment
        {
            get { return issueComment; }
            set { this.issueComment = value; }
        }

        public String PaymentMadeF
        {
            get { return paymentMadeF; }
            set { this.paymentMadeF = value; }
        }

        public String InvoiceGeneratedF
        {
            get { return invoiceGeneratedF; }
            set { this.invoiceGeneratedF = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }

        public String CreateUserId
        {
            get { return createUserId; }
            set { this.createUserId = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }

        public String OutstandingLibF
        {
            get { return outstandingLibF; }
            set { this.outstandingLibF = value; }
        }

        public String OossoF
        {
            get { return oossoF; }
            set { this.oossoF = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public int CashDrawID
        {
            get { return cashDrawID; }
            set { this.cashDrawID = value; }
        }

		// Electronic delivery type
		public string ElecDeliveryType
		{
            get { return this.elecDeliveryType; }
            set { this.elecDeliveryType = value; }
        }

        // Electronic delivery detail
        public string ElecDeliveryDetail
        {
            get { return this.elecDeliveryDetail; }
            set { this.elecDeliveryDetail = value; }
        }

        /** 
        Copy Constructor to copy state from old object to new object
        @param oldSupplementDto	old object
        */
        public IfFleetSupplementDto(IfFleetSupplementDto oldSupplementDto) {
            // Copies field by field rather than through the properties. Numbers and DateTime
            // values are value types and strings are immutable, so later assignments on either
            // object do not show in the other. A null argument throws NullReferenceException here.
            this.can = oldSupplementDto.can;
            this.flNbr = oldSupplementDto.flNbr;
            this.flExpCcyy = oldSupplementDto.flExpCcyy;
            this.supNbr = oldSupplementDto.supNbr;
            this.sessionNbr = oldSupplementDto.sessionNbr;
            this.financialTrans = oldSupplementDto.financialTrans;
            this.supTypeInd = oldSupplementDto.supTypeInd;
            // SupStatInd == Status
            this.supStatInd = oldSupplementDto.supStatInd;
            this.supEffDt = oldSupplementDto.supEffDt;
            this.billDt = oldSupplementDto.billDt;
            this.origInvNbr = oldSupplementDto.origInvNbr;
            this.origInvDt = oldSupplementDto.origInvDt;
            this.invoiceNbr = oldSupplementDto.invoiceNbr;
            this.invoiceDt = oldSupplementDto.invoiceDt;
            this.paymentDt = oldSupplementDto.paymentDt;
            this.tempPermitF = oldSupplementDto.tempPermitF;
            this.iftaDecalNbr = oldSupplementDto.iftaDecalNbr;
            this.startDecalNbr = oldSupplementDto.startDecalNbr;
            this.endDecalNbr = oldSupplementDto.endDecalNbr;
            this.shipmentDt = oldSupplementDto.shipmentDt;
            this.supComment = oldSupplementDto.supComment;
            this.incompleteAppF = oldSupplementDto.incompleteAppF;
            this.pwrOfAttorneyF = oldSupplementDto.pwrOfAttorneyF;
            this.taxReturnIssueF = oldSupplementDto.taxReturnIssueF;
            this.approvalF = oldSupplementDto.approvalF;
            this.otherDocF = oldSupplementDto.otherDocF;
            this.issueComment = oldSupplementDto.issueComment;
            this.paymentMadeF = oldSupplementDto.paymentMadeF;
            this.invoiceGeneratedF = oldSupplementDto.invoiceGeneratedF;
            this.createTs = oldSupplementDto.createTs;
            this.createUserId = oldSupplementDto.createUserId;
            this.lastUpdTs = oldSupplementDto.lastUpdTs;
            this.lastUpdUserId = oldSupplementDto.lastUpdUserId;
            this.outstandingLibF = oldSupplementDto.outstandingLibF;
            this.oossoF = oldSupplementDto.oossoF;
            this.workstationId = oldSupplementDto.workstationId;
            this.officeId = oldSupplementDto.officeId;
            this.cashDrawID = oldSupplementDto.cashDrawID;
			// The last two fields are copied through their properties, whose setters only assign,
			// so the effect is the same as copying the fields directly.
			this.ElecDeliveryType = oldSupplementDto.ElecDeliveryType;
			this.ElecDeliveryDetail = oldSupplementDto.ElecDeliveryDetail;
        }

        /// <summary>
        /// Returns true only when all forty fields match. String fields use C#'s string ==, which
        /// is ordinal and case-sensitive, so "a" and "A" differ and null equals only null. DateTime
        /// == compares ticks. This method does not override object.Equals, so collections still use
        /// reference equality for the DTO. A null argument throws NullReferenceException at the
        /// first field read.
        /// </summary>
        public bool equals(IfFleetSupplementDto ifFleetSupplementDto) {
            bool equalsB = false;
            if (this.can == ifFleetSupplementDto.can &&
            this.flNbr == ifFleetSupplementDto.flNbr &&
            this.flExpCcyy == ifFleetSupplementDto.flExpCcyy &&
            this.supNbr == ifFleetSupplementDto.supNbr &&
            this.sessionNbr == ifFleetSupplementDto.sessionNbr &&
            this.financialTrans == ifFleetSupplementDto.financialTrans &&
            this.supTypeInd == ifFleetSupplementDto.supTypeInd &&
            // SupStatInd == Status
            this.supStatInd == ifFleetSupplementDto.supStatInd &&
            this.supEffDt == ifFleetSupplementDto.supEffDt &&
            this.billDt == ifFleetSupplementDto.billDt &&
            this.origInvNbr == ifFleetSupplementDto.origInvNbr &&
            this.origInvDt == ifFleetSupplementDto.origInvDt &&
            this.invoiceNbr == ifFleetSupplementDto.invoiceNbr &&
            this.invoiceDt == ifFleetSupplementDto.invoiceDt &&
            this.paymentDt == ifFleetSupplementDto.paymentDt &&
            this.tempPermitF == ifFleetSupplementDto.tempPermitF &&
            this.iftaDecalNbr == ifFleetSupplementDto.iftaDecalNbr &&
            this.startDecalNbr == ifFleetSupplementDto.startDecalNbr &&
            this.endDecalNbr == ifFleetSupplementDto.endDecalNbr &&
            this.shipmentDt == ifFleetSupplementDto.shipmentDt &&
            this.supComment == ifFleetSupplementDto.supComment &&
            this.incompleteAppF == ifFleetSupplementDto.incompleteAppF &&
            this.pwrOfAttorneyF == ifFleetSupplementDto.pwrOfAttorneyF &&
            this.taxReturnIssueF == ifFleetSupplementDto.taxReturnIssueF &&
            this.approvalF == ifFleetSupplementDto.approvalF &&
            this.otherDocF == ifFleetSupplementDto.otherDocF &&
            this.issueComment == ifFleetSupplementDto.issueComment &&
            this.paymentMadeF == ifFleetSupplementDto.paymentMadeF &&
            this.invoiceGeneratedF == ifFleetSupplementDto.invoiceGeneratedF &&
            this.createTs == ifFleetSupplementDto.createTs &&
            this.createUserId == ifFleetSupplementDto.createUserId &&
            this.lastUpdTs == ifFleetSupplementDto.lastUpdTs &&
            this.lastUpdUserId == ifFleetSupplementDto.lastUpdUserId &&
            this.outstandingLibF == ifFleetSupplementDto.outstandingLibF &&
            this.oossoF == ifFleetSupplementDto.oossoF &&
            this.workstationId == ifFleetSupplementDto.workstationId &&
            this.officeId == ifFleetSupplementDto.officeId&&
            this.cashDrawID == ifFleetSupplementDto.cashDrawID &&
			this.ElecDeliveryType == ifFleetSupplementDto.ElecDeliveryType &&
			this.ElecDeliveryDetail == ifFleetSupplementDto.ElecDeliveryDetail) {
                equalsB = true;
            }
            return equalsB;
        }

        /// <summary>
        /// Builds the string one field at a time: each value becomes text, is encrypted with
        /// stringEncryption, and is followed by "##". Forty fields therefore give forty separators,
        /// one of them trailing. For example, can 1234 becomes "1234", is encrypted, and that
        /// result plus "##" opens the string. setObject reads the fields by position in exactly
        /// this order.
        /// </summary>
        public String getString() {
            String accString = "";
            // A new DtoEncryptDecrypt is created on each call, so no encryptor state is shared
            // between calls.
            DtoEncryptDecrypt encryptDto = new DtoEncryptDecrypt();
            try {
                accString = accString + encryptDto.stringEncryption(Convert.ToString(can)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(flNbr)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(flExpCcyy)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(supNbr)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(sessionNbr)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(financialTrans)) + "##";
                // Null strings become empty text and other strings are trimmed before encryption,
                // so "  A " is sent as "A".
                accString = accString + encryptDto.stringEncryption(supTypeInd == null ? "" : supTypeInd.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(supStatInd == null ? "" : supStatInd.Trim()) + "##";
                // A date equal to DateTime.MinValue is sent as empty text. Any other date is
                // formatted with sdf, and setObject's StringUtil.ConvertToDateTime has to be able
                // to read that text back.
                accString = accString + encryptDto.stringEncryption(supEffDt == DateTime.MinValue ? "" : supEffDt.ToString(sdf)) + "##";
                accString = accString + encryptDto.stringEncryption(billDt == DateTime.MinValue ? "" : billDt.ToString(sdf)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(origInvNbr)) + "##";
                accString = accString + encryptDto.stringEncryption(origInvDt == DateTime.MinValue ? "" : origInvDt.ToString(sdf)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(invoiceNbr)) + "##";
                accString = accString + encryptDto.stringEncryption(invoiceDt == DateTime.MinValue ? "" : invoiceDt.ToString(sdf)) + "##";
                accString = accString + encryptDto.stringEncryption(paymentDt == DateTime.MinValue ? "" : paymentDt.ToString(sdf)) + "##";
                accString = accString + encryptDto.stringEncryption(tempPermitF == null ? "" : tempPermitF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(iftaDecalNbr)) + "##";
                accString = accString + encryptDto.stringEncryption(startDecalNbr == null ? "" : startDecalNbr.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(endDecalNbr == null ? "" : endDecalNbr.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(shipmentDt == DateTime.MinValue ? "" : shipmentDt.ToString(sdf)) + "##";
                accString = accString + encryptDto.stringEncryption(supComment == null ? "" : supComment.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(incompleteAppF == null ? "" : incompleteAppF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(pwrOfAttorneyF == null ? "" : pwrOfAttorneyF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(taxReturnIssueF == null ? "" : taxReturnIssueF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(approvalF == null ? "" : approvalF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(otherDocF == null ? "" : otherDocF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(issueComment == null ? "" : issueComment.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(paymentMadeF == null ? "" : paymentMadeF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(invoiceGeneratedF == null ? "" : invoiceGeneratedF.Trim()) + "##";
                // createTs goes through Convert.ToString without the MinValue test, so an unset
                // timestamp is written as the culture's text for MinValue rather than as empty
                // text.
                accString = accString + encryptDto.stringEncryption(Convert.ToString(createTs)) + "##";
                accString = accString + encryptDto.stringEncryption(createUserId == null ? "" : createUserId.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(lastUpdTs)) + "##";
                accString = accString + encryptDto.stringEncryption(lastUpdUserId == null ? "" : lastUpdUserId.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(outstandingLibF == null ? "" : outstandingLibF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(oossoF == null ? "" : oossoF.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(workstationId == null ? "" : workstationId.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(officeId == null ? "" : officeId.Trim()) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(cashDrawID)) + "##";
                // The delivery strings pass through Convert.ToString, which returns a string
                // argument unchanged, so they are neither trimmed nor replaced by empty text when
                // null.
                accString = accString + encryptDto.stringEncryption(Convert.ToString(ElecDeliveryType)) + "##";
                accString = accString + encryptDto.stringEncryption(Convert.ToString(ElecDeliveryDetail)) + "##";
            } catch (Exception e) {
                throw e;
            }
            return accString;
        }

        /**
         * Convert string to object
         *      
         * @param accString    : String Representation of the Object
         */
        public void setObject(String accString) {
            // This count must equal the number of fields getString writes. It is passed to
            // stringDecryption and bounds the indices 0 to 39 read below.
            int numberOfParams = 40;
            String[] arrParams = new String[numberOfParams];
            DtoEncryptDecrypt encryptDto = new DtoEncryptDecrypt();

            try {
                // The array created above is replaced by the one stringDecryption returns, which
                // the lines below read by position.
                arrParams = encryptDto.stringDecryption(accString, numberOfParams);
                // An empty or non-numeric part makes int.Parse throw FormatException, which the
                // catch rethrows. Fields assigned before the failing one keep their new values,
                // because nothing is rolled back.
                can = int.Parse(arrParams[0]);
                flNbr = int.Parse(arrParams[1]);
                flExpCcyy = int.Parse(arrParams[2]);
                supNbr = int.Parse(arrParams[3]);
                sessionNbr = int.Parse(arrParams[4]);
                financialTrans = long.Parse(arrParams[5]);
                supTypeInd = arrParams[6];
                supStatInd = arrParams[7];
                // Empty text maps back to DateTime.MinValue, matching how getString writes an
                // unset date. Any other text is parsed by StringUtil.ConvertToDateTime.
                supEffDt = arrParams[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[8]);
                billDt = arrParams[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[9]);
                origInvNbr = int.Parse(arrParams[10]);
                origInvDt = arrParams[11].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[11]);
                invoiceNbr = int.Parse(arrParams[12]);
                invoiceDt = arrParams[13].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[13]);
                paymentDt = arrParams[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[14]);
                tempPermitF = arrParams[15];
                iftaDecalNbr = int.Parse(arrParams[16]);
                startDecalNbr = arrParams[17];
                endDecalNbr = arrParams[18];
                shipmentDt = arrParams[19].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[19]);
                supComment = arrParams[20];
                incompleteAppF = arrParams[21];
                pwrOfAttorneyF = arrParams[22];
                taxReturnIssueF = arrParams[23];
                approvalF = arrParams[24];
                otherDocF = arrParams[25];
                issueComment = arrParams[26];
                paymentMadeF = arrParams[27];
                invoiceGeneratedF = arrParams[28];
                // Positions 29 and 31 hold the timestamps that getString writes with
                // Convert.ToString. They follow the same rule as the other dates: empty text
                // becomes MinValue.
                createTs = arrParams[29].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[29]);
                createUserId = arrParams[30];
                lastUpdTs = arrParams[31].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[31]);
                lastUpdUserId = arrParams[32];
                outstandingLibF = arrParams[33];
                oossoF = arrParams[34];
                workstationId = arrParams[35];
                officeId = arrParams[36];
                // cashDrawID at position 37 is the last numeric field. The two delivery strings
                // follow at positions 38 and 39 and are taken as they are.
                cashDrawID = int.Parse(arrParams[37]);
                ElecDeliveryType = Convert.ToString(arrParams[38]);
                ElecDeliveryDetail = Convert.ToString(arrParams[39]);
            } catch (Exception e) {
                throw e;
            }
        }
    }
}

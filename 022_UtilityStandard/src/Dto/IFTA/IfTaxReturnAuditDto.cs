/*
 * Carries one tax-return audit record and converts it to and from a single encrypted text string.
 * getString encrypts 30 members in a fixed order with DtoEncryptDecrypt and ends each one with a
 * "##" separator. setObject passes such a string to the same helper to be split into 30 parts,
 * then parses those parts back by position. Both methods therefore depend on one shared field
 * order, and a member added to one must go at the same index in the other, with the count of 30
 * raised to match. An attached IfTaxReturnAuditVO holding an amount due travels with the record
 * but is not part of the encrypted string.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTaxReturnAuditDto
    {


        /// <summary>
        /// Fleet number, years and quarters are short, so setObject reads them back with
        /// short.Parse. The rates stay decimal and the dates stay DateTime through the string round
        /// trip.
        /// </summary>
        private int _AUDITUID;
        private int _CAN;
        private short _FleetNbr;
        private DateTime _AuditDate;
        private string _LICENSEE_NBR;
        private DateTime _AuditStartDate;
        private DateTime _AuditEndDate;
        private string _FuelType;
        private short _FromReturnYear;
        private short _FromReturnQtr;
        private short _ToReturnYear;
        private short _ToReturnQtr;
        private string _TaxPayerName;
        private string _AuditStatus;
        private int _InvoiceNbr;
        private string _AuditorName;
        
        private string _CaseNbr;
        private decimal _DistanceDecimalDiffRate;
        private decimal _FuelDecimalDiffRate;
        private DateTime _AuditRecvdDate;
        private DateTime _CreateTs;
        private string _CreateUserID;
        private DateTime _LastUpdTs;
        private string _LastUpdUserID;
        string _InvReportType;
        string _AuditApprovalF;
        DateTime _AuditApprovalDT;
        DateTime _AdminApprovalDT;
        private string workstationId;
        private string officeId;

        public IfTaxReturnAuditDto()
        {
        }

        public int AUDITUID { get => _AUDITUID; set => _AUDITUID = value; }
        public int CAN { get => _CAN; set => _CAN = value; }
        public short FleetNbr { get => _FleetNbr; set => _FleetNbr = value; }
        public DateTime AuditDate { get => _AuditDate; set => _AuditDate = value; }
        public string LICENSEE_NBR { get => _LICENSEE_NBR; set => _LICENSEE_NBR = value; }
        public DateTime AuditStartDate { get => _AuditStartDate; set => _AuditStartDate = value; }
        public DateTime AuditEndDate { get => _AuditEndDate; set => _AuditEndDate = value; }
        public string FuelType { get => _FuelType; set => _FuelType = value; }
        public short FromReturnYear { get => _FromReturnYear; set => _FromReturnYear = value; }
        public short FromReturnQtr { get => _FromReturnQtr; set => _FromReturnQtr = value; }
        public short ToReturnYear { get => _ToReturnYear; set => _ToReturnYear = value; }
        public short ToReturnQtr { get => _ToReturnQtr; set => _ToReturnQtr = value; }
        public string TaxPayerName { get => _TaxPayerName; set => _TaxPayerName = value; }
        public string AuditStatus { get => _AuditStatus; set => _AuditStatus = value; }
        public int InvoiceNbr { get => _InvoiceNbr; set => _InvoiceNbr = value; }
        public string AuditorName { get => _AuditorName; set => _AuditorName = value; }
        
        public string CaseNbr { get => _CaseNbr; set => _CaseNbr = value; }
        public decimal DistanceDecimalDiffRate { get => _DistanceDecimalDiffRate; set => _DistanceDecimalDiffRate = value; }
        public decimal FuelDecimalDiffRate { get => _FuelDecimalDiffRate; set => _FuelDecimalDiffRate = value; }
        public DateTime AuditRecvdDate { get => _AuditRecvdDate; set => _AuditRecvdDate = value; }
        public DateTime CreateTs { get => _CreateTs; set => _CreateTs = value; }
        public string CreateUserID { get => _CreateUserID; set => _CreateUserID = value; }
        public DateTime LastUpdTs { get => _LastUpdTs; set => _LastUpdTs = value; }
        public string LastUpdUserID { get => _LastUpdUserID; set => _LastUpdUserID = value; }
        public string InvReportType { get => _InvReportType; set => _InvReportType = value; }
        public string AuditApprovalF { get => _AuditApprovalF; set => _AuditApprovalF = value; }
        public DateTime AuditApprovalDT { get => _AuditApprovalDT; set => _AuditApprovalDT = value; }
        public DateTime AdminApprovalDT { get => _AdminApprovalDT; set => _AdminApprovalDT = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }
        public string OfficeId { get => officeId; set => officeId = value; }

       

        /// <summary>
        /// Builds the string by appending, for each member, its encrypted text followed by "##", so
        /// the result has 30 segments and ends with a separator. For example, AUDITUID 5 and CAN
        /// 100 start the result as the encryption of "5", then "##", then the encryption of "100",
        /// then "##". Dates equal to DateTime.MinValue and null strings are written as empty text,
        /// and non-null strings are trimmed first.
        /// </summary>
        public string getString()
        {
            string auditString = "";
            // A new helper is created for each call, and the same class must decrypt the result in
            // setObject.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try{

                auditString = auditString +  dtoEncryptDecrypt.stringEncryption(Convert.ToString(AUDITUID)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CAN)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FleetNbr)) + "##";
                // DateTime.ToString() with no format uses the current culture, and setObject reads
                // the value back with DateTime.Parse under the current culture. Both ends need the
                // same culture settings to get the same date back, and the default pattern carries
                // no fractional seconds, so those are lost on the round trip.
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditDate == DateTime.MinValue ? "" : AuditDate.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditStartDate == DateTime.MinValue ? "" : AuditStartDate.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditEndDate == DateTime.MinValue ? "" : AuditEndDate.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(FuelType == null ? "" :FuelType.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FromReturnYear)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FromReturnQtr)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ToReturnYear)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ToReturnQtr)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditStatus == null ? "" : AuditStatus.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvoiceNbr)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditRecvdDate == DateTime.MinValue ? "" : AuditRecvdDate.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditorName == null ? "" : AuditorName.Trim()) + "##";
               
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(LICENSEE_NBR == null ? "" : LICENSEE_NBR.Trim()) + "##";

                // Decimals go through Convert.ToString with the current culture, so the decimal
                // separator must match the culture that decimal.Parse sees in setObject.
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DistanceDecimalDiffRate)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FuelDecimalDiffRate)) + "##";
                auditString = auditString +  dtoEncryptDecrypt.stringEncryption(TaxPayerName == null ? "" : TaxPayerName.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(CreateUserID == null ? "" : CreateUserID.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(LastUpdUserID == null ? "" : LastUpdUserID.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(InvReportType == null ? "" : InvReportType.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // Unlike the other string members, AuditApprovalF goes through Convert.ToString
                // with no null check and no trim.
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AuditApprovalF)) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AuditApprovalDT == DateTime.MinValue ? "" : AuditApprovalDT.ToString()) + "##";
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(AdminApprovalDT == DateTime.MinValue ? "" : AdminApprovalDT.ToString()) + "##";
                // CaseNbr is null-checked but not trimmed.
                auditString = auditString + dtoEncryptDecrypt.stringEncryption(CaseNbr == null ? "" : CaseNbr.ToString()) + "##";
            }
            catch (Exception ex)
            {
                // Any failure from encryption or conversion propagates to the caller, and no
                // partial string is returned.
                throw ex;
            }
            return auditString;
        }
        /// <summary>
        /// Restores every member from a string produced by getString, assigning members in index
        /// order. Integer and decimal segments have no empty case, so an empty or malformed segment
        /// throws FormatException. Date segments accept empty text as DateTime.MinValue.
        /// </summary>
        public void setObject(string auditString)
        {
            // Must equal the number of segments getString writes, which is also the highest index
            // read below plus one (29 + 1).
            int noOfAttributes = 30;
            string[] stringArray = new string[noOfAttributes];
            DtoEncryptDecrypt dtoEncryptDecrypt  = new DtoEncryptDecrypt() ;
            try
            {

                // The returned array replaces the preallocated one. Reading indexes 0 to 29 below
                // throws IndexOutOfRangeException if it has fewer elements.
                stringArray = dtoEncryptDecrypt.stringDecryption(auditString, noOfAttributes);


                // Assignments run in order, so when a parse fails partway, members before it
                // already hold new values and the rest keep their old ones. For example, a bad
                // InvoiceNbr at index 12 leaves indexes 0 to 11 updated.
                AUDITUID = int.Parse(stringArray[0]);
                CAN = int.Parse(stringArray[1]);
                FleetNbr = short.Parse(stringArray[2]);
                // An empty segment maps back to DateTime.MinValue, which is the value getString
                // writes as empty text, so unset dates round-trip as unset.
                AuditDate = stringArray[3] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[3]);
                AuditStartDate = stringArray[4] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[4]);
                AuditEndDate = stringArray[5] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[5]);
                FuelType = stringArray[6];
                FromReturnYear = short.Parse(stringArray[7]);
                FromReturnQtr = short.Parse(stringArray[8]);
                ToReturnYear = short.Parse(stringArray[9]);
                ToReturnQtr = short.Parse(stringArray[10]);
                AuditStatus = stringArray[11];
                InvoiceNbr = int.Parse(stringArray[12]);
                AuditRecvdDate = stringArray[13] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[13]);
                AuditorName = stringArray[14];
                
                LICENSEE_NBR = stringArray[15];
                DistanceDecimalDiffRate = decimal.Parse(stringArray[16]);
                FuelDecimalDiffRate = decimal.Parse(stringArray[17]);
                TaxPayerName = stringArray[18];

                CreateTs = stringArray[19] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[19]);
                CreateUserID = stringArray[20];
                LastUpdTs = stringArray[21] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[21]);
                LastUpdUserID = stringArray[22];
                InvReportType = stringArray[23];
                WorkstationId = stringArray[24];
                OfficeId = stringArray[25];
                AuditApprovalF = stringArray[26];
                AuditApprovalDT = stringArray[27] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[27]);
                AdminApprovalDT = stringArray[28] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[28]);

                CaseNbr = stringArray[29];

            
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

  
             /// <summary>
             /// getString does not write it and setObject does not read it, so a round trip through
             /// the string neither carries it nor clears it. It stays null until set.
             /// </summary>
             IfTaxReturnAuditVO _ifTaxReturnAuditVO;
        public IfTaxReturnAuditVO ifTaxReturnAuditVO { get => _ifTaxReturnAuditVO; set => _ifTaxReturnAuditVO = value; }
    }
    /// <summary>
    /// Holds only the amount due for an audit and is attached to IfTaxReturnAuditDto through its
    /// ifTaxReturnAuditVO property. AmtDue defaults to 0.
    /// </summary>
    public class IfTaxReturnAuditVO
    {
        public decimal AmtDue { get; set; }

        public IfTaxReturnAuditVO()
        {
        }

    }
}

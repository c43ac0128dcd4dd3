/*
 * Stores one temporary permit and turns it into a single delimited string and back. getString
 * passes each of 23 values through DtoEncryptDecrypt.stringEncryption and appends "##" after each
 * one. setObject hands such a string to stringDecryption with a count of 23 and assigns the pieces
 * back by position. Both methods depend on the same fixed field order, so adding or moving a field
 * means changing both lists and the size of 23 together. equals compares the permit values and
 * ignores the create, update, office and workstation fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTemporaryPermitDto
    {
        /// <summary>
        /// Each backing field is reached only through its matching property, and the class adds no
        /// checks, so any value passes through unchanged, including null strings and
        /// DateTime.MinValue dates.
        /// </summary>
        private int permitNbr;
        private String permitType;
        private String permitCcyy;
        private int can;
        private int flNbr;
        private int flExpCCyy;
        private int supNbr;
        private String modelCcyy;
        private String modelMake;
        private int invoiceNbr;
        private String unitNbr;
        private String vinId;
        private DateTime permitIssueTs;
        private String requestor;
        private DateTime permitEffDate;
        private DateTime permitExpDate;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String workstationId;
        private String officeId;
        private DateTime createTs;
        private String createUserid;
        public int PermitNbr
        {
            get
            {
                return permitNbr;
            }

            set
            {
                permitNbr = value;
            }
        }

        public string PermitType
        {
            get
            {
                return permitType;
            }

            set
            {
                permitType = value;
            }
        }

        public string PermitCcyy
        {
            get
            {
                return permitCcyy;
            }

            set
            {
                permitCcyy = value;
            }
        }

        public int Can
        {
            get
            {
                return can;
            }

            set
            {
                can = value;
            }
        }

        public int FlNbr
        {
            get
            {
                return flNbr;
            }

            set
            {
                flNbr = value;
            }
        }

        public int FlExpCCyy
        {
            get
            {
                return flExpCCyy;
            }

            set
            {
                flExpCCyy = value;
            }
        }

        public int SupNbr
        {
            get
            {
                return supNbr;
            }

            set
            {
                supNbr = value;
            }
        }

        public string ModelCcyy
        {
            get
            {
                return modelCcyy;
            }

            set
            {
                modelCcyy = value;
            }
        }

        public string ModelMake
        {
            get
            {
                return modelMake;
            }

            set
            {
                modelMake = value;
            }
        }

        public int InvoiceNbr
        {
            get
            {
                return invoiceNbr;
            }

            set
            {
                invoiceNbr = value;
            }
        }

        public string UnitNbr
        {
            get
            {
                return unitNbr;
            }

            set
            {
                unitNbr = value;
            }
        }

        public string VinId
        {
            get
            {
                return vinId;
            }

            set
            {
                vinId = value;
            }
        }

        public DateTime PermitIssueTs
        {
            get
            {
                return permitIssueTs;
            }

            set
            {
                permitIssueTs = value;
            }
        }

        public string Requestor
        {
            get
            {
                return requestor;
            }

            set
            {
                requestor = value;
            }
        }

        public DateTime PermitEffDate
        {
            get
            {
                return permitEffDate;
            }

            set
            {
                permitEffDate = value;
            }
        }

        public DateTime PermitExpDate
        {
            get
            {
                return permitExpDate;
            }

            set
            {
                permitExpDate = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserId
        {
            get
            {
                return lastUpdUserId;
            }

            set
            {
                lastUpdUserId = value;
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

        public DateTime CreateTs { get => createTs; set => createTs = value; }
        public string CreateUserid { get => createUserid; set => createUserid = value; }
        /// <summary>
        /// vinOverrideF is an auto-property with no field in the list above, yet it is still the
        /// 23rd value written by getString and read back by setObject.
        /// </summary>
        public string vinOverrideF { get; set; }

        /// <summary>
        /// Builds the string in a fixed order: position 0 is PermitNbr, 3 is Can, 12 is
        /// PermitIssueTs, 16 is CreateUserid, 17 is LastUpdTs, 21 is CreateTs and 22 is
        /// vinOverrideF, with the others in between as written. Each piece ends with "##", so the
        /// result also ends with "##" and holds 23 separators. A new DtoEncryptDecrypt is created
        /// on every call.
        /// </summary>
        public string getString()
        {
            string returnString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Numbers go through Convert.ToString, so an unset PermitNbr is written as "0" and
                // never as an empty piece.
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitNbr)) + "##";
                // Null strings are written as empty text and non-null ones are trimmed, so leading
                // and trailing spaces are never written.
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(PermitType == null ? "" : PermitType.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(PermitCcyy == null ? "" : PermitCcyy.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCCyy)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(ModelCcyy == null ? "" : ModelCcyy.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(ModelMake == null ? "" : ModelMake.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvoiceNbr)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(UnitNbr == null ? "" : UnitNbr.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(VinId == null ? "" : VinId.Trim()) + "##";
                // Convert.ToString formats a DateTime in the current culture, so an unset date is
                // written as the text of DateTime.MinValue rather than as an empty piece. Reading
                // it back needs that same format.
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitIssueTs)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Requestor == null ? "" : Requestor.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitEffDate)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitExpDate)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(LastUpdUserId == null ? "" : Convert.ToString(LastUpdUserId.Trim())) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CreateTs)) + "##";
                returnString = returnString + dtoEncryptDecrypt.stringEncryption(vinOverrideF) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnString;
        }

        /// <summary>
        /// Reverses getString: accString is expected to decode into 23 pieces whose positions match
        /// the order written by getString. The array allocated on the next line is replaced by the
        /// result of stringDecryption. Properties are set one after another, so if a parse fails
        /// partway, the earlier properties already hold new values while the rest keep their old
        /// ones. The exception then reaches the caller.
        /// </summary>
        public void setObject(String accString)
        {
            int size = 23;
            String[] strArray = new String[size];

            DtoEncryptDecrypt objEncryptDeEncrypt = new DtoEncryptDecrypt();
            try
            {
                strArray = objEncryptDeEncrypt.stringDecryption(accString, size);
                // int.Parse throws FormatException for empty or non-numeric text and
                // OverflowException for values outside the int range, so positions 0, 3, 4, 5, 6
                // and 9 must hold digits.
                PermitNbr = int.Parse(strArray[0]);
                PermitType = strArray[1];
                PermitCcyy = strArray[2];
                Can = int.Parse(strArray[3]);
                FlNbr = int.Parse(strArray[4]);
                FlExpCCyy = int.Parse(strArray[5]);
                SupNbr = int.Parse(strArray[6]);
                ModelCcyy = strArray[7];
                ModelMake = strArray[8];
                InvoiceNbr = int.Parse(strArray[9]);
                UnitNbr = strArray[10];
                VinId = strArray[11];
                // An empty date piece becomes DateTime.MinValue, and any other text goes to
                // StringUtil.ConvertToDateTime. For example, an empty position 12 leaves
                // PermitIssueTs at DateTime.MinValue. Calling Equals on a null piece throws
                // NullReferenceException, so these positions must hold strings.
                PermitIssueTs = strArray[12].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[12]);
                Requestor = strArray[13];
                PermitEffDate = strArray[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[14]);
                PermitExpDate = strArray[15].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[15]);
                CreateUserid = strArray[16];
                LastUpdTs =strArray[17].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[17]);
                LastUpdUserId = strArray[18];
                WorkstationId = strArray[19];
                OfficeId = strArray[20];
                CreateTs = strArray[21].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[21]);
                // Position 22 is the last one read, and any further pieces in the decoded array
                // are ignored.
                vinOverrideF = strArray[22];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when all 17 of these match: PermitNbr, PermitType, PermitCcyy, Can,
        /// FlNbr, FlExpCCyy, SupNbr, ModelMake, ModelCcyy, VinId, UnitNbr, vinOverrideF,
        /// PermitIssueTs, PermitEffDate, PermitExpDate, Requestor and InvoiceNbr. Copies that
        /// differ only in CreateTs, CreateUserid, LastUpdTs, LastUpdUserId, WorkstationId or
        /// OfficeId still count as equal. The method is lower-case equals and does not override
        /// Object.Equals, so collections never call it. Passing null for o throws
        /// NullReferenceException.
        /// </summary>
        public bool equals(IfTemporaryPermitDto o)
        {
            bool returnResult = false;

            // String == compares text by value, so null equals only null and "" differs from null.
            // DateTime == compares ticks and ignores Kind.
            if (PermitNbr == o.PermitNbr && PermitType == o.PermitType
                && PermitCcyy == o.PermitCcyy && Can == o.Can && FlNbr == o.FlNbr
                && FlExpCCyy == o.FlExpCCyy && SupNbr == o.SupNbr
                && ModelMake == o.ModelMake && ModelCcyy == o.ModelCcyy
                && VinId == o.VinId && UnitNbr == o.UnitNbr && vinOverrideF == o.vinOverrideF
                && PermitIssueTs == o.PermitIssueTs && PermitEffDate == o.PermitEffDate
                && PermitExpDate == o.PermitExpDate && Requestor == o.Requestor
                && InvoiceNbr == o.InvoiceNbr)
            {
                returnResult = true;
            }

            return returnResult;
        }



    }
}

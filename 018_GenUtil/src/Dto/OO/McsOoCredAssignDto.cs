/*
 * Holds one OO_CRED_ASSIGN record as seventeen get/set properties and moves it between object and
 * string form. getString turns each property into text, passes it through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after it, in a fixed order. setObject hands
 * a string and the count 17 to stringDecryption and assigns the returned array back to the
 * properties in that same order. Both methods must therefore list the fields in identical order,
 * and a field added to one must be added to the other and counted in field_count. The copy
 * constructor and the DataContract attributes give two more ways to duplicate or serialize the
 * record.
 */
using System;
using GenUtil.Util;
using System.Runtime.Serialization;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Description: DTO for table OO_CRED_ASSIGN
    /// </summary>
    [Serializable]
    [DataContract]
    public class McsOoCredAssignDto
    {
        /// <summary>
        /// Until set, the numeric fields hold 0, createTs and lastUpdTs hold DateTime.MinValue and
        /// the strings hold null; getString relies on MinValue and null to write an empty field.
        /// </summary>
        private int accountNbr;
        private DateTime createTs;
        private string createUserid;
        private string docRefNbr1;
        private string docRefNbr2;
        private string docType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private short permitCcyy;
        private string permitCd;
        private string permitNbr;
        private int seqNbr;
        private string status;
        private short supNbr;
        private int uid;
        private short permitMm;

        public McsOoCredAssignDto()
        {
        }

        /// <summary>
        /// Copies every property of the given instance one at a time; all fields are value types or
        /// immutable strings, so the copy shares nothing that can change. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssign)
        {
            this.accountNbr = mcsOoCredAssign.AccountNbr;
            this.createTs = mcsOoCredAssign.CreateTs;
            this.createUserid = mcsOoCredAssign.CreateUserid;
            this.docRefNbr1 = mcsOoCredAssign.DocRefNbr1;
            this.docRefNbr2 = mcsOoCredAssign.DocRefNbr2;
            this.docType = mcsOoCredAssign.DocType;
            this.lastUpdTs = mcsOoCredAssign.LastUpdTs;
            this.lastUpdUserid = mcsOoCredAssign.LastUpdUserid;
            this.officeId = mcsOoCredAssign.OfficeId;
            this.permitCcyy = mcsOoCredAssign.PermitCcyy;
            this.permitCd = mcsOoCredAssign.PermitCd;
            this.permitNbr = mcsOoCredAssign.PermitNbr;
            this.seqNbr = mcsOoCredAssign.SeqNbr;
            this.status = mcsOoCredAssign.Status;
            this.supNbr = mcsOoCredAssign.SupNbr;
            this.uid = mcsOoCredAssign.Uid;
            // Unlike the lines above, this assigns through the PermitMm property, whose setter
            // only stores the value, so the result is the same.
            this.PermitMm = mcsOoCredAssign.PermitMm;
        }

        /// <summary>
        /// Because the class is marked DataContract, DataContractSerializer includes only members
        /// marked DataMember; every property here carries the attribute, so all seventeen values
        /// are serialized.
        /// </summary>
        [DataMember]
        public int AccountNbr
        {
            get { return accountNbr; }

            set { this.accountNbr = value; }
        }

        /// <summary>
        /// createTs.
        /// </summary>
        [DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }

            set
            {
                this.createTs = value;
            } // End of setter
        }

        [DataMember]
        public string CreateUserid
        {
            get { return createUserid; }

            set
            {
                this.createUserid = value;
            } // End of setter
        }

        [DataMember]
        public string DocRefNbr1
        {
            get { return docRefNbr1; }

            set
            {
                this.docRefNbr1 = value;
            } // End of setter
        }

        [DataMember]
        public string DocRefNbr2
        {
            get { return docRefNbr2; }

            set
            {
                this.docRefNbr2 = value;
            } // End of setter
        }

        [DataMember]
        public string DocType
        {
            get { return docType; }

            set
            {
                this.docType = value;
            } // End of setter
        }

        /// <summary>
        /// lastUpdTs.
        /// </summary>
        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }

            set
            {
                this.lastUpdTs = value;
            } // End of setter
        }

        [DataMember]
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }

            set
            {
                this.lastUpdUserid = value;
            } // End of setter
        }

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }

            set
            {
                this.officeId = value;
            } // End of setter
        }

        [DataMember]
        public short PermitCcyy
        {
            get { return permitCcyy; }

            set { this.permitCcyy = value; }
        }

        [DataMember]
        public string PermitCd
        {
            get { return permitCd; }

            set
            {
                this.permitCd = value;
            } // End of setter
        }

        [DataMember]
        public string PermitNbr
        {
            get { return permitNbr; }

            set
            {
                this.permitNbr = value;
            } // End of setter
        }

        [DataMember]
        public int SeqNbr
        {
            get { return seqNbr; }

            set { this.seqNbr = value; }
        }

        [DataMember]
        public string Status
        {
            get { return status; }

            set
            {
                this.status = value;
            } // End of setter
        }

        [DataMember]
        public short SupNbr
        {
            get { return supNbr; }

            set { this.supNbr = value; }
        }

        [DataMember]
        public int Uid
        {
            get { return uid; }

            set { this.uid = value; }
        }

        [DataMember]
        public short PermitMm
        {
            get { return permitMm; }

            set { this.permitMm = value; }
        }

        public string getString()
        {
            // The result is built by appending one segment per property, each being the encrypted
            // text followed by "##", so the finished string ends with "##" and contains seventeen
            // of them.
            String strReturn = "";
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Numbers are written with Convert.ToString, so a numeric field is never empty;
                // for example, an AccountNbr of 1234 is encrypted as the text "1234", and an unset
                // one as "0".
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                AccountNbr)) + "##";
                // A timestamp left at DateTime.MinValue is written as an empty string instead of
                // being formatted, so an unset date shows up as an empty field.
                strReturn += incrptObj.stringEncryption((CreateTs == DateTime.MinValue)
                ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Strings are trimmed before encryption and null becomes empty, so null and ""
                // give the same segment and leading or trailing spaces do not survive a round
                // trip.
                strReturn += incrptObj.stringEncryption((CreateUserid
                == null) ? "" : CreateUserid.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((DocRefNbr1
                == null) ? "" : DocRefNbr1.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((DocRefNbr2
                == null) ? "" : DocRefNbr2.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((DocType
                == null) ? "" : DocType.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((LastUpdTs ==
                DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) +
                "##";
                strReturn += incrptObj.stringEncryption((LastUpdUserid
                == null) ? "" : LastUpdUserid.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((OfficeId
                == null) ? "" : OfficeId.Trim()) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                PermitCcyy)) + "##";
                strReturn += incrptObj.stringEncryption((PermitCd
                == null) ? "" : PermitCd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((PermitNbr
                == null) ? "" : PermitNbr.Trim()) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                SeqNbr)) + "##";
                strReturn += incrptObj.stringEncryption((Status
                == null) ? "" : Status.Trim()) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                SupNbr)) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                Uid)) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                PermitMm)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return strReturn;
        }

        public void setObject(string tempString)
        {
            // Must equal the number of fields getString writes, seventeen; it is passed to
            // stringDecryption together with the string.
            int field_count = 17;
            string[] tempArray = new string[field_count];
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // k is a post-incremented cursor: AccountNbr reads index 0, CreateTs index 1, and
                // PermitMm the last, index 16, so these assignments must stay in getString's
                // order.
                var k = 0;
                tempArray = incrptObj.stringDecryption(tempString,
                field_count);
                // Convert.ToInt32 throws FormatException on text that is not a whole number,
                // including an empty string; the Convert.ToInt16 calls below also throw
                // OverflowException outside -32768 to 32767.
                AccountNbr = Convert.ToInt32(tempArray[k++]);
                CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime
                (tempArray[k++]);
                CreateUserid = tempArray[k++];
                DocRefNbr1 = tempArray[k++];
                DocRefNbr2 = tempArray[k++];
                DocType = tempArray[k++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime
                (tempArray[k++]);
                LastUpdUserid = tempArray[k++];
                OfficeId = tempArray[k++];
                PermitCcyy = Convert.ToInt16(tempArray[k++]);
                PermitCd = tempArray[k++];
                PermitNbr = tempArray[k++];
                SeqNbr = Convert.ToInt32(tempArray[k++]);
                Status = tempArray[k++];
                SupNbr = Convert.ToInt16(tempArray[k++]);
                Uid = Convert.ToInt32(tempArray[k++]);
                // If the returned array has fewer than seventeen entries, reading it throws
                // IndexOutOfRangeException at the first missing index.
                PermitMm = Convert.ToInt16(tempArray[k++]);
            }
            catch (Exception e)
            {
                // Any failure is passed on to the caller, and properties assigned before it keep
                // their new values, so the object can be left partly updated.
                throw e;
            }
        }
    } // End of the Class McsOoCredAssignDto
}

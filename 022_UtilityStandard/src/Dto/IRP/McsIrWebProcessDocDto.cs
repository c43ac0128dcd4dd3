/*
 * Carries one record's fields and turns part of them into a single delimited string and back.
 * getString runs seventeen of the fields, one by one, through DtoEncryptDecrypt.stringEncryption
 * and ends each result with "##". setObject hands such a string to stringDecryption and assigns
 * the pieces to the same seventeen properties in the same order. WorkstationId, UnitNbr, VehId,
 * DocRefNbr, QueueId, DocNbr and the two metrics properties are not in that string, so setObject
 * leaves them as they were. The copy constructor is what duplicates every backing field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsIrWebProcessDocDto
    {
        private string workstationId;
        private string unitNbr;
        private int accountNbr;
        private DateTime createTs;
        private string createUserid;
        private string docType;
        private string fileName;
        private Int16 flExpCcyy;
        private Int16 flExpMm;
        private Int16 flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string path;
        private Int16 supNbr;
        private int uid1;
        private int vehid;
        private string vinId;
        private long docRefNbr;
        private long queueId;
        private long docNbr;
        private string docStatus;
        private string rejectCode;

        /// <summary>
        /// Leaves strings null and both timestamps at DateTime.MinValue, which getString writes as
        /// empty text rather than a formatted date.
        /// </summary>
        public McsIrWebProcessDocDto()
        {
        }

        /// <summary>
        /// Copies all twenty-three backing fields but not MetricsType or MetricsCount, which stay
        /// null and 0 on the copy. A null argument fails on the first property read.
        /// </summary>
        public McsIrWebProcessDocDto(McsIrWebProcessDocDto mcsIrWebProcessDoc)
        {
            accountNbr = mcsIrWebProcessDoc.AccountNbr;
            createTs = mcsIrWebProcessDoc.CreateTs;
            createUserid = mcsIrWebProcessDoc.CreateUserid;
            docType = mcsIrWebProcessDoc.DocType;
            fileName = mcsIrWebProcessDoc.FileName;
            flExpCcyy = mcsIrWebProcessDoc.FlExpCcyy;
            flExpMm = mcsIrWebProcessDoc.FlExpMm;
            flNbr = mcsIrWebProcessDoc.FlNbr;
            lastUpdTs = mcsIrWebProcessDoc.LastUpdTs;
            lastUpdUserid = mcsIrWebProcessDoc.LastUpdUserid;
            officeId = mcsIrWebProcessDoc.OfficeId;
            path = mcsIrWebProcessDoc.Path;
            unitNbr = mcsIrWebProcessDoc.UnitNbr;
            supNbr = mcsIrWebProcessDoc.SupNbr;
            uid1 = mcsIrWebProcessDoc.Uid1;
            vinId = mcsIrWebProcessDoc.VinId;
            workstationId = mcsIrWebProcessDoc.WorkstationId;
            docStatus = mcsIrWebProcessDoc.DocStatus;
            // Reads the private field vehid directly instead of VehId. The property has no logic
            // of its own, so the value is the same.
            vehid = mcsIrWebProcessDoc.vehid;
            docRefNbr = mcsIrWebProcessDoc.DocRefNbr;
            queueId = mcsIrWebProcessDoc.QueueId;
            docNbr = mcsIrWebProcessDoc.DocNbr;
            rejectCode = mcsIrWebProcessDoc.RejectCode;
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
        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }

            set
            {
                accountNbr = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }

            set
            {
                createUserid = value;
            }
        }

        public string DocType
        {
            get
            {
                return docType;
            }

            set
            {
                docType = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                fileName = value;
            }
        }

        public Int16 FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }

            set
            {
                flExpCcyy = value;
            }
        }

        public Int16 FlExpMm
        {
            get
            {
                return flExpMm;
            }

            set
            {
                flExpMm = value;
            }
        }

        public Int16 FlNbr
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

        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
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

        public string Path
        {
            get
            {
                return path;
            }

            set
            {
                path = value;
            }
        }

        public Int16 SupNbr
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

        public int Uid1
        {
            get
            {
                return uid1;
            }

            set
            {
                uid1 = value;
            }
        }

        /// <summary>
        /// Backed by the field vehid. It is copied by the copy constructor but never written by
        /// getString, so it does not survive a getString/setObject round trip.
        /// </summary>
        public int VehId
        {
            get
            {
                return vehid;
            }

            set
            {
                vehid = value;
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

        public long DocRefNbr
        {
            get
            {
                return docRefNbr;
            }

            set
            {
                docRefNbr = value;
            }
        }

        public long QueueId
        {
            get
            {
                return queueId;
            }

            set
            {
                queueId = value;
            }
        }

        public long DocNbr
        {
            get
            {
                return docNbr;
            }

            set
            {
                docNbr = value;
            }
        }

        public string DocStatus
        {
            get
            {
                return docStatus;
            }

            set
            {
                docStatus = value;
            }
        }

        public string RejectCode
        {
            get
            {
                return rejectCode;
            }

            set
            {
                rejectCode = value;
            }
        }

        /// <summary>
        /// Plain auto-properties that neither the copy constructor nor the string conversion
        /// touches.
        /// </summary>
        public string MetricsType { get; set; }
        public int MetricsCount { get; set; }

        /// <summary>
        /// The result is seventeen encrypted segments, each followed by "##", including the last
        /// one, so the string always ends with "##". Segment order is the contract with setObject:
        /// position n here is read back as position n there.
        /// </summary>
        public string getString()
        {
            String tempString = "";
            DtoEncryptDecrypt encDecObj = new DtoEncryptDecrypt();
            try
            {
                // Numbers are always written as digits, so an AccountNbr of 0 becomes "0" rather
                // than empty, which Convert.ToInt32 can read back.
                tempString = tempString + encDecObj.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // DateTime.MinValue stands for an unset timestamp and becomes an empty segment.
                // Any other value goes through StringUtil.DateTimeToString, which setObject
                // reverses with StringUtil.ConvertToDateTime.
                tempString = tempString + encDecObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null becomes empty and other values are trimmed, so " AB " is written as "AB",
                // and null, "" and "   " all produce the same segment.
                tempString = tempString + encDecObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(DocType == null ? "" : DocType.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(FileName == null ? "" : FileName.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempString = tempString + encDecObj.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                tempString = tempString + encDecObj.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempString = tempString + encDecObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + encDecObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(Path == null ? "" : Path.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempString = tempString + encDecObj.stringEncryption(Convert.ToString(Uid1)) + "##";
                tempString = tempString + encDecObj.stringEncryption(VinId == null ? "" : VinId.Trim()) + "##";
                // Uses the backing fields rather than the DocStatus and RejectCode properties.
                // These give the same values because the properties only pass the fields through.
                tempString = tempString + encDecObj.stringEncryption(docStatus == null ? "" : docStatus.Trim()) + "##";
                tempString = tempString + encDecObj.stringEncryption(rejectCode == null ? "" : rejectCode.Trim()) + "##";

            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, and no partial string is
                // returned.
                throw;
            }

            return tempString;
        }

        /// <summary>
        /// Any field added to or moved in getString must be added or moved at the same position
        /// here, and the count below kept in step. Otherwise every later property receives its
        /// neighbour's value.
        /// </summary>
        public void setObject(String tempString)
        {

            // Passed to stringDecryption together with the text. The assignments below read
            // indexes 0 through 16.
            int totalLenthOfArray = 18;
            // This array is replaced by the one stringDecryption returns before any element is
            // read.
            String[] stringArray = new String[totalLenthOfArray];

            DtoEncryptDecrypt encDecObj = new DtoEncryptDecrypt();
            try
            {
                // Each read post-increments index, so the order of the assignment lines alone
                // decides which segment feeds which property.
                int index = 0;
                stringArray = encDecObj.stringDecryption(tempString, totalLenthOfArray);
                // Convert.ToInt32 returns 0 for a null element but throws FormatException for ""
                // or non-digit text. Properties assigned before a failing line keep their new
                // values: a failure at index 5 leaves the first five already changed.
                this.AccountNbr = Convert.ToInt32(stringArray[index++]);
                this.CreateTs = StringUtil.ConvertToDateTime(stringArray[index++]);
                this.CreateUserid = stringArray[index++];
                this.DocType = stringArray[index++];
                this.FileName = stringArray[index++];
                // Int16 parsing throws OverflowException outside -32768 to 32767, so a segment of
                // "40000" stops the load here.
                this.FlExpCcyy = Convert.ToInt16(stringArray[index++]);
                this.FlExpMm = Convert.ToInt16(stringArray[index++]);
                this.FlNbr = Convert.ToInt16(stringArray[index++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(stringArray[index++]);
                this.LastUpdUserid = stringArray[index++];
                this.OfficeId = stringArray[index++];
                this.Path = stringArray[index++];
                this.SupNbr = Convert.ToInt16(stringArray[index++]);
                this.Uid1 = Convert.ToInt32(stringArray[index++]);
                // Strings are assigned exactly as decrypted, with no trimming and no null
                // handling.
                this.VinId = stringArray[index++];
                this.DocStatus = stringArray[index++];
                this.RejectCode = stringArray[index++];

            }
            catch (Exception)
            {
                // Rethrows unchanged. The object may be left partly updated, because properties
                // are assigned one at a time.
                throw;
            }
        }

    }
}

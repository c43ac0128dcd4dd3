/*
 * Holds fourteen values and converts them to and from one encrypted string. These include integer
 * and short numbers, two timestamps and several strings. getString encrypts each value in
 * declaration order with "##" after each one. setObject requests fourteen values from
 * DtoEncryptDecrypt.stringDecryption and assigns them by position, parsing shorts with
 * Convert.ToInt16 and ints with Convert.ToInt32. The copy constructor duplicates all fourteen
 * values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    public class McsLicHazClassDto
    {
        private int can;
        private System.DateTime createTs;
        private string createUserid;
        private string hazardClassInd;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// Four numbers here are short rather than int: licExpCcyy, licNbr, seqNbr and supNbr.
        /// Their text form is parsed back with Convert.ToInt16, which limits them to -32768 through
        /// 32767.
        /// </summary>
        private short licExpCcyy;
        private int licId;
        private short licNbr;
        private string licType;
        private string officeId;
        private short seqNbr;
        private short supNbr;
        private string workstationId;

        public McsLicHazClassDto()
        {
        }

        public McsLicHazClassDto(McsLicHazClassDto mcsLicHazClass)
        {
            // Copies all fourteen fields through their properties. All of them are value types or
            // immutable strings, so the copy is independent of the source afterwards. A null
            // argument throws NullReferenceException.
            can = mcsLicHazClass.Can;
            createTs = mcsLicHazClass.CreateTs;
            createUserid = mcsLicHazClass.CreateUserid;
            hazardClassInd = mcsLicHazClass.HazardClassInd;
            lastUpdTs = mcsLicHazClass.LastUpdTs;
            lastUpdUserid = mcsLicHazClass.LastUpdUserid;
            licExpCcyy = mcsLicHazClass.LicExpCcyy;
            licId = mcsLicHazClass.LicId;
            licNbr = mcsLicHazClass.LicNbr;
            licType = mcsLicHazClass.LicType;
            officeId = mcsLicHazClass.OfficeId;
            seqNbr = mcsLicHazClass.SeqNbr;
            supNbr = mcsLicHazClass.SupNbr;
            workstationId = mcsLicHazClass.WorkstationId;
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string HazardClassInd
        {
            get { return hazardClassInd; }
            set { hazardClassInd = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public short LicExpCcyy
        {
            get { return licExpCcyy; }
            set { licExpCcyy = value; }
        }

        public int LicId
        {
            get { return licId; }
            set { licId = value; }
        }

        public short LicNbr
        {
            get { return licNbr; }
            set { licNbr = value; }
        }

        public string LicType
        {
            get { return licType; }
            set { licType = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public short SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string getString()
        {
            string str = "";
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Numbers are always encoded, with 0 written as "0", since Convert.ToString of an
                // int or short never returns null.
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                // An unset CreateTs, equal to DateTime.MinValue, is encoded as an empty string.
                // Other values use DateTimeToString.
                str = str + httEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.DateTimeToString()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // Null strings are written as empty and others are trimmed. A null HazardClassInd
                // therefore comes back from setObject as "".
                str = str + httEncryptDecrypt.stringEncryption(this.HazardClassInd == null ? "" : this.HazardClassInd.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.DateTimeToString()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.LicExpCcyy)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.LicId)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.LicNbr)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LicType == null ? "" : this.LicType.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                // Every value, the last one included, is followed by "##".
                str = str + httEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception th)
            {
                throw th;
            }
            return str;
        }
        //To decrypt the string format of the object
        public void setObject(string tempString)
        {
            // Fourteen equals the number of values getString writes.
            int noOfFields = 14;
            string[] tempArray = new string[noOfFields];
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // Values are taken in the exact write order of getString through a running index,
                // so position 0 is Can and position 13 is WorkstationId.
                tempArray = httEncryptDecrypt.stringDecryption(tempString, noOfFields);

                Can = Convert.ToInt32(tempArray[index++]);
                CreateTs = tempArray[index++].ConvertToDateTime();
                CreateUserid = tempArray[index++];
                HazardClassInd = tempArray[index++];
                LastUpdTs = tempArray[index++].ConvertToDateTime();
                LastUpdUserid = tempArray[index++];
                // Convert.ToInt16 throws OverflowException for text such as "40000" that is
                // outside the short range, and FormatException for non-numeric text. Text produced
                // by getString from a short field always fits.
                LicExpCcyy = Convert.ToInt16(tempArray[index++]);
                LicId = Convert.ToInt32(tempArray[index++]);
                LicNbr = Convert.ToInt16(tempArray[index++]);
                LicType = tempArray[index++];
                OfficeId = tempArray[index++];
                // SeqNbr and SupNbr are also parsed as shorts, matching their field types.
                SeqNbr = Convert.ToInt16(tempArray[index++]);
                SupNbr = Convert.ToInt16(tempArray[index++]);
                WorkstationId = tempArray[index++];
            }
            catch (Exception th)
            {
                throw th;
            }
        }
    }
}

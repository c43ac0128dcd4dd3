/*
 * Holds one document-processing record and converts it to and from a single string. getString
 * encrypts 17 of the fields one at a time in a fixed order and joins them with "##". setObject
 * passes that string to the decryption helper and reads the values back in the same order,
 * converting the numeric and date fields. DocRefNbr, QueueId and DocNbr are copied by the copy
 * constructor but are neither written by getString nor read by setObject, so they are lost in a
 * round trip.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class McsIfWebProcessDocDto
    {
        private int can;
        private short fleetNo;
        private int returnYear;
        private int returnQtr;
        private int amendNbr;
        private string fuelType;
        private string appTypeInd;
        private string docType;
        private int uid;
        private string path;
        private string fileName;
        private string workstationId;
        private string createdUserId;
        /// <summary>
        /// Starts as DateTime.MinValue when never set, and getString treats that value as unset by
        /// writing an empty string.
        /// </summary>
        private DateTime createdTs;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        /// <summary>
        /// This field and the two below it are not part of the encrypted string, so only the copy
        /// constructor and the properties carry them.
        /// </summary>
        private long docRefNbr;
        private long queueId;
        private long docNbr;
       
        public McsIfWebProcessDocDto()
        {

        }

        /// <summary>
        /// Copies every field one at a time. A null argument throws NullReferenceException on the
        /// first property read.
        /// </summary>
        public McsIfWebProcessDocDto(McsIfWebProcessDocDto mcsIfWebProcessDoc)
        {
            this.can = mcsIfWebProcessDoc.Can;
            this.fleetNo = mcsIfWebProcessDoc.FleetNo;
            this.returnYear = mcsIfWebProcessDoc.ReturnYear;
            this.returnQtr = mcsIfWebProcessDoc.ReturnQtr;
            this.amendNbr = mcsIfWebProcessDoc.AmendNbr;
            this.fuelType = mcsIfWebProcessDoc.FuelType;
            this.appTypeInd = mcsIfWebProcessDoc.AppTypeInd;
            this.docType = mcsIfWebProcessDoc.DocType;
            // This line goes through the Uid setter rather than the field, which has the same
            // effect because the setter only assigns.
            this.Uid = mcsIfWebProcessDoc.Uid;
            this.path = mcsIfWebProcessDoc.Path;
            this.fileName = mcsIfWebProcessDoc.FileName;

            this.workstationId = mcsIfWebProcessDoc.WorkstationId;

            this.createdUserId = mcsIfWebProcessDoc.CreatedUserId;
            this.createdTs = mcsIfWebProcessDoc.CreatedTs;
            this.lastUpdTs = mcsIfWebProcessDoc.LastUpdTs;

            this.lastUpdUserId = mcsIfWebProcessDoc.LastUpdUserId;
            this.officeId = mcsIfWebProcessDoc.OfficeId;
            this.docRefNbr = mcsIfWebProcessDoc.DocRefNbr;
            this.queueId = mcsIfWebProcessDoc.QueueId;
            this.docNbr = mcsIfWebProcessDoc.DocNbr;

        }

        public int Can
        {
            get => can;
            set => can = value;
        }

        public short FleetNo
        {
            get => fleetNo;
            set => fleetNo = value;
        }

        public int ReturnYear
        {
            get => returnYear;
            set => returnYear = value;
        }

        public int ReturnQtr
        {
            get => returnQtr;
            set => returnQtr = value;
        }

        public int AmendNbr
        {
            get => amendNbr;
            set => amendNbr = value;
        }

        public string FuelType
        {
            get => fuelType;
            set => fuelType = value;
        }

        public string AppTypeInd
        {
            get => appTypeInd;
            set => appTypeInd = value;
        }

        public string DocType
        {
            get => docType;
            set => docType = value;
        }

        public int Uid
        {
            get => uid;
            set => uid = value;
        }

        public string Path
        {
            get => path;
            set => path = value;
        }

        public string FileName
        {
            get => fileName;
            set => fileName = value;
        }

        public string WorkstationId
        {
            get => workstationId;
            set => workstationId = value;
        }

        public string CreatedUserId
        {
            get => createdUserId;
            set => createdUserId = value;
        }

        public DateTime CreatedTs
        {
            get => createdTs;
            set => createdTs = value;
        }

        public DateTime LastUpdTs
        {
            get => lastUpdTs;
            set => lastUpdTs = value;
        }

        public string LastUpdUserId
        {
            get => lastUpdUserId;
            set => lastUpdUserId = value;
        }

        public string OfficeId
        {
            get => officeId;
            set => officeId = value;
        }

        public long DocRefNbr
        {
            get => docRefNbr;
            set => docRefNbr = value;
        }

        public long QueueId
        {
            get => queueId;
            set => queueId = value;
        }

        public long DocNbr
        {
            get => docNbr;
            set => docNbr = value;
        }

        /// <summary>
        /// The field order here must match the read order in setObject exactly, because values are
        /// matched by position, not by name.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            Util.DtoEncryptDecrypt encryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {

                // Numeric fields go through Convert.ToString, so a default of zero is written as
                // "0" and is never empty.
                tempString = encryptDecrypt.stringEncryption(Convert.ToString(this.Uid)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(Convert.ToString(this.FleetNo)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(Convert.ToString(this.ReturnYear)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(Convert.ToString(this.ReturnQtr)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(Convert.ToString(this.AmendNbr)) + "##";
                // FuelType and AppTypeInd are passed as they are, without the null check and Trim
                // that the later string fields get.
                tempString = tempString + encryptDecrypt.stringEncryption(this.FuelType) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(this.AppTypeInd) + "##";
                // A null value becomes an empty string and other values are trimmed, so " A " and
                // "A" produce the same output.
                tempString = tempString + encryptDecrypt.stringEncryption(this.DocType== null ? "" : this.DocType.Trim()) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(this.Path== null ? "" : this.Path.Trim()) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(this.FileName== null ? "" : this.FileName.Trim()) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(Convert.ToString(this.WorkstationId)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(this.CreatedUserId== null ? "" : this.CreatedUserId.Trim()) + "##";
                // A MinValue timestamp is written as an empty string, and any other value is
                // formatted by StringUtil.DateTimeToString.
                tempString = tempString + encryptDecrypt.stringEncryption(this.CreatedTs ==DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(this.CreatedTs)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(this.LastUpdTs==DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(this.LastUpdUserId== null ? "" : this.LastUpdUserId.Trim()) + "##";
                // Every value, including this last one, is followed by "##", so the result ends
                // with the separator after the 17th value.
                tempString = tempString + encryptDecrypt.stringEncryption(this.OfficeId== null ? "" : this.OfficeId.Trim()) + "##";
                

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // If any step throws, the caller gets the exception and no partial string is returned.
            return tempString;
        }

        /// <summary>
        /// Reverses getString. The input must be a string that getString produced, because values
        /// are taken purely by position.
        /// </summary>
        public void setObject(string tempString)
        {
            // The helper is asked for 18 elements, but only the first 17 (indexes 0 to 16) are
            // read below.
            int numElements = 18;
            string[] values = new string[numElements];
            Util.DtoEncryptDecrypt encryptDecrypt = new Util.DtoEncryptDecrypt();

            try
            {

                int valuesCounter = 0;

                values = encryptDecrypt.stringDecryption(tempString, numElements);
                // Convert.ToInt32 returns 0 for a null element but throws FormatException for an
                // empty or non-numeric one.
                this.Uid = Convert.ToInt32(values[valuesCounter++]);
                this.Can = Convert.ToInt32(values[valuesCounter++]);
                // FleetNo is a short, so a value outside -32768..32767 throws OverflowException
                // here.
                this.FleetNo = Convert.ToInt16(values[valuesCounter++]);
                this.ReturnYear = Convert.ToInt32(values[valuesCounter++]);
                this.ReturnQtr = Convert.ToInt32(values[valuesCounter++]);
                this.AmendNbr = Convert.ToInt32(values[valuesCounter++]);
                // String fields are stored as decrypted. Because getString turned nulls into empty
                // strings, a round trip changes null to "" and drops surrounding spaces.
                this.FuelType = values[valuesCounter++];
                this.AppTypeInd = values[valuesCounter++];
                this.DocType = values[valuesCounter++];
                this.Path = values[valuesCounter++];
                this.FileName = values[valuesCounter++];
                this.WorkstationId = values[valuesCounter++];
                this.CreatedUserId = values[valuesCounter++];
                // The date text is parsed by StringUtil.ConvertToDateTime. The empty string that
                // getString writes for an unset timestamp is what arrives here.
                this.CreatedTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(values[valuesCounter++]);
                this.LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(values[valuesCounter++]);
                this.LastUpdUserId = values[valuesCounter++];
                this.OfficeId = values[valuesCounter++];
               

            }
            catch (Exception ex)
            {
                // Properties assigned before the failing element keep their new values, so after
                // an exception the object can be partly overwritten.
                throw ex;
            }
        }
    }
}

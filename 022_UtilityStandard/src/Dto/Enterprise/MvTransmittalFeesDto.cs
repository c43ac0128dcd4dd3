/*
 * Holds one transmittal fee record as fifteen get/set properties and turns it into, or rebuilds it
 * from, a single encrypted text record. getString encrypts each property on its own with
 * DtoEncryptDecrypt and appends "##" after every value in a fixed order. setObject passes such a
 * record to stringDecryption and assigns the returned pieces back to the properties by position,
 * in that same order. Dates left at DateTime.MinValue and null strings are written as empty
 * values. The copy constructor produces a second object holding the same fifteen values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    public class MvTransmittalFeesDto
    {
        private int transmittalBatchId;
        private decimal amountDue;
        private DateTime apDistributionDt;
        private string appType;
        private DateTime createTs;
        private string createUserid;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private DateTime remittalDate;
        private DateTime transmittalEndDate;
        private DateTime transmittalStartDate;
        private int uid1;
        private string workstationId;

        /// <summary>
        /// Leaves every property at its default: ids and the amount 0, dates DateTime.MinValue,
        /// strings null. getString then writes "0" for each number and empty values for the dates
        /// and strings.
        /// </summary>
        public MvTransmittalFeesDto() { }

        /// <summary>
        /// Copies each of the fifteen values from the source through its properties. The source
        /// must not be null, or the first read throws NullReferenceException. String values are
        /// shared references, which is harmless because .NET strings are immutable.
        /// </summary>
        public MvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFees)
        {
            this.transmittalBatchId = mvTransmittalFees.TransmittalBatchId;
            this.amountDue = mvTransmittalFees.AmountDue;
            this.apDistributionDt = mvTransmittalFees.ApDistributionDt;
            this.appType = mvTransmittalFees.AppType;
            this.createTs = mvTransmittalFees.CreateTs;
            this.createUserid = mvTransmittalFees.CreateUserid;
            this.jur = mvTransmittalFees.Jur;
            this.lastUpdTs = mvTransmittalFees.LastUpdTs;
            this.lastUpdUserid = mvTransmittalFees.LastUpdUserid;
            this.officeId = mvTransmittalFees.OfficeId;
            this.remittalDate = mvTransmittalFees.RemittalDate;
            this.transmittalEndDate = mvTransmittalFees.TransmittalEndDate;
            this.transmittalStartDate = mvTransmittalFees.TransmittalStartDate;
            this.uid1 = mvTransmittalFees.Uid1;
            this.workstationId = mvTransmittalFees.WorkstationId;
        }

        public int TransmittalBatchId { get { return transmittalBatchId; } set { transmittalBatchId = value; } }
        public decimal AmountDue { get { return amountDue; } set { amountDue = value; } }
        public DateTime ApDistributionDt { get { return apDistributionDt; } set { apDistributionDt = value; } }
        public string AppType { get { return appType; } set { appType = value; } }
        public DateTime CreateTs { get { return createTs; } set { createTs = value; } }
        public string CreateUserid { get { return createUserid; } set { createUserid = value; } }
        public string Jur { get { return jur; } set { jur = value; } }
        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public string LastUpdUserid { get { return lastUpdUserid; } set { lastUpdUserid = value; } }
        public string OfficeId { get { return officeId; } set { officeId = value; } }
        public DateTime RemittalDate { get { return remittalDate; } set { remittalDate = value; } }
        public DateTime TransmittalEndDate { get { return transmittalEndDate; } set { transmittalEndDate = value; } }
        public DateTime TransmittalStartDate { get { return transmittalStartDate; } set { transmittalStartDate = value; } }
        public int Uid1 { get { return uid1; } set { uid1 = value; } }
        public string WorkstationId { get { return workstationId; } set { workstationId = value; } }

        //Puts the object into a encrypted string
        public string getString()
        {
            // The record is built by appending, so the order of the lines below fixes where each
            // value sits. That order must stay identical to the order in which setObject reads the
            // pieces back.
            string tempString = "";
            // The encryptor is created for each call and is not kept on the object.
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                // Numbers are always written as digits, so an unset id of 0 goes out as "0" rather
                // than as an empty value.
                tempString = tempString + eD.stringEncryption(Convert.ToString(TransmittalBatchId)) + "##";
                // Convert.ToString and, in setObject, Convert.ToDecimal both use the current
                // culture. For example, 12.50 is written as "12.50" under a culture with a dot
                // separator and as "12,50" under one with a comma.
                tempString = tempString + eD.stringEncryption(Convert.ToString(AmountDue)) + "##";
                // DateTime.MinValue, the default of an unset DateTime, is the marker for "no date"
                // and is written as an empty value. Any other date is formatted by
                // StringUtil.DateTimeToString, and that text is what StringUtil.ConvertToDateTime
                // later receives in setObject.
                tempString = tempString + eD.stringEncryption((ApDistributionDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(ApDistributionDt))) + "##";
                // Null becomes an empty value and other text is trimmed. Surrounding spaces, and
                // the difference between null and empty, therefore do not survive a round trip.
                tempString = tempString + eD.stringEncryption((AppType == null ? "" : AppType.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
                tempString = tempString + eD.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((Jur == null ? "" : Jur.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
                tempString = tempString + eD.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((RemittalDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RemittalDate))) + "##";
                tempString = tempString + eD.stringEncryption((TransmittalEndDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(TransmittalEndDate))) + "##";
                tempString = tempString + eD.stringEncryption((TransmittalStartDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(TransmittalStartDate))) + "##";
                tempString = tempString + eD.stringEncryption(Convert.ToString(Uid1)) + "##";
                // The last value also gets a trailing "##", so a record of fifteen values contains
                // fifteen separators.
                tempString = tempString + eD.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
            }
            catch (Exception e)
            {
                // Rethrows the caught exception, so a failure in any encryption or conversion step
                // reaches the caller and no partial string is returned.
                throw e;
            }
            return tempString;
        }

        //Takes an encrypted string and puts it into the object
        public void setObject(string tempString)
        {
            int noOfFields = 16;
            string[] ar = new string[noOfFields];
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // stringDecryption receives the whole record plus a field count and returns the
                // pieces as an array. The lines below read that array strictly by position through
                // i++.
                ar = eD.stringDecryption(tempString, noOfFields);
                // Each assignment consumes the next piece. If a conversion throws, for example
                // Convert.ToInt32 on text that is not a number, the properties set before it keep
                // their new values and the rest keep their old ones.
                TransmittalBatchId = Convert.ToInt32(ar[i++]);
                AmountDue = Convert.ToDecimal(ar[i++]);
                ApDistributionDt = StringUtil.ConvertToDateTime(ar[i++]);
                // Strings are taken exactly as decrypted, with no trimming or null mapping on the
                // way in.
                AppType = ar[i++];
                CreateTs = StringUtil.ConvertToDateTime(ar[i++]);
                CreateUserid = ar[i++];
                Jur = ar[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(ar[i++]);
                LastUpdUserid = ar[i++];
                OfficeId = ar[i++];
                RemittalDate = StringUtil.ConvertToDateTime(ar[i++]);
                TransmittalEndDate = StringUtil.ConvertToDateTime(ar[i++]);
                TransmittalStartDate = StringUtil.ConvertToDateTime(ar[i++]);
                Uid1 = Convert.ToInt32(ar[i++]);
                WorkstationId = ar[i++];
            }
            catch (Exception e)
            {
                // The exception reaches the caller, and the object may be left partly updated.
                throw e;
            }
        }

    }
}

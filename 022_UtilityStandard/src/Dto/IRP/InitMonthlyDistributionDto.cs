/*
 * Carries one monthly distribution record and turns it into, and back from, a single string.
 * getString runs each of the ten values through DtoEncryptDecrypt.stringEncryption and appends
 * "##" after each one, in a fixed order. setObject hands the whole string to stringDecryption,
 * asks for ten parts, and assigns them back in that same order. Position is the only link between
 * the two methods. Adding, removing or reordering a field therefore means changing getString,
 * setObject and the count together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class InitMonthlyDistributionDto
    {
        // Private fields
        private DateTime createTs;
        private string createUserid;
        private decimal distFeeM;
        private int fipsCntyCd;
        private Int16 month;
        private string officeId;
        private string srvcFeeType;
        private int uid1;
        private string workstationId;
        private Int16 year;

        // Default constructor
        public InitMonthlyDistributionDto() { }

        // Copy constructor
        public InitMonthlyDistributionDto(InitMonthlyDistributionDto initMonthlyDistribution)
        {
            // Copies all ten values through the source's properties, and a null argument throws
            // NullReferenceException here. The DateTime, decimal and integer values are value
            // types, so later changes to the source do not reach the copy.
            createTs = initMonthlyDistribution.CreateTs;
            createUserid = initMonthlyDistribution.CreateUserid;
            distFeeM = initMonthlyDistribution.DistFeeM;
            fipsCntyCd = initMonthlyDistribution.FipsCntyCd;
            month = initMonthlyDistribution.Month;
            officeId = initMonthlyDistribution.OfficeId;
            srvcFeeType = initMonthlyDistribution.SrvcFeeType;
            uid1 = initMonthlyDistribution.Uid1;
            workstationId = initMonthlyDistribution.WorkstationId;
            year = initMonthlyDistribution.Year;
        }

        // Properties with getter and setter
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

        public decimal DistFeeM
        {
            get { return distFeeM; }
            set { distFeeM = value; }
        }

        public int FipsCntyCd
        {
            get { return fipsCntyCd; }
            set { fipsCntyCd = value; }
        }

        public Int16 Month
        {
            get { return month; }
            set { month = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string SrvcFeeType
        {
            get { return srvcFeeType; }
            set { srvcFeeType = value; }
        }

        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public Int16 Year
        {
            get { return year; }
            set { year = value; }
        }

        // Method to get string representation
        public string getString()
        {
            // Builds the result as ten segments, each followed by "##", so even the last value
            // ends with the separator.
            string tempString = "";
            DtoEncryptDecrypt dedd = new DtoEncryptDecrypt();
            try
            {
                // An unset DateTime equals DateTime.MinValue and is written as an empty segment
                // instead of a formatted date.
                tempString += dedd.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null text is written as an empty segment and other text is trimmed, so null, ""
                // and "  " all produce the same output.
                tempString += dedd.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // Convert.ToString formats the decimal with the current culture, and setObject
                // parses it with Convert.ToDecimal under the current culture too, so both ends
                // need matching cultures for the decimal separator to read back.
                tempString += dedd.stringEncryption(Convert.ToString(DistFeeM)) + "##";
                tempString += dedd.stringEncryption(Convert.ToString(FipsCntyCd)) + "##";
                tempString += dedd.stringEncryption(Convert.ToString(Month)) + "##";
                tempString += dedd.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dedd.stringEncryption(SrvcFeeType == null ? "" : SrvcFeeType.Trim()) + "##";
                tempString += dedd.stringEncryption(Convert.ToString(Uid1)) + "##";
                tempString += dedd.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString += dedd.stringEncryption(Convert.ToString(Year)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        // Method to set object from string
        public void setObject(string tempString)
        {
            // Must equal the ten segments that getString writes.
            int count = 10;
            string[] strString = new string[count];
            DtoEncryptDecrypt dedd = new DtoEncryptDecrypt();
            try
            {
                // counter moves forward after every read, so segment 0 is CreateTs, 4 is Month and
                // 9 is Year, matching getString's order.
                int counter = 0;
                strString = dedd.stringDecryption(tempString, count);
                CreateTs = StringUtil.ConvertToDateTime(strString[counter++]);
                CreateUserid = strString[counter++];
                // Convert.ToDecimal, ToInt32 and ToInt16 throw FormatException on non-numeric
                // text, and ToInt16 also throws OverflowException outside -32768 to 32767.
                DistFeeM = Convert.ToDecimal(strString[counter++]);
                FipsCntyCd = Convert.ToInt32(strString[counter++]);
                Month = Convert.ToInt16(strString[counter++]);
                OfficeId = strString[counter++];
                SrvcFeeType = strString[counter++];
                Uid1 = Convert.ToInt32(strString[counter++]);
                WorkstationId = strString[counter++];
                Year = Convert.ToInt16(strString[counter++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}

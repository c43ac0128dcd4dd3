/*
 * Carries one vehicle record and converts it to and from one text form. getString sends each of 25
 * values through stringEncryption and appends "##" after each. setObject asks stringDecryption for
 * 25 pieces and assigns them by position. The write order differs from the order the fields are
 * declared: LicenseNumber, MakeOtherDesc and Seats come last. When changing either method, follow
 * the order in getString, not the field list.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    /// <summary>
    /// Twenty-five private fields each back one public property with no checks, so null strings and
    /// any numeric value are stored exactly as given.
    /// </summary>
    public class McsLicVehSupDto
    {
        private string annualInspectionF;
        private string bodyType;
        private int can;
        private DateTime createTs;
        private string createUserid;
        private string hazardF;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// licExpCcyy, licNbr and supNbr are short, while can, licId, vehId, unladenWgt and seats
        /// are int. setObject must use the matching Convert method for each width.
        /// </summary>
        private short licExpCcyy;
        private int licId;
        private short licNbr;
        private string make;
        private string makeOtherDesc;
        private string modelCcyy;
        private string officeId;
        private string ownerName;
        private int seats;
        private short supNbr;
        private int unladenWgt;
        private string validAddressInd;
        private int vehId;
        /// <summary>
        /// vehValue is text, not a number, so it is written and read back without any numeric
        /// conversion.
        /// </summary>
        private string vehValue;
        private string vinId;
        private string workstationId;
        private string licenseNumber;

        public McsLicVehSupDto()
        {
        }

        /// <summary>
        /// Copies field values from another instance through its properties. A null argument throws
        /// NullReferenceException on the first read. Strings become shared references rather than
        /// new copies.
        /// </summary>
        public McsLicVehSupDto(McsLicVehSupDto mcsLicVehSup)
        {
            annualInspectionF = mcsLicVehSup.AnnualInspectionF;
            bodyType = mcsLicVehSup.BodyType;
            can = mcsLicVehSup.Can;
            createTs = mcsLicVehSup.CreateTs;
            createUserid = mcsLicVehSup.CreateUserid;
            hazardF = mcsLicVehSup.HazardF;
            lastUpdTs = mcsLicVehSup.LastUpdTs;
            lastUpdUserid = mcsLicVehSup.LastUpdUserid;
            licExpCcyy = mcsLicVehSup.LicExpCcyy;
            licId = mcsLicVehSup.LicId;
            licNbr = mcsLicVehSup.LicNbr;
            make = mcsLicVehSup.Make;
            makeOtherDesc = mcsLicVehSup.MakeOtherDesc;
            modelCcyy = mcsLicVehSup.ModelCcyy;
            officeId = mcsLicVehSup.OfficeId;
            ownerName = mcsLicVehSup.OwnerName;
            seats = mcsLicVehSup.Seats;
            supNbr = mcsLicVehSup.SupNbr;
            unladenWgt = mcsLicVehSup.UnladenWgt;
            validAddressInd = mcsLicVehSup.ValidAddressInd;
            vehId = mcsLicVehSup.VehId;
            vehValue = mcsLicVehSup.VehValue;
            vinId = mcsLicVehSup.VinId;
            workstationId = mcsLicVehSup.WorkstationId;
        }

        public string AnnualInspectionF
        {
            get { return annualInspectionF; }
            set { annualInspectionF = value; }
        }

        public string BodyType
        {
            get { return bodyType; }
            set { bodyType = value; }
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

        public string HazardF
        {
            get { return hazardF; }
            set { hazardF = value; }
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

        public string Make
        {
            get { return make; }
            set { make = value; }
        }

        public string MakeOtherDesc
        {
            get { return makeOtherDesc; }
            set { makeOtherDesc = value; }
        }

        public string ModelCcyy
        {
            get { return modelCcyy; }
            set { modelCcyy = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string OwnerName
        {
            get { return ownerName; }
            set { ownerName = value; }
        }

        public int Seats
        {
            get { return seats; }
            set { seats = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public int UnladenWgt
        {
            get { return unladenWgt; }
            set { unladenWgt = value; }
        }

        public string ValidAddressInd
        {
            get { return validAddressInd; }
            set { validAddressInd = value; }
        }

        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }

        public string VehValue
        {
            get { return vehValue; }
            set { vehValue = value; }
        }

        public string VinId
        {
            get { return vinId; }
            set { vinId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string LicenseNumber
        {
            get { return licenseNumber; }
            set { licenseNumber = value; }
        }

        /// <summary>
        /// Produces the text that setObject reads back. The order of the values below is the
        /// contract between the two methods. "##" follows every value, the last included, so a
        /// result always ends in "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // A null string becomes an empty value and other strings are trimmed before
                // stringEncryption, so " X " and "X" give the same output and null cannot be told
                // from empty.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.AnnualInspectionF == null ? "" : this.AnnualInspectionF.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.BodyType == null ? "" : this.BodyType.Trim())) + "##";
                // Whole numbers are written with Convert.ToString; for example, a Can of 7 becomes
                // "7". A numeric value is therefore never empty, which setObject relies on when it
                // converts the piece back.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                // A timestamp equal to DateTime.MinValue, the default for an unset DateTime, is
                // written as an empty value. Any other timestamp is formatted by
                // StringUtil.DateTimeToString.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs))) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.CreateUserid == null ? "" : this.CreateUserid.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.HazardF == null ? "" : this.HazardF.Trim())) + "##";
                // LastUpdTs follows the same rule as CreateTs, so an unset update time and an
                // unset creation time both produce an empty value.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LicExpCcyy)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LicId)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LicNbr)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.Make == null ? "" : this.Make.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.ModelCcyy == null ? "" : this.ModelCcyy.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.OwnerName == null ? "" : this.OwnerName.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.UnladenWgt)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.ValidAddressInd == null ? "" : this.ValidAddressInd.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.VehId)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.VehValue == null ? "" : this.VehValue.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.VinId == null ? "" : this.VinId.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.WorkstationId == null ? "" : this.WorkstationId.Trim())) + "##";
                // LicenseNumber, MakeOtherDesc and Seats follow WorkstationId here even though
                // they are declared elsewhere. setObject reads them from the same tail positions,
                // indexes 22, 23 and 24.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.LicenseNumber == null ? "" : this.LicenseNumber.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.MakeOtherDesc == null ? "" : this.MakeOtherDesc.Trim())) + "##";
                // Seats is the 25th value, matching the size of 25 in setObject. A new value needs
                // a place here, the same place in setObject, and a larger size.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Seats)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return tempString;
        }

        /// <summary>
        /// Refills the properties from text made by getString. Each step takes the next index, so
        /// index 0 is AnnualInspectionF and index 24 is Seats.
        /// </summary>
        public void setObject(string tempString)
        {
            // size must equal the number of values getString writes. With 25 values, i stands at
            // 25 after the last read.
            int size = 25;
            string[] tempz = new string[size];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // If the returned array holds fewer than 25 pieces, a later read throws
                // IndexOutOfRangeException after the earlier properties have already been
                // overwritten.
                tempz = objDtoEncryptDecrypt.stringDecryption(tempString, size);
                // String pieces are stored exactly as returned, with no trimming and no mapping of
                // empty back to null.
                this.AnnualInspectionF = tempz[i++];
                this.BodyType = tempz[i++];
                // Convert.ToInt32 returns 0 for a null piece but throws FormatException for an
                // empty or non-numeric one. A failure here leaves the first two properties already
                // changed and the rest unchanged.
                this.Can = Convert.ToInt32(tempz[i++]);
                // An empty piece here is what getString writes for DateTime.MinValue; turning it
                // back into a date is left to StringUtil.ConvertToDateTime.
                this.CreateTs = StringUtil.ConvertToDateTime(tempz[i++]);
                this.CreateUserid = tempz[i++];
                this.HazardF = tempz[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempz[i++]);
                this.LastUpdUserid = tempz[i++];
                // Convert.ToInt16 throws OverflowException outside -32,768 to 32,767. Text that
                // getString wrote from a short field always stays within that range.
                this.LicExpCcyy = Convert.ToInt16(tempz[i++]);
                this.LicId = Convert.ToInt32(tempz[i++]);
                this.LicNbr = Convert.ToInt16(tempz[i++]);
                this.Make = tempz[i++];
                this.ModelCcyy = tempz[i++];
                this.OfficeId = tempz[i++];
                this.OwnerName = tempz[i++];
                // SupNbr is read from index 15, directly after OwnerName, matching its place in
                // getString.
                this.SupNbr = Convert.ToInt16(tempz[i++]);
                this.UnladenWgt = Convert.ToInt32(tempz[i++]);
                this.ValidAddressInd = tempz[i++];
                // VehId comes from index 18, and VehValue, VinId and WorkstationId follow at 19 to
                // 21.
                this.VehId = Convert.ToInt32(tempz[i++]);
                this.VehValue = tempz[i++];
                this.VinId = tempz[i++];
                this.WorkstationId = tempz[i++];
                // LicenseNumber is read from index 22, just after WorkstationId, matching the tail
                // order that getString writes.
                this.LicenseNumber = tempz[i++];
                this.MakeOtherDesc = tempz[i++];
                // Seats uses Convert.ToInt32 because its field is int, unlike SupNbr and LicNbr,
                // which are short.
                this.Seats = Convert.ToInt32(tempz[i++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

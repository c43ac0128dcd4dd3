/*
 * Holds one person's customer record (names, dates, physical traits, flags, audit fields) as plain
 * fields behind get/set properties, and turns it into and back from a single text form. getString
 * trims each text field, formats dates and numbers as text, passes each value through
 * DtoEncryptDecrypt.stringEncryption and joins the results with "##". setObject hands such a
 * string to stringDecryption with a count of 28, then assigns the returned values to the
 * properties by position. The two methods share one fixed field order, so adding, removing or
 * moving a field means changing getString, setObject, the count and the copy constructor together.
 */
using System;
using System.Xml.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// A mutable record with no validation: any property can be set to any value, including null
    /// strings and default dates.
    /// </summary>
    public class MvCustIndividualDto
    {
        /// <summary>
        /// Each property reads and writes exactly one of these fields, so a value set through a
        /// property is the value both getString and the copy constructor see.
        /// </summary>
        private string altName;
        private int can;
        /// <summary>
        /// DateTime fields start as DateTime.MinValue when unset, and getString treats that value
        /// as an empty date.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private DateTime deceasedDt;
        private string deceasedInd;
        private DateTime dob;
        private string eyeColor;
        private string firstName;
        private string fnameSndx;
        private string gender;
        private string hairColor;
        /// <summary>
        /// Height and Weight are decimal and default to 0, which getString writes as "0" rather
        /// than as an empty value.
        /// </summary>
        private decimal height;
        private string heightType;
        private DateTime idProofDt;
        private string lastName;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string lnameSndx;
        private string midName;
        private string organDonorInd;
        private string race;
        private string ssn;
        private string suffix;
        private string usCitizenInd;
        private decimal weight;
        private string weightType;
        private string workstationId;

        public MvCustIndividualDto()
        {
        }

        

        /// <summary>
        /// Copies all 28 values field by field through the source's properties, so the copy can
        /// then be changed without touching the source. Passing null throws a
        /// NullReferenceException at the first property read.
        /// </summary>
        public MvCustIndividualDto(MvCustIndividualDto mvCustIndividual)
        {
            altName = mvCustIndividual.AltName;
            can = mvCustIndividual.Can;
            createTs = mvCustIndividual.CreateTs;
            createUserid = mvCustIndividual.CreateUserid;
            deceasedDt = mvCustIndividual.DeceasedDt;
            deceasedInd = mvCustIndividual.DeceasedInd;
            dob = mvCustIndividual.Dob;
            eyeColor = mvCustIndividual.EyeColor;
            firstName = mvCustIndividual.FirstName;
            fnameSndx = mvCustIndividual.FnameSndx;
            gender = mvCustIndividual.Gender;
            hairColor = mvCustIndividual.HairColor;
            height = mvCustIndividual.Height;
            heightType = mvCustIndividual.HeightType;
            idProofDt = mvCustIndividual.IdProofDt;
            lastName = mvCustIndividual.LastName;
            lastUpdTs = mvCustIndividual.LastUpdTs;
            lastUpdUserid = mvCustIndividual.LastUpdUserid;
            lnameSndx = mvCustIndividual.LnameSndx;
            midName = mvCustIndividual.MidName;
            organDonorInd = mvCustIndividual.OrganDonorInd;
            race = mvCustIndividual.Race;
            ssn = mvCustIndividual.Ssn;
            suffix = mvCustIndividual.Suffix;
            usCitizenInd = mvCustIndividual.UsCitizenInd;
            weight = mvCustIndividual.Weight;
            weightType = mvCustIndividual.WeightType;
            workstationId = mvCustIndividual.WorkstationId;
        }
        /// <summary>
        /// Only AltName, Can, CreateTs and Dob carry the DataMember attribute; the other properties
        /// have none.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AltName
        {
            get { return altName; }
            set { altName = value; }
        }
        [System.Runtime.Serialization.DataMember]
        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        [System.Runtime.Serialization.DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public DateTime DeceasedDt
        {
            get { return deceasedDt; }
            set { deceasedDt = value; }
        }

        public String DeceasedInd
        {
            get { return deceasedInd; }
            set { deceasedInd = value; }
        }
        /// <summary>
        /// The attribute applies to Dob; the blank line after it does not detach it from the
        /// property.
        /// </summary>
        [System.Runtime.Serialization.DataMember]

        public DateTime Dob
        {
            get { return dob; }
            set { dob = value; }
        }

        public String EyeColor
        {
            get { return eyeColor; }
            set { eyeColor = value; }
        }

        public String FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public String FnameSndx
        {
            get { return fnameSndx; }
            set { fnameSndx = value; }
        }

        public String Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        public String HairColor
        {
            get { return hairColor; }
            set { hairColor = value; }
        }

        public decimal Height
        {
            get { return height; }
            set { height = value; }
        }

        public String HeightType
        {
            get { return heightType; }
            set { heightType = value; }
        }

        public DateTime IdProofDt
        {
            get { return idProofDt; }
            set { idProofDt = value; }
        }

        public String LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public String LnameSndx
        {
            get { return lnameSndx; }
            set { lnameSndx = value; }
        }

        public String MidName
        {
            get { return midName; }
            set { midName = value; }
        }

        public String OrganDonorInd
        {
            get { return organDonorInd; }
            set { organDonorInd = value; }
        }

        public String Race
        {
            get { return race; }
            set { race = value; }
        }

        public String Ssn
        {
            get { return ssn; }
            set { ssn = value; }
        }

        public String Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }

        public String UsCitizenInd
        {
            get { return usCitizenInd; }
            set { usCitizenInd = value; }
        }

        public decimal Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public String WeightType
        {
            get { return weightType; }
            set { weightType = value; }
        }

        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// Builds the text form in the order setObject reads it back. Each of the 28 values is
        /// encrypted on its own and then followed by "##", so the result also ends with "##". A
        /// null string and an empty one both become "" before encryption, so the encoded form
        /// cannot tell them apart.
        /// </summary>
        public string getString()
        {
            // Starts empty and grows by one encrypted field plus separator per line below.
            string tempString = "";
            // One DtoEncryptDecrypt instance is used for every field of this call.
            DtoEncryptDecrypt myCryp = new DtoEncryptDecrypt();
            try
            {
                tempString += myCryp.stringEncryption(AltName == null ? "" : AltName.Trim()) + "##";
                // Can is an int, so it is always written as digits (0 gives "0") and never as an
                // empty value.
                tempString += myCryp.stringEncryption(Convert.ToString(Can)) + "##";
                // DateTime.MinValue stands for an unset date and is written as ""; any other date
                // uses ToString with the current culture's format.
                tempString += myCryp.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += myCryp.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += myCryp.stringEncryption(DeceasedDt == DateTime.MinValue ? "" : DeceasedDt.ToString()) + "##";
                tempString += myCryp.stringEncryption(DeceasedInd == null ? "" : DeceasedInd.Trim()) + "##";
                tempString += myCryp.stringEncryption(Dob == DateTime.MinValue ? "" : Dob.ToString()) + "##";
                tempString += myCryp.stringEncryption(EyeColor == null ? "" : EyeColor.Trim()) + "##";
                tempString += myCryp.stringEncryption(FirstName == null ? "" : FirstName.Trim()) + "##";
                tempString += myCryp.stringEncryption(FnameSndx == null ? "" : FnameSndx.Trim()) + "##";
                tempString += myCryp.stringEncryption(Gender == null ? "" : Gender.Trim()) + "##";
                tempString += myCryp.stringEncryption(HairColor == null ? "" : HairColor.Trim()) + "##";
                // Convert.ToString on a decimal uses the current culture, so the decimal separator
                // depends on the thread's culture settings.
                tempString += myCryp.stringEncryption(Convert.ToString(Height)) + "##";
                tempString += myCryp.stringEncryption(HeightType == null ? "" : HeightType.Trim()) + "##";
                tempString += myCryp.stringEncryption(IdProofDt == DateTime.MinValue ? "" : IdProofDt.ToString()) + "##";
                tempString += myCryp.stringEncryption(LastName == null ? "" : LastName.Trim()) + "##";
                tempString += myCryp.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += myCryp.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += myCryp.stringEncryption(LnameSndx == null ? "" : LnameSndx.Trim()) + "##";
                tempString += myCryp.stringEncryption(MidName == null ? "" : MidName.Trim()) + "##";
                tempString += myCryp.stringEncryption(OrganDonorInd == null ? "" : OrganDonorInd.Trim()) + "##";
                tempString += myCryp.stringEncryption(Race == null ? "" : Race.Trim()) + "##";
                tempString += myCryp.stringEncryption(Ssn == null ? "" : Ssn.Trim()) + "##";
                tempString += myCryp.stringEncryption(Suffix == null ? "" : Suffix.Trim()) + "##";
                tempString += myCryp.stringEncryption(UsCitizenInd == null ? "" : UsCitizenInd.Trim()) + "##";
                tempString += myCryp.stringEncryption(Convert.ToString(Weight)) + "##";
                tempString += myCryp.stringEncryption(WeightType == null ? "" : WeightType.Trim()) + "##";
                tempString += myCryp.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Rethrows whatever the encryption calls raised, so a failure on any field aborts
                // the whole string and nothing partial is returned.
                throw ex;
            }
            return tempString;
        }
        /// <summary>
        /// Restores all 28 properties from a string made by getString, reading the decrypted values
        /// by position in the same order they were written.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of fields getString writes; it is passed to stringDecryption
            // and bounds the indexes used below.
            int count = 28;
            // This array is replaced by the one stringDecryption returns, so its own length does
            // not limit the reads.
            string[] values = new string[count];
            DtoEncryptDecrypt myCryp = new DtoEncryptDecrypt();
            try
            {
                // The index advances once per assignment, so each line takes the next value;
                // swapping two lines here silently puts values into the wrong properties.
                int i = 0;
                values = myCryp.stringDecryption(tempString, count);

                AltName = values[i++];
                // Throws a FormatException if the decrypted text is not an integer; getString
                // always writes digits here.
                Can = Convert.ToInt32(values[i++]);
                // Date text, which may be "" for an unset date, goes through
                // StringUtil.ConvertToDateTime rather than DateTime.Parse.
                CreateTs = StringUtil.ConvertToDateTime(values[i++]);
                CreateUserid = values[i++];
                DeceasedDt = StringUtil.ConvertToDateTime(values[i++]);
                DeceasedInd = values[i++];
                Dob = StringUtil.ConvertToDateTime(values[i++]);
                EyeColor = values[i++];
                FirstName = values[i++];
                FnameSndx = values[i++];
                Gender = values[i++];
                HairColor = values[i++];
                // Parsed with the current culture, so a string encoded under a culture with a
                // different decimal separator may fail here or parse to a different number.
                Height = Convert.ToDecimal(values[i++]);
                HeightType = values[i++];
                IdProofDt = StringUtil.ConvertToDateTime(values[i++]);
                LastName = values[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
                LastUpdUserid = values[i++];
                LnameSndx = values[i++];
                MidName = values[i++];
                OrganDonorInd = values[i++];
                Race = values[i++];
                // Text fields are assigned as returned, without further trimming, since getString
                // already trimmed them.
                Ssn = values[i++];
                Suffix = values[i++];
                UsCitizenInd = values[i++];
                // Weight follows the same culture rule as Height.
                Weight = Convert.ToDecimal(values[i++]);
                WeightType = values[i++];
                WorkstationId = values[i++];
            }
            catch (Exception ex)
            {
                // Any parse or decryption error is rethrown, and the properties assigned before
                // the failing one keep their new values.
                throw ex;
            }
        }
    }
}

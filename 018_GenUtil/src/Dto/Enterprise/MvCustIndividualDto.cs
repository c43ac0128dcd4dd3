/*
 * Holds 28 values (strings, five dates, two decimals and an int) as get/set properties and
 * converts all of them to and from a single string. getString passes each property, in declaration
 * order, through DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject passes
 * the string and the count 28 to stringDecryption and assigns the returned pieces back in the same
 * order. Dates are written with DateTime.ToString and numbers with Convert.ToString, so both
 * directions depend on the current culture. The copy constructor duplicates every field.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// Every field here takes part in the string round trip and none is nullable, so unset dates
    /// stay DateTime.MinValue and are written as empty fields.
    /// </summary>
    public class MvCustIndividualDto
    {
        #region Private Variables
        /// <summary>
        /// Backing fields; the properties read and write them directly with no checks.
        /// </summary>
        private string _AltName;
        private int _Can;
        private DateTime _CreateTs;
        private string _CreateUserid;
        private DateTime _DeceasedDt;
        private string _DeceasedInd;
        private DateTime _Dob;
        private string _EyeColor;
        private string _FirstName;
        private string _FnameSndx;
        private string _Gender;
        private string _HairColor;
        private decimal _Height;
        private string _HeightType;
        private DateTime _IdProofDt;
        private string _LastName;
        private DateTime _LastUpdTs;
        private string _LastUpdUserid;
        private string _LnameSndx;
        private string _MidName;
        private string _OrganDonorInd;
        private string _Race;
        private string _Ssn;
        private string _Suffix;
        private string _UsCitizenInd;
        private decimal _Weight;
        private string _WeightType;
        private string _WorkstationId;

        #endregion

        #region DTO Constructor Declarations

        /// <summary>
        /// Constructor to instantiate the Dto
        /// </summary>
        public MvCustIndividualDto()
        {
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="mvCustIndividual">An MvCustIndividualDto object to instantiate from.</param>
        public MvCustIndividualDto(MvCustIndividualDto mvCustIndividual)
        {
            // Copies every field through the source's public properties; a null source throws
            // NullReferenceException on the first read.
            this._AltName = mvCustIndividual.AltName;
            this._Can = mvCustIndividual.Can;
            this._CreateTs = mvCustIndividual.CreateTs;
            this._CreateUserid = mvCustIndividual.CreateUserid;
            this._DeceasedDt = mvCustIndividual.DeceasedDt;
            this._DeceasedInd = mvCustIndividual.DeceasedInd;
            this._Dob = mvCustIndividual.Dob;
            this._EyeColor = mvCustIndividual.EyeColor;
            this._FirstName = mvCustIndividual.FirstName;
            this._FnameSndx = mvCustIndividual.FnameSndx;
            this._Gender = mvCustIndividual.Gender;
            this._HairColor = mvCustIndividual.HairColor;
            this._Height = mvCustIndividual.Height;
            this._HeightType = mvCustIndividual.HeightType;
            this._IdProofDt = mvCustIndividual.IdProofDt;
            this._LastName = mvCustIndividual.LastName;
            this._LastUpdTs = mvCustIndividual.LastUpdTs;
            this._LastUpdUserid = mvCustIndividual.LastUpdUserid;
            this._LnameSndx = mvCustIndividual.LnameSndx;
            this._MidName = mvCustIndividual.MidName;
            this._OrganDonorInd = mvCustIndividual.OrganDonorInd;
            this._Race = mvCustIndividual.Race;
            this._Ssn = mvCustIndividual.Ssn;
            this._Suffix = mvCustIndividual.Suffix;
            this._UsCitizenInd = mvCustIndividual.UsCitizenInd;
            this._Weight = mvCustIndividual.Weight;
            this._WeightType = mvCustIndividual.WeightType;
            this._WorkstationId = mvCustIndividual.WorkstationId;
        }
        #endregion DTO Constructor Declarations

        #region DTO Field Members

        /// <summary>
        /// Only AltName, Can, CreateTs and Dob carry [DataMember]; the other properties have none.
        /// </summary>
        [DataMember]
        public string AltName
        { get { return _AltName; } set { _AltName = value; } }

        [DataMember]
        public int Can
        { get { return _Can; } set { _Can = value; } }

        [DataMember]
        public DateTime CreateTs
        { get { return _CreateTs; } set { _CreateTs = value; } }

        public string CreateUserid
        { get { return _CreateUserid; } set { _CreateUserid = value; } }

        public DateTime DeceasedDt
        { get { return _DeceasedDt; } set { _DeceasedDt = value; } }

        public string DeceasedInd
        { get { return _DeceasedInd; } set { _DeceasedInd = value; } }

        [DataMember]
        public DateTime Dob
        { get { return _Dob; } set { _Dob = value; } }

        public string EyeColor
        { get { return _EyeColor; } set { _EyeColor = value; } }

        public string FirstName
        { get { return _FirstName; } set { _FirstName = value; } }

        public string FnameSndx
        { get { return _FnameSndx; } set { _FnameSndx = value; } }

        public string Gender
        { get { return _Gender; } set { _Gender = value; } }

        public string HairColor
        { get { return _HairColor; } set { _HairColor = value; } }

        public decimal Height
        { get { return _Height; } set { _Height = value; } }

        public string HeightType
        { get { return _HeightType; } set { _HeightType = value; } }

        public DateTime IdProofDt
        { get { return _IdProofDt; } set { _IdProofDt = value; } }

        public string LastName
        { get { return _LastName; } set { _LastName = value; } }

        public DateTime LastUpdTs
        { get { return _LastUpdTs; } set { _LastUpdTs = value; } }

        public string LastUpdUserid
        { get { return _LastUpdUserid; } set { _LastUpdUserid = value; } }

        public string LnameSndx
        { get { return _LnameSndx; } set { _LnameSndx = value; } }

        public string MidName
        { get { return _MidName; } set { _MidName = value; } }

        public string OrganDonorInd
        { get { return _OrganDonorInd; } set { _OrganDonorInd = value; } }

        public string Race
        { get { return _Race; } set { _Race = value; } }

        public string Ssn
        { get { return _Ssn; } set { _Ssn = value; } }

        public string Suffix
        { get { return _Suffix; } set { _Suffix = value; } }

        public string UsCitizenInd
        { get { return _UsCitizenInd; } set { _UsCitizenInd = value; } }

        public decimal Weight
        { get { return _Weight; } set { _Weight = value; } }

        public string WeightType
        { get { return _WeightType; } set { _WeightType = value; } }

        public string WorkstationId
        { get { return _WorkstationId; } set { _WorkstationId = value; } }
        #endregion DTO Field Members

        /// <summary>
        /// get the string array and encrypt the data.
        /// </summary>
        /// <returns>string</returns>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt stringEncDec = new DtoEncryptDecrypt();
            try
            {
                // Each string property is trimmed and a null one written as "", so a null and an
                // empty value read back identically through setObject.
                tempString = tempString + stringEncDec.stringEncryption(this.AltName == null ? "" : this.AltName.Trim()) + "##";
                // Convert.ToString never returns null for Can, Height or Weight; an unset Can is
                // written as "0".
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.Can)) + "##";
                // A date at DateTime.MinValue becomes an empty field; any other date uses
                // DateTime.ToString(), the current culture's general format, which setObject reads
                // back with StringUtil.ConvertToDateTime. DeceasedDt, Dob, IdProofDt and LastUpdTs
                // follow the same rule.
                tempString = tempString + stringEncDec.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.DeceasedDt == DateTime.MinValue ? "" : this.DeceasedDt.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.DeceasedInd == null ? "" : this.DeceasedInd.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.Dob == DateTime.MinValue ? "" : this.Dob.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.EyeColor == null ? "" : this.EyeColor.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.FirstName == null ? "" : this.FirstName.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.FnameSndx == null ? "" : this.FnameSndx.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.Gender == null ? "" : this.Gender.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.HairColor == null ? "" : this.HairColor.Trim()) + "##";
                // Height is formatted with the current culture, e.g. 5.5 becomes "5,5" where the
                // comma is the decimal separator; setObject's Convert.ToDecimal also parses with
                // the current culture, so both ends must run under the same culture.
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.Height)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.HeightType == null ? "" : this.HeightType.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.IdProofDt == DateTime.MinValue ? "" : this.IdProofDt.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.LastName == null ? "" : this.LastName.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.LnameSndx == null ? "" : this.LnameSndx.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.MidName == null ? "" : this.MidName.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.OrganDonorInd == null ? "" : this.OrganDonorInd.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.Race == null ? "" : this.Race.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.Ssn == null ? "" : this.Ssn.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.Suffix == null ? "" : this.Suffix.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.UsCitizenInd == null ? "" : this.UsCitizenInd.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.Weight)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.WeightType == null ? "" : this.WeightType.Trim()) + "##";
                // WorkstationId is the 28th and last piece; the count in setObject must match the
                // number of pieces written here.
                tempString = tempString + stringEncDec.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Exceptions from the encryptor reach the caller.
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Encrypted String
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the 28 pieces getString writes; it is handed to stringDecryption with the
            // string.
            int Nfileurlfleids = 28;
            string[] fieldValue = new string[Nfileurlfleids];
            DtoEncryptDecrypt stringEncDec = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The returned array replaces the one allocated above; if it holds fewer than 28
                // elements, an IndexOutOfRangeException stops the assignments midway with the
                // earlier properties already set.
                fieldValue = stringEncDec.stringDecryption(tempString, Nfileurlfleids);

                // Pieces are assigned strictly in getString's order via i, and strings are stored
                // as decrypted, without trimming or turning "" back into null.
                this.AltName = fieldValue[i++];
                // Convert.ToInt32 returns 0 for a null string but throws FormatException for an
                // empty or non-numeric piece; getString always writes digits here.
                this.Can = Convert.ToInt32(fieldValue[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.CreateUserid = fieldValue[i++];
                this.DeceasedDt = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.DeceasedInd = fieldValue[i++];
                this.Dob = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.EyeColor = fieldValue[i++];
                this.FirstName = fieldValue[i++];
                this.FnameSndx = fieldValue[i++];
                this.Gender = fieldValue[i++];
                this.HairColor = fieldValue[i++];
                // Convert.ToDecimal parses with the current culture, returns 0 for null and throws
                // FormatException on an empty piece; Weight below behaves the same way.
                this.Height = Convert.ToDecimal(fieldValue[i++]);
                this.HeightType = fieldValue[i++];
                this.IdProofDt = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.LastName = fieldValue[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.LastUpdUserid = fieldValue[i++];
                this.LnameSndx = fieldValue[i++];
                this.MidName = fieldValue[i++];
                this.OrganDonorInd = fieldValue[i++];
                this.Race = fieldValue[i++];
                this.Ssn = fieldValue[i++];
                this.Suffix = fieldValue[i++];
                this.UsCitizenInd = fieldValue[i++];
                this.Weight = Convert.ToDecimal(fieldValue[i++]);
                this.WeightType = fieldValue[i++];
                // Reading stops here, so any pieces past the 28th in the returned array are
                // ignored.
                this.WorkstationId = fieldValue[i++];

            }
            catch (Exception e)
            {
                // A parse or decryption exception reaches the caller, and properties assigned
                // before the failure keep their new values.
                throw e;
            }
        }
    }
}

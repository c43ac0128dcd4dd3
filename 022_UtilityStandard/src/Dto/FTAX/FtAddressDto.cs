/*
 * Holds one address record and converts it to and from a single string. getString encrypts twenty
 * fields one at a time with DtoEncryptDecrypt, in a fixed order, and follows each with "##".
 * setObject passes such a string to DtoEncryptDecrypt.stringDecryption and assigns the pieces by
 * position. Slot order is the only link between the two methods, so a field added to one must go
 * at the same index in the other. Country, CountyDesc, AddressTypeDesc and SupNo are never
 * written, and setObject leaves them unchanged. equals compares only the address text fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    /// <summary>
    /// The attribute covers runtime serialization of every field. It is separate from the encrypted
    /// string format that getString builds.
    /// </summary>
    [Serializable]
    public class FtAddressDto
    {
        private int accountNbr;
        private string typeInd;
        private System.DateTime serviceTs;
        private short locExpYear;
        private short locExpMnth;
        private string lineOne;
        private string lineTwo;
        private string cityCd;
        private string cityDesc;
        private string juris;
        private string zip;
        private short locNbr;
        private string countyCode;
        private string countyDesc;
        private System.DateTime lastUpdTs;
        private string lastUpdUserId;
        private string country;
        private string validAddressInd;
        private int uid1;
        private string addressTypeDesc;
        private int nyId;
        /// <summary>
        /// Unlike the other fields, this one is public, so it can be set directly as well as
        /// through SupNo. It is not part of the getString output.
        /// </summary>
        public int supNo;
        private string officeId;
        private string workStationId;

        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        public string CityDesc
        {
            get { return cityDesc; }
            set { cityDesc = value; }
        }
        public string Line1
        {
            get { return lineOne; }
            set { lineOne = value; }
        }

        public string Line2
        {
            get { return lineTwo; }
            set { lineTwo = value; }
        }
        public string ZIP
        {
            get { return zip; }
            set { zip = value; }
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int SupNo
        {
            get { return supNo; }
            set { supNo = value; }
        }

        public string CityCd
        {
            get { return cityCd; }
            set { cityCd = value; }
        }

        public string CountyCode
        {
            get { return countyCode; }
            set { countyCode = value; }
        }

        public string CountyDesc
        {
            get { return countyDesc; }
            set { countyDesc = value; }
        }

        public short LocExpMonth
        {
            get { return locExpMnth; }
            set { locExpMnth = value; }
        }

        public short LocExpYear
        {
            get { return locExpYear; }
            set { locExpYear = value; }
        }

        public short LocNbr
        {
            get { return locNbr; }
            set { locNbr = value; }
        }

        public string JUR
        {
            get { return juris; }
            set { juris = value; }
        }

        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public System.DateTime ServiceTs
        {
            get { return serviceTs; }
            set { serviceTs = value; }
        }

        public string TypeInd
        {
            get { return typeInd; }
            set { typeInd = value; }
        }

        public string ValidAddressInd
        {
            get { return validAddressInd; }
            set { validAddressInd = value; }
        }

        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string AddressTypeDesc
        {
            get { return addressTypeDesc; }
            set { addressTypeDesc = value; }
        }

        public int NyId
        {
            get { return nyId; }
            set { nyId = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Builds the string one slot at a time: each value is encrypted on its own and followed by
        /// "##", so the last separator trails. `?? string.Empty` turns a null into an empty slot
        /// instead of dropping it, which keeps later positions aligned with setObject.
        /// </summary>
        public string getString()
        {
            string objectString = "";
            DtoEncryptDecrypt edCrypt = new DtoEncryptDecrypt();
            try
            {
                objectString = edCrypt.stringEncryption((System.Convert.ToString(AccountNbr))) + "##";
                // Trim runs on the encrypted output, not on TypeInd itself. The same holds for the
                // other text lines below.
                objectString = objectString + edCrypt.stringEncryption(TypeInd ?? string.Empty).Trim() + "##";
                // Stored as the 64-bit number from ToBinary rather than as date text, so
                // DateTime.Kind is kept and setObject can rebuild the value with FromBinary. The
                // default MinValue becomes "0" and reads back as MinValue.
                objectString = objectString + edCrypt.stringEncryption((ServiceTs.ToBinary()).ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(System.Convert.ToString(LocExpYear)) + "##";
                objectString = objectString + edCrypt.stringEncryption(System.Convert.ToString(LocExpMonth)) + "##";
                objectString = objectString + edCrypt.stringEncryption(Line1 ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(Line2 ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(CityCd ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(CityDesc ?? string.Empty).Trim() + "##";
                // Keeps only the first two characters: JUR "NYC" gives "NY", while null, or
                // anything shorter than two characters after trimming, gives an empty slot. The
                // length check uses the trimmed value, but Substring takes from the untrimmed one.
                objectString +=
                    edCrypt.stringEncryption((JUR?.Trim() ?? string.Empty).Length < 2 ? string.Empty : (JUR.Substring(0, 2))) + "##";
                objectString = objectString + edCrypt.stringEncryption(ZIP ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(System.Convert.ToString(LocNbr)) + "##";
                objectString = objectString + edCrypt.stringEncryption(CountyCode ?? string.Empty).Trim() + "##";
                // MinValue, the default for an unset timestamp, is written as an empty slot, and
                // setObject turns that back into MinValue. Any other value goes through
                // StringUtil.DateTimeToString.
                objectString = objectString + edCrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                objectString = objectString + edCrypt.stringEncryption(LastUpdUserId ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(ValidAddressInd ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(System.Convert.ToString(Uid1)) + "##";
                objectString = objectString + edCrypt.stringEncryption(OfficeId ?? string.Empty).Trim() + "##";
                objectString = objectString + edCrypt.stringEncryption(System.Convert.ToString(nyId)) + "##";
                objectString = objectString + edCrypt.stringEncryption((System.Convert.ToString(WorkStationId))) + "##";
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return objectString;
        }


        /// <summary>
        /// Rebuilds the fields from a string that getString produced. It asks stringDecryption for
        /// 21 pieces, one more than the 20 fields written, and reads only slots 0 to 19. Each index
        /// must match the write order in getString, and fields that are not in the string keep
        /// their current values.
        /// </summary>
        public void setObject(string addString)
        {
            int len = 21;
            string[] s = new string[len];
            DtoEncryptDecrypt dtClCrypt = new DtoEncryptDecrypt();
            try
            {
                s = dtClCrypt.stringDecryption(addString, len);
                AccountNbr = StringUtil.ConvertToInt(s[0]);
                TypeInd = s[1];
                // An empty slot means MinValue. Any other content must be the numeric text of a
                // ToBinary value, because Convert.ToInt64 throws FormatException on anything else.
                ServiceTs = ((s[2]).Equals(string.Empty) ? System.DateTime.MinValue : (System.DateTime.FromBinary(System.Convert.ToInt64(s[2]))));
                LocExpYear = StringUtil.ConvertToShort(s[3]);
                LocExpMonth = StringUtil.ConvertToShort(s[4]);
                Line1 = s[5];
                Line2 = s[6];
                CityCd = s[7];
                CityDesc = s[8];
                // JUR gets back only what getString wrote, so a stored "NYC" returns as "NY".
                JUR = s[9];
                ZIP = s[10];
                LocNbr = StringUtil.ConvertToShort(s[11]);
                CountyCode = s[12];
                LastUpdTs = (s[13]).Equals(string.Empty) ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(s[13]);
                LastUpdUserId = s[14];
                ValidAddressInd = s[15];
                Uid1 = StringUtil.ConvertToInt(s[16]);
                OfficeId = s[17];
                // The other integers use StringUtil.ConvertToInt, but this one maps empty to 0 and
                // otherwise calls Convert.ToInt32, which throws on non-numeric text.
                NyId = (s[18]).Equals(string.Empty) ? 0 : (System.Convert.ToInt32(s[18]));
                WorkStationId = s[19];
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Compares only the eight address text fields, trimmed on both sides and case-sensitively,
        /// and only when the runtime type of o is exactly FtAddressDto, so a subclass never
        /// matches. Account, type, timestamps and ids are ignored. o and each of the eight fields
        /// on both objects must be non-null, because GetType and Trim are called on them. It is
        /// named equals and does not override object.Equals, so hash-based collections do not use
        /// it.
        /// </summary>
        public bool equals(object o)
        {
            bool status = false;
            if (o.GetType() == typeof(FtAddressDto))
            {
                FtAddressDto tmpAddressDto = (FtAddressDto)o;
                if (o != null)
                    if (Line1.Trim().Equals(tmpAddressDto.Line1.Trim())
                        && Line2.Trim().Equals(tmpAddressDto.Line2.Trim())
                        && CityCd.Trim().Equals(tmpAddressDto.CityCd.Trim())
                        && CityDesc.Trim().Equals(tmpAddressDto.CityDesc.Trim())
                        && CountyCode.Trim().Equals(tmpAddressDto.CountyCode.Trim())
                        && JUR.Trim().Equals(tmpAddressDto.JUR.Trim())
                        && ZIP.Trim().Equals(tmpAddressDto.ZIP.Trim())
                        && CountyDesc.Trim().Equals(tmpAddressDto.CountyDesc.Trim())
                        )
                    {
                        status = true;
                    }
            }
            return status;
        }

    }
}

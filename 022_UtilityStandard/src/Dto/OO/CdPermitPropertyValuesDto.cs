/*
 * Holds one record's six fields and turns them into a single delimited string and back. getString
 * encrypts each field with DtoEncryptDecrypt and appends "##" after each one. setObject passes the
 * string and a field count to stringDecryption and assigns the returned parts back in the same
 * order. The two methods must keep the same field order and count. The properties, the get/set
 * method pairs and the copy constructor all read and write the same private fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class CdPermitPropertyValuesDto
    {
        //variables declaration
        DateTime lastUpdTs;
        /// <summary>
        /// String fields start as null; getString writes null as an empty string, so after a round
        /// trip they come back as "" rather than null.
        /// </summary>
        string lastUpdUserid = null;
        string permitCd = null;
        int propertyId;
        int seqNbr;
        string _value = null;

        //Default constructor
        public CdPermitPropertyValuesDto()
        {
        }

        //Copy Constructor
        public CdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValues)
        {
            // Copies field by field through the getters; a null argument throws
            // NullReferenceException here.
            this.lastUpdTs = cdPermitPropertyValues.getLastUpdTs();
            this.lastUpdUserid = cdPermitPropertyValues.getLastUpdUserid();
            this.permitCd = cdPermitPropertyValues.getPermitCd();
            this.propertyId = cdPermitPropertyValues.getPropertyId();
            this.seqNbr = cdPermitPropertyValues.getSeqNbr();
            this.Value = cdPermitPropertyValues.getValue();
        }

        //Methods
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }
        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }

        public string PermitCd { get => permitCd; set => permitCd = value; }
        public string getPermitCd()
        {
            return permitCd;
        }
        public void setPermitCd(string value)
        {
            permitCd = value;
        }

        public int PropertyId { get => propertyId; set => propertyId = value; }
        public int getPropertyId()
        {
            return propertyId;
        }
        public void setPropertyId(int value)
        {
            propertyId = value;
        }
        public int SeqNbr { get => seqNbr; set => seqNbr = value; }
        public int getSeqNbr()
        {
            return seqNbr;
        }
        public void setSeqNbr(int value)
        {
            seqNbr = value;
        }
        public string Value { get => _value; set => _value = value; }
        public string getValue()
        {
            return _value;
        }
        public void setValue(string value)
        {
            _value = value;
        }
        //to get the Dto instance as a single string
        public string getString()
        {
            string stringValue = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // An unset timestamp holds DateTime.MinValue, which is written as "" so setObject
                // can restore MinValue. Otherwise ToString uses the current culture, and
                // Convert.ToDateTime parses with the current culture, so a round trip relies on
                // both sides using the same culture.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                // Trimming means leading and trailing spaces are not kept: " AB " is restored as
                // "AB".
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(getPermitCd() == null ? "" : getPermitCd().Trim()) + "##";
                // Integers are always written, including 0 as "0", so setObject can parse them
                // back.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPropertyId())) + "##";
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(getValue() == null ? "" : getValue().Trim()) + "##";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return stringValue;
        }
        //to set a single string as a Dto instance
        public void setObject(string tempString)
        {
            // Must equal the number of fields getString writes, or the indexes below no longer
            // match.
            int NoOfFields = 6;
            string[] tempStringArray = new string[NoOfFields];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int attributeCtr = 0;
                tempStringArray = dtoEncryptDecrypt.stringDecryption(tempString, NoOfFields);
                // The post-increment moves the counter past this field, so attributeCtr - 1 reads
                // the same element. For example, with the counter at 0, index 0 is tested, the
                // counter becomes 1, and index 0 is parsed.
                setLastUpdTs(tempStringArray[attributeCtr++] == "" ? DateTime.MinValue : Convert.ToDateTime(tempStringArray[attributeCtr - 1]));
                setLastUpdUserid(tempStringArray[attributeCtr++]);
                setPermitCd(tempStringArray[attributeCtr++]);
                // Convert.ToInt32 returns 0 for a null string and throws FormatException for "" or
                // any non-numeric text.
                setPropertyId(Convert.ToInt32(tempStringArray[attributeCtr++]));
                setSeqNbr(Convert.ToInt32(tempStringArray[attributeCtr++]));
                setValue(tempStringArray[attributeCtr++]);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}

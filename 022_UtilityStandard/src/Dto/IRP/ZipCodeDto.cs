/*
 * Holds one zip code record and converts it to and from a string of seven separately encrypted
 * values joined by "##", using DtoEncryptDecrypt. getString and setObject share a positional order
 * that differs from the field order: Zipcode, CountyDesc, CityCode, CityDesc, Juris, CountyInd,
 * EffDate. Each field also has a property and a get/set method pair over the same storage.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// The class is marked Serializable only, with no DataContract and no logger, unlike the weight
    /// DTOs.
    /// </summary>
    [Serializable]
    public class ZipCodeDto
    {
        private string zipcode;
        private string countyInd;
        private string countyDesc;
        private string cityCode;
        private string cityDesc;
        private string juris;
        /// <summary>
        /// EffDate stays DateTime.MinValue until it is set, and getString formats even that
        /// default.
        /// </summary>
        private DateTime effDate;
        public string Zipcode
        {
            get { return zipcode; }
            set { this.zipcode = value; }
        }
        public string getZipcode()
        {
            return zipcode;
        }

        public void setZipcode(string value)
        {
            this.zipcode = value;
        }

        public string CountyInd
        {
            get { return countyInd; }
            set { this.countyInd = value; }
        }
        public string getCountyInd()
        {
            return countyInd;
        }

        public void setCountyInd(string value)
        {
            this.countyInd = value;
        }

        public string CountyDesc
        {
            get { return countyDesc; }
            set { this.countyDesc = value; }
        }
        public void setCountyDesc(string value)
        {
            this.countyDesc = value;
        }
        public string getCountyDesc()
        {
            return countyDesc;
        }

        public string CityCode
        {
            get { return cityCode; }
            set { this.cityCode = value; }
        }
        public void setCityCode(string value)
        {
            this.cityCode = value;
        }
        public string getCityCode()
        {
            return cityCode;
        }

        public string CityDesc
        {
            get { return cityDesc; }
            set { this.cityDesc = value; }
        }
        public void setCityDesc(string value)
        {
            this.cityDesc = value;
        }
        public string getCityDesc()
        {
            return cityDesc;
        }

        public string Juris
        {
            get { return juris; }
            set { this.juris = value; }
        }
        public void setJuris(string value)
        {
            this.juris = value;
        }
        public string getJuris()
        {
            return juris;
        }

        public DateTime EffDate
        {
            get { return effDate; }
            set { this.effDate = value; }
        }
        public void setEffDate(DateTime value)
        {
            this.effDate = value;
        }
        public DateTime getEffDate()
        {
            return effDate;
        }



        /* To write the object in string format with character seperator.*/
        public string getString()
        {
            // Null values in CountyDesc through CountyInd are written as empty strings, but
            // setObject stores each piece as it comes, so a null does not come back as null.
            // Convert.ToString on a string returns it unchanged, so a null Zipcode reaches
            // stringEncryption as null.
            string returnStr = "";
            DtoEncryptDecrypt dtoencdec = new DtoEncryptDecrypt();
            try
            {
                returnStr = dtoencdec.stringEncryption(Convert.ToString(this.getZipcode())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getCountyDesc() == null ? "" : this.getCountyDesc()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getCityCode() == null ? "" : this.getCityCode()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getCityDesc() == null ? "" : this.getCityDesc()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getJuris() == null ? "" : this.getJuris()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getCountyInd() == null ? "" : this.getCountyInd()) + "##";
                // EffDate is formatted with DateTime.ToString(), which follows the current
                // culture, while setObject parses it with StringUtil.ConvertToDateTime. A round
                // trip therefore depends on that method accepting this format.
                returnStr = returnStr + dtoencdec.stringEncryption(this.getEffDate().ToString()) + "##";


            }
            catch (Exception exp)
            {
                // The caught exception is rethrown with no logging.
                throw exp;
            }
            return returnStr;
        }

        public void setObject(string zipcodeStr)
        {
            // Seven must match the number of pieces getString writes. The array that
            // stringDecryption returns replaces this one and is read at indexes 0 to 6.
            int fieldCount = 7;
            string[] tempValue = new string[fieldCount];
            DtoEncryptDecrypt dtoencdec = new DtoEncryptDecrypt();
            try
            {

                tempValue = dtoencdec.stringDecryption(zipcodeStr, fieldCount);
                // The six string pieces are assigned without conversion. If the date parse at
                // position 6 throws, those six fields are already overwritten.
                this.setZipcode(tempValue[0]);
                this.setCountyDesc(tempValue[1]);
                this.setCityCode(tempValue[2]);
                this.setCityDesc(tempValue[3]);
                this.setJuris(tempValue[4]);
                this.setCountyInd(tempValue[5]);
                this.setEffDate(StringUtil.ConvertToDateTime(tempValue[6]));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}

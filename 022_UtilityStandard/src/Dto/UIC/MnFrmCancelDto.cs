/*
 * Packs the details of a cancel request into one encrypted string and unpacks it again. getString
 * encrypts each of the eight values one by one in a fixed order and ends each with "##". setObject
 * hands the whole string and the count eight to DtoEncryptDecrypt.stringDecryption, then assigns
 * the pieces back in that same order. The two methods must keep the same field order and count, or
 * values land in the wrong properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    public class MnFrmCancelDto
    {
        private AppLogger logger = new AppLogger(typeof(MnFrmCancelDto));
        private string docNum;

        public string DocNum
        {
            get { return this.docNum; }
            set { this.docNum = value; }
        }

        private string tCode;

        public string TCode
        {
            get { return this.tCode; }
            set { this.tCode = value; }
        }

        private string docTyp;

        public string DocTyp
        {
            get { return this.docTyp; }
            set { this.docTyp = value; }
        }

        private string oVehPNum;

        public string OVehPNum
        {
            get { return this.oVehPNum; }
            set { this.oVehPNum = value; }
        }

        private string oVehCl;

        public string OVehCl
        {
            get { return this.oVehCl; }
            set { this.oVehCl = value; }
        }
        private string fName;

        public string FName
        {
            get { return this.fName; }
            set { this.fName = value; }
        }
        private string lName;

        public string LName
        {
            get { return this.lName; }
            set { this.lName = value; }
        }
        private bool busInd;

        public bool BusInd
        {
            get { return this.busInd; }
            set { this.busInd = value; }
        }

        /// <summary>
        /// Builds the string field by field, so the result has the form enc(DocNum)##enc(TCode)##
        /// ... enc(Y or N)## and always ends with the separator.
        /// </summary>
        public String getString()
        {
            string theString = "";
            DtoEncryptDecrypt encrypter = new DtoEncryptDecrypt();
            this.logger.debug("start - MnFrmCancelDto.getString()");
            try
            {
                theString = encrypter.stringEncryption(this.DocNum) + "##";
                theString = theString + encrypter.stringEncryption(this.TCode) + "##";
                theString = theString + encrypter.stringEncryption(this.DocTyp) + "##";
                theString = theString + encrypter.stringEncryption(this.OVehPNum) + "##";
                theString = theString + encrypter.stringEncryption(this.OVehCl) + "##";
                theString = theString + encrypter.stringEncryption(this.FName) + "##";
                theString = theString + encrypter.stringEncryption(this.LName) + "##";
                // BusInd is turned into "Y" or "N" before encryption, so setObject can restore it
                // by matching text.
                theString = theString + encrypter.stringEncryption(BusInd ? "Y" : "N") + "##";
            }
            catch (Exception e)
            {
                // Any failure during encryption is logged at fatal level and rethrown, so the
                // caller still sees the exception and gets no partial string.
                this.logger.fatal("Exception - MnFrmCancelDto.getString() : " + e.Message, e);
                throw e;
            }
            this.logger.debug("end - MnFrmCancelDto.getString()");
            return theString;
        }

        public void setObject(String mnFrmCancelDtoString)
        {
            // Must equal the number of values getString writes; changing one without the other
            // shifts every later field.
            int noOfElementsInDTO = 8;
            String[] mnFrmCancelDtoStringArray = new String[noOfElementsInDTO];
            DtoEncryptDecrypt decrypter = new DtoEncryptDecrypt();
            this.logger.debug("start - MnFrmCancelDto.setObject()");
            try
            {
                int index = 0;
                // The array created above is replaced by the one stringDecryption returns; reading
                // eight entries assumes it has at least eight.
                mnFrmCancelDtoStringArray = decrypter.stringDecryption(mnFrmCancelDtoString, noOfElementsInDTO);
                this.DocNum = mnFrmCancelDtoStringArray[index++];
                this.TCode = mnFrmCancelDtoStringArray[index++];
                this.DocTyp = mnFrmCancelDtoStringArray[index++];
                this.OVehPNum = mnFrmCancelDtoStringArray[index++];
                this.OVehCl = mnFrmCancelDtoStringArray[index++];
                this.FName = mnFrmCancelDtoStringArray[index++];
                this.LName = mnFrmCancelDtoStringArray[index++];
                // The eighth value is compared with "Y" through StringUtil.equalsIgnoreCase, which
                // matches the "Y" or "N" that getString writes.
                busInd = StringUtil.equalsIgnoreCase(mnFrmCancelDtoStringArray[index++], "Y");
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception - MnFrmCancelDto.setObject() : " + e.Message, e);
                throw e;
            }
            this.logger.debug("End - MnFrmCancelDto.setObject()");
        }
    }
}

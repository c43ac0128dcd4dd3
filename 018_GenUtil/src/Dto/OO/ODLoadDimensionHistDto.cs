/*
 * Extends the base load dimension record with a sequence number that is encoded ahead of all base
 * fields. getString emits the encrypted SeqNo segment and "##", then appends the base class's own
 * string. setObject reads SeqNo from the first decrypted piece and passes everything after the
 * first "##" to the base setObject.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODLoadDimensionHistDto : McsPermitOdowLoadDimDto
    {
        private int seqNo;

        public ODLoadDimensionHistDto()
        {

        }

        public int SeqNo
        {
            get
            {
                return this.seqNo;
            }
            set
            {
                this.seqNo = value;
            }
        }
        public override string getString()
        {
            string tempString = String.Empty;
            DtoEncryptDecrypt encryption = new DtoEncryptDecrypt();
            try
            {
                // SeqNo has to come first, because setObject cuts the string at the first "##" to
                // find where the base fields start.
                tempString = tempString + encryption.stringEncryption(Convert.ToString(this.SeqNo)) + "##";
                tempString+= base.getString();
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        public void setObject(string LoadDimensionHistString)
        {
            int strLength=100;
            string[] tempString = new String[strLength];
            int pojoPos=0;
            DtoEncryptDecrypt encryption = new DtoEncryptDecrypt();
            try
            {
                // Only the first of the 100 requested pieces is used here; the base class decodes
                // the remaining fields again from the substring.
                tempString = encryption.stringDecryption(LoadDimensionHistString, strLength);
                this.SeqNo = Convert.ToInt32(tempString[pojoPos++]);
                // The base fields follow the first "##" (SeqNo is a plain number).
                base.setObject(LoadDimensionHistString.Substring(LoadDimensionHistString.IndexOf("##") + 2));

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public int getSeqNo()
        {
            return SeqNo;
        }

        public void setSeqNo(int value)
        {
            SeqNo = value;
        }
}
}

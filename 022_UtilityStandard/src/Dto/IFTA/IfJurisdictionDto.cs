/*
 * Carries one jurisdiction record and turns it into a single encrypted string and back. getString
 * encrypts each field separately and follows each piece with "##". setObject gets the pieces back
 * through DtoEncryptDecrypt.stringDecryption and reads them in the same order. The two methods
 * must keep that field order in step, or values land in the wrong properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfJurisdictionDto
    {
        private int can;
        private short fleetNumber;
        private short fltExpYear;
        private string jur;
        private short suppNumber;
        private bool iftaOprF;
        private bool bulkFuelF;
        private string irpJurF;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;
        

        public IfJurisdictionDto()
        {
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public short FleetNumber
        {
            get { return fleetNumber; }
            set { fleetNumber = value; }
        }

        public short FltExpYear
        {
            get { return fltExpYear; }
            set { fltExpYear = value; }
        }

        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        public short SuppNumber
        {
            get { return suppNumber; }
            set { suppNumber = value; }
        }

        public bool IftaOprF
        {
            get { return iftaOprF; }
            set { iftaOprF = value; }
        }

        public bool BulkFuelF
        {
            get { return bulkFuelF; }
            set { bulkFuelF = value; }
        }

        public string IrpJurF
        {
            get { return irpJurF; }
            set { irpJurF = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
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

        /// <summary>
        /// To return the encrypted string of the UI entities of IfJurisdictionDto
        /// </summary>
        public string getString()
        {
            string retStr = "";
            DtoEncryptDecrypt dec = new DtoEncryptDecrypt();
            try
            {
                // Fourteen pieces are written in a fixed order: Can, FleetNumber, FltExpYear, Jur,
                // SuppNumber, IftaOprF, BulkFuelF, IrpJurF, LastUpdTs, LastUpdUserId,
                // WorkstationId, OfficeId, CreateTs, CreateUserid. setObject reads them back by
                // position.
                retStr = retStr + dec.stringEncryption(Convert.ToString(Can)) + "##";
                retStr = retStr + dec.stringEncryption(Convert.ToString(FleetNumber)) + "##";
                retStr = retStr + dec.stringEncryption(Convert.ToString(FltExpYear)) + "##";
                // A null string is written as "" and trimmed text loses its outer spaces, so a
                // round trip cannot tell null from empty.
                retStr = retStr + dec.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(SuppNumber.ToString()) + "##";
                // Flags travel as "Y" or "N".
                retStr = retStr + dec.stringEncryption(IftaOprF ? "Y" : "N") + "##";
                retStr = retStr + dec.stringEncryption(BulkFuelF ? "Y" : "N") + "##";
                retStr = retStr + dec.stringEncryption(IrpJurF == null ? "" : IrpJurF.Trim()) + "##";
                // Convert.ToString on a DateTime uses the current culture, so the text form of the
                // timestamp depends on the machine's culture settings.
                retStr = retStr + dec.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                retStr = retStr + dec.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(CreateTs.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return retStr;
        }

        /// <summary>
        /// To convert the string into IfJurisdictionDto Object 
        /// </summary>
        public void setObject(string addString)
        {
            // limit is passed along with the input string to stringDecryption, which returns the
            // array that replaces the one allocated here.
            int limit = 15;
            string[] str = new string[limit];
            DtoEncryptDecrypt dec = new DtoEncryptDecrypt();
            try
            {
                str = dec.stringDecryption(addString, limit);
                // pos steps through the pieces in the order getString wrote them.
                int pos = 0;

                // int.Parse and short.Parse throw on an empty or non-numeric piece. The exception
                // is rethrown, and any properties assigned before the failing line keep their new
                // values.
                Can = int.Parse(str[pos++]);
                FleetNumber = short.Parse(str[pos++]);
                FltExpYear = short.Parse(str[pos++]);

                // An empty Jur piece becomes null, reversing how getString wrote a null Jur.
                Jur = str[pos].Equals("") ? null : str[pos];
                pos++;

                SuppNumber = short.Parse(str[pos++]);

                // Only an exact "Y" gives true. Any other text, including "y" or "", gives false.
                IftaOprF = (str[pos++] == "Y") ? true : false;
                BulkFuelF = (str[pos++] == "Y") ? true : false;

                // IrpJurF is kept as read, so a value that was null when written comes back as "".
                IrpJurF = str[pos++];

                // An empty piece gives DateTime.MinValue. Other text goes to
                // StringUtil.ConvertToDateTime.
                LastUpdTs = str[pos].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(str[pos]);
                pos++;

                // These three strings are not mapped back to null, so a null written by getString
                // returns as "".
                LastUpdUserId = str[pos++];
                WorkstationId = str[pos++];
                OfficeId = str[pos++];


                CreateTs = str[pos].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(str[pos]);
                pos++;

                // CreateUserid is the last piece read.
                CreateUserid = str[pos++];


            }
            catch (Exception e)
            {
                throw e;
            }
        }


    }

}

/*
 * Holds one MvInvoicePayCancel record and serializes it to an encrypted string of "##"-terminated
 * segments and back. getString writes fourteen values in an order that differs from the field
 * declarations, starting with the audit timestamps and user ids. setObject decrypts with a count
 * of 14 and reads the pieces back in that same order. SrvcTransFeeType and InvoiceNbr are carried
 * by the copy constructor and properties but are not part of the string form, so setObject leaves
 * them at their prior values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvInvoicePayCancelDto
    {
        /// <summary>
        /// A plain int, so an unset value is 0 and round-trips as "0", with no empty-segment case.
        /// </summary>
        private int finTransId;
        private int sessionNbr;
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;

        private string supportUserid;

        private string appType;
        private string programTxtData;
        private int invId;
        private DateTime cancelDt;
        private int srvcTransId;
        private string workstationId;
        private string srvcTransFeeType;
        private string officeId;
        private int invoiceNbr;

        public MvInvoicePayCancelDto() { }

        /// <summary>
        /// Copies all sixteen values from mvSrvcTransDistDto, including the two that the string
        /// form leaves out.
        /// </summary>
        public MvInvoicePayCancelDto(MvInvoicePayCancelDto mvSrvcTransDistDto)
        {
            createTs = mvSrvcTransDistDto.CreateTs;
            createUserid = mvSrvcTransDistDto.CreateUserid;
            lastUpdTs = mvSrvcTransDistDto.LastUpdTs;
            lastUpdUserid = mvSrvcTransDistDto.LastUpdUserid;
            supportUserid = mvSrvcTransDistDto.SupportUserid;
            officeId = mvSrvcTransDistDto.OfficeId;
            workstationId = mvSrvcTransDistDto.WorkstationId;
            invId = mvSrvcTransDistDto.InvId;
            sessionNbr = mvSrvcTransDistDto.SessionNbr;
            srvcTransId = mvSrvcTransDistDto.SrvcTransId;
            finTransId = mvSrvcTransDistDto.FinTransId;
            appType = mvSrvcTransDistDto.AppType;
            cancelDt = mvSrvcTransDistDto.CancelDt;
            programTxtData = mvSrvcTransDistDto.ProgramTxtData;
            srvcTransFeeType = mvSrvcTransDistDto.SrvcTransFeeType;
            invoiceNbr = mvSrvcTransDistDto.InvoiceNbr;
        }

        public int FinTransId
        {
            get { return this.finTransId; }
            set { this.finTransId = value; }
        }
        public int SessionNbr
        {
            get { return this.sessionNbr; }
            set { this.sessionNbr = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }
        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public string SupportUserid
        {
            get { return supportUserid; }
            set { this.supportUserid = value; }
        }

        public string AppType
        {
            get { return appType; }
            set { this.appType = value; }
        }
        public string ProgramTxtData
        {
            get { return programTxtData; }
            set { this.programTxtData = value; }
        }

        public int InvId
        {
            get { return invId; }
            set { this.invId = value; }
        }
        public DateTime CancelDt
        {
            get { return cancelDt; }
            set { this.cancelDt = value; }
        }
        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { this.srvcTransId = value; }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }
        public string SrvcTransFeeType
        {
            get { return srvcTransFeeType; }
            set { this.srvcTransFeeType = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { this.invoiceNbr = value; }
        }

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                // An unset date (DateTime.MinValue) becomes ""; other dates are formatted by
                // StringUtil.DateTimeToString.
                tempString += section.stringEncryption((CreateTs == DateTime.MinValue) ? "" : ("" + StringUtil.DateTimeToString(CreateTs))) + "##";
                // Strings are trimmed and null becomes "", so a null id and an empty id produce
                // the same segment.
                tempString += section.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += section.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : ("" + StringUtil.DateTimeToString(LastUpdTs))) + "##";
                tempString += section.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += section.stringEncryption((SupportUserid == null) ? "" : SupportUserid.Trim()) + "##";
                tempString += section.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                tempString += section.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
                // invId, finTransId, appType, cancelDt and programTxtData are read from the
                // backing fields directly. The properties return the same fields, so the output is
                // unchanged.
                tempString += section.stringEncryption(Convert.ToString(invId)) + "##";
                // SessionNbr.ToString() and Convert.ToString give the same decimal text for an
                // int, so 12 becomes "12".
                tempString += section.stringEncryption(SessionNbr.ToString()) + "##";
                tempString += section.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempString += section.stringEncryption(Convert.ToString(finTransId)) + "##";
                tempString += section.stringEncryption((appType == null) ? "" : appType.Trim()) + "##";
                tempString += section.stringEncryption((cancelDt == DateTime.MinValue) ? "" : ("" + StringUtil.DateTimeToString(cancelDt))) + "##";
                tempString += section.stringEncryption((programTxtData == null) ? "" : programTxtData.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // Equals the fourteen segments getString writes; changing one without the other
            // misaligns the decrypted pieces.
            int RECORD_MEMBER_COUNT = 14;
            String[] tempStringMember = new string[RECORD_MEMBER_COUNT];
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempStringMember = section.stringDecryption(tempString, RECORD_MEMBER_COUNT);
                // Pieces are consumed in getString's order, starting with CreateTs. i advances on
                // each read, so every line takes the next piece.
                CreateTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                CreateUserid = tempStringMember[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                LastUpdUserid = tempStringMember[i++];
                SupportUserid = tempStringMember[i++];
                OfficeId = tempStringMember[i++];
                WorkstationId = tempStringMember[i++];
                // Convert.ToInt32 gives 0 for a null piece and throws FormatException for "" or
                // text that is not a whole number. The rethrown exception leaves the properties
                // set so far already changed.
                InvId = Convert.ToInt32(tempStringMember[i++]);
                SessionNbr = Convert.ToInt32(tempStringMember[i++]);
                SrvcTransId = Convert.ToInt32(tempStringMember[i++]);
                FinTransId = Convert.ToInt32(tempStringMember[i++]);
                AppType = tempStringMember[i++];
                // CancelDt is parsed by StringUtil.ConvertToDateTime, as the two audit timestamps
                // are. An unset CancelDt was written as "", so what comes back for it depends on
                // that helper.
                CancelDt = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                // ProgramTxtData is the last piece read. It was trimmed on the way out, so leading
                // or trailing spaces in the original are not restored.
                ProgramTxtData = tempStringMember[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

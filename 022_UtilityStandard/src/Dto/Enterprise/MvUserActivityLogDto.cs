/*
 * Holds one user activity log entry as twelve get/set properties and packs it into, or unpacks it
 * from, one encrypted text record. getString encrypts each property separately through
 * DtoEncryptDecrypt and appends "##" after every value in a fixed order. setObject decrypts a
 * record into twelve pieces and assigns them back by position in that same order. Unset dates and
 * null strings travel as empty values. The copy constructor duplicates all twelve values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    public class MvUserActivityLogDto
    {
        private DateTime createTs;
        private string orFields;
        private string orUserid;
        private string programArea;
        private int sessnId;
        private int srvcTransId;
        private string srvcTransName;
        private long uid;
        private DateTime userActivityTs;
        private string userId;
        private string webInd;
        private string workstationId;

        /// <summary>
        /// Strings start null, the ids and Uid start at 0, and both dates start at
        /// DateTime.MinValue, which getString writes as empty values.
        /// </summary>
        public MvUserActivityLogDto() { }

        /// <summary>
        /// Copies the twelve values one by one. The source must not be null, or its first property
        /// read throws NullReferenceException.
        /// </summary>
        public MvUserActivityLogDto(MvUserActivityLogDto mvUserActivityLog)
        {
            this.createTs = mvUserActivityLog.CreateTs;
            this.orFields = mvUserActivityLog.OrFields;
            this.orUserid = mvUserActivityLog.OrUserid;
            this.programArea = mvUserActivityLog.ProgramArea;
            this.sessnId = mvUserActivityLog.SessnId;
            this.srvcTransId = mvUserActivityLog.SrvcTransId;
            this.srvcTransName = mvUserActivityLog.SrvcTransName;
            this.uid = mvUserActivityLog.Uid;
            this.userActivityTs = mvUserActivityLog.UserActivityTs;
            this.userId = mvUserActivityLog.UserId;
            this.webInd = mvUserActivityLog.WebInd;
            this.workstationId = mvUserActivityLog.WorkstationId;
        }

        public DateTime CreateTs { get { return createTs; } set { createTs = value; } }
        public string OrFields { get { return orFields; } set { orFields = value; } }
        public string OrUserid { get { return orUserid; } set { orUserid = value; } }
        public string ProgramArea { get { return programArea; } set { programArea = value; } }
        public int SessnId { get { return sessnId; } set { sessnId = value; } }
        public int SrvcTransId { get { return srvcTransId; } set { srvcTransId = value; } }
        public string SrvcTransName { get { return srvcTransName; } set { srvcTransName = value; } }
        public long Uid { get { return uid; } set { uid = value; } }
        public DateTime UserActivityTs { get { return userActivityTs; } set { userActivityTs = value; } }
        public string UserId { get { return userId; } set { userId = value; } }
        public string WebInd { get { return webInd; } set { webInd = value; } }
        public string WorkstationId { get { return workstationId; } set { workstationId = value; } }

        //Puts the object into a encrypted string
        public string getString()
        {
            // The line order below is the record format. setObject reads the pieces back in
            // exactly this order, so a new property must be added at the same position in both
            // methods.
            string tempString = "";
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                // Dates are formatted with DateTime.ToString(), which follows the current culture,
                // rather than with StringUtil.DateTimeToString. StringUtil.ConvertToDateTime
                // receives that culture's text on the way back. DateTime.MinValue still becomes an
                // empty value.
                tempString = tempString + eD.stringEncryption((CreateTs == DateTime.MinValue ? "" : CreateTs.ToString())) + "##";
                // Null maps to an empty value and other text is trimmed, so surrounding spaces are
                // not kept.
                tempString = tempString + eD.stringEncryption((OrFields == null ? "" : OrFields.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((OrUserid == null ? "" : OrUserid.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((ProgramArea == null ? "" : ProgramArea.Trim())) + "##";
                // The ids are always written as digits, so an unset 0 goes out as "0" rather than
                // as an empty value.
                tempString = tempString + eD.stringEncryption(Convert.ToString(SessnId)) + "##";
                tempString = tempString + eD.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempString = tempString + eD.stringEncryption((SrvcTransName == null ? "" : SrvcTransName.Trim())) + "##";
                // Uid is a long, written as digits and read back with Convert.ToInt64, so values
                // beyond the int range survive. For example, 5000000000 goes out as "5000000000".
                tempString = tempString + eD.stringEncryption(Convert.ToString(Uid)) + "##";
                tempString = tempString + eD.stringEncryption((UserActivityTs == DateTime.MinValue ? "" : UserActivityTs.ToString())) + "##";
                tempString = tempString + eD.stringEncryption((UserId == null ? "" : UserId.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((WebInd == null ? "" : WebInd.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
            }
            catch (Exception e)
            {
                // Rethrows the caught exception, so no partial record is returned to the caller.
                throw e;
            }
            return tempString;
        }

        //Takes an encrypted string and puts it into the object
        public void setObject(string tempString)
        {
            // Equals the twelve values getString writes. It must change together with both methods
            // whenever the record gains or loses a value.
            int noOfFields = 12;
            string[] ar = new string[noOfFields];
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The decrypted pieces are consumed strictly by position through i++.
                ar = eD.stringDecryption(tempString, noOfFields);
                CreateTs = StringUtil.ConvertToDateTime(ar[i++]);
                OrFields = ar[i++];
                OrUserid = ar[i++];
                ProgramArea = ar[i++];
                // Convert.ToInt32 throws FormatException on text that is not a number. The
                // properties assigned before it keep their new values and the rest keep their old
                // ones.
                SessnId = Convert.ToInt32(ar[i++]);
                SrvcTransId = Convert.ToInt32(ar[i++]);
                SrvcTransName = ar[i++];
                Uid = Convert.ToInt64(ar[i++]);
                UserActivityTs = StringUtil.ConvertToDateTime(ar[i++]);
                UserId = ar[i++];
                WebInd = ar[i++];
                WorkstationId = ar[i++];
            }
            catch (Exception e)
            {
                // Rethrows, so the caller sees the failure, and the object may be partly updated.
                throw e;
            }
        }

    }
}

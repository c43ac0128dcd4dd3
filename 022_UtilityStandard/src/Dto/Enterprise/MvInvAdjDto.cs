/*
 * Carries one MvInvAdj record as eleven settable values and converts it to and from a single
 * encrypted string. getString passes each value to DtoEncryptDecrypt.stringEncryption and appends
 * "##" after it. setObject hands such a string to stringDecryption with a count of 11 and assigns
 * the returned pieces by position. Both methods walk the same fixed field order, and the copy
 * constructor copies between instances without the string form.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvInvAdjDto
    {
        private string adjComment;
        private DateTime adjDt;
        private string adjLocId;
        private string adjUserid;
        private DateTime createTs;
        private string createUserid;
        private DateTime invDt;
        private int invId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string workstationId;

        public MvInvAdjDto() { }

        /// <summary>
        /// Copies all eleven values from mvInvAdj; a null argument throws NullReferenceException at
        /// the first property read.
        /// </summary>
        public MvInvAdjDto(MvInvAdjDto mvInvAdj)
        {
            adjComment = mvInvAdj.AdjComment;
            adjDt = mvInvAdj.AdjDt;
            adjLocId = mvInvAdj.AdjLocId;
            adjUserid = mvInvAdj.AdjUserid;
            createTs = mvInvAdj.CreateTs;
            createUserid = mvInvAdj.CreateUserid;
            invDt = mvInvAdj.InvDt;
            invId = mvInvAdj.InvId;
            lastUpdTs = mvInvAdj.LastUpdTs;
            lastUpdUserid = mvInvAdj.LastUpdUserid;
            workstationId = mvInvAdj.WorkstationId;

        }

        public string AdjComment
        {
            get { return adjComment; }
            set { this.adjComment = value; }
        }
        public DateTime AdjDt
        {
            get { return adjDt; }
            set { this.adjDt = value; }
        }
        public string AdjLocId
        {
            get { return adjLocId; }
            set { this.adjLocId = value; }
        }
        public string AdjUserid
        {
            get { return adjUserid; }
            set { this.adjUserid = value; }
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
        public DateTime InvDt
        {
            get { return invDt; }
            set { this.invDt = value; }
        }
        public int InvId
        {
            get { return invId; }
            set { this.invId = value; }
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
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                // Each value becomes one segment followed by "##", so the finished string ends in
                // the delimiter. Null strings become "" and others are trimmed first, so "  abc "
                // is written as "abc".
                tempString += section.stringEncryption((AdjComment == null) ? "" : AdjComment.Trim()) + "##";
                // DateTime.MinValue, the default for a date never set, is written as "". Any other
                // date is turned into text by concatenation, which uses DateTime.ToString() under
                // the current culture.
                tempString += section.stringEncryption((AdjDt == DateTime.MinValue) ? "" : ("" + AdjDt)) + "##";
                // Convert.ToString returns a string argument unchanged, so AdjLocId is not trimmed
                // and surrounding spaces survive.
                tempString += section.stringEncryption(Convert.ToString(AdjLocId)) + "##";
                tempString += section.stringEncryption((AdjUserid == null) ? "" : AdjUserid.Trim()) + "##";
                tempString += section.stringEncryption((CreateTs == DateTime.MinValue) ? "" : ("" + CreateTs)) + "##";
                tempString += section.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += section.stringEncryption((InvDt == DateTime.MinValue) ? "" : ("" + InvDt)) + "##";
                // The integer is written as decimal text, so 0 becomes "0" rather than an empty
                // segment.
                tempString += section.stringEncryption(Convert.ToString(InvId)) + "##";
                tempString += section.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : ("" + LastUpdTs)) + "##";
                tempString += section.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += section.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // Matches the eleven segments getString writes and is passed to stringDecryption along
            // with the text.
            int RECORD_MEMBER_COUNT = 11;
            String[] tempStringMember = new string[RECORD_MEMBER_COUNT];
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                // i walks the decrypted pieces in the order getString wrote them; reordering
                // either list shifts every later value into the wrong property.
                int i = 0;
                tempStringMember = section.stringDecryption(tempString, RECORD_MEMBER_COUNT);
                AdjComment = tempStringMember[i++];
                // Date pieces go through StringUtil.ConvertToDateTime; what an empty piece (an
                // unset date) turns into rests on that helper.
                AdjDt = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                AdjLocId = tempStringMember[i++];
                AdjUserid = tempStringMember[i++];
                CreateTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                CreateUserid = tempStringMember[i++];
                InvDt = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                // Convert.ToInt32 returns 0 for a null piece but throws FormatException for "" or
                // non-numeric text. When the catch block rethrows, the seven properties assigned
                // before this line keep their new values.
                InvId = Convert.ToInt32(tempStringMember[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                LastUpdUserid = tempStringMember[i++];
                WorkstationId = tempStringMember[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

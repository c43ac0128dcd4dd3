/*
 * Holds ten get/set values and converts them to and from one encrypted text record. getString
 * encrypts each property separately through DtoEncryptDecrypt and appends "##" after every value
 * in a fixed order. setObject decrypts a record and assigns the pieces back by position in that
 * same order. MvUserRoleHistDto derives from this class and builds its own record by extending the
 * string this getString returns.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    public class MvUserRoleDto
    {
        private DateTime cdEffDt;
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private int roleId;
        private string userId;
        private string workstationId;
        private string officeId;

        /// <summary>
        /// Leaves strings null, RoleId at 0 and every date at DateTime.MinValue, which getString
        /// writes as empty values.
        /// </summary>
        public MvUserRoleDto() { }

        /// <summary>
        /// Copies the ten values one by one; the source must not be null. OfficeId goes through its
        /// property, which has the same effect because the setter only stores the value.
        /// </summary>
        public MvUserRoleDto(MvUserRoleDto mvUserRole)
        {
            this.cdEffDt = mvUserRole.CdEffDt;
            this.createTs = mvUserRole.CreateTs;
            this.createUserid = mvUserRole.CreateUserid;
            this.lastUpdTs = mvUserRole.LastUpdTs;
            this.lastUpdUserid = mvUserRole.LastUpdUserid;
            this.locId = mvUserRole.LocId;
            this.roleId = mvUserRole.RoleId;
            this.userId = mvUserRole.UserId;
            this.workstationId = mvUserRole.WorkstationId;
            this.OfficeId = mvUserRole.OfficeId;
        }

        public DateTime CdEffDt { get { return cdEffDt; } set { cdEffDt = value; } }
        public DateTime CreateTs { get { return createTs; } set { createTs = value; } }
        public string CreateUserid { get { return createUserid; } set { createUserid = value; } }
        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public string LastUpdUserid { get { return lastUpdUserid; } set { lastUpdUserid = value; } }
        public string LocId { get { return locId; } set { locId = value; } }
        public int RoleId { get { return roleId; } set { roleId = value; } }
        public string UserId { get { return userId; } set { userId = value; } }
        public string WorkstationId { get { return workstationId; } set { workstationId = value; } }
        public string OfficeId { get { return officeId; } set { officeId = value; } }

        /// <summary>
        /// Puts the object into a encrypted string
        /// </summary>
        public string getString()
        {
            // The line order below is the record format, and setObject reads the pieces in exactly
            // this order.
            string tempString = "";
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                // The dates in this record all go through StringUtil.DateTimeToString.
                tempString = tempString + eD.stringEncryption((CdEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CdEffDt))) + "##";
                // DateTime.MinValue, the unset default, is written as an empty value instead of a
                // formatted date.
                tempString = tempString + eD.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
                tempString = tempString + eD.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
                tempString = tempString + eD.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
                // Convert.ToString on a string returns it unchanged, so LocId is passed untrimmed
                // and without null mapping.
                tempString = tempString + eD.stringEncryption(Convert.ToString(LocId)) + "##";
                // RoleId is always written as digits, so an unset 0 goes out as "0".
                tempString = tempString + eD.stringEncryption(Convert.ToString(RoleId)) + "##";
                tempString = tempString + eD.stringEncryption((UserId == null ? "" : UserId.Trim())) + "##";
                tempString = tempString + eD.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
                // OfficeId is passed as it stands, untrimmed.
                tempString = tempString + eD.stringEncryption(OfficeId) + "##";
            }
            catch (Exception e)
            {
                // Rethrows the caught exception, so no partial record reaches the caller.
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Takes an encrypted string and puts it into the object
        /// </summary>
        public void setObject(string tempString)
        {
            int noOfFields = 11;
            string[] ar = new string[noOfFields];
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The decrypted pieces are consumed strictly by position through i++.
                ar = eD.stringDecryption(tempString, noOfFields);
                CdEffDt = StringUtil.ConvertToDateTime(ar[i++]);
                CreateTs = StringUtil.ConvertToDateTime(ar[i++]);
                CreateUserid = ar[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(ar[i++]);
                LastUpdUserid = ar[i++];
                LocId = ar[i++];
                // Convert.ToInt32 throws FormatException on text that is not a number, after the
                // earlier properties have already been overwritten.
                RoleId = Convert.ToInt32(ar[i++]);
                UserId = ar[i++];
                WorkstationId = ar[i++];
                OfficeId = ar[i++];
            }
            catch (Exception e)
            {
                // Rethrows, so the caller sees the failure, and the object may be partly updated.
                throw e;
            }
        }
    }
}

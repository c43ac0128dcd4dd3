/*
 * Extends the role record with an integer Uid and appends that value to the base class's encrypted
 * record. getString takes the string built by MvUserRoleDto.getString and adds the encrypted Uid
 * with its own "##", so the base values come first and Uid comes last. setObject decrypts a record
 * and assigns the pieces by position. Both methods hide rather than override the base methods, so
 * which version runs depends on the declared type of the reference.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    public class MvUserRoleHistDto : MvUserRoleDto
    {
        private int uid;

        public MvUserRoleHistDto() { }

        /// <summary>
        /// Runs the base parameterless constructor, then copies the ten base values through their
        /// properties. Uid is not taken from the source and starts at 0.
        /// </summary>
        public MvUserRoleHistDto(MvUserRoleDto mvUserRole)
        {
            this.CdEffDt = mvUserRole.CdEffDt;
            this.CreateTs = mvUserRole.CreateTs;
            this.CreateUserid = mvUserRole.CreateUserid;
            this.LastUpdTs = mvUserRole.LastUpdTs;
            this.LastUpdUserid = mvUserRole.LastUpdUserid;
            this.LocId = mvUserRole.LocId;
            this.RoleId = mvUserRole.RoleId;
            this.UserId = mvUserRole.UserId;
            this.WorkstationId = mvUserRole.WorkstationId;
            this.OfficeId = mvUserRole.OfficeId;
        }

        public int Uid { get { return uid; } set { uid = value; } }

        //Puts the object into a encrypted string
        public string getString()
        {
            //Form the Base string from the Base data
            string tempString = "";
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                // The base record already ends in "##", so Uid can be appended directly after it.
                string tempString1 = base.getString();

                // Uid is written as digits, so an unset 0 goes out as "0".
                tempString = tempString1 + eD.stringEncryption(Convert.ToString(Uid)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        //Takes an encrypted string and puts it into the object
        public void setObject(string tempString)
        {
            int noOfFields = 13;
            string[] ar = new string[noOfFields];
            DtoEncryptDecrypt eD = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The decrypted pieces are consumed by position through i++.
                ar = eD.stringDecryption(tempString, noOfFields);
                CreateTs = StringUtil.ConvertToDateTime(ar[i++]);
                CreateUserid = ar[i++];
                UserId = ar[i++];
                LocId = ar[i++];
                RoleId = Convert.ToInt32(ar[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(ar[i++]);
                LastUpdUserid = ar[i++];
                WorkstationId = ar[i++];
                OfficeId = ar[i++];
                Uid = Convert.ToInt32(ar[i++]);
            }
            catch (Exception e)
            {
                // Rethrows, so the caller sees the failure, and properties already assigned keep
                // their new values.
                throw e;
            }
        }
    }
}

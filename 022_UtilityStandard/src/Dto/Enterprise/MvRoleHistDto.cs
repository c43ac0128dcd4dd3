using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE
    public class MvRoleHistDto:MvRoleDto
    {
        /// <summary>
        /// This value is appended after every MvRoleDto field in the encoded string.
        /// </summary>
        private int uid;
        /// <summary>
		/// Default Constructor for MvRoleHistDto 
		/// </summary>
        public MvRoleHistDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleHistDto 
		/// </summary>
		/// <param name="mvRoleHist">an object of MvRoleHistDto</param>
        public MvRoleHistDto(MvRoleHistDto mvRoleHist)
        {
            this.CreateTs = mvRoleHist.CreateTs;
            this.CreateUserid = mvRoleHist.CreateUserid;
            this.DefaultTabId = mvRoleHist.DefaultTabId;
            this.LastUpdTs = mvRoleHist.LastUpdTs;
            this.LastUpdUserid = mvRoleHist.LastUpdUserid;
            this.RoleDesc = mvRoleHist.RoleDesc;
            this.RoleDisabledF = mvRoleHist.RoleDisabledF;
            this.RoleId = mvRoleHist.RoleId;
            this.RoleName = mvRoleHist.RoleName;
            this.WorkstationId = mvRoleHist.WorkstationId;
            this.OfficeId = mvRoleHist.OfficeId;
            this.uid = mvRoleHist.Uid;

        }
        public int Uid
        {
            get
            {
                return uid;
            }
            set
            {
                this.uid = value;
            }
        }
        /// <summary>
        /// This method return  MvRoleDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            
            // The text is the MvRoleDto string with Uid added as the final slot.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {
                String temp = base.getString();
                sDto = temp + dtoEncrypt.stringEncryption(Convert.ToString(this.Uid)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return sDto;
        }
        /// <summary>
        /// This method split  MvRoleDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC is passed to stringDecryption along with the text. Reads below follow the
            // MvRoleDto field order, then Uid.
            int NC = 13;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);
                // The order is CreateTs, CreateUserid, DefaultTabId, LastUpdTs, LastUpdUserid,
                // RoleDesc, RoleDisabledF, RoleId, RoleName, WorkstationId, OfficeId, Uid. It must
                // match what MvRoleDto.getString writes.
                this.CreateTs = temparr[k++].ConvertToDateTime();
                this.CreateUserid = temparr[k++];
                // DefaultTabId and RoleId go through Convert.ToInt32, so empty text in those slots
                // throws.
                this.DefaultTabId = Convert.ToInt32(temparr[k++]);

                this.LastUpdTs = temparr[k++].ConvertToDateTime();
                this.LastUpdUserid = temparr[k++];
                this.RoleDesc = temparr[k++];
                this.RoleDisabledF = temparr[k++];
                this.RoleId = Convert.ToInt32(temparr[k++]);
                this.RoleName = temparr[k++];
                this.WorkstationId = temparr[k++];
                this.OfficeId = temparr[k++];
                this.Uid = Convert.ToInt32(temparr[k++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        

    }//end of class
}

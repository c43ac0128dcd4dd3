using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE_TAB
    public class MvRoleTabHistDto:MvRoleTabDto
    {

        /// <summary>
        /// This value is appended after all the MvRoleTabDto fields.
        /// </summary>
        private int uid;
        

        /// <summary>
		/// Default Constructor for MvRoleTabHistDto 
		/// </summary>
        public MvRoleTabHistDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleTabHistDto 
		/// </summary>
		/// <param name="mvRoleTab">an object of MvRoleTabDto</param>
        public MvRoleTabHistDto(MvRoleTabDto mvRoleTab)
        {
            // Copies the MvRoleTabDto fields through the properties. Uid keeps its default of 0.
            this.CreateTs = mvRoleTab.CreateTs;
            this.CreateUserid = mvRoleTab.CreateUserid;
            this.LastUpdTs = mvRoleTab.LastUpdTs;
            this.LastUpdUserid = mvRoleTab.LastUpdUserid;
            this.RoleId = mvRoleTab.RoleId;
            this.TabId = mvRoleTab.TabId;
            this.WorkstationId = mvRoleTab.WorkstationId;
            this.OfficeId = mvRoleTab.OfficeId;
            this.AppType = mvRoleTab.AppType;

        }

        public int  Uid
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
        /// This method return  MvRoleTabDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            

            // The text is the MvRoleTabDto string followed by Uid as the last "##"-terminated
            // slot.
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
        /// This method split  MvRoleTabDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC is one larger than the base count, to allow for the trailing Uid.
            int NC = 10;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // The reads follow the base order, then Uid, matching getString.
                this.CreateTs = temparr[k++].ConvertToDateTime();

                this.CreateUserid = temparr[k++];

                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                this.RoleId = Convert.ToInt32(temparr[k++]);

                this.TabId = Convert.ToInt32(temparr[k++]);

                this.WorkstationId = temparr[k++];

                this.OfficeId = temparr[k++];

                // An empty Uid slot throws FormatException through Convert.ToInt32.
                this.Uid = Convert.ToInt32(temparr[k++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
      

    }//end of class
}

/*
 * Holds one role-to-tab row (role id, tab id, app type, office, workstation and audit fields) and
 * turns it into one string and back. getString encrypts eight values in a fixed order with
 * DtoEncryptDecrypt, each followed by "##". setObject feeds the string to stringDecryption and
 * assigns the results in the same order. AppType is copied by the constructor but is neither
 * written by getString nor read by setObject, so it does not travel in the string and keeps its
 * prior value after setObject.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE_TAB
    public class MvRoleTabDto
    {

        /// <summary>
        /// Dates start at DateTime.MinValue, and strings, including officeId, start null.
        /// </summary>
        private System.DateTime createTs;
        private String createUserid;
        private String appType;
        private System.DateTime lastUpdTs;
        private String lastUpdUserid;
        private int roleId;
        private int tabId;
        private String workstationId;
        private string officeId;
        /// <summary>
		/// Default Constructor for MvRoleTabDto 
		/// </summary>
        public MvRoleTabDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleTabDto 
		/// </summary>
		/// <param name="mvRoleTab">an object of MvRoleTabDto</param>
        public MvRoleTabDto(MvRoleTabDto mvRoleTab)
        {
            // Copies every value including AppType; a null argument throws NullReferenceException.
            this.createTs = mvRoleTab.CreateTs;
            this.createUserid = mvRoleTab.CreateUserid;
            this.lastUpdTs = mvRoleTab.LastUpdTs;
            this.lastUpdUserid = mvRoleTab.LastUpdUserid;
            this.roleId = mvRoleTab.RoleId;
            this.tabId = mvRoleTab.TabId;
            this.workstationId = mvRoleTab.WorkstationId;
            this.OfficeId = mvRoleTab.OfficeId;
            this.appType = mvRoleTab.AppType;
        }
        public System.DateTime CreateTs
        {
            get
            {
                return createTs;
            }
            set
            {
                this.createTs = value;
            }
        }
        public String CreateUserid
        {
            get
            {
                return createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        /// <summary>
        /// AppType is set only through this property or the copy constructor, never by setObject.
        /// </summary>
        public String AppType
        {
            get
            {
                return appType;
            }
            set
            {
                this.appType = value;
            }
        }
        public System.DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }
        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }
        public int RoleId
        {
            get
            {
                return roleId;
            }
            set
            {
                this.roleId = value;
            }
        }
        public int TabId
        {
            get
            {
                return tabId;
            }
            set
            {
                this.tabId = value;
            }
        }
        public String WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }
        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                this.officeId = value;
            }
        }
        /// <summary>
        /// This method return  MvRoleTabDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            

            // Values are appended in the order setObject reads them, and AppType has no slot.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {
                // An unset CreateTs equal to DateTime.MinValue is written as an empty value; other
                // dates use DateTime.ToString, which follows the current culture.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                // Null becomes an empty value and other text is trimmed, so surrounding spaces are
                // lost on a round trip.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                
    
                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                // RoleId and then TabId are written as Convert.ToString output, so 7 becomes "7".
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.RoleId)) + "##";
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.TabId)) + "##";
                sDto = sDto + dtoEncrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                // OfficeId is passed as it stands, with no trim or null check. It has no default,
                // so on a new object it is null here.
                sDto = sDto + dtoEncrypt.stringEncryption(OfficeId) + "##";

            }
            catch (Exception e)
            {
                throw e;
            }
            // The result holds eight encrypted values, each with a trailing "##".
            return sDto;
        }
        /// <summary>
        /// This method split  MvRoleTabDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC goes to stringDecryption with the input; its returned array replaces the one
            // allocated next.
            int NC = 9;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                // k advances once per property, mirroring getString's order.
                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // ConvertToDateTime parses what getString wrote: empty for DateTime.MinValue,
                // otherwise DateTime.ToString output.
                this.CreateTs = temparr[k++].ConvertToDateTime();

                this.CreateUserid = temparr[k++];

                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                // Convert.ToInt32 throws FormatException on non-numeric text. The catch rethrows
                // it after earlier properties are already set.
                this.RoleId = Convert.ToInt32(temparr[k++]);

                this.TabId = Convert.ToInt32(temparr[k++]);

                this.WorkstationId = temparr[k++];

                // This is the last value read, and AppType is not touched.
                this.OfficeId = temparr[k++];

            }
            catch (Exception e)
            {
                throw e;
            }
        }
       

    }//end of class
}

/*
 * Holds one role-to-widget row (role id, widget type, office, workstation and audit fields) and
 * converts it to and from a single string. getString encrypts eight values in a fixed order with
 * DtoEncryptDecrypt, ending each with "##". setObject passes the string to stringDecryption and
 * assigns the values back in that order. Both methods share this order, so a field change must be
 * made at the same spot in each.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE_WIDGET
    public class MvRoleWidgetDto
    {
        /// <summary>
        /// Dates start at DateTime.MinValue, and all strings, including officeId, start null.
        /// </summary>
        private System.DateTime createTs;
        private String createUserid;
        private System.DateTime lastUpdTs;
        private String lastUpdUserid;
        private int roleId;
        private String widgetType;
        private String workstationId;
        private string officeId;
        /// <summary>
		/// Default Constructor for MvRoleWidgetDto 
		/// </summary>
        public MvRoleWidgetDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleWidgetDto 
		/// </summary>
		/// <param name="mvRoleWidget">an object of MvRoleWidgetDto</param>
        public MvRoleWidgetDto(MvRoleWidgetDto mvRoleWidget)
        {
            // Copies each value from the source; a null argument throws NullReferenceException.
            this.createTs = mvRoleWidget.CreateTs;
            this.createUserid = mvRoleWidget.CreateUserid;
            this.lastUpdTs = mvRoleWidget.LastUpdTs;
            this.lastUpdUserid = mvRoleWidget.LastUpdUserid;
            this.roleId = mvRoleWidget.RoleId;
            this.widgetType = mvRoleWidget.WidgetType;
            this.workstationId = mvRoleWidget.WorkstationId;
            this.OfficeId = mvRoleWidget.OfficeId;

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
        public String WidgetType
        {
            get
            {
                return widgetType;
            }
            set
            {
                this.widgetType = value;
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
        /// This method return  MvRoleWidgetDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            
            // Each property adds one encrypted value followed by "##", in setObject's read order.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                // DateTime.MinValue, the unset default, is written as an empty value; other dates
                // use DateTime.ToString, which depends on the current culture.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";

                // Null strings become an empty value and others are trimmed.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";

                // RoleId is written with Convert.ToString, so 3 becomes "3".
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.RoleId)) + "##";

                // WidgetType gets the same null-to-empty and trim treatment as the other text
                // values.
                sDto = sDto + dtoEncrypt.stringEncryption(this.WidgetType == null ? "" : this.WidgetType.Trim()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";

                // OfficeId goes in unchanged, without a trim or null check, and on a new object it
                // is null.
                sDto = sDto + dtoEncrypt.stringEncryption(OfficeId) + "##";

            }
            catch (Exception e)
            {
                throw e;
            }
            // The result holds eight values, each with a trailing "##".
            return sDto;
        }
        /// <summary>
        /// This method split  MvRoleWidgetDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC is passed to stringDecryption along with the input; the returned array replaces
            // this allocation.
            int NC = 9;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                // k moves one slot per property, in getString's order.
                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // The value is what getString wrote for CreateTs, empty for DateTime.MinValue, and
                // ConvertToDateTime parses it.
                this.CreateTs = temparr[k++].ConvertToDateTime();

                this.CreateUserid = temparr[k++];

                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                // Convert.ToInt32 throws FormatException for non-numeric text. The catch rethrows
                // it with earlier properties already assigned.
                this.RoleId = Convert.ToInt32(temparr[k++]);

                this.WidgetType = temparr[k++];

                this.WorkstationId = temparr[k++];

                // OfficeId is the final slot, matching getString.
                this.OfficeId = temparr[k++];

            }
            catch (Exception e)
            {
                throw e;
            }
        }


    }//end of class
}

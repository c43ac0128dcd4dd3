/*
 * Carries one role-to-function link row (role id, function id, office, workstation and
 * create/update audit fields) and converts it to and from one string. getString encrypts eight
 * values in a fixed order with DtoEncryptDecrypt and follows each with "##". setObject passes the
 * string to stringDecryption and assigns the returned values back in the same order. Any change to
 * the field list must be made at the same position in both methods.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE_ FUNCTION
    public class MvRoleFunctionDto
    {

        /// <summary>
        /// Dates default to DateTime.MinValue and strings to null, except _officeId, which starts
        /// as "0".
        /// </summary>
        private System.DateTime createTs;
        private String createUserid;
        private int functionId;
        private System.DateTime lastUpdTs;
        private String lastUpdUserid;
        private int roleId;
        private String workstationId;
        private string _officeId="0";
        /// <summary>
		/// Default Constructor for MvRoleFunctionDto 
		/// </summary>
        public MvRoleFunctionDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleFunctionDto 
		/// </summary>
		/// <param name="mvRoleFunction">an object of MvRoleFunctionDto</param>
        public MvRoleFunctionDto(MvRoleFunctionDto mvRoleFunction)
        {
            // Copies each value from the source; a null argument throws NullReferenceException.
            this.createTs = mvRoleFunction.CreateTs;
            this.createUserid = mvRoleFunction.CreateUserid;
            this.functionId = mvRoleFunction.FunctionId;
            this.lastUpdTs = mvRoleFunction.LastUpdTs;
            this.lastUpdUserid = mvRoleFunction.LastUpdUserid;
            this.roleId = mvRoleFunction.RoleId;
            this.workstationId = mvRoleFunction.WorkstationId;
            this.FunctionId = mvRoleFunction.FunctionId;
            // OfficeId goes through its property, which writes _officeId directly.
            this.OfficeId = mvRoleFunction.OfficeId;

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
        public int FunctionId
        {
            get
            {
                return functionId;
            }
            set
            {
                this.functionId = value;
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
        /// <summary>
        /// An expression-bodied property over _officeId. It does no validation, so null can be
        /// stored.
        /// </summary>
        public string OfficeId { get => _officeId; set => _officeId = value; }
        /// <summary>
        /// This method return  MvRoleFunctionDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            
            // Encrypted values are concatenated in the order setObject reads them.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                // An unset timestamp equal to DateTime.MinValue is written as an empty value;
                // other values use DateTime.ToString with the current culture.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";

                // Null strings become an empty value and other strings are trimmed, so surrounding
                // spaces do not survive a round trip.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";

                // Ids are written with Convert.ToString, so a FunctionId of 42 becomes "42".
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.FunctionId)) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.RoleId)) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";

                // OfficeId is passed as it stands, without trimming or the null check used for the
                // other strings. Because of the "0" default, a new object writes "0" here.
                sDto = sDto + dtoEncrypt.stringEncryption(OfficeId) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            // The result holds eight encrypted values, each followed by "##".
            return sDto;
        }
        /// <summary>
        /// This method split  MvRoleFunctionDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC goes to stringDecryption with the input; the array it returns replaces the one
            // allocated next.
            int NC = 9;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                // Each k++ takes the next value, so this order must match getString.
                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // The text here is what getString wrote for CreateTs: empty for DateTime.MinValue,
                // otherwise DateTime.ToString output. The ConvertToDateTime extension parses it.
                this.CreateTs = temparr[k++].ConvertToDateTime();

                this.CreateUserid = temparr[k++];

                // Convert.ToInt32 throws FormatException for non-numeric text. The catch rethrows
                // it, and earlier properties have already been changed by then.
                this.FunctionId = Convert.ToInt32(temparr[k++]);

                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                this.RoleId = Convert.ToInt32(temparr[k++]);

                this.WorkstationId = temparr[k++];

                // OfficeId is read last, matching its last place in getString.
                this.OfficeId = temparr[k++];

            }
            catch (Exception e)
            {
                throw e;
            }
        }
      

    }//end of class
}

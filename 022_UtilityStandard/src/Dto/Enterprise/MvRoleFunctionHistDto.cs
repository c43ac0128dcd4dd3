using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE_ FUNCTION
    public class MvRoleFunctionHistDto:MvRoleFunctionDto
    {

        /// <summary>
        /// This value is carried after all the base-class fields in the encoded string.
        /// </summary>
        private int uid;
       
        /// <summary>
		/// Default Constructor for MvRoleFunctionHistDto 
		/// </summary>
        public MvRoleFunctionHistDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleFunctionHistDto 
		/// </summary>
		/// <param name="mvRoleFunction">an object of MvRoleFunctionDto</param>
        public MvRoleFunctionHistDto(MvRoleFunctionDto mvRoleFunction)
        {
            // The copy takes the role and function fields from any MvRoleFunctionDto, so a plain
            // record can be turned into a history record.
            this.RoleId = mvRoleFunction.RoleId;
            this.CreateTs = mvRoleFunction.CreateTs;
            this.CreateUserid = mvRoleFunction.CreateUserid;
            this.FunctionId = mvRoleFunction.FunctionId;
            this.LastUpdTs = mvRoleFunction.LastUpdTs;
            this.LastUpdUserid = mvRoleFunction.LastUpdUserid;
            this.RoleId = mvRoleFunction.RoleId;
            this.WorkstationId = mvRoleFunction.WorkstationId;
            this.OfficeId = mvRoleFunction.OfficeId;
            this.FunctionId = mvRoleFunction.FunctionId;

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
        /// This method return  MvRoleFunctionDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            
            // The text is the base record's string with Uid appended as one more "##"-terminated
            // slot.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {
                
                // base.getString writes only the fields of MvRoleFunctionDto, so Uid is always
                // last.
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
        /// This method split  MvRoleFunctionDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC is one larger than the base class's count, to allow for the extra Uid slot.
            int NC = 10;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // The first eight reads repeat the base-class order exactly, and Uid is read last.
                this.CreateTs = temparr[k++].ConvertToDateTime();

                this.CreateUserid = temparr[k++];

                this.FunctionId = Convert.ToInt32(temparr[k++]);

                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                this.RoleId = Convert.ToInt32(temparr[k++]);

                this.WorkstationId = temparr[k++];

                this.OfficeId = temparr[k++];

                // Uid must be numeric text. An empty value throws FormatException.
                this.Uid = Convert.ToInt32(temparr[k++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        

    }//end of class
}

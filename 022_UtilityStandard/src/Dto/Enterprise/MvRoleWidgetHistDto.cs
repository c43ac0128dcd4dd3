using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_ROLE_ WIDGET
    public class MvRoleWidgetHistDto:MvRoleWidgetDto
    {
        /// <summary>
        /// This value is appended after the MvRoleWidgetDto fields, under the name Uid1.
        /// </summary>
        private int uid1;
        /// <summary>
		/// Default Constructor for MvRoleWidgetHistDto 
		/// </summary>
        public MvRoleWidgetHistDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvRoleWidgetHistDto 
		/// </summary>
		/// <param name="mvRoleWidgetHist">an object of MvRoleWidgetDto</param>
        public MvRoleWidgetHistDto(MvRoleWidgetDto mvRoleWidgetHist)
        {
            // Copies the base widget fields from any MvRoleWidgetDto. Uid1 stays 0.
            this.CreateTs = mvRoleWidgetHist.CreateTs;
            this.CreateUserid = mvRoleWidgetHist.CreateUserid;

            this.LastUpdTs = mvRoleWidgetHist.LastUpdTs;
            this.LastUpdUserid = mvRoleWidgetHist.LastUpdUserid;
            this.RoleId = mvRoleWidgetHist.RoleId;
            this.WidgetType = mvRoleWidgetHist.WidgetType;
            this.WorkstationId = mvRoleWidgetHist.WorkstationId;
            this.OfficeId = mvRoleWidgetHist.OfficeId;

        }
      
        public int Uid1
        {
            get
            {
                return uid1;
            }
            set
            {
                this.uid1 = value;
            }
        }
        /// <summary>
        /// recordType is not written by getString and not read by setObject, so it does not survive
        /// a round trip through the encoded string.
        /// </summary>
        public String recordType { get; set; }
        /// <summary>
        /// This method return  MvRoleWidgetHistDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
           
            // The text is the base string plus Uid1 as the final slot.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
           
            try
            {
                
                String temp = base.getString();
                sDto = temp + dtoEncrypt.stringEncryption(Convert.ToString(this.Uid1)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return sDto;
        }
        /// <summary>
        /// This method split  MvRoleWidgetHistDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
           
            // NC is one larger than the base count, to allow for Uid1.
            int NC = 10;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // The reads follow the base order, then Uid1.
                this.CreateTs = temparr[k++].ConvertToDateTime();

                this.CreateUserid = temparr[k++];

                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                this.RoleId = Convert.ToInt32(temparr[k++]);

                this.WidgetType = temparr[k++];

                this.WorkstationId = temparr[k++];

                this.OfficeId = temparr[k++];

                // An empty Uid1 slot throws FormatException.
                this.Uid1 = Convert.ToInt32(temparr[k++]);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        
        

    }//end of class
}

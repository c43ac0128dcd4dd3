using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Fuel type assigned to a fleet. equals compares only the key fields, while getString and
    /// setObject carry the full record as 11 "##"-delimited encrypted fields.
    /// </summary>
    public class IfFuelTypesDto : IftaBaseDto
    {
        private int can;
        /// <summary>
        /// Fleet number and year are Int16. A value above 32767 will not fit here, and Int16.Parse
        /// throws on it in setObject.
        /// </summary>
        private Int16 flNbr;
        private Int16 flExpCcyy;
        private string fuelType;
        private DateTime lastupdTs;
        private string lastupdUserId;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// Carried in the serialized string as "Y" or "N".
        /// </summary>
        private Boolean isAnnualFiler;		// To store whether fleet for which Fuel Type is created is Annual Filer or not


        // PROPERTIES

        /** 
        * The getter method for can.
        * 
        * <p>
        *  
        * @return can
        * </p>
        */
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }

        /** 
        * The getter method for fleet no.
        * 
        * <p>
        *  
        * @return flNbr
        * </p>
        */
        public Int16 Fleetno
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }

        /** 
        * The getter method for flet year.
        * 
        * <p>
        *  
        * @return flExpCcyy
        * </p>
        */
        public Int16 FleetYear
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }

        /** 
        * The getter method for fuel type.
        * 
        * <p>
        *  
        * @return fuelType
        * </p>
        */
        public string FuelType
        {
            get { return fuelType; }
            set { this.fuelType = value; }
        }

        /** 
        * The getter method for last updated timestamp.
        * 
        * <p>
        *  
        * @return lastupdTs
        * </p>
        */
        public DateTime LastUpdTs
        {
            get { return lastupdTs; }
            set { this.lastupdTs = value; }
        }

        /** 
        * The getter method for last updated userid.
        * 
        * <p>
        *  
        * @return lastupdUserId
        * </p>
        */
        public string LastUpdUserID
        {
            get { return lastupdUserId; }
            set { this.lastupdUserId = value; }
        }

        /** 
        * The getter method for workstation id.
        * 
        * <p>
        *  
        * @return workstationId
        * </p>
        */
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }

        /** 
        * The getter method for office id.
        * 
        * <p>
        *  
        * @return officeId
        * </p>
        */
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        /** 
        * The getter method for create timestamp.
        * 
        * <p>
        *  
        * @return createTs
        * </p>
        */
        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }

        /** 
        * The getter method for create userid.
        * 
        * <p>
        *  
        * @return createUserid
        * </p>
        */
        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }

        /** 
        * The getter method for IsAnnualFiler flag.
        * 
        * <p>
        *  
        * @return isAnnualFiler
        * </p>
        */
        public Boolean IsAnnualFiler
        {
            get { return isAnnualFiler; }
            set { this.isAnnualFiler = value; }
        }


        /** 
        This method will compare whether two IfFuelTypesDto objects are same or not
        checking their primaryKeys
        @param ifFuelTypesDto
        @return
        */
        public Boolean equals(IfFuelTypesDto ifFuelTypesDto)
        {
            if (ifFuelTypesDto.Can == this.can && ifFuelTypesDto.Fleetno == this.flNbr
                    && ifFuelTypesDto.FleetYear == this.flExpCcyy
                    && StringUtil.equalsIgnoreCase(ifFuelTypesDto.FuelType, this.fuelType))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Field order here must match the indexes in setObject. Unlike the other string fields,
        /// FuelType and LastUpdUserID are passed to stringEncryption without a null check or Trim.
        /// </summary>
        public string getString(){
        string accString = "";
        DtoEncryptDecrypt encryptDto = new DtoEncryptDecrypt();
		try{
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.Can)) + "##";
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.Fleetno)) + "##";
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.FleetYear)) + "##";
			accString = accString + encryptDto.stringEncryption(this.FuelType) + "##";
			accString = accString + encryptDto.stringEncryption(this.LastUpdUserID) + "##";
			// Timestamps use the default DateTime.ToString format, which is culture dependent.
			// setObject parses them back with StringUtil.ConvertToDateTime.
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.LastUpdTs))+ "##";
			accString = accString + encryptDto.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
			accString = accString + encryptDto.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
			accString = accString + encryptDto.stringEncryption(this.CreateTs.ToString()) + "##";
			accString = accString + encryptDto.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
			// The boolean is written as "Y" or "N". setObject treats anything other than "Y" as
			// false.
			accString = accString + encryptDto.stringEncryption(this.IsAnnualFiler ? "Y" : "N") + "##";
		}catch(Exception ex){
			throw ex;
		}
		return accString;
	}

        /** 
          This method will convert a string to IfFuelTypesDto object
          @param ifFuelTypesDtoString
        */
        public void setObject(string ifFuelTypesDtoString)
        {
            // This must equal the 11 fields written by getString.
            int numberOfParams = 11;
            String[] arrParams = new String[numberOfParams];
            DtoEncryptDecrypt encryptDto = new DtoEncryptDecrypt();
            try
            {
                arrParams = encryptDto.stringDecryption(ifFuelTypesDtoString, numberOfParams);
                // Int32.Parse and Int16.Parse throw on empty or out-of-range text. Fields assigned
                // before the failure keep their new values.
                this.Can  = Int32.Parse(arrParams[0]);
				this.Fleetno = Int16.Parse(arrParams[1]);
				this.FleetYear = Int16.Parse(arrParams[2]);
				this.FuelType = arrParams[3];
				this.LastUpdUserID = arrParams[4];
				this.LastUpdTs = arrParams[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[5]);
				this.WorkstationId = arrParams[6];
				this.OfficeId = arrParams[7];
				this.CreateTs = arrParams[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[8]);
				this.CreateUserid = arrParams[9];
				// The comparison is exact, so "y" or " Y" read as false.
				this.IsAnnualFiler = (arrParams[10] == "Y" ? true : false);
            }
            catch (Exception e)
            {
                throw e;
            }

        }

    }
}

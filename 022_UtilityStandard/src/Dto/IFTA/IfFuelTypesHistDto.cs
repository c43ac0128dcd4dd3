using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// History row for a fleet fuel type. It has the same fields as IfFuelTypesDto, plus
    /// FuelServiceTs. FuelServiceTs is serialized as the 64-bit DateTime.ToBinary value, not as
    /// formatted text.
    /// </summary>
    public class IfFuelTypesHistDto : IftaBaseDto
    {
        private int can;
        private Int16 flNbr;
        private Int16 flExpCcyy;
        private string fuelType;
        /// <summary>
        /// This timestamp travels in binary form, so it keeps full tick precision instead of a
        /// formatted-text precision.
        /// </summary>
        private DateTime fuelSrvcTs;
        private DateTime lastupdTs;
        private string lastupdUserId;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;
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
        * The getter method for fuel service timestamp.
        * 
        * <p>
        *  
        * @return fuelSrvcTs
        * </p>
        */
        public DateTime FuelServiceTs
        {
            get { return fuelSrvcTs; }
            set { this.fuelSrvcTs = value; }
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
        This method will convert a string to IfFuelTypesHistDto object
        @param ifFuelTypesHistDtoString
        */
        public void setObject(string ifFuelTypesHistDtoString)
        {
            int numberOfParams = 13;
            String[] arrParams = new String[numberOfParams];
            DtoEncryptDecrypt encryptDto = new DtoEncryptDecrypt();
            try
            {
                arrParams = encryptDto.stringDecryption(ifFuelTypesHistDtoString, numberOfParams);
                this.Can = Int32.Parse(arrParams[0]);
				this.Fleetno = Int16.Parse(arrParams[1]);
				this.FleetYear = Int16.Parse(arrParams[2]);
				this.FuelType = arrParams[3];
				// Text that is empty or not a number makes Convert.ToInt64 throw. FromBinary
				// restores the DateTimeKind stored in the value.
				DateTime tempDate = DateTime.FromBinary(Convert.ToInt64(arrParams[4]));
				long numberTicks = tempDate.Ticks ;
                // Rounds to the nearest 10 ticks, which is 1 microsecond. Decimal Math.Round
                // rounds halves to even. For example, 12345 ticks becomes 12340, and 12355 becomes
                // 12360.
                numberTicks = ((long)Math.Round((decimal)numberTicks / 10)) * 10;
				// The Kind read by FromBinary is passed to new DateTime, so it survives this
				// step.
				tempDate = new DateTime(numberTicks, tempDate.Kind);
				this.FuelServiceTs = tempDate;
				this.LastUpdUserID = arrParams[5];
				this.LastUpdTs = arrParams[6].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[6]);
				this.WorkstationId = arrParams[7];
				this.OfficeId = arrParams[8];
				this.CreateTs = arrParams[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrParams[9]);
				this.CreateUserid = arrParams[10];
				// Only an exact "Y" gives true.
				this.IsAnnualFiler = (arrParams[11] == "Y" ? true : false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    	/** 
         This method will convert the IfFuelTypesHistDto object to String
         @return String
         */
    	public string getString()
        {
        string accString = "";
        DtoEncryptDecrypt encryptDto = new DtoEncryptDecrypt();
		try{
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.Can)) + "##";
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.Fleetno)) + "##";
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.FleetYear)) + "##";
			accString = accString + encryptDto.stringEncryption(this.FuelType) + "##";
			// Written with ToBinary so that setObject can rebuild it with FromBinary. When read
			// back, it is rounded to a whole microsecond.
			accString = accString + encryptDto.stringEncryption(this.FuelServiceTs.ToBinary().ToString()) + "##";
			accString = accString + encryptDto.stringEncryption(this.LastUpdUserID) + "##";
			accString = accString + encryptDto.stringEncryption(Convert.ToString(this.LastUpdTs))+ "##";
			accString = accString + encryptDto.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
			accString = accString + encryptDto.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
			accString = accString + encryptDto.stringEncryption(this.CreateTs.ToString()) + "##";
			accString = accString + encryptDto.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
			accString = accString + encryptDto.stringEncryption(this.IsAnnualFiler ? "Y" : "N") + "##";
		}catch(Exception ex){
			throw ex;
		}
		return accString;
        }

    }
}

using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Each value lives in one private field that both its property and its get/set pair read and
    /// write, so a change through either is seen by the other. Nothing is validated: a value never
    /// set reads as 0 for numbers and null for strings.
    /// </summary>
    public class UnitStatusReportDto
    {
        private int customerNo;
        private short supNbr;
        private short flNbr;
        private string status;
        private string regStatus;
        private int regId;
        private int vehId;
        private string unitNbr;
        private string vinId;
        private string plateNbr;
        private int wgtGroupNbr;
        private string bodyStyleInd;
        private string modelYear;
        private string modelMake;
        /// <summary>
        /// C# names are case-sensitive, so this field USDOT and the property usdot are separate
        /// members that share no storage of their own.
        /// </summary>
        private int USDOT;

        /* property for UI binding */
        public int CustomerNo { get => customerNo; set => customerNo = value; }
        /* getter and setter for DAO mapping */
        public int getCustomerNo()
        {
            return customerNo;
        }

        public void setCustomerNo(int customerNo)
        {
            this.customerNo = customerNo;
        }

        /* property for UI binding */
        public short SupNbr { get => supNbr; set => supNbr = value; }
        /* getter and setter for DAO mapping */
        public short getSupNbr()
        {
            return supNbr;
        }

        /// <summary>
        /// Supplement and fleet numbers are short (-32768 to 32767). A wider int must be cast by
        /// the caller, and an unchecked cast of 40000 wraps to -25536.
        /// </summary>
        public void setSupNbr(short supNbr)
        {
            this.supNbr = supNbr;
        }

        /* property for UI binding */
        public short FlNbr { get => flNbr; set => flNbr = value; }
        /* getter and setter for DAO mapping */
        public short getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(short flNbr)
        {
            this.flNbr = flNbr;
        }

        /* property for UI binding */
        public string Status { get => status; set => status = value; }
        /* getter and setter for DAO mapping */
        public string getStatus()
        {
            return status;
        }

        /// <summary>
        /// String here is System.String, the same type as string, and it is resolved through the
        /// using System directive.
        /// </summary>
        public void setStatus(String status)
        {
            this.status = status;
        }

        /* property for UI binding */
        public string RegStatus { get => regStatus; set => regStatus = value; }
        /* getter and setter for DAO mapping */
        public string getRegStatus()
        {
            return regStatus;
        }

        public void setRegStatus(String regStatus)
        {
            this.regStatus = regStatus;
        }

        /* property for UI binding */
        public int RegId { get => regId; set => regId = value; }
        /* getter and setter for DAO mapping */
        public int getRegId()
        {
            return regId;
        }

        public void setRegId(int regId)
        {
            this.regId = regId;
        }

        /* property for UI binding */
        public int VehId { get => vehId; set => vehId = value; }
        /* getter and setter for DAO mapping */
        public int getVehId()
        {
            return vehId;
        }

        public void setVehId(int vehId)
        {
            this.vehId = vehId;
        }


        /* property for UI binding */
        public string UnitNbr { get => unitNbr; set => unitNbr = value; }
        /* getter and setter for DAO mapping */
        public string getUnitNbr()
        {
            return unitNbr;
        }

        public void setUnitNbr(String unitNbr)
        {
            this.unitNbr = unitNbr;
        }

        /* property for UI binding */
        public string VinId { get => vinId; set => vinId = value; }
        /* getter and setter for DAO mapping */
        public string getVinId()
        {
            return vinId;
        }

        public void setVinId(String vinId)
        {
            this.vinId = vinId;
        }


        /* property for UI binding */
        public string PlateNbr { get => plateNbr; set => plateNbr = value; }
        /* getter and setter for DAO mapping */
        public string getPlateNbr()
        {
            return plateNbr;
        }

        public void setPlateNbr(String plateNbr)
        {
            this.plateNbr = plateNbr;
        }

        /* property for UI binding */
        public int WgtGroupNbr { get => wgtGroupNbr; set => wgtGroupNbr = value; }
        /* getter and setter for DAO mapping */
        public int getWgtGroupNbr()
        {
            return wgtGroupNbr;
        }

        public void setWgtGroupNbr(int wgtGroupNbr)
        {
            this.wgtGroupNbr = wgtGroupNbr;
        }

        /* property for UI binding */
        public string BodyStyleInd { get => bodyStyleInd; set => bodyStyleInd = value; }
        /* getter and setter for DAO mapping */
        public string getBodyStyleInd()
        {
            return bodyStyleInd;
        }

        public void setBodyStyleInd(String bodyStyleInd)
        {
            this.bodyStyleInd = bodyStyleInd;
        }

        /* property for UI binding */
        public string ModelYear { get => modelYear; set => modelYear = value; }
        /* getter and setter for DAO mapping */
        public string getModelYear()
        {
            return modelYear;
        }

        /// <summary>
        /// The model year is held as text, so no numeric range is enforced and an empty or
        /// non-numeric value is stored as given.
        /// </summary>
        public void setModelYear(String modelYear)
        {
            this.modelYear = modelYear;
        }

        /* property for UI binding */
        public string ModelMake { get => modelMake; set => modelMake = value; }
        /* getter and setter for DAO mapping */
        public string getModelMake()
        {
            return modelMake;
        }

        public void setModelMake(String modelMake)
        {
            this.modelMake = modelMake;
        }

        /// <summary>
        /// The property usdot and the methods getusdot and setusdot all read and write the field
        /// USDOT.
        /// </summary>
        public int usdot { get => USDOT; set => USDOT = value; }

        public int getusdot()
        {
            return USDOT;
        }

        public void setusdot(int USDOT)
        {
            // The parameter has the field's name, so "this." is what makes the assignment reach
            // the field. Without it the parameter would be assigned to itself and the field would
            // keep its old value.
            this.USDOT = USDOT;
        }


    }
}

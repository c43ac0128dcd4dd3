using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    ///	<summary>
    /// DTO for the IRP_BASE_VEH_VW View
    ///	</summary>
    [Serializable()]
    public class UntitledVehicleDto
    {
        /// <summary>
        /// Each instance builds its own AppLogger. The class is [Serializable] and this field has
        /// no [NonSerialized], so binary serialization includes the logger and requires AppLogger
        /// to be serializable too.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(UntitledVehicleDto));

        /// <summary>
        /// Each field is reachable through both a property and a get/set method pair over the same
        /// storage. A value set one way is read back the other way, so a rename has to cover both.
        /// </summary>
        private int accountNbr;
        private short fleetNbr;
        private String accountName;
        private String unitNo;
        private String plateNbr;
        private String vin;
        private String modelMakeInd;
        /// <summary>
        /// fltExpCcYy holds the fleet expiry as a single short year, without the separate month the
        /// transmittal classes carry.
        /// </summary>
        private short fltExpCcYy;
        private String vehStsInd;
        /// <summary>
        /// suppNo is spelled with a double p here, while the transmittal classes use supNo for
        /// their short supplement number.
        /// </summary>
        private short suppNo;
        /// <summary>
        /// An unset vehSuppEffDate reads as DateTime.MinValue. The ".Net format" notes below mean
        /// only that it is a DateTime, not a text date.
        /// </summary>
        private DateTime vehSuppEffDate;

        //Property accountNbr of type int
        public int AccountNbr
        {
            set => this.accountNbr = value;
            get => this.accountNbr;
        }

        /**	Gets a int accountNbr */
        public int getAccountNbr()
        {
            return accountNbr;
        }

        /**	Sets a int accountNbr */
        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        //Property fleetNbr of type short
        public short FleetNbr
        {
            set => this.fleetNbr = value;
            get => this.fleetNbr;
        }

        /**	Sets a short fleetNbr */
        public void setFleetNbr(short s)
        {
            fleetNbr = s;
        }

        /**	Gets a short fleetNbr */
        public short getFleetNbr()
        {
            return fleetNbr;
        }

        //Property accountName of type String
        public String AccountName
        {
            set => this.accountName = value;
            get => this.accountName;
        }

        /**	Gets a String accountName */
        public String getAccountName()
        {
            return accountName;
        }

        /**	Sets a String accountName */
        public void setAccountName(String value)
        {
            accountName = value;
        }

        //Property unitNo of type String
        public String UnitNo
        {
            set => this.unitNo = value;
            get => this.unitNo;
        }

        /**	Gets a String unitNo */
        public String getUnitNo()
        {
            return unitNo;
        }

        /**	Sets a String unitNo */
        public void setUnitNo(String value)
        {
            unitNo = value;
        }

        //Property plateNbr of type String
        public String PlateNbr
        {
            set => this.plateNbr = value;
            get => this.plateNbr;
        }

        /**	Gets a String plateNbr */
        public String getPlateNbr()
        {
            return plateNbr;
        }

        /**	Sets a String plateNbr */
        public void setPlateNbr(String value)
        {
            plateNbr = value;
        }

        //Property vin of type String
        public String VIN
        {
            // The property is VIN while the methods are getVin and setVin. All three reach the
            // same vin field.
            set => this.vin = value;
            get => this.vin;
        }

        /**	Gets a String vin */
        public String getVin()
        {
            return vin;
        }

        /**	Sets a String vin */
        public void setVin(String value)
        {
            vin = value;
        }

        //Property modelMakeInd of type String
        public String ModelMakeInd
        {
            set => this.modelMakeInd = value;
            get => this.modelMakeInd;
        }

        /**	Gets a String modelMakeInd */
        public String getModelMakeInd()
        {
            return modelMakeInd;
        }

        /**	Sets a String modelMakeInd */
        public void setModelMakeInd(String value)
        {
            modelMakeInd = value;
        }

        //Property fltExpCcYy of type short
        public short FltExpCcYy
        {
            set => this.fltExpCcYy = value;
            get => this.fltExpCcYy;
        }

        /**	Gets a short fltExpCcYy */
        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        /**	Sets a short fltExpCcYy */
        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }

        //Property vehStsInd of type String
        public String VehStsInd
        {
            set => this.vehStsInd = value;
            get => this.vehStsInd;
        }

        /**	Gets a String vehStsInd */
        public String getVehStsInd()
        {
            return vehStsInd;
        }

        /**	Sets a String vehStsInd */
        public void setVehStsInd(String value)
        {
            vehStsInd = value;
        }

        //Property suppNo of type short
        public short SuppNo
        {
            set => this.suppNo = value;
            get => this.suppNo;
        }

        /**	Gets a short suppNo */
        public short getSuppNo()
        {
            return suppNo;
        }

        /**	Sets a short suppNo */
        public void setSuppNo(short value)
        {
            suppNo = value;
        }

        //Property vehSuppEffDate of type DateTime (in .Net format)
        public DateTime VehSuppEffDate
        {
            set => this.vehSuppEffDate = value;
            get => this.vehSuppEffDate;
        }

        /**	Gets a DateTime (.Net format) vehSuppEffDate */
        public DateTime getVehSuppEffDate()
        {
            return vehSuppEffDate;
        }

        /**	Sets a DateTime vehSuppEffDate (in .Net format) */
        public void setVehSuppEffDate(DateTime value)
        {
            vehSuppEffDate = value;
        }
    }
}

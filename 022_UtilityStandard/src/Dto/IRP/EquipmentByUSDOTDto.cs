/*
 * Holds one vehicle row tied to a USDOT number: account, plate, USDOT number, lease flag, vehicle
 * id, model and body indicators, unit number, VIN, registrant name, month, year, fleet type and
 * fleet number. A property and, for most values, a get/set method pair both read and write the
 * same private field. UnitNbr, Month and Year have a property only. The fleet number is stored as
 * a short, but its method pair works in strings and converts on each call.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class EquipmentByUSDOTDto
    {
        //AccountNo
        private int accountNo;

        public int AccountNo
        {
            get { return accountNo; }
            set { this.accountNo = value; }
        }
        public int getAccountNo()
        {
            return accountNo;
        }
        public void setAccountNo(int i)
        {
            this.accountNo = i;
        }

        //PlateNbr
        private string plateNbr;

        public string PlateNbr
        {
            get { return plateNbr; }
            set { this.plateNbr = value; }
        }
        public string getPlateNbr()
        {
            return this.plateNbr;
        }
        public void setPlateNbr(string value)
        {
            this.plateNbr = value;
        }

        //UsdotNo
        private int usdotNo;

        public int UsdotNo
        {
            get { return usdotNo; }
            set { this.usdotNo = value; }
        }
        public int getUsdotNo()
        {
            return usdotNo;
        }
        public void setUsdotNo(int i)
        {
            this.usdotNo = i;
        }
        //ShortTermLeaseFlag
        private string shortTermLeaseFlag;

        public string ShortTermLeaseFlag
        {
            get { return shortTermLeaseFlag; }
            set { this.shortTermLeaseFlag = value; }
        }
        /// <summary>
        /// Reads the same field as ShortTermLeaseFlag and pairs with setShortTermLeaseFlag.
        /// </summary>
        public string getShortTermLeageFlag()
        {
            return shortTermLeaseFlag;
        }
        public void setShortTermLeaseFlag(string value)
        {
            this.shortTermLeaseFlag = value;
        }
        //Veh_id
        private int vehId;

        /// <summary>
        /// The property is VehicleID and the methods are getVehId/setVehId; all of them reach
        /// vehId.
        /// </summary>
        public int VehicleID
        {
            get { return vehId; }
            set { this.vehId = value; }
        }
        public int getVehId()
        {
            return vehId;
        }

        public void setVehId(int value)
        {
            this.vehId = value;
        }

        //model_make_ind
        private string modelMakeInd;

        public string ModelMakeInd
        {
            get { return modelMakeInd; }
            set { this.modelMakeInd = value; }
        }
        public string getModelMakeInd()
        {
            return modelMakeInd;
        }
        public void setModelMakeInd(string value)
        {
            this.modelMakeInd = value;
        }

        //body_style_ind
        private string bodyStyleInd;

        public string BodyStyleInd
        {
            get { return bodyStyleInd; }
            set { this.bodyStyleInd = value; }
        }
        public string getBodyStyleInd()
        {
            return bodyStyleInd;
        }
        public void setBodyStyleInd(string value)
        {
            this.bodyStyleInd = value;
        }

        //UnitNbr
        private string unitNbr;

        public string UnitNbr
        {
            get { return unitNbr; }
            set { this.unitNbr = value; }
        }

        //Vin
        private string vin;

        public string VIN
        {
            get { return vin; }
            set { this.vin = value; }
        }
        public string getVin()
        {
            return this.vin;
        }
        public void setVin(string value)
        {
            this.vin = value;
        }

        //RegistrationName
        private string registrationName;

        /// <summary>
        /// The property is RegistrantName while the field and methods use registrationName; all
        /// three reach the same value.
        /// </summary>
        public string RegistrantName
        {
            get { return registrationName; }
            set { this.registrationName = value; }
        }

        public void setRegistrationName(string RegistrationName)
        {
            this.registrationName = RegistrationName;
        }
        public string getRegistrationName()
        {
            return this.registrationName;
        }

        //Month
        private short month;

        public short Month
        {
            get { return month; }
            set { this.month = value; }
        }

        //Year
        private short year;

        public short Year
        {
            get { return year; }
            set { this.year = value; }
        }

        //type
        private string fleetType;

        public string FleetType
        {
            get { return fleetType; }
            set { this.fleetType = value; }
        }
        public string getFleetType()
        {
            return this.fleetType;
        }
        public void setFleetType(string value)
        {
            this.fleetType = value;
        }

        //fleet_no
        private short fleetNo;

        public short FleetNo
        {
            get { return fleetNo; }
            set { this.fleetNo = value; }
        }
        /// <summary>
        /// Returns fleetNo as text, for example 12 becomes "12".
        /// </summary>
        public string getfleetNo()
        {
            return this.fleetNo.ToString();
        }
        /// <summary>
        /// Convert.ToInt16 returns 0 for null, throws FormatException for empty or non-numeric
        /// text, and throws OverflowException for values outside -32768..32767 such as "40000".
        /// </summary>
        public void setfleetNo(string value)
        {
            this.fleetNo = System.Convert.ToInt16(value);
        }
    }
}

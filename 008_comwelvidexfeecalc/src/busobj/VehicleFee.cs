/*
 * Carries the inputs for one vehicle's fee through get/set method pairs: a service type, the fleet
 * and plate numbers it is transferred from, and an old and a new VehicleBase. equals compares two
 * vehicles by the new VehicleBase alone, and toString lists all five fields.
 */
using System.Text;
namespace com.welvidex.feecalc.busobj
{
    public class VehicleFee
    {
        private string serviceType;
        private string transferFromFleetNumber;
        private string transferFromPlateNumber;
        private VehicleBase newVehicleBase;
        private VehicleBase oldVehicleBase;

        public string getServiceType()
        {
            return this.serviceType;
        }

        public string getTransferFromFleetNumber()
        {
            return this.transferFromFleetNumber;
        }

        public string getTransferFromPlateNumber()
        {
            return this.transferFromPlateNumber;
        }

        public void setServiceType(string ServiceTypestring)
        {
            this.serviceType = ServiceTypestring;
        }

        public void setTransferFromFleetNumber(string TransferFromFleetNumberstring)
        {
            this.transferFromFleetNumber = TransferFromFleetNumberstring;
        }

        public void setTransferFromPlateNumber(string TransferFromPlateNumberstring)
        {
            this.transferFromPlateNumber = TransferFromPlateNumberstring;
        }

        public VehicleBase getNewVehicleBase()
        {
            return this.newVehicleBase;
        }
        public void setNewVehicleBase(VehicleBase newVehiclebase)
        {
            this.newVehicleBase = newVehiclebase;
        }

        public VehicleBase getOldVehicleBase()
        {
            return this.oldVehicleBase;
        }
        public void setOldVehicleBase(VehicleBase oldVehiclebase)
        {
            this.oldVehicleBase = oldVehiclebase;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the argument is not a VehicleFee, and a null
        /// newVehicleBase throws NullReferenceException. Because this is a method named equals, it
        /// does not override Object.Equals, so List.Contains, Dictionary and similar framework code
        /// never call it.
        /// </summary>
        public bool equals(object o)
        {
            return this.newVehicleBase.equals(((VehicleFee)o).newVehicleBase);
        }

        /// <summary>
        /// This does not override Object.ToString, so string interpolation and Console output still
        /// show the type name.
        /// </summary>
        public string toString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("VehicleFee=[ServiceType=");
            sb.Append(serviceType);
            sb.Append(", TransferFromFleetNumber=");
            sb.Append(transferFromFleetNumber);
            sb.Append(", TransferFromPlateNumber=");
            sb.Append(transferFromPlateNumber);
            sb.Append(", OldVehicleBase=");
            // Append(object) calls each VehicleBase's ToString, not any toString method it
            // defines, and it adds nothing for null.
            sb.Append(oldVehicleBase);
            sb.Append(", NewVehicleBase=");
            sb.Append(newVehicleBase);
            sb.Append("]");

            return sb.ToString();
        }
    }
}

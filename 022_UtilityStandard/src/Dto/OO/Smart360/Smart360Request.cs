/*
 * Request wrapper holding one VehicleDetails object, which identifies a vehicle by VIN, plate,
 * state, permit number, USDOT number and request time.
 */
using System;

namespace Utility.Standard.Dto.OO.Smart360
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class Smart360Request
    {
        /// <summary>
        /// The public field and the VehicleDetails property refer to the same object, so a write
        /// through either is seen by both, but only the property carries DataMember. The field
        /// starts as a new instance, so it is non-null unless set to null.
        /// </summary>
        public VehicleDetails vehicleDetails = new VehicleDetails();
        [System.Runtime.Serialization.DataMember]
        public VehicleDetails VehicleDetails { get => vehicleDetails; set => vehicleDetails = value; }
    }

    public class VehicleDetails
    {
        private string vin;
        private string plateNo;
        private string state;
        private string permitNo;
        /// <summary>
        /// requestTS is a non-nullable DateTime, so an unset request time is DateTime.MinValue, and
        /// UsdotNo defaults to 0.
        /// </summary>
        private DateTime requestTS;

        [System.Runtime.Serialization.DataMember]
        public string Vin { get => vin; set => vin = value; }
        [System.Runtime.Serialization.DataMember]
        public string PlateNo { get => plateNo; set => plateNo = value; }
        [System.Runtime.Serialization.DataMember]
        public string State { get => state; set => state = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitNo { get => permitNo; set => permitNo = value; }
        [System.Runtime.Serialization.DataMember]
        public DateTime RequestTS { get => requestTS; set => requestTS = value; }
        [System.Runtime.Serialization.DataMember]
        public int UsdotNo { get; set; }
    }
}

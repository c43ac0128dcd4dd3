/*
 * Groups the data objects for one vehicle: its vehicle, registrant, fleet vehicle and weight group
 * records, plus arrays of mileage and weight entries. All of them travel together as a single data
 * contract, and the class has no logic of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    [DataContract]
    public class VehicleInfo
    {
        private VehicleDto vehicleDto;
        private RegistrantDto registrantDto;
        private FleetVehicleDto fleetVehicleDto;
        /// <summary>
        /// The arrays are null until assigned. The setters store the caller's array reference, so
        /// later changes to that array show through this object.
        /// </summary>
        private MileageDto[] mileageDtos;
        private WeightDto[] weightDto;
        private WeightGroupDto weightGroupDto;
        [DataMember]
        public VehicleDto VehicleDto
        {
            get { return this.vehicleDto; }
            set { this.vehicleDto = value; }
        }
        [DataMember]
        public RegistrantDto RegistrantDto
        {
            get { return this.registrantDto; }
            set { this.registrantDto = value; }
        }
        [DataMember]
        public FleetVehicleDto FleetVehicleDto
        {
            get { return this.fleetVehicleDto; }
            set { this.fleetVehicleDto = value; }
        }
        [DataMember]
        public MileageDto[] MileageDtos
        {
            get { return this.mileageDtos; }
            set { this.mileageDtos = value; }
        }
        [DataMember]
        public WeightDto[] WeightDto
        {
            get { return this.weightDto; }
            set { this.weightDto = value; }
        }
        [DataMember]
        public WeightGroupDto WeightGroupDto
        {
            get { return this.weightGroupDto; }
            set { this.weightGroupDto = value; }
        }
    }
}

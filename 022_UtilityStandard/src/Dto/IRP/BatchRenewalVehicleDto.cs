/*
 * Bundles one registrant, one vehicle, one vehicle supplement and a transaction code for a batch
 * renewal item. It offers only Java-style get/set methods and no properties.
 */
using Utility.Standard.Dto.Enterprise;
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Serializable marks all four fields for runtime serialization, which succeeds only if
    /// RegistrantDto, VehicleDto and VehicleSupplementDto are serializable as well.
    /// </summary>
    [Serializable]
    public class BatchRenewalVehicleDto
    {
        public RegistrantDto getRegistrantDto()
        {
            return this.registrantDto;
        }

        public void setRegistrantDto(RegistrantDto registrantDto)
        {
            this.registrantDto = registrantDto;
        }

        public String getTransactionCode()
        {
            return this.transactionCode;
        }

        public void setTransactionCode(String transactionCode)
        {
            this.transactionCode = transactionCode;
        }

        public VehicleDto getVehicleDto()
        {
            return this.vehicleDto;
        }

        public void setVehicleDto(VehicleDto vehicleDto)
        {
            this.vehicleDto = vehicleDto;
        }
        public VehicleSupplementDto getVehicleSupplementDto()
        {
            return this.vehicleSupplementDto;
        }

        public void setVehicleSupplementDto(VehicleSupplementDto vehicleSupplementDto)
        {
            this.vehicleSupplementDto = vehicleSupplementDto;
        }


        /// <summary>
        /// The three references start null and transactionCode starts empty. Getters return null
        /// objects until the matching setter runs, and each setter stores the given reference as
        /// is.
        /// </summary>
        private VehicleSupplementDto vehicleSupplementDto = null;
        private VehicleDto vehicleDto = null;
        private RegistrantDto registrantDto = null;
        private string transactionCode = "";
    }
}

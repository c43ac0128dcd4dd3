/*
 * Returns the single vehicle configuration record for one permit supplement, keyed by account
 * number, permit code, year, sequence number and supplement number. The DAO is obtained from the
 * permit data layer factory when the service is constructed, and each call forwards the keys to it
 * unchanged. Errors are logged as fatal along with the keys and rethrown as a BusinessException.
 */
namespace PermitServiceLayer.Service.Impl
{

    using PermitDataLayer.Dao;
    using GenUtil.Util;
    using System;
    using GenUtil.Dto.OO;
    using System.Collections.Generic;

    ///	<summary>
    ///	<para>The Vehicle Configuration  Service Impl.
    ///	</para>
    /// </summary>
    public class VehicleConfigurationServiceImpl : VehicleConfigurationService
    {
        /// <summary>
        /// The DAO is set once per instance in the constructor and shared by every call on that
        /// instance.
        /// </summary>
        VehicleConfigurationDao vehicleConfigurationDao;

        private static AppLogger logger = new AppLogger(
                    typeof(VehicleConfigurationServiceImpl));

        public VehicleConfigurationServiceImpl()
        {
            vehicleConfigurationDao = odowDaoFactory.getVehicleConfigurationDao();
        }
        public VehicleConfigurationDto getVehicleConfigurationDto(int accountNbr,
            string permitCD, short permitYear,
             int seqNbr, short suppNbr)
        {

            logger.debug("Entering in VehicleConfigurationServiceImpl.getVehicleConfigurationDto()");



            // This dictionary is used only to render the keys into the fatal log line when the DAO
            // call fails.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("permitCD", permitCD);
            parameters.Add("permitYear", permitYear);
            parameters.Add("seqNbr", seqNbr);
            parameters.Add("suppNbr", suppNbr);


            // The null start is never returned on failure, because the catch always rethrows; on
            // success, the DAO's result is returned as is.
            VehicleConfigurationDto vehicleConfigDto = null;
            try
            {
                vehicleConfigDto = vehicleConfigurationDao.
                    getVehicleConfigurationDto(accountNbr, permitCD, permitYear, seqNbr, suppNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching VehicleConfigurationServiceImpl.getVehicleConfigurationDto()-Data["
             + StringUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new GenUtil.BusinessException(
                        "Exception while fetching VehicleConfigurationServiceImpl.getVehicleConfigurationDto() from database." + e.Message, e);
            }
            logger.debug("Ending of VehicleConfigurationServiceImpl.getVehicleConfigurationDto()");
            return vehicleConfigDto;
        }
    }
}

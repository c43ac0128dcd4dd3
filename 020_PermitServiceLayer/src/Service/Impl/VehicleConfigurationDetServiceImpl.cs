/*
 * Returns the vehicle configuration detail rows for one permit supplement, identified by account
 * number, permit code, year, sequence number and supplement number. The DAO comes from the permit
 * data layer factory in the constructor. Each call passes the five keys straight to it and returns
 * its list as is. Failures are logged as fatal along with the keys and rethrown as a
 * BusinessException that wraps the original.
 */
namespace PermitServiceLayer.Service.Impl
{

    using PermitDataLayer.Dao;
    using GenUtil.Util;
    using System;
    using GenUtil.Dto.OO;
    using System.Collections.Generic;

    ///	<summary>
    ///	<para>The Vehicle Configuration Details Service Impl.
    ///	</para>
    /// </summary>
    public class VehicleConfigurationDetServiceImpl : VehicleConfigurationDetService
    {
        /// <summary>
        /// The DAO is set once per instance in the constructor and used by every lookup on that
        /// instance.
        /// </summary>
        VehicleConfigurationDetDao vehicleConfigDetDao;

        private static AppLogger logger = new AppLogger(
                    typeof(VehicleConfigurationDetServiceImpl));

        public VehicleConfigurationDetServiceImpl()
        {
            vehicleConfigDetDao = odowDaoFactory.getVehicleConfigurationDetDao();
        }
        public List<VehicleConfigurationDetDto> getVehicleConfigurationDetDtoList(int accountNbr,
            string permitCD, short permitYear,
             int seqNbr, short suppNbr)
        {

            logger.debug("Entering in VehicleConfigurationDetServiceImpl.getVehicleConfigurationDetDtoList()");



            // The key dictionary only renders the inputs into the fatal log line if the DAO call
            // throws.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("permitCD", permitCD);
            parameters.Add("permitYear", permitYear);
            parameters.Add("seqNbr", seqNbr);
            parameters.Add("suppNbr", suppNbr);


            // The null start is never returned on failure, because the catch always rethrows; on
            // success, whatever the DAO returned is passed back unchanged.
            List<VehicleConfigurationDetDto> vehicleConfigDetDto = null;
            try
            {
                vehicleConfigDetDto = vehicleConfigDetDao.
                    getVehicleConfigurationDetDtoList(accountNbr, permitCD,
                 permitYear,
                  seqNbr, suppNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching VehicleConfigurationDetServiceImpl.getVehicleConfigurationDetDtoList() -Data["
             + StringUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new GenUtil.BusinessException(
                        "Exception while fetching VehicleConfigurationDetServiceImpl.getVehicleConfigurationDetDtoList() from database." + e.Message, e);
            }
            logger.debug("Ending of VehicleConfigurationDetServiceImpl.getVehicleConfigurationDetDtoList()");
            return vehicleConfigDetDto;
        }
    }
}

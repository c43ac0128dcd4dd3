/*
 * Implements IVehicleCommandService by holding a VehicleDao received through its constructor, plus
 * a static logger. The class declares no methods that read the DAO.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class VehicleCommandService : IVehicleCommandService
    {
        private VehicleDao _vehicleDao;
        private static AppLogger logger = new AppLogger(typeof(VehicleCommandService));

        public VehicleCommandService(VehicleDao vehicleDao)
        {
            _vehicleDao = vehicleDao;
        }
    }
}

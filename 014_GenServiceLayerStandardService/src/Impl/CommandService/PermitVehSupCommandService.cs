/*
 * Takes an McsPmtVehSupDao through its constructor for IPermitVehSupCommandService and keeps a
 * static logger that every instance shares.
 */
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class PermitVehSupCommandService : IPermitVehSupCommandService
    {
        private readonly McsPmtVehSupDao _McsPmtVehSupDao;
        
        public PermitVehSupCommandService(McsPmtVehSupDao mcsPmtVehSupDao) {
            _McsPmtVehSupDao = mcsPmtVehSupDao;
        }

        static AppLogger Applogger = new AppLogger(typeof(PermitVehSupCommandService));     }
}

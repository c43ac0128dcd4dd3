/*
 * Takes an McsPmtSupFeeDao through its constructor for IPermitSupFeeCommandService and keeps a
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
    public class PermitSupFeeCommandService : IPermitSupFeeCommandService
    {
        private readonly McsPmtSupFeeDao _McsPmtSupFeeDao;
        public PermitSupFeeCommandService(McsPmtSupFeeDao mcsPmtSupFeeDao) {
            _McsPmtSupFeeDao = mcsPmtSupFeeDao;
        }
        static AppLogger Applogger = new AppLogger(typeof(PermitSupFeeCommandService));
    }
}

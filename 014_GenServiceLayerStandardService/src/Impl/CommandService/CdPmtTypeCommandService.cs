/*
 * Payment-type command service that defines only a constructor, so the injected payment-type DAO
 * is stored and the class adds no operations of its own.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdPmtTypeCommandService  :ICdPmtTypeCommandService
    {
        private static AppLogger Applogger = new AppLogger(typeof(CdPmtTypeCommandService));
        private readonly CdPmtTypeDao _CdPmtTypeDao;

        public CdPmtTypeCommandService(CdPmtTypeDao cdPmtTypeDao)
        {
          _CdPmtTypeDao = cdPmtTypeDao;
        }
    }
}

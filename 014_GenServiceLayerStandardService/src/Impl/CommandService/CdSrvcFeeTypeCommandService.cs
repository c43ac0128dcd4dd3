/*
 * Service-fee-type command service with no members beyond a logger; the service-fee-type writes
 * shown here live in CodeTableCommandService.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdSrvcFeeTypeCommandService :ICdSrvcFeeTypeCommandService
    {
        private static AppLogger Applogger = new AppLogger(typeof(CdSrvcFeeTypeCommandService));
        public CdSrvcFeeTypeCommandService()
        {

        }

    }
}

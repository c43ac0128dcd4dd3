/*
 * Declares the command service for the IMcsSelfRegSrvcProvideCommandService contract, holding only
 * a logger and no operations.
 */
using EntDataLayer.Standard.Dao;
using Unity;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Mobile;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsSelfRegSrvcProviderCommandService:IMcsSelfRegSrvcProvideCommandService
    {
        /// <summary>
        /// Static, so a single logger is shared by every instance of the class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegSrvcProviderCommandService));

    }
}

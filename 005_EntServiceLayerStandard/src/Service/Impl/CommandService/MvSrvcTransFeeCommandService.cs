/*
 * Command service implementing IMvSrvcTransFeeCommandService, with the same shape: one private
 * logger field and an empty parameterless constructor.
 */
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvSrvcTransFeeCommandService : IMvSrvcTransFeeCommandService
    {
        /// <summary>
        /// The logger is created per instance from this class's type.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MvSrvcTransFeeCommandService));

        public MvSrvcTransFeeCommandService() { }
    }
}

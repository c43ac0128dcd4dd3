using UIModel.Standard;
using Utility.Standard.Exception;
using Utility.Standard.Util;
using GenDataLayer.Standard.Entity;
using GenDataLayer.Standard.Repository;
using EntDataLayer.Standard.Repository;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Repository.Impl;
using EntDataLayer.Standard.Entity.View;
using EntServiceLayer.Standard.Service.Impl.Assembler;
using Utility.Standard.Constants;
using static EntServiceLayer.Standard.Service.Impl.Support.MvSelfRegQuestionRuleMapService;
using EntServiceLayer.Standard.Service.TransactionScript.Impl;
using EntServiceLayer.Standard.Service.ICommand;
using EntDataLayer.Standard.Entity;
using UIModel.Standard;
using Utility.Standard;
using Utility.Standard.Exception;
using Utility.Standard.Util;
using static GenDataLayer.Standard.Repository.SqlUnitOfWork;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Command-side service for service transaction fees, with no members beyond what
    /// IMvSrvcTransFeeCommandService requires.
    /// </summary>
    public class MvSrvcTransFeeCommandService : IMvSrvcTransFeeCommandService
    {
        /// <summary>
        /// Each instance has its own logger tagged with this type, so its log output stays separate
        /// from other services.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MvSrvcTransFeeCommandService));

        /// <summary>
        /// Parameterless and empty, so creating an instance needs no injected dependencies.
        /// </summary>
        public MvSrvcTransFeeCommandService() { }
    }
}

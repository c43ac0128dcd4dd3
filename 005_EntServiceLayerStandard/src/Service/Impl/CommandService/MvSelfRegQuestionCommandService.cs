using UIModel.Standard;
using Utility.Standard.Exception;
using Utility.Standard.Util;
using GenDataLayer.Standard.Entity;
using GenDataLayer.Standard.Repository;
using EntDataLayer.Standard.Repository;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.Impl.Support;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Repository.Impl;
using EntDataLayer.Standard.Entity.View;
using EntServiceLayer.Standard.Service.Impl.Assembler;
using Utility.Standard.Constants;
using static EntServiceLayer.Standard.Service.Impl.Support.MvSelfRegQuestionRuleMapService;
using EntServiceLayer.Standard.Service.TransactionScript.ServiceMsg;
using EntServiceLayer.Standard.Service.TransactionScript.Impl;
using EntServiceLayer.Standard.Service.ICommand;
using EntDataLayer.Standard.Entity;
using EntServiceLayer.Standard.Service.Mail.TemplateCode.SMS;
using Utility.Standard;
using Utility.Standard.Enum;
using static GenDataLayer.Standard.Repository.SqlUnitOfWork;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Command-side service for self-registration questions. It has no members of its own yet, so
    /// it adds nothing beyond what IMvSelfRegQuestionCommandService requires.
    /// </summary>
    public class MvSelfRegQuestionCommandService : IMvSelfRegQuestionCommandService
    {
        /// <summary>
        /// The logger is created per instance and tagged with this type, so log entries show which
        /// service wrote them.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MvSelfRegQuestionCommandService));
        /// <summary>
        /// Public parameterless constructor with no dependencies, so any container or caller can
        /// build it directly.
        /// </summary>
        public MvSelfRegQuestionCommandService() { }
    }
}

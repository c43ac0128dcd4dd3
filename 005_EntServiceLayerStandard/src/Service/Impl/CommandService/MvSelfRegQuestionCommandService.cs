/*
 * Command service implementing IMvSelfRegQuestionCommandService; its body holds only a logger
 * field and an empty constructor.
 */
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvSelfRegQuestionCommandService : IMvSelfRegQuestionCommandService
    {
        /// <summary>
        /// Each instance builds its own AppLogger from this class's type.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MvSelfRegQuestionCommandService));
        public MvSelfRegQuestionCommandService() { }
    }
}

/*
 * Keeps a role-function data access object and a user query service given to its constructor; the
 * class declares no other members, so nothing here reads either field afterwards.
 */
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;

using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Util
{
    public class WCFUserNameValidator
    {
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly IUserQueryService _userQueryService;

        static AppLogger logger = new AppLogger(typeof(WCFUserNameValidator));

        public WCFUserNameValidator(MvRoleFunctionDao mvRoleFunctionDao, IUserQueryService userQueryService)
        {
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _userQueryService = userQueryService;
        }
    }
}

/*
 * Declares an IUtilityCommandService implementation with no state or methods of its own. Its only
 * constructor takes no parameters and does nothing.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Service class for Utility
    /// </summary>
    public class UtilityCommandService : IUtilityCommandService
    {

        public UtilityCommandService()
        {

        }

    }
}

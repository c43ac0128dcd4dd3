/*
 * Declares the command service behind the user-role interface. It holds only a logger shared by
 * all instances and adds no members of its own.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvUserRoleCommandService : IMvUserRoleCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(MvUserRoleCommandService));
    }
}

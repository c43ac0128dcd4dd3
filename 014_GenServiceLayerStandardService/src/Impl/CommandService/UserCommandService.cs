/*
 * Holds a static logger and public string constants for account and web status texts such as New
 * Account and IRP Web Pending. Callers read them as UserCommandService.PENDING with no instance
 * needed. Because they are const, their values are compiled into the calling assemblies, and
 * changing one means rebuilding those callers.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using Utility.Standard.Util;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class UserCommandService : IUserCommandService
    {
         /// <summary>
        /// logger.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(UserCommandService));
        public const string NEW_ACCOUNT = "New Account";
        public const string SUBMIT = "Submit";
        public const string PENDING = "Pending";
        public const string IRPPENDING = "IRP Web Pending";
        public const string IFTAFTAXENDING = "IFTA/Fuel Web Pending";
        public const string PERMITPENDING = "Permits Web Pending";
        public const string WEBPROCESSING = "Web Processing";
    }

}

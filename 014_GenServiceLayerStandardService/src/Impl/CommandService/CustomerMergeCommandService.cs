/*
 * Keeps a CustomerMergeDao handed in through the constructor, plus a class-wide logger, as the
 * state this ICustomerMergeCommandService implementation works against; it declares no operations
 * of its own.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CustomerMergeCommandService : ICustomerMergeCommandService
    {
        readonly CustomerMergeDao _CustomerMergeDao;

        public CustomerMergeCommandService(CustomerMergeDao customerMergeDao)
        {
            _CustomerMergeDao = customerMergeDao;

        }
        static readonly AppLogger Applogger = new AppLogger(typeof(CustomerMergeCommandService));
    }
}

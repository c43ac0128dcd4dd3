/*
 * Implements IAddressCommandService with no methods of its own; it holds only a class logger and
 * an empty constructor.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class AddressCommandService : IAddressCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(AddressCommandService));
        public AddressCommandService()
        {
        }

    }
}

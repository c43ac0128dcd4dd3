/*
 * Declares a command service for IMcsIrRegOwnerAddrCommandService that holds only a static logger
 * and defines no methods.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	//COMMAND
	public class McsIrRegOwnerAddrCommandService : IMcsIrRegOwnerAddrCommandService
	{
		private static AppLogger Applogger = new AppLogger(typeof(McsIrRegOwnerAddrCommandService));
	}
}

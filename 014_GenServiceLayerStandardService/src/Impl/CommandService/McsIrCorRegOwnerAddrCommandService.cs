/*
 * Declares a command service for IMcsIrCorRegOwnerAddrCommandService that holds only a static
 * logger and defines no methods.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	public class McsIrCorRegOwnerAddrCommandService : IMcsIrCorRegOwnerAddrCommandService
	{
		private static AppLogger Applogger = new AppLogger(typeof(McsIrCorRegOwnerAddrCommandService));
	}
}

/*
 * Declares a command service for IMcsIrSalestaxSmartCommandService that holds only a static logger
 * and defines no methods.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	//COMMAND
	public class McsIrSalestaxSmartCommandService : IMcsIrSalestaxSmartCommandService
	{
		private static AppLogger Applogger = new AppLogger(typeof(McsIrSalestaxSmartCommandService));
	}
}

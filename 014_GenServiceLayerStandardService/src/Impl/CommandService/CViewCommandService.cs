/*
 * Implements ICViewCommandService with an empty constructor and a class-wide logger, and declares
 * no operations of its own.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CViewCommandService : ICViewCommandService
    {
        public CViewCommandService()
        {

        }

        static readonly AppLogger Applogger = new AppLogger(typeof(CViewCommandService));

    }
}

using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Has no members; holiday checks are read through HolidayQueryService.
    /// </summary>
    public class HolidayCommandService : IHolidayCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(HolidayCommandService));

        public HolidayCommandService()
        {
        }
    }
}

/*
 * Declares the ISearchVehForPermitCommand implementation, whose only member is a logger for its
 * own type, so it issues no calls.
 */
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class SearchVehForPermitCommand : ISearchVehForPermitCommand
    {
        AppLogger logger = new AppLogger(typeof(SearchVehForPermitCommand));

    }
}

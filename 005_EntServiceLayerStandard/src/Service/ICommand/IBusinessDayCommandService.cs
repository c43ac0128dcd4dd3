/*
 * Declares inserts and updates of MvBusinessDayDto. insert and update report through AppErrors,
 * while the web-user variants return a business-day DTO; the web-user insert also takes userId and
 * locationId explicitly.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IBusinessDayCommandService
    {
        AppErrors insert(MvBusinessDayDto mvBusinessDayDto, SessionContext SessionContext);

        AppErrors update(MvBusinessDayDto mvBusinessDayDto, SessionContext SessionContext);

        MvBusinessDayDto updateMvBusinesDtoforWebUser(MvBusinessDayDto mvBusinessDayDto, SessionContext context);

        MvBusinessDayDto insertMvBusinesDtoForWebUser(MvBusinessDayDto mvBusinessDayDto, String userId, String locationId, SessionContext context);
	}
}

/*
 * Declares one operation that takes a user, office, workstation, module and the user's current
 * widget list, for storing widget configuration.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IDashboardCommandService
    {
        void insertUpdateUserWidgetConfiguration(string userId, string officeId, string workstationId, List<MvUserWidgetDto> currentUserWidgetList, string module);
    }
}

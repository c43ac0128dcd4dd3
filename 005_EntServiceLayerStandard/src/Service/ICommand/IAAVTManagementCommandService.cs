/*
 * Declares one insert of an McsAavtDepositDto together with user, office and workstation ids.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAAVTManagementCommandService {
		void insertMcsAavtDepositDto(McsAavtDepositDto mcsAavtDepositDto, string UserId, string OfficeId, string WorkstationId);
	}
}

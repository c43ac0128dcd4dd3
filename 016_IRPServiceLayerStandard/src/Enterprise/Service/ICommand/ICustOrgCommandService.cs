/*
 * Declares a lookup that returns an MvCustOrgDto for the integer can.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public interface ICustOrgCommandService
    {
        MvCustOrgDto getMvCutOrgDto(int can);
    }

}

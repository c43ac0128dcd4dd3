/*
 * Declares an interface with no members, so implementing it needs nothing.
 */
namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSelfRegSrvcProvideCommandService
    {

    }
}

/*
 * Declares a public class with no members.
 */
namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class PermitBasicCommandService
    {
    }
}

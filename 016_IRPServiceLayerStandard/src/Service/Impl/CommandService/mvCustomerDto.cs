/*
 * Declares one internal class, with no members, in this namespace.
 */
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Without an access modifier, this class is visible only within its assembly.
    /// </summary>
    class mvCustomerDto
    {
    }
}

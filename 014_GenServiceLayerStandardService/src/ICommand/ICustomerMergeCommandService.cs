namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CustomerMergeCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICustomerMergeCommandService
    {
    }
}

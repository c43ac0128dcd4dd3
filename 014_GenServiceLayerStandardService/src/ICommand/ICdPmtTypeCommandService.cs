namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CdPmtTypeCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICdPmtTypeCommandService
    {
    }
}

namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CViewCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICViewCommandService
    {
    }
}

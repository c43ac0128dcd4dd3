namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of UserCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IUserCommandService
    {
    }
}

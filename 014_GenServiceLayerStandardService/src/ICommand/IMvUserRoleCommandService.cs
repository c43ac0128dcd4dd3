namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of MvUserRoleCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IMvUserRoleCommandService
    {
    }
}

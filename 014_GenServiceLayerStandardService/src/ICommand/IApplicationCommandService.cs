namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of ApplicationCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IApplicationCommandService
    {
    }
}

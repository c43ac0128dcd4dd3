namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of HolidayCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IHolidayCommandService
    {
    }
}

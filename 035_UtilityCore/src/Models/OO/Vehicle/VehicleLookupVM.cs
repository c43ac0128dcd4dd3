namespace Utility.Core.Models.OO.Vehicle
{
    /// <summary>
    /// The vehicle look-up panel held by the OO permit pages (general page, load dimension, bridge
    /// analysis); the pages only carry it.
    /// </summary>
    public class VehicleLookupVM
    {
    }
}

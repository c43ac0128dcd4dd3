namespace RoutingServiceLayer.Service
{
    /// <summary>
    /// Service handed out by RoutingServiceLocator.getODGeoDataService(); ODRestrictionServiceImpl
    /// implements it and declares no members, so the interface has none either.
    /// </summary>
    public interface ODRestrictionService
    {
    }
}

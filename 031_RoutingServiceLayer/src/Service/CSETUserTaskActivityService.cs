namespace RoutingServiceLayer.Service
{
    /// <summary>
    /// Service handed out by RoutingServiceLocator.getCSETUserTaskActivityService();
    /// CSETUserTaskActivityServiceImpl implements it and declares no members, so the interface has
    /// none either.
    /// </summary>
    public interface CSETUserTaskActivityService
    {
    }
}

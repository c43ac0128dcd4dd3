namespace IRPServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Contract of MobileQueryService, which 019 registers; it declares no members.
    /// </summary>
    public interface IMobileQueryService
    {
    }
}

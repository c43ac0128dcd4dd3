namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    /// <summary>
    /// Contract of CDTableQueryService, which 019 registers; it declares no members.
    /// </summary>
    public interface ICDTableQueryService
    {
    }
}

namespace IRPServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Contract of CviewBasicQueryService, which 019 registers; it declares no members.
    /// </summary>
    public interface ICviewBasicQueryService
    {
    }
}

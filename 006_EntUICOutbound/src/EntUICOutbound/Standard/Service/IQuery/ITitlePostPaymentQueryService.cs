namespace EntUICOutbound.Standard.Service.IQuery
{
    /// <summary>
    /// Query side of the title post-payment; it has no operations yet (the post-payment is
    /// ITitlePostPaymentCommandService).
    /// </summary>
    public interface ITitlePostPaymentQueryService
    {
    }
}

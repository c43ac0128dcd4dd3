namespace EntUICOutbound.Standard.Service.IQuery
{
    /// <summary>
    /// Query side of the title payment cancellation; it has no operations yet (the cancellation is
    /// ITitleCancelPaymentCommandService).
    /// </summary>
    public interface ITitleCancelPaymentQueryService
    {
    }
}

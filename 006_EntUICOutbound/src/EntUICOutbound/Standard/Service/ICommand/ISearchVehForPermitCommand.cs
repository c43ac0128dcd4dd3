namespace EntUICOutbound.Standard.Service.ICommand
{
    /// <summary>
    /// Command side of the vehicle search for permits; it has no operations yet (the searches are
    /// in ISearchVehForPermitQuery).
    /// </summary>
    public interface ISearchVehForPermitCommand
    {
    }
}

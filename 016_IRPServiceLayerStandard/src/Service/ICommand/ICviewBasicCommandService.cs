namespace IRPServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Contract of CviewBasicCommandService, which 019 registers; it declares no members.
    /// </summary>
    public interface ICviewBasicCommandService
    {
    }
}

namespace Utility.Standard.Util
{
    public enum PayButton
    {
        Proceed,
        PayNow,
        CreateNewCart,
        UseExistingCart,
        SaveAndQuit
    }
}

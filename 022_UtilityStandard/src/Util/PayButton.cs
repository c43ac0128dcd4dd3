namespace Utility.Standard.Util
{
    public enum PayButton
    {
        Proceed,
        PayNow,
        CreateNewCart,
        UseExistingCart,
        SaveAndQuit,
        AddToCart,
        BACK,
        OK,
        OTS
    }
}

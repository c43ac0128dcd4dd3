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
        OTS,
        ADD,
        PAY,
        CASH,
        CHECK,
        BTN_IRP_CREDENTIALS,
        BTN_WEB_CREDENTIALS,
        RECEIVE,
        None,
        Pay,
        Plus,
        Add,
        PRINT
    }
}

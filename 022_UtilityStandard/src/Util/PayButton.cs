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
        PRINT,
        // 019's payment page passes Plus (pay now) and Add (pay later), its by-invoice API Pay (proceed), to 016's
        // initPayment, which puts the invoice in a cart on OK or OTS: the same buttons.
        Pay = OK,
        Plus = OK,
        Add = OTS
    }
}

namespace Utility.Standard.Interface
{
    public partial interface IUtilSettings
    {
        /// <summary>Whether the account screens show the customer's documents (019's IRP account).</summary>
        bool ShowCustomerDocumentsOnAccount { get; }
    }
}

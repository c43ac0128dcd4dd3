namespace Utility.Standard.Interface
{
    public partial interface IUtilSettings
    {
        /// <summary>Length limits of a new user id (004's UserManagement): the settings named by Constants.MaxUserIdLength/MinUserIdLength.</summary>
        int MaxUserIdLength { get; }
        int MinUserIdLength { get; }
    }
}

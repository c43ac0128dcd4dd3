namespace Utility.Standard.Util
{
    /// <summary>
    /// Members of ControllerConstants that 035 (Utility.Core: CustomAuthorize, PageControllerForPermit)
    /// reads and 022 lacked. The tab descriptions and texts are the function names that
    /// BasePageController.redirectToCommonFunctions and redirectToOtherApplicationFunction switch on;
    /// the application codes are the ones it writes into the session.
    /// </summary>
    public partial class ControllerConstants
    {
        /// <summary>Action and controller that the signed-in pages are routed through.</summary>
        public const string GENERAL_PROCESS_REQUEST = ProcessRequest;
        public const string CONTROLLER_GENERAL = "General";

        public static class ApplicationTabs
        {
            public const string EnterpriseDesc = "ENTERPRISE";
            public const string IRPDesc = "IRP";
            public const string OODesc = "O/O";
            public const string IFTADesc = "IFTA";
            public const string FuelDesc = "FUEL TAX";
            public const string CViewDesc = "CVIEW";
            public const string TTLDesc = "TTL";
            public const string DMVFIRSTDesc = "DMVFIRST";
            public const string CMVSDesc = "CMVS";
            public const string LICENSED = "LICENSE";
            public const string EnterpriseCd = "ENT";
            public const string RoutingCd = "ROUTING";
        }

        public static class ApplicationTabsText
        {
            public const string DashboardText = "USER_DASHBOARD";
            public const string FinanceText = "FINANCE";
            public const string OORoleText = "O/O";
        }

        public static class PermitsTabsText
        {
            public const string DashboardText = "CUST_DASHBOARD";
            public const string InventoryText = "INVENTORY";
            public const string UserManagementText = "USER_MANAGEMENT";
        }

        public static class PersonalTabsText
        {
            public const string PrefChangeLocationText = "CHANGE_LOCATION";
            public const string PrefUpdateProfileText = "UPDATE_PROFILE";
            public const string PrefSettingsText = "SETTINGS";
        }

        public static class ApplicationModules
        {
            public const string CartPaymentModule = Constants.ENTFunctions.CART_PAYMENT;
            public const string PostPaymentModule = "POST_PAYMENT";
        }

        public class CartPayment
        {
            public enum DisplayPage
            {
                CartPaymentSearch
            }
        }
    }
}

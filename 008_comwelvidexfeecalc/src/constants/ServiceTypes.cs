namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Class Description : This class manages constants based on the current Service Types in the system.
	/// </summary>
	public  class ServiceTypes
	{

        /// <summary>
        /// These values are literal service type names, unlike SupplementServiceTypes, whose values
        /// come from configuration.
        /// </summary>
        public static string AMEND_VEHICLE = "AMEND_VEHICLE";
		public static string PLATE_TRANSFER = "PLATE_TRANSFER";
		public static string ADD_VEHICLE = "ADD_VEHICLE";
		public static string DELETE_VEHICLE = "DELETE_VEHICLE";
        /// <summary>
        /// This value is the short code "XFF", not the field name spelled out like the other
        /// entries.
        /// </summary>
        public static string FLEET_TRANSFER = "XFF";
        public static string CHANGE_CARRIER_TYPE = "CHANGE_CARRIER_TYPE";
		public static string WEIGHT_CHANGE = "WEIGHT_CHANGE";

		public static string ADMIN_FEES = "ADMIN_FEES";

    }
}

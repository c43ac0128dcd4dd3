using GenUtil.Util;

namespace RoutingServiceLayer.Util
{
	/// <summary>
	/// This class is soley used to store the values of the common data providers so that no
	/// hard coded strings need to be used throughout the Context.
	/// </summary>
	public class Providers
	{
		#region Constructor

		/// <summary>
		/// Private constructor so no instances can be instantiated.
		/// </summary>
		private Providers()
		{
		}//Providers

		#endregion

		/// <summary>
		/// Gets the string representation of the MS Sql DataProvider
		/// </summary>
		public static string Sqlprovider
		{
			get
			{
				// This is the invariant name SqlClient is registered under for
				// DbProviderFactories.GetFactory.
				return "System.Data.SqlClient";
			}
		}//Sqlprovider
    }//Providers
}//namespace

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// A constant collection of credit type values.
	/// </summary>
	public class CreditTypes
	{
		// Default credit types
		public const string  Internal = "INT";
		/// <summary>
		/// These are const, so their values are copied into referencing assemblies at compile time,
		/// and changing them requires rebuilding those assemblies.
		/// </summary>
		public const string  External = "EXT";
	}
}

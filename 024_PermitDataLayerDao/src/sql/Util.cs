namespace PermitDataLayer.Dao.sql
{
	/// <summary>
	/// Schema and database-link names that ODSupplementDaoSql splices into its SQL text.
	/// </summary>
	internal static class Util
	{
		/// <summary>
		/// Schema of the OS/OW permit tables (MCS_PERMIT_ODOW_SUP and its neighbours).
		/// </summary>
		public static string App_oa()
		{
			return BasicDaoSql.OOSCHEMA;
		}

		/// <summary>
		/// Link to the jurisdiction database; the jurisdiction tables share the main database,
		/// so no link is needed.
		/// </summary>
		public static string Jur_db_link()
		{
			return "";
		}
	}
}

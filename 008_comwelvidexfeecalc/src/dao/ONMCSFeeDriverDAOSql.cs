using System;
using System.Data.SqlClient;

using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
	/// <summary>
	/// This class is ONMCS Fee Driver DAO Sql class
	/// </summary>
	public partial class ONMCSFeeDriverDAOSql : BasicDao, com.welvidex.feecalc.dao.MCSFeeDriverDAO
	{
		
		/// <summary> Singleton instance of this FeeDriverDAOSql object</summary>
		private static ONMCSFeeDriverDAOSql dao;
		
		

		
		
		
		
		
		


		

		
		
		
		


		
		
		
		// end of SQL

	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using GenUtil.Util;
using GenUtil.Util.OO;
namespace PermitDataLayer.Dao.sql
{
	/// <summary>
	/// Purpose of this class is to provide all required method 
	/// and property to all the Sql Dao. Primary usage is to get database connection
	/// and provide protective function population and retrival
	/// </summary>
	public class BasicDaoSql
	{
		/// <summary>
		/// schema name
		/// </summary>
		public const String OOSCHEMA="coo";
		/// <summary>
		/// schema name
		/// </summary>
		public const String SCHEMA="dbo";

		/// <summary>
		/// Base for the SQL DAOs: connection creation against the main permit database,
		/// provider-specific parameter naming, typed reads with defaults for NULL, and ROW_NUMBER
		/// paging.
		/// </summary>
		private static AppLogger logger=new AppLogger(typeof(BasicDaoSql));
		
		/// <summary>
		/// provider name
		/// </summary>
		public static string ProviderName=ODOWSettings.PermitMainDatabase.ProviderName;
		
		/// <summary>
		/// Connection string 
		/// </summary>
		private string ConnectionString=ODOWSettings.PermitMainDatabase.ConnectionString;

		/// <summary>
		/// provider name
		/// </summary>
		/// <returns></returns>
		protected string getProviderName()
		{
			return ProviderName;
		}
		
		/// <summary>
		/// create and returns an open database connection
		/// </summary>
		/// <returns></returns>
		protected DbConnection getDatabaseConnection()
		{
			// The caller owns the returned open connection and must close it.
			logger.debug("Entering in BasicDaoSql.getDatabaseConnection");
			DbConnection con=DbProviderFactories.GetFactory(ProviderName).CreateConnection();
			con.ConnectionString=ConnectionString;
			con.Open();
			logger.debug("Ending of BasicDaoSql.getDatabaseConnection");
			return  con;
		}		

		/// <summary>
		/// returns a closed connection object having required properties of connection
		/// </summary>
		/// <returns></returns>
		protected DbConnection getClosedDatabaseConnection()
		{
			// The connection is returned unopened, so the caller decides when to open it.
			logger.debug("Entering in BasicDaoSql.getClosedDatabaseConnection");
			DbConnection con=DbProviderFactories.GetFactory(ProviderName).CreateConnection();
			con.ConnectionString=ConnectionString;

			logger.debug("Ending of BasicDaoSql.getClosedDatabaseConnection");
			return  con;
		}		

		/// <summary>
		/// returns the parameter name in the format required by the dbprovider
		/// </summary>
		/// <param name="para"></param>
		/// <returns></returns>
		protected string getParameterString(string para)
		{
			// An unknown provider gives an empty name. OleDb placeholders are positional, so
			// values must be added in the same order as the question marks in the SQL text.
			string paramString="";
			switch(ProviderName)
			{
				case "System.Data.SqlClient":
					paramString="@"+para;
					break;
				case "System.Data.OleDb":
					paramString="?";
					break;
			}
			return paramString;
		}

		/// <summary>
		/// returns a DbCommand with CommandTimeout and CommandType set to proper values
		/// </summary>
		/// <param name="con"></param>
		/// <param name="sqlQuery"></param>
		/// <returns></returns>
		protected DbCommand CreateDBCommand(DbConnection con,string sqlQuery)
		{
			DbCommand pstmt=con.CreateCommand();
			// The timeout is in seconds, so 1200 allows twenty minutes per command.
			pstmt.CommandTimeout=1200;
			pstmt.CommandText=sqlQuery;
			pstmt.CommandType=CommandType.Text;
			return pstmt;
		}
		
		
		/// <summary>
		///  returns DbParameter array whether it has initialized all the parameter created from sqlquery
		/// </summary>
		/// <param name="cStmt"></param>
		/// <param name="paramNo"></param>
		/// <returns></returns>
		protected DbParameter[] CreateDBParameter(DbCommand cStmt,int paramNo)
		{
			// Parameters are created but not attached to the command; callers must add them with
			// Parameters.AddRange once they are filled.
			DbParameter[] outarray=new DbParameter[paramNo];
			for(int i=0;i<paramNo;i++)
			{
				outarray[i]=cStmt.CreateParameter();
			}
			return outarray;
		}
		

		/// <summary>
		/// setup the DbParameter name and value. use format(ex.@Name) in order to avoid case insaitievness
		/// and produce paramter according to the dbprovider.
		/// </summary>
		/// <param name="para"></param>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		protected void PopulateDBParameter(DbParameter para,string fieldName,Object value)
		{
			para.ParameterName=getParameterString(fieldName.Trim());
			Object pvalue=value;
			// The DateTime test comes before the null test, and both come before the string test.
			// A MinValue date is sent as NULL, null is sent as DBNull, and a string is upper-cased
			// and sent as a non-Unicode type.
			if(value is DateTime)
			{
				DateTime kk=(DateTime)value;
				pvalue=getProperDate(kk);					
			}
			else if(value==null)
			{
				pvalue=Convert.DBNull;					
			}
			else if(value is String)
			{
				pvalue=Convert.ToString(value).ToUpper();
				para.DbType=DbType.AnsiString;
			}			
			para.Value=pvalue;
		}
		/// <summary>
		/// Like PopulateDBParameter for strings only; the ANSI type is set only for non-null
		/// values, so a null is sent as DBNull with the provider's default type.
		/// </summary>
		protected void PopulateDBParameterToUpper(DbParameter para,string fieldName,String value)
		{
			para.ParameterName=getParameterString(fieldName.Trim());
			Object pvalue=value;
			if(value==null)
			{
				pvalue=Convert.DBNull;					
			}
			else
			{
				pvalue=value.ToUpper();
			}
			if(value != null)
				para.DbType=DbType.AnsiString;
			para.Value=pvalue;
		}
		/// <summary>
		/// setup the DbParameter name and value. use format(ex.@Name) in order to avoid case insaitievness
		/// and produce paramter according to the dbprovider.
		/// </summary>
		/// <param name="para"></param>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		protected void PopulateDBParameterNoCase(DbParameter para,string fieldName,Object value)
		{
			// Same as PopulateDBParameter, except strings keep their case; they are still sent as
			// a non-Unicode type.
			para.ParameterName=getParameterString(fieldName.Trim());
			Object pvalue=value;
			if(value is DateTime)
			{
				DateTime kk=(DateTime)value;
				pvalue=getProperDate(kk);					
			}
			else if(value is String)
			{
				para.DbType=DbType.AnsiString;
			}
			else if(value==null)
			{
				pvalue=Convert.DBNull;					
			}
			para.Value=pvalue;
		}

		/// <summary>
		/// Give a query of type field in ('a','b') type for a field 
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		protected string addQueryArray(string fieldName, string[] values, Boolean withIn)
		{
			// Builds " field in ('a','b')" or "not in". Single quotes are doubled, and a null
			// element becomes empty quotes. A null or empty array gives an empty string, so the
			// caller must not append it to a dangling AND.
			String Query="";
			/*parses the each value and adds to the query*/
			if(values != null)
			{
				for(Int32 i=0;i<values.Length;i++)
				{
					if(i ==0)
					{
						if(withIn)
						{
							Query=Query +" "+fieldName + " in (";
						}
						else
						{
							Query=Query +" "+fieldName + " not in (";
						}
					}
					// Example: values {"O'Neil", "X"} give " NAME in ('O''Neil','X')".
					Query=Query +"'"+(values[i] == null ? null : values[i].Replace("'","''")) + "'";

					if(i == values.Length-1)
					{
						Query=Query +")";
					}
					else
					{
						Query=Query +",";
					}
				}
			}
			return Query;
		}


		
		/// <summary>
		/// Give a query of type field in ('a','b') type for a field 
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		protected string addQueryArray(string fieldName, int[] values,Boolean withIn)
		{
			// Numbers are written with ToString and no quotes. A null array throws, and an empty
			// array gives an empty string.
			String Query="";
			/*parses the each value and adds to the query*/
			for(Int32 i=0;i<values.Length;i++)
			{
				if(i ==0)
				{
					if(withIn)
					{
						Query=Query +" "+fieldName + " in (";					
					}
					else
					{
						Query=Query +" "+fieldName + " not in (";
					}
				}
				Query=Query+values[i].ToString() ;

				if(i == values.Length-1)
				{
					Query=Query +")";
				}
				else
					Query=Query+",";
			}
			return Query;
		}

	

		/// <summary>
		///  returns NULL data objects if the DateTime is set as its default value, else, returns itself
		/// </summary>
		/// <param name="para"></param>
		/// <returns></returns>
		protected object getProperDate(DateTime para)
		{
            // DateTime.MinValue is the marker the getters use for a NULL date, so a MinValue date
            // read from a row and saved back is stored as NULL again.
            if (DateTime.Equals(para, DateTime.MinValue))
                return Convert.DBNull;
            else
                return para;
		}

		/// <summary>
		///  returns an int value from resultset or returns 0 if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected int getIntValue(DbDataReader rs,string fieldName)
		{
			// A NULL column reads as 0, so NULL cannot be told apart from a stored zero.
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToInt32(rs[fieldName.Trim()]);
			return 0;
		}

		/// <summary>
		///  returns a decimal value from resultset or returns 0 if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected decimal getDecimalValue(DbDataReader rs,string fieldName)
		{
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToDecimal(rs[fieldName.Trim()]);
			return 0;
		}

		/// <summary>
		///  returns a Short value from resultset or returns 0 if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected short getShortValue(DbDataReader rs,string fieldName)
		{
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToInt16(rs[fieldName.Trim()]);
			return 0;
		}

		/// <summary>
		///  returns a double value from resultset or returns 0 if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected double getDoubleValue(DbDataReader rs,string fieldName)
		{
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToDouble(rs[fieldName.Trim()]);
			return 0;
		}

		/// <summary>
		/// returns a string value from resultset after triming it or returns "" if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected string getStringValue(DbDataReader rs,string fieldName)
		{
			// Values are trimmed, so padding from fixed-width columns is dropped, and NULL reads
			// as an empty string.
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToString(rs[fieldName.Trim()]).Trim();
			return "";
		}
		/// <summary>
		/// returns a date time value from resultset or returns DateTime.MinValue if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected DateTime getDateTimeValue(DbDataReader rs,string fieldName)
		{
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToDateTime(rs[fieldName.Trim()]);
			return DateTime.MinValue;
		}
		
		/// <summary>
		/// returns a time span value from resultset or returns TimeSpan.MinValue if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected TimeSpan getTimeStampValue(DbDataReader rs,string fieldName)
		{
			// The cast needs the column to hold a TimeSpan; any other type throws
			// InvalidCastException.
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return (TimeSpan)rs[fieldName.Trim()];
			return TimeSpan.MinValue;
		}
		
		/// <summary>
		///  returns a long value from resultset or returns 0 if that value is null
		/// </summary>
		/// <param name="rs"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected long getLongValue(DbDataReader rs,string fieldName)
		{
			if(!Convert.Equals(rs[fieldName.Trim()],Convert.DBNull))
				return Convert.ToInt64(rs[fieldName.Trim()]);
			return 0;
		}


		/// <summary>
		/// Give a query of type field in ('a','b') type for a field 
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		protected string addQueryArray(string fieldName, string[] values)
		{
			// Always builds an "in" list. Unlike the overload with the withIn flag, a null array
			// throws here.
			String Query="";
			/*parses the each value and adds to the query*/
			for(Int32 i=0;i<values.Length;i++)
			{
				if(i ==0)
				{
					Query=Query +" "+fieldName + " in (";											
				}
				Query=Query +"'"+(values[i] == null ? null : values[i].Replace("'","''")) + "'";

				if(i == values.Length-1)
				{
					Query=Query +")";
				}
				else
				{
					Query=Query +",";
				}
			}
			return Query;		
		} 

		/// <summary>
		///  Adds paging to the given query.
		/// except SqlServer no other dao supports pagination.
		/// </summary>
		/// <param name="con"></param>
		/// <param name="para"></param>
		/// <param name="query"></param>
		/// <param name="pageindex"></param>
		/// <param name="sortexpression"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		protected DbCommand givePaged(DbConnection con,DbParameter[] para, string query, int pageindex, string sortexpression, string direction)
		{
			// The sort expression is put into the SQL text directly, so it is limited to letters,
			// digits, underscore, dot, brackets, comma and space; a null expression is let
			// through.
			checkSortExpression(sortexpression);
			DbCommand pstmt=con.CreateCommand();
			StringBuilder sb= new StringBuilder();
			Int32 pageSize=ODOWSettings.BlockSize;
			// Any ORDER BY after the first character is cut at its last occurrence, because ORDER
			// BY is not allowed inside the derived table.
			if(query.ToUpper().IndexOf("ORDER BY") > 0 )
			{
				Boolean needClose=false;
				// A query ending in a parenthesis is given the parenthesis back after the cut, so
				// a wrapped subquery stays balanced.
				if(query[query.Length-1] ==')')
				{
					needClose=true;
				}
				query=query.Substring(0,query.ToUpper().LastIndexOf("ORDER BY"));
				if(needClose)
				{
					query=query +")";
				}
			}
			// Any direction other than DESC, including null, sorts ascending.
			string sortDirection=(direction != null && direction.Trim().ToUpper()=="DESC") ? "DESC" : "ASC";
			
			sb.Append("select RESULT.* from (");
			sb.Append("select ROW_NUMBER() over (order by "+sortexpression+"  "+sortDirection+") rnum,result.* from (");
			sb.Append(query);
			sb.Append(") result");
			// Pages start at 1. Example: PageIndex 3 with PageSize 20 gives rows 41 through 60.
			sb.Append(")RESULT where RESULT.rnum between (@PageIndex - 1) * (@PageSize) + 1 and (@PageIndex) * (@PageSize)");

			pstmt.CommandText=sb.ToString();
			if(para != null )
			{
				pstmt.Parameters.AddRange(para);				
			}

			// Paging values are numbers, so PopulateDBParameter passes them through unchanged. The
			// names use the @ form, so this paging depends on SqlClient.
			DbParameter[] RParameter=CreateDBParameter(pstmt,2);
			PopulateDBParameter(RParameter[0],"PageIndex",pageindex);
			PopulateDBParameter(RParameter[1],"PageSize",pageSize);
			pstmt.Parameters.AddRange(RParameter);
			return pstmt;
		}
		protected DbCommand givePaged(DbConnection con,DbParameter[] para, string query, int pageindex, string sortexpression, string direction,int pagesize)
		{
			checkSortExpression(sortexpression);
			DbCommand pstmt=con.CreateCommand();
			StringBuilder sb= new StringBuilder();
			// Here ORDER BY is removed only when it comes after the last WHERE. This keeps a WHERE
			// in an outer query from leaving the trailing ORDER BY in place.
			if(isRemoveOrderBY(query) )
			{
				Boolean needClose=false;
				if(query[query.Length-1] ==')')
				{
					needClose=true;
				}
				query=query.Substring(0,query.ToUpper().LastIndexOf("ORDER BY"));
				if(needClose)
				{
					query=query +")";
				}
			}
			string sortDirection=(direction != null && direction.Trim().ToUpper()=="DESC") ? "DESC" : "ASC";
			
			sb.Append("select RESULT.* from (");
			sb.Append("select ROW_NUMBER() over (order by "+sortexpression+"  "+sortDirection+") rnum,result.* from (");
			sb.Append(query);
			sb.Append(") result");
			sb.Append(")RESULT where RESULT.rnum between (@PageIndex - 1) * (@PageSize) + 1 and (@PageIndex) * (@PageSize)");

			pstmt.CommandText=sb.ToString();
			if(para != null )
			{
				pstmt.Parameters.AddRange(para);				
			}

			DbParameter[] RParameter=CreateDBParameter(pstmt,2);
			PopulateDBParameter(RParameter[0],"PageIndex",pageindex);
			PopulateDBParameter(RParameter[1],"PageSize",pagesize);
			pstmt.Parameters.AddRange(RParameter);
			return pstmt;
		}
		/// <summary>
		/// Gives the count of result 
		/// </summary>
		/// <param name="con"></param>
		/// <param name="para"></param>
		/// <param name="query"></param>
		/// <returns></returns>
		protected int givePagedCount(DbConnection con,DbParameter[] para, string query)
		{
			// Returns 0 when no row is read. ORDER BY is stripped the same way as in the paged
			// overload, because a derived table cannot carry it.
			int count=0;
			DbDataReader rs=null;
			if(isRemoveOrderBY(query))
			{
				Boolean needClose=false;
				if(query[query.Length-1] ==')')
				{
					needClose=true;
				}
				query=query.Substring(0,query.ToUpper().LastIndexOf("ORDER BY"));
				if(needClose)
				{
					query=query +")";
				}
			}
			using(DbCommand pstmt=con.CreateCommand())
			{
				StringBuilder sb= new StringBuilder();
				sb.Append("select count(1) rcount from (");
				sb.Append(query);
				sb.Append(")as mytable");
				pstmt.CommandText=sb.ToString();
				if(para != null )
				{
					pstmt.Parameters.AddRange(para);				
				}
				rs=pstmt.ExecuteReader();
				try
				{
					if(rs.Read())
					{
						count=Convert.ToInt32(rs["rcount"]);
					}
					// The caller's parameters are detached so the same array can be added to the paged
					// command; a parameter can belong to only one collection at a time.
					pstmt.Parameters.Clear();
				}
				finally
				{
					rs.Close();
				}
			}
			return count;
		}

		private static void checkSortExpression(string sortexpression)
		{
			if(sortexpression != null && !Regex.IsMatch(sortexpression, @"^[A-Za-z0-9_.\[\], ]*$"))
			{
				throw new ArgumentException("Invalid sort expression", "sortexpression");
			}
		}

		private static Boolean isRemoveOrderBY(string query)
		{
			// If there is no ORDER BY, or it comes before the last WHERE, both indexes compare so
			// that false is returned and the query is kept as written.
			Int32 whereIndex=query.ToUpper().LastIndexOf("WHERE");
			/*coz where condition can exist in out side to remove order as ORDER BY Insertion.InsertId desc*/
			if(query.ToUpper().LastIndexOf("ORDER BY") <= whereIndex)
			{
				return false;
			}
			else
			{
				return true;
			}

		} 
		
		/// <summary>
		/// add dbparameter array to dbcommand
		/// </summary>
		/// <param name="pstmt"></param>
		/// <param name="para"></param>
		public void AddRange(DbCommand pstmt, DbParameter[] para)
		{
			for(int i=0;i<para.Length;i++)
			{
				pstmt.Parameters.Add(para[i]);
			}
		}
		

	}
}

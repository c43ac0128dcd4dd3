/*
 * Reads authorization data from the database named by the McsAuth settings: action-to-role
 * mappings for a level, the role for a URL, and the operation id of each action. Each public
 * method opens its own connection from _Provider and _ConnectionString and builds its command and
 * parameters through the BasicDaoSql helpers. It reads the rows into its result and closes the
 * reader and connection in finally. Any failure is logged at fatal level and rethrown as a
 * DaoException, so callers see one exception type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Util.OO;
namespace PermitDataLayer.Dao.sql
{
	/**
	* Purpose of this class is implements AuthenticatorDao it provides
	* aditional functionality of database communication.
	*/
	public class AuthenticatorDaoSql : BasicDaoSql, AuthenticatorDao
	{
		private static AppLogger logger=new AppLogger(typeof(AuthenticatorDaoSql));
		/*Connection string */
		private string _ConnectionString = ODOWSettings.McsAuthDatabase.ConnectionString;
		
		/*Provider name (eg.System.Data.OleDB)*/
		private string _Provider = ODOWSettings.McsAuthDatabase.ProviderName;

		/// <summary>
		/// The Level value goes through PopulateDBParameter, so a string is sent upper-cased as
		/// AnsiString and a null is sent as DBNull.
		/// </summary>
		private string GetAllAcltionRole=@"SELECT URL,ACTION,[ROLE] FROM "+OOSCHEMA+@".ACTIONROLETB WHERE [LEVEL]=@LEVEL";
		private string GetUrlRole=@"SELECT ROLE FROM "+OOSCHEMA+@".URLROLETB WHERE URL=@URL";
		/// <summary>
		/// Unlike the other two queries this one names UrlAuth without a schema prefix, and it
		/// trims the action in SQL, so keys come back without surrounding blanks.
		/// </summary>
		private string GetOppIdSql="select ltrim(rtrim(Action)),OppId from UrlAuth";

		public AuthenticatorDaoSql()
		{
		}
		
		/// <summary>
		 /// Give the Role for action
		 /// </summary>
		 /// <param name="Level"></param>
		 /// <returns></returns>
		public Dictionary<string,string> GiveAllRolesForAction(String Level)
		{
			logger.debug("Entering in AuthneticatorDao.GiveAllRolesForAction() ");
			// filterValues is used only so that the fatal log line can show the input.
			Dictionary<string, object> filterValues = new Dictionary<string, object>();
			filterValues.Add("Level", Level);
			/*variables which is used within the function*/
			Dictionary<string,string> AllActions=new Dictionary<string,string>();
			// The connection uses this class's McsAuth settings rather than the base
			// getDatabaseConnection, which targets the main permit database.
			DbConnection con=DbProviderFactories.GetFactory(_Provider).CreateConnection();
			DbDataReader rs=null;
			con.ConnectionString=_ConnectionString;
			try
			{
				con.Open();

				/*Creates DbCommand instance by using function of Basisdao and add reqiured paramters.*/				
				DbCommand pstmt=CreateDBCommand(con,GetAllAcltionRole); 
				DbParameter[] dparam=CreateDBParameter(pstmt,1);
				// getParameterString builds the name from BasicDaoSql.ProviderName: "Level"
				// becomes "@Level" for System.Data.SqlClient and "?" for System.Data.OleDb.
				PopulateDBParameter(dparam[0],"Level",Level);
				pstmt.Parameters.AddRange(dparam);

				rs=pstmt.ExecuteReader();
				while(rs.Read())
				{
					string Role="";
					string UrlAction="";
				
					Role=Convert.ToString(rs["Role"]).Trim();
					// The action is upper-cased and trimmed before the empty check, so " edit "
					// becomes the key "EDIT" and a blank action is skipped.
					UrlAction=Convert.ToString(rs["Action"]).ToUpper().Trim();
					if(UrlAction!="")
					{
						// Dictionary.Add throws on a repeated key, so two rows such as "Edit" and
						// " EDIT " end the whole call as a DaoException.
						AllActions.Add(UrlAction.ToUpper().Trim(),Role.ToUpper().Trim());
					}

				}
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in AuthneticatorDao.GiveAllRolesForAction()-Data[" + StringUtil.GiveStringOfParas(filterValues) + "]" + ex.Message, ex);				
				throw new DaoException("Exception : AuthneticatorDao.GiveAllRolesForAction() : " +ex.Message,ex);				
			}
			finally
			{
				/*close the resultset*/
				if(rs !=null)
					rs.Close();

				/*close the connection if open */				
				if(con!=null && con.State==ConnectionState.Open)
				{
					con.Close();
					con.Dispose();
				}
			}
			logger.debug("Ending of AuthneticatorDao.GiveAllRolesForAction()");
			return AllActions;
		}

		/// <summary>
		 /// Give the Role for URL
		 /// </summary>
		 /// <param name="Url"></param>
		 /// <returns></returns>
		public string GiveRoleForUrl(String Url)
		{
			logger.debug("Entering in AuthneticatorDao.GiveRoleForUrl()");
			Dictionary<string, object> filterValues = new Dictionary<string, object>();
			filterValues.Add("Url", Url);
				DbConnection con=DbProviderFactories.GetFactory(_Provider).CreateConnection();
			DbDataReader rs=null;
			con.ConnectionString=_ConnectionString;
			string role="";
			try
			{
				con.Open();
				DbCommand pstmt=CreateDBCommand(con,GetUrlRole); 
				DbParameter[] dparam=CreateDBParameter(pstmt,1);
				// A null Url throws here inside the try, so it also surfaces as a DaoException.
				PopulateDBParameter(dparam[0],"Url",Url.ToUpper().Trim());
				pstmt.Parameters.AddRange(dparam);

				rs=pstmt.ExecuteReader();
				// If several rows match, the role of the last row read is kept. With no rows the
				// result stays an empty string.
				while(rs.Read())
				{
					role=Convert.ToString(rs["Role"]).ToUpper().Trim();
				}
				
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in AuthneticatorDaoSql.GiveRoleForUrl()-Data[" + StringUtil.GiveStringOfParas(filterValues) + "]" + ex.Message, ex);
				throw new DaoException("Exception : AuthneticatorDaoSql.GiveRoleForUrl() : " +ex.Message,ex);				
			}
			finally
			{
				/*close the resultset*/
				if(rs !=null)
					rs.Close();

				/*close the connection if open */				
				if(con!=null && con.State==ConnectionState.Open)
				{
					con.Close();
					con.Dispose();
				}
			}
			logger.debug("Ending of AuthneticatorDao.GiveRoleForUrl()");
			return role;
		}

		/// <summary>
		 /// Give the operation ids for actions
		 /// </summary>
		 /// <returns></returns>
		public Dictionary<string,int> GiveActionOppIds()
		{
			logger.debug("Entering in AuthneticatorDao.GiveActionOppIds()");
			Dictionary<string,int> ActionOpp=new Dictionary<string,int> ();
			DbConnection con=DbProviderFactories.GetFactory(_Provider).CreateConnection();
			DbDataReader rs=null;
			con.ConnectionString=_ConnectionString;
			try
			{
				con.Open();
				DbCommand pstmt=CreateDBCommand(con,GetOppIdSql); 
				rs=pstmt.ExecuteReader();
				while(rs.Read())
				{
					// Keys keep the stored case here, unlike GiveAllRolesForAction. A repeated
					// action or a NULL OppId makes Add or Convert.ToInt32 throw, which ends the
					// call as a DaoException.
					ActionOpp.Add(Convert.ToString(rs[0]),Convert.ToInt32(rs[1]));
				}
				
			}
			catch(Exception ex)
			{
				logger.fatal("Exception in AuthneticatorDao.GiveActionOppIds()"+ex.Message, ex);
				throw new DaoException("Exception : AuthneticatorDao.GiveActionOppIds() : " +ex.Message,ex);				
			}
			finally
			{
				/*close the resultset*/
				if(rs !=null)
					rs.Close();

				/*close the connection if open */				
				if(con!=null && con.State==ConnectionState.Open)
				{
					con.Close();
					con.Dispose();
				}
			}
			logger.debug("Ending of AuthneticatorDao.GiveActionOppIds()");
			return ActionOpp;
		}

		
		
	}
}

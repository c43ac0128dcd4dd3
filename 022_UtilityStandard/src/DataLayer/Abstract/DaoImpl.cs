/*
 * Abstract base implementing IDao. Init stores the dialect settings: the parameter symbol, whether
 * the parameter name follows it, and two connection strings. Shared helpers build commands,
 * parameters and IN lists and read typed values from an IDataReader. Subclasses supply
 * connections, adapters, paging and dialect-specific SQL fragments through the abstract members. A
 * typical path opens a connection, calls CreateIDbCommand and CreateIDbDataParameter, fills each
 * parameter with a Populate method, attaches them with AddRange, then reads rows with the
 * get...Value methods. Init must run first, because until then the parameter symbol is null.
 */
#region Namespace Import

using System;
using System.Data;

using Utility.Standard.Util;
using Utility.Standard.Interface;
using System.Text;
using static Utility.Standard.Util.Constants;
#endregion

namespace Utility.Standard.DataLayer.Abstract
{
    public abstract class DaoImpl : IDao
    {
        #region --------------------- Private Variables ---------------------

        /// <summary>
        /// Holds the char passed to Init as a string, e.g. "@" or ":".
        /// </summary>
        private string _dbParameterSymbol;
		/// <summary>
		/// When true, parameter names are symbol plus field name; when false, every parameter is
		/// just the symbol, as used for positional placeholders.
		/// </summary>
		private bool _isDbParaSymbolWithName;
		private AppLogger _logger;
		private string _mcsConnectionString;
		private string _cviewConnectionString;
		
		/// <summary>
		/// Only Init sets this, and nothing resets it.
		/// </summary>
		private bool _isInitialized = false;

		#endregion --------------------- Private Variables ---------------------

		#region --------------------- Properties ---------------------

		public bool IsInitialized
       {
           get
           {
               return _isInitialized;
           }
       }

       protected string McsConnectionString 
		{
			get
			{
				return _mcsConnectionString;
			}
		}
		
		protected string CVIEWConnectionString
		{
			get
			{
				return _cviewConnectionString;
			}
		}

		#endregion --------------------- Properties ---------------------

		#region -------------------- Constructors --------------------

		protected DaoImpl()
		{
          
        }


        #endregion -------------------- Constructors --------------------

        #region --------------------- Public Methods ---------------------
        /// <summary>
        /// Subclasses call this to supply the dialect settings; calling it again overwrites the
        /// earlier values.
        /// </summary>
        protected void Init(AppLogger logger, char dbParameterSymbol, bool isDbParaSymbolWithName,
       string mcsConnectionString, string cviewConnectionString)
        {
            _logger = logger;
            _dbParameterSymbol = dbParameterSymbol.ToString();
            _isDbParaSymbolWithName = isDbParaSymbolWithName;
            _mcsConnectionString = mcsConnectionString;
            _cviewConnectionString = cviewConnectionString;
            _isInitialized = true;
        }
        public abstract IDbConnection getDatabaseConnection();

		public abstract IDbConnection getCviewDatabaseConnection();
        public abstract IDbConnection getClosedDatabaseConnection();

		public string getParameterString(string para)
		{
			// With symbol '@' and para "ID" this gives "@ID" when names are on and "@" when they
			// are off; before Init the symbol is null, so it gives "ID" or null.
			return _isDbParaSymbolWithName ? _dbParameterSymbol + para : _dbParameterSymbol;
		}

		public IDbCommand CreateIDbCommand(IDbConnection con, string sqlQuery)
		{
			IDbCommand cStmt = null;

			cStmt = con.CreateCommand();
			// Each command made here gets a 1200-second (20-minute) timeout and runs as plain
			// text.
			cStmt.CommandTimeout = 1200;
			cStmt.CommandText = sqlQuery;
			cStmt.CommandType = CommandType.Text;

			return cStmt;
		}

		public IDbDataParameter[] CreateIDbDataParameter(IDbCommand cStmt, int paramNo)
		{
			// Parameters are only created from the command, not added to it; AddRange does that. A
			// paramNo of zero gives an empty array.
			IDbDataParameter[] param = new IDbDataParameter[paramNo];

			for (int i = 0; i < paramNo; i++)
				param[i] = cStmt.CreateParameter();

			return param;
		}
         
        public abstract IDbDataAdapter CreateIDbDataAdapter();

        public abstract void DisposeIDbDataAdapter(IDbDataAdapter adapter);
        

		/// <summary>
		/// A DateTime of MinValue becomes DBNull through getProperDate. Strings are upper-cased
		/// with the current culture and typed AnsiString, so "smith" is sent as "SMITH". Null
		/// becomes DBNull. Other types keep the provider's default DbType.
		/// </summary>
		public void PopulateIDbDataParameter(IDbDataParameter para, string fieldName, Object value)
		{
			//Added to remove leading and trailing spaces
			para.ParameterName = this.getParameterString(fieldName.Trim());
			object o = value;
			if (value is DateTime)
			{
				DateTime tmp = (DateTime)value;
				o = getProperDate(tmp);
				para.DbType = DbType.DateTime;
			}
			else if (value is String)
			{
				o = Convert.ToString(value).ToUpper();
				para.DbType = DbType.AnsiString;
			}
			else if (value == null)
			{
				o = DBNull.Value;
			}
			para.Value = o;
		}

        /// <summary>
        /// String-only variant: null becomes DBNull, anything else is upper-cased, and DbType is
        /// left unset.
        /// </summary>
        public void PopulateIDbDataParameterToUpper(IDbDataParameter para, string fieldName, string value)
        {
            //Added to remove leading and trailing spaces
            para.ParameterName = this.getParameterString(fieldName.Trim());
            object o = value;
            if (value == null)
            {
                o = DBNull.Value;
            }
            else
            {
                o = value.ToUpper();
            }
            para.Value = o;
        }

        /// <summary>
        /// Like PopulateIDbDataParameter but keeps the string's case, and sets no DbType for dates.
        /// </summary>
        public void PopulateDBParameterNoCase(IDbDataParameter para, string fieldName, Object value)
		{
			//Added to remove leading and trailing spaces
			para.ParameterName = this.getParameterString(fieldName.Trim());
			object o = value;
			if (value is DateTime)
			{
				DateTime tmp = (DateTime)value;
				o = getProperDate(tmp);
			}
			else if (value is String)
			{
				para.DbType = DbType.AnsiString;
			}
			else if (value == null)
			{
				o = DBNull.Value;
			}
			para.Value = o;
		}

        public abstract int givePagedCount(IDbConnection con, IDbDataParameter[] para, string query);

        public abstract IDbCommand givePaged(IDbConnection con, IDbDataParameter[] para, string query, int index, int count, string firstField, string dir, int totalCount = -1);
               
        /// <summary>
        /// Builds an IN or NOT IN clause with quoted items. Single quotes are doubled and null
        /// items become ''. For example ("CODE", {"A","O'B"}, true) gives " CODE in ('A','O''B')".
        /// A null or empty array gives "", so the caller must leave the clause out.
        /// </summary>
        public string addQueryArray(string fieldName, string[] values, bool withIn)
		{
			StringBuilder querystr = new StringBuilder();
         if (values != null)
         {
            for (int i = 0; i < values.Length; i++)
            {
               if (i == 0)
               {
                  if (withIn)
                     querystr.Append(" " + fieldName + " in (");
                  else
                     querystr.Append(" " + fieldName + " not in (");
               }

               querystr.Append("'" + (values[i] ?? "").Replace("'", "''") + "'"); // escaping single quotes

               if (i == values.Length-1)
               {
                  querystr.Append(")");
               }
               else
               {
                  querystr.Append(",");
               }
            }
         }
         return querystr.ToString();
		}

		/// <summary>
		/// Numbers are written unquoted, e.g. ("ID", {1,2}, false) gives " ID not in (1,2)". An
		/// empty array gives "", while a null array throws NullReferenceException because it is not
		/// checked.
		/// </summary>
		public string addQueryArray(string fieldName, int[] values, bool withIn)
		{
			StringBuilder querystr = new StringBuilder();

			for (int i = 0; i < values.Length; i++)
			{
				if (i == 0)
				{
					if (withIn)
						querystr.Append(" " + fieldName + " in (");
					else
						querystr.Append(" " + fieldName + " not in (");
				}

                querystr.Append(values[i]);

                if (i == values.Length-1)
                {
                    querystr.Append(")");
                }
                else
                {
                    querystr.Append(",");
                }
            }

            return querystr.ToString();
		}

		/// <summary>
		/// DateTime.MinValue stands for "no date" and maps to DBNull; the getDateTimeValue reader
		/// maps DBNull back to MinValue.
		/// </summary>
		public object getProperDate(DateTime para)
		{
			if (para != DateTime.MinValue)
				return para;
			else
				return DBNull.Value;
		}

		/// <summary>
		/// Each getter trims the column name, looks the column up twice, and maps DBNull to a
		/// default: 0 here, "" for strings, MinValue for dates and time spans.
		/// </summary>
		public int getIntValue(IDataReader rs, String fieldName)
		{
			return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToInt32(rs[fieldName.Trim()]);
		}

        public int? getIntValueNullable(IDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()] == DBNull.Value ? (int?)null : Convert.ToInt32(rs[fieldName.Trim()]);
        }

        public decimal getDecimalValue(IDataReader rs, String fieldName)
		{
			return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToDecimal(rs[fieldName.Trim()]);
		}

		public short getShortValue(IDataReader rs, String fieldName)
		{
			return rs[fieldName.Trim()] == DBNull.Value ? (short)0 : Convert.ToInt16(rs[fieldName.Trim()]);
		}

		public double getDoubleValue(IDataReader rs, String fieldName)
		{
			return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToDouble(rs[fieldName.Trim()]);
		}

		public String getStringValue(IDataReader rs, String fieldName)
		{
			// Non-null strings are trimmed, so padded values from fixed-width columns come back
			// without spaces.
			return rs[fieldName.Trim()] == DBNull.Value ? "" : Convert.ToString(rs[fieldName.Trim()]).Trim();
		}

		public DateTime getDateTimeValue(IDataReader rs, String fieldName)
		{
			return rs[fieldName.Trim()] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[fieldName.Trim()]);
		}

		public TimeSpan getTimeStampValue(IDataReader rs, String fieldName)
		{
			// The value is unboxed directly, so a column that does not hold a TimeSpan throws
			// InvalidCastException.
			return rs[fieldName.Trim()] == DBNull.Value ? TimeSpan.MinValue : (TimeSpan)(rs[fieldName.Trim()]);
		}

		public long getLongValue(IDataReader rs, String fieldName)
		{
			return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToInt64(rs[fieldName.Trim()]);
		}

		public Object getObjectValue(IDataReader rs, string fieldName)
		{
			// Returns the raw value, DBNull included, with no conversion.
			return rs[fieldName.Trim()];
		}         
        
        /// <summary>
        /// Each subclass returns dialect-specific SQL text for these conversions and fragments.
        /// </summary>
        public abstract string queryForIntegerConversion(string columnName);

        public abstract string queryForDecimalFloatConversion(string columnName);

        public abstract string queryForStringConversion(string columnName);

        public abstract string queryForDateConversion(string columnName);

        public abstract string queryForCurrentDate();

        public abstract string queryForWeekConversion(string columnName);

        public abstract string queryForYearConversion(string columnName);  

        public abstract string queryForEncrypt(string key, string value);

        public abstract string QueryForDecrypt(string key, string value);
        
        public abstract string queryForTopNRows(string query, int noOfRows);

        public abstract string queryForGetSequenceNo(string sequenceName);

        public abstract string queryForConcateString(string[] arguments, char delimeter);

        public abstract string queryForConvertDateInto24HourFormat(string dateColumn);

        public abstract string queryForLength(string columnName);
        
        public abstract string queryForCombineDatepartAndTimePart(string DateColumn, string TimeColumn);

        /// <summary>
        /// Always an IN clause, with the same quoting as the three-argument string overload; a null
        /// array throws NullReferenceException.
        /// </summary>
        public string addQueryArray(string fieldName, string[] values)
		{
			StringBuilder querystr = new StringBuilder();

			for (int i = 0; i < values.Length; i++)
			{
				if (i == 0)
				{
					querystr.Append(" " + fieldName + " in (");
				}
				querystr.Append("'" + (values[i] ?? "").Replace("'", "''") + "'");
				if (i == values.Length - 1)
				{
					querystr.Append(")");
				}
				else
				{
					querystr.Append(",");
				}

			}

			return querystr.ToString();
		}

		
		/// <summary>
		/// Parameters are added in array order, which matters when the dialect uses positional
		/// placeholders.
		/// </summary>
		public void AddRange(IDbCommand pstmt, IDbDataParameter[] para)
		{
			for (int i = 0; i < para.Length; i++)
			{
				pstmt.Parameters.Add(para[i]);
			}
		}

		public string getNameSearchWildCard(String value)
		{
			// The value is placed wherever the configured pattern has {0}.
			return string.Format(UtilSettings.NameSearchPattern, value);
		}

		#endregion --------------------- Public Methods ---------------------
	}
}

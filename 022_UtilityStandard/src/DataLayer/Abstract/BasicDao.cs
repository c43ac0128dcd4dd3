/*
 * Base class for data-access classes. It holds a logger, an IDao implementation and an
 * initialization flag, and provides static schema prefixes and helpers that build bracketed
 * three-part names. The schema strings are built from UtilSettings as "database.schema", for
 * example CD_DB "Db1" and Schema "App" give "Db1.App". Subclasses set logger, _daoImpl and
 * _isInitialized themselves; this class only gives _isInitialized its false default.
 */
#region Namespace Import


using Utility.Standard.Util;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
#endregion

namespace Utility.Standard.DataLayer.Abstract
{
    public abstract class BasicDao
	{
		#region --------------------- Private Variables ---------------------

		protected AppLogger logger;
        protected IDao _daoImpl;

        /// <summary>
        /// IsInitialized reports this flag, so it stays false until a subclass sets it.
        /// </summary>
        protected bool _isInitialized = false;
        public bool IsInitialized { get { return _isInitialized; } }
		#endregion

        #region --------------------- Constructors ---------------------

        protected BasicDao()
        {
        }


        #endregion -------------------- Constructors ---------------

        #region --------------------- Protected Methods ---------------------        

        /// <summary>
        /// Static initializers run once, when the type is first used, so later changes to
        /// UtilSettings do not reach these strings.
        /// </summary>
        protected static string SCHEMA = UtilSettings.Schema;
        protected static string SCHEMA_CD = UtilSettings.CD_DB + "." + UtilSettings.Schema;
        protected static string SCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.Schema;

        protected static string IftaSCHEMA = UtilSettings.SCHEMA_IFT;
        protected static string IftaSCHEMA_CD = UtilSettings.CD_DB + "." + UtilSettings.SCHEMA_IFT;
        protected static string IftaSCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.SCHEMA_IFT;

        protected static string OOSCHEMA = UtilSettings.SCHEMA_OO;
        protected static string OOSCHEMA_CD = UtilSettings.CD_DB + "." + UtilSettings.SCHEMA_OO;
        protected static string OOSCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.SCHEMA_OO;

        protected static string FuelTaxSCHEMA = UtilSettings.SCHEMA_FTX;
        protected static string FuelTaxSCHEMA_CD = UtilSettings.CD_DB + "." + UtilSettings.SCHEMA_FTX;
        protected static string FuelTaxSCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.SCHEMA_FTX;

        protected static string LicSCHEMA = UtilSettings.SCHEMA_LIC;
        protected static string LicSCHEMA_CD = UtilSettings.CD_DB + "." + UtilSettings.SCHEMA_LIC;
        protected static string LicSCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.SCHEMA_LIC;


        protected static string getFullDatabaseTableName(string DBName, string TableName)
        {
            // The name is always in the dbo schema and ends with a space, so it can be joined
            // straight to the next keyword, e.g. ("Db1","Orders") gives "[Db1].[dbo].[Orders] ".
            return "[" + DBName + "]" + ".[dbo].[" + TableName + "] ";
        }

        protected static string getFullDatabaseSeqName(string DBName, string SeqName)
        {
            // Same shape as the table name but with no trailing space, e.g. ("Db1","Seq1") gives
            // "[Db1].[dbo].[Seq1]".
            return "[" + DBName + "]" + ".[dbo].[" + SeqName + "]";
        }

        #endregion --------------- Protected Methods -------------------
    }

}

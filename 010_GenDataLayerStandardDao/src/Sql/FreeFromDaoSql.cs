using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql {
    /// <summary>
    /// Runs caller-supplied SQL and collects column values by column name.
    /// </summary>
    public class FreeFromDaoSql : BasicDao, FreeFromDao {
        public FreeFromDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(FreeFromDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Fetch hte non free form field values from the sql where the field label is there.
        /// </summary>
        /// <param name="sql">The sql to fetch the values.</param>
        /// <param name="fieldLabelsToBeFetchedFromSQL">The field labels to be fetched from the sql.</param>
        /// <param name="fieldLabelsParameter">Key Field label value, the value for the field label.</param>
        /// <param name="result">List of field labels. Key field labels, List of values for each field label.</param>
        /// <returns>List of field labels. Key field labels, List of values for each field label.</returns>
        public Dictionary<string, List<object>> fetchNonFreeFormFieldValues(string sql, List<string> fieldLabelsToBeFetchedFromSQL, 
                                                                    Dictionary<string, string> fieldLabelsParameter,
                                                                    Dictionary<string, List<object>> result) {
            // The returned dictionary is the same object passed in as result. Values are appended
            // to it, not replaced, so lists from earlier calls keep their contents.
            logger.debug("Entering FreeFromDaoSql.fetchNonFreeFormFieldValues()");
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("sql", sql);
            parameters.Add("fieldLabelsToBeFetchedFromSQL", fieldLabelsToBeFetchedFromSQL);
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try {
                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, sql);
                // One parameter is created for each entry in fieldLabelsParameter, and each key is
                // used as the parameter name. An empty dictionary sends no parameters, so the SQL
                // must contain no placeholders in that case.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, fieldLabelsParameter.Count);
                int paraIndex = 0;
                foreach (var item in fieldLabelsParameter)
                    _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], item.Key, item.Value);
                _daoImpl.AddRange(command, commandParameters);
                dr = command.ExecuteReader();
                // For every row, each column adds one value to the list under its name. After n
                // rows, each list holds n more items, in row order.
                while (dr.Read()) {
                    for (int index = 0; index < dr.FieldCount; index++) {
                        string fieldLabel = dr.GetName(index);
                        // A label is added the first time its column appears. Later rows and later
                        // calls add to the same list.
                        if (!result.ContainsKey(fieldLabel))
                            result.Add(fieldLabel, new List<object>());
                        // DBNull becomes null. Lookup is by position, so if two columns share a name,
                        // each adds its own value.
                        result[fieldLabel].Add(dr[index] == DBNull.Value ? null : dr[index]);
                    }
                }
            } catch (Exception e) {
                // The failure log includes the SQL, the parameter values, and the partly filled
                // result.
                logger.fatal("Exception in FreeFromDaoSql.fetchNonFreeFormFieldValues()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "," + SerializationUtil.InvokeMethods(fieldLabelsParameter) + "," + SerializationUtil.InvokeMethods(result) + "]" + e.Message, e);
                throw new DaoException("Exception in FreeFromDaoSql.fetchNonFreeFormFieldValues():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting FreeFromDaoSql.fetchNonFreeFormFieldValues()");
            return result;
        }

    }
}

#nullable enable
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Util
{
	/// <summary>
	/// Builds letter data tables from flat field values.
	/// </summary>
	public class GenereateLetterDataSource
    {
        private readonly IAppUtil appUtil;

        public GenereateLetterDataSource(IAppUtil appUtil)
        {
            this.appUtil = appUtil;
        }

        /// <summary>
        /// The list starts with a single DataSet read from DataFields.xsd. Each value goes into the
        /// table named by FieldCategory and the column named by FieldLabel, and both must exist in
        /// the schema.
        /// </summary>
        public static List<DataSet> generateDataSource(List<LetterFieldValueVODto> letterFieldValueDtos)
        {

            /**
             * Pls note that any changes to the DataFields.xsd has to be replicated in the 
             * getDataSetId method also..
             */

            List<DataSet> dataSources = new List<DataSet>(); // Letter DataSources.

            int dataSetId = 0;  // This variable is used to get the type of the DataSet wheather it is a 
            // ResultDataSet, Case Dataset CaseMemberDataset and so on..

            DataSet dataSet = new DataSet();
            dataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/DataFields.xsd"));

            dataSources.Add(dataSet); // Add the First DataSource 0 - Results DataSource to the List.e.

            foreach (LetterFieldValueVODto letterFieldValue in letterFieldValueDtos)
            {
                // Determine the DataSource Type from the DataFields.xsd schema.
                // The order of the DataSet in the schema should be in a sequential order starting
                // from 1 to approximately about 26-27 (based on the number of DataSets
                // required for the letter generation).

                dataSetId = getDataSetId(letterFieldValue.TableId);

                while (dataSources.Count <= dataSetId)
                {
                    DataSet nextDataSet = new DataSet();
                    nextDataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/DataFields.xsd"));
                    dataSources.Add(nextDataSet);
                }

                // Check whether the DataSet contains the number of rows as provided in the
                // RowId variable. If yes no need to add any new rows to the Dataset. Just add the 
                // Column value to the Proper DataSet.

                while ((dataSources[dataSetId].Tables[letterFieldValue.FieldCategory].Rows.Count < letterFieldValue.RowId)
  || (dataSources[dataSetId].Tables[letterFieldValue.FieldCategory].Rows.Count == 0))
                {
                    dataSources[dataSetId].Tables[letterFieldValue.FieldCategory].Rows.Add(
                        dataSources[dataSetId].Tables[letterFieldValue.FieldCategory].NewRow());
                }

                // Since it is 0 based index, substract one..

                int index = letterFieldValue.RowId - 1;
                if (index < 0)
                {
                    index = 0;
                }

                dataSources[dataSetId].Tables[letterFieldValue.FieldCategory].
                    Rows[index][letterFieldValue.FieldLabel] = letterFieldValue.getValue();
            }

            return dataSources;
        }
        /// <summary>
        /// A tableId of 1 or less maps to 0; a tableId of 5 maps to 4.
        /// </summary>
        private static int getDataSetId(int tableId)
        {
            int dataSetId = 0;
            if (tableId <= 1)
            {
                dataSetId = 0;
            }
            else
            {
                dataSetId = tableId - 1;
            }
            return dataSetId;
        }


    }
}

/*
 * Turns a flat list of letter field values into a list of DataSets, one per table id, each holding
 * a single table named CORRESPONDENCE_FIELDS. A first pass creates the sets and adds one column
 * per distinct field label. A second pass adds rows as needed and writes each value into its row
 * and column. getDataSetId maps a table id to its list index.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using System.Data;

namespace PermitServiceLayer.Util
{
    public class GenereateLetterDataSource
    {
        /// <summary>
        /// Table id 0 or 1 goes to set 0 and id n to set n − 1. Row id r goes to row r − 1, and 0
        /// or less uses row 0. A repeated table, row and label keeps the last value. An empty input
        /// list returns an empty list.
        /// </summary>
        public static List<DataSet> generateDataSource(List<LetterFieldValueVODto> letterFieldValueDtos)
        {
            List<DataSet> dataSets = new List<DataSet>();
            int currentDataSetId = 0;

            foreach (LetterFieldValueVODto fieldInLetter in letterFieldValueDtos)
            {
                currentDataSetId = getDataSetId(fieldInLetter.TableId);
                // Grows the list until it holds TableId sets and at least one, so id 3 creates
                // sets 0 to 2 even if ids 1 and 2 never appear.
                while (dataSets.Count < fieldInLetter.TableId || dataSets.Count == 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(new DataTable("CORRESPONDENCE_FIELDS"));
                    dataSets.Add(ds);
                }

                if (!dataSets[currentDataSetId].Tables[0].Columns.Contains(fieldInLetter.FieldLabel))
                {
                    dataSets[currentDataSetId].Tables[0].Columns.Add(new DataColumn(fieldInLetter.FieldLabel));
                    // The label is also added once as a column of set 0, where it stays empty
                    // unless a field with table id 0 or 1 fills it.
                    if (currentDataSetId != 0 && !dataSets[0].Tables[0].Columns.Contains(fieldInLetter.FieldLabel))
                    {
                        dataSets[0].Tables[0].Columns.Add(new DataColumn(fieldInLetter.FieldLabel));
                    }
                }
            }

            foreach (LetterFieldValueVODto fieldInLetter in letterFieldValueDtos)
            {
                currentDataSetId = getDataSetId(fieldInLetter.TableId);
                // Adds blank rows until there are RowId rows and at least one. Example: TableId 3
                // with RowId 2 fills set 2's table to two rows and writes into row 1.
                while (dataSets[currentDataSetId].Tables[0].Rows.Count < fieldInLetter.RowId || dataSets[currentDataSetId].Tables[0].Rows.Count == 0)
               {
                    dataSets[currentDataSetId].Tables[0].Rows.Add(dataSets[currentDataSetId].Tables[0].NewRow());
               }
                int rowNo = fieldInLetter.RowId - 1;
                if (rowNo < 0)
                {
                    rowNo = 0;
                }
                dataSets[currentDataSetId].Tables[0].Rows[rowNo][fieldInLetter.FieldLabel] = fieldInLetter.getValue();
            }

            return dataSets;

        }

        /// <summary>
        /// Examples: 0 or 1 gives 0, 2 gives 1, 5 gives 4.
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

using System;
using System.Collections;
using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// Summary description for CodeTable.
    /// </summary>
    public interface CodeTableDao
    {
        /// <summary>
        /// Gets the codetable list for mentioned field from the database.
        /// </summary>
        /// <param name="Field">Name of field</param>
        /// <returns>ArrayList</returns>
        ArrayList getOptionsFor(string Field);

        /// <summary>
        /// Method to get the code table description by passing the codetable code and table name
        /// </summary>
        /// <param name="tableName">,CodeTable.TableC</param>
        /// <param name="tableCd">,CodeTable.TableDesc</param>
        /// <returns>Codetabledto with table desc</returns>
        CodeTableDto getCodeTableDesc(string tableName, string tableCd);

        /// <summary>
        /// Method to get the code table code by passing the codetable desc and table name
        /// </summary>
        /// <param name="tableName">,CodeTable.TableC</param>
        /// <param name="tableE">,CodeTable.TableDesc</param>
        /// <returns>Codetabledto with table cd</returns>
        CodeTableDto getCodeTableCd(string tableName, string tableE);

        /// <summary>
        /// Method to get the code table E-name by passing the codetable code and table name
        /// </summary>
        /// <param name="tableName">,CodeTable.TableC</param>
        /// <param name="tableF">The get table f.</param>
        /// <returns>Codetabledto with table desc</returns>
        CodeTableDto getCodeTableByTableF(string tableName, string tableF);

        /// <summary>
        /// This method gives all the code table dtos from a particular table defined by facet type
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <returns>List of CodeTableDto</returns>
        List<CodeTableDto> getAllFromCodeTable(string tableName);

        /// <summary>
        /// This method gets Facet types for a given Screen section
        /// </summary>
        /// <param name="ScreenCode">screen code</param>
        /// <returns>List of CodeTableDto</returns>
        List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode);

        /// <summary>
        /// This method fetches the LoadTypes for the single trip for non-escorted from CdCodeSf table
        /// given the baseurisdiction,permitcode,propId and permit seq Nbr.
        /// </summary>
        /// <param name="baseJuris">Base jurisdiction</param>
        /// <param name="permitCode">permit code</param>
        /// <param name="propId">Propid</param>
        /// <param name="PermitSeqNbr">Permit SeqNbr</param>
        /// <param name="tableName">TableName</param>
        /// <returns>list of CodeTableDtos</returns>
        List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr, string tableName);

        /// <summary>
        /// This method gets the codeTable dictionary of tableC to tuple of item and DescE
        /// </summary>
        /// <param name="tableName">TableName</param>
        /// <returns>Dictionary of tableC and TableD</returns>
        Dictionary<string, Tuple<string, string>> getCodeTableDictionary(string tableName);
    }
}

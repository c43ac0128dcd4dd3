using System.Linq;
using GenUtil.Dto;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This has methods which are used to fetch the information from the CODE Tables.
    /// </summary>
    public interface CodeTableService
    {

        /// <summary>
        /// This method gets the field options
        /// </summary>
        /// <param name="field">field</param>
        /// <returns>ArrayList</returns>
        ArrayList getFieldOptionsFor(string field);

        /// <summary>
        /// This method returns codeTable desc.
        /// </summary>
        /// <param name="tableName">tableName</param>
        /// <param name="tableCd">tableCd</param>
        /// <returns>Desc</returns>
        CodeTableDto getCodeTableDesc(string tableName, string tableCd);

        /// <summary>
        /// This method returns codeTable desc.
        /// </summary>
        /// <param name="tableName">tableName</param>
        /// <param name="tableCd">tableCd</param>
        /// <returns>Desc</returns>
        string getCodeTableDesc(string tableName, string tableCd, string UserLanguagePreference);

        /// <summary>
        /// This method returns codeTable cd.
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        /// <param name="tableE">Table E</param>
        /// <returns></returns>
        CodeTableDto getCodeTableCd(string tableName, string tableE);

        /// <summary>
        /// This method returns a code table entry by its table F value
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableF"></param>
        /// <returns></returns>
        CodeTableDto getCodeTableByTableF(string tableName, string tableF);

        /// <summary>
        /// This method returns a list of CodeTable dtos given a table name
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<CodeTableDto> getAllCodeTable(string tableName);

        /// <summary>
        /// This method returns codeTable desc.
        /// </summary>
        /// <param name="tableName">tableName</param>
        /// <param name="tableCd">tableCd</param>
        /// <returns>Desc</returns>        
        string getCodeTableDescNew(string tableName, string tableCd);
        /// <summary>
        /// This overload adds a user language preference. The two-argument form takes none.
        /// </summary>
        string getCodeTableDescNew(string tableName, string tableCd, string UserLanguagePref);

        /// <summary>
        /// This is a separate variant of the description lookup with its own name suffix.
        /// </summary>
        string getCodeTableDescNewWithhif(string tableName, string tableCd);

        /// <summary>
        /// Get the list of Code Table in List Item type
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<ListItem> getCodeTableListItems(string tableName);



        /// <summary>
        /// Get the list of Code Table in List Item type
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<ListItem> getCodeTableListItemsWoCode(string tableName);


        /// <summary>
        /// This method retrieves the code table desc based
        /// screencode and sectioncode values
        /// </summary>
        /// <param name="ScreenCode"></param>
        List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode);


        /// <summary>
        /// Getting LoadTypes dynamically
        /// </summary>
        /// <param name="baseJuris"></param>
        /// <param name="permitCode"></param>
        /// <param name="propId"></param>
        /// <param name="PermitSeqNbr"></param>
        /// <param name="tableName"></param>
        /// <returns>List<CodeTableDto></returns>
        List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr,string tableName);

        /// <summary>
        /// This returns a dictionary 
        /// Key = TableName
        /// Value =  
        /// Dictionary :
        /// Key = Table_CD or !E                        
        /// Value = Table_Desc or !T
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        Dictionary<string, string> getAllCodeTables(string tableName);

        /// <summary>
        /// This returns a dictionary 
        /// Key = TableName
        /// Value =  
        /// Dictionary :
        /// Key = Table_CD or !E                        
        /// Value = Table_Desc or !T
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        Dictionary<string, string> getAllCodeTables(string tableName, string UserLanguagePreference);

        
        /// <summary>
        /// The outer key is the table name, and the inner dictionary maps code to description for
        /// that table. One call covers several tables.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames);

        
        /// <summary>
        /// This is the same shape as above, with descriptions chosen by the given language
        /// preference.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames,string UserLanguagePreference);

        /// <summary>
        /// This returns codetable description when hyphen is additionally passed as parameter
        /// </summary>
        /// <returns></returns>
        string getCodeTableDescWithHyphen(string tableName, string tableCd, string userLanguagePreference);
    }
}

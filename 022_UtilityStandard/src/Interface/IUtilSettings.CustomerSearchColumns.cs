namespace Utility.Standard.Interface
{
    public partial interface IUtilSettings
    {
        // Column names of the customer search result (003's EntClientDaoSql: MCS_CLIENT's own columns,
        // the business row's names, the physical address P and the mailing address M).
        string COL_NAME_CAN => "CAN";
        string COL_NAME_TIN => "TIN";
        string COL_NAME_PARENT_RIN => "PARENT_RIN";
        string COL_NAME_BUS_NAME => "BUS_NAME";
        string COL_NAME_DBA_NAME => "DBA_NAME";
        string COL_NAME_CITY => "CITY";
        string COL_NAME_JUR => "JUR";
        string COL_NAME_CITY_M => "CITY_M";
        string COL_NAME_JUR_M => "JUR_M";
    }
}

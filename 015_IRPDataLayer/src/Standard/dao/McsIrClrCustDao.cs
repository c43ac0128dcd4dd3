using System.Data;

using Utility.Standard.Dto.IRP;

using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.MCS_IR_CLRCUSTDto
    /// </summary>
    public interface McsIrClrCustDao
    {

        /// <summary>
        /// Inserts a record into the MCS_IR_CLRCUST table.
        ///<param name="mcsIrClrCustDto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsIrClrCustDto(McsIrClrCustDto mcsIrClrCustDto);

        /// <summary>
        /// Gets a record from the MCS_IR_CLRCUST table using the primary key.
        ///<param name="CRSAccountNbr">Primary key to identify the record</param>
        /// </summary>
        McsIrClrCustDto getMcsIrClrCustDto(int CRSAccountNbr);
        /// <summary>
        /// This overload locates the customer by foreign jurisdiction together with the
        /// clearinghouse account number.
        /// </summary>
        McsIrClrCustDto getMcsIrClrCustDto(string foreignJur,int chAccountNbr);

        

        /// <summary>
        /// Updates a record from the MCS_IR_CLRCUST table using the primary key.
        ///<param name="mcsIrClrCustDto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsIrClrCustDto(McsIrClrCustDto mcsIrClrCustDto);

        /// <summary>
        /// Deletes a record from the MCS_IR_CLRCUST table using the primary key.
        /// <param name="chAccountNbr">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsIrClrCustDto(int chAccountNbr);

        /// <summary>
        /// Paged upload search by month, year, status and error code; totalCount is returned by
        /// ref.
        /// </summary>
        DataSet getCHUploadSearchtDS(int month, int year, string recordStatus, string errCode, string base_jur, int CHAccount, int CRSAccount, int tin, int usdotno, int currentindex, string sortExpression
                                                        , Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Takes no filters, so the report data covers every customer row.
        /// </summary>
        DataSet getDatasetForCustomerReport();
    }
}

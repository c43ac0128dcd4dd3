/*
 * Declares one insert of McsIrWebProcessHistDto records, with no read, update or delete.
 */
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;


namespace GenDataLayer.Standard.Dao
{
    public interface McsIrWebProcessHistDao
    {
        void insertMcsIrWebProcessHistDto(McsIrWebProcessHistDto mcsIrWebProcessHistDto);

    } // interface MCS_IR_WEB_PROCESS_HIST
}

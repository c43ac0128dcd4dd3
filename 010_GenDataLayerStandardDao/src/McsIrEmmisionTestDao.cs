using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao
{
   /// <summary>
   /// Contract for emission test rows and their control rows in MCS_IR_EMMISION_TEST_CTRL.
   /// </summary>
   public interface McsIrEmmisionTestDao
    {
       
       void insertMcsIrEmmisionTestDto(McsIrEmmisionTestDto mcsIrEmmisionTestDto);
       McsIrEmmisionTestDto getMcsIrEmmisionTestDto(int uid);
       void updateMcsIrEmmisionTestDto(McsIrEmmisionTestDto mcsIrEmmisionTestDto);
       void deleteMcsIrEmmisionTestDto(int uid);
       /// <summary>
       /// controlId links the test rows to one control row for the given account and fleet.
       /// </summary>
       List<McsIrEmmisionTestDto> getMcsIrEmisnTestDto(int controlId, int accNo, int flNo);
       /// <summary>
       /// Returns the largest test uid, read before inserting a new test row.
       /// </summary>
       int getMaxUID();
       /// <summary>
       /// to insert to the MCS_IR_EMMISION_TEST_CTRL table.
       /// </summary>
       void insertMcsIrEmmisionTestCtrlDto(McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrlDto);
       /// <summary>
       /// to get from the MCS_IR_EMMISION_TEST_CTRL table.
       /// </summary>
       McsIrEmmisionTestCtrlDto getMcsIrEmmisionTestCtrlDto(int controlUid);
       /// <summary>
       /// to update the MCS_IR_EMMISION_TEST_CTRL table.
       /// </summary>
       void updateMcsIrEmmisionTestCtrlDto(McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrlDto);
       /// <summary>
       /// to delete from the MCS_IR_EMMISION_TEST_CTRL table.
       /// </summary>
       void deleteMcsIrEmmisionTestCtrlDto(int controlUid);
       /// <summary>
       /// To get Max(UID) from MCS_IR_EMMISION_TEST_CTRL 
       /// </summary>
       /// <returns>UID</returns>
       int getMaxControlUID();
       /// <summary>
       /// To get Max(UID) from MCS_IR_EMMISION_TEST_CTRL 
       /// where CAN = &lt;CAN&gt; and FLNBR = &lt;FLNBR&gt; and FLEET_EXP_YR = &lt;FLEET_EXP_YR&gt;
       /// </summary>
       /// <returns>UID</returns>
       int getMaxControlUID(int accountNo, Int16 fleetNo, Int16 fleetExpYr);
       /// <summary>
       /// To get Max(TEST_RESULT_SEQ_NBR) from MCS_IR_EMMISION_TEST_CTRL 
       /// </summary>
       string getMaxSequenceNo();

    } // interface MCS_IR_EMMISION_TEST_CTRLDao
}

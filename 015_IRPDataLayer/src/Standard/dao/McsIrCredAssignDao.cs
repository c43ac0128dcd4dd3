/*
 * Declares data access for McsIrCredAssignDto records. Insert, fetch, update and delete each work
 * on one record by uid. The list and first-record queries work on the account, fleet number, fleet
 * expiry year and month, and supplement tuple, optionally narrowed by a vehicle id.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrCredAssignDao
    {
        void insertMcsIrCredAssignDto(McsIrCredAssignDto mcsIrCredAssignDto);
        McsIrCredAssignDto getMcsIrCredAssignDto(int uid);
        void updateMcsIrCredAssignDto(McsIrCredAssignDto mcsIrCredAssignDto);
        void deleteMcsIrCredAssignDto(int uid);
        McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo);
        List<McsIrCredAssignDto> getMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int VehId);
        /// <summary>
        /// The flag parameter defaults to true, so a call that omits it behaves the same as one
        /// that passes true.
        /// </summary>
        List<McsIrCredAssignDto> getActiveMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int VehId, bool flag = true);
        int getCabCardSequence();
        List<McsIrCredAssignDto> getMcsIrCredAssignListOfStatusAssigned();
        List<McsIrCredAssignDto> getMcsIrCredAssignList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int vehId);
        /// <summary>
        /// Overload of the earlier getFirstRecordForCredentialAssignment that adds a vehId
        /// argument; the argument count decides which of the two binds.
        /// </summary>
        McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int vehId);
    }
}

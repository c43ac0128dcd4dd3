/*
 * Declares lookups for credential assignment records, keyed by account, fleet number, fleet expiry
 * year and month, and supplement number. Several overloads add a vehicle id to the key.
 * Single-record members return one McsIrCredAssignDto, and the others return lists, including a
 * status-based list that takes no key.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrCredAssignQueryService
    {
        McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short supNo);
        List<McsIrCredAssignDto> getMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNbr, int VehId);
        /// <summary>
        /// Same key as getMcsIrCredDtoList plus a bool flag, which has no default and must always
        /// be passed.
        /// </summary>
        List<McsIrCredAssignDto> getActiveMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNbr, int VehId, bool flag);
        List<McsIrCredAssignDto> getMcsIrCredAssignListOfStatusAssigned();
        McsIrCredAssignDto getMcsIrCredAssignDto(int uid);
        List<McsIrCredAssignDto> getMcsIrCredAssignDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int vehId);
        /// <summary>
        /// Overload of the first-record lookup that adds a vehicle id to the key.
        /// </summary>
        McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short supNo, int vehId);
    }
}

/*
 * Declares data access for PhxRegFailDto records. Insert and update take the whole DTO, single
 * rows are found by a vehicle key or by UID, and three queries cover a supplement.
 */
using System.Collections.Generic; 
using Utility.Standard;
using Utility.Standard.Dto.IRP; 
namespace IRPDataLayer.Standard.Dao
{
    public interface PhxRegFailDao
    {
        void insert(PhxRegFailDto phxRegFailDto);
        int getUid();
        PhxRegFailDto getPhxRegFailDto(int accountnumber, short fleetNumber, short fleetExpYear, short fleetMonth, short suppNbr, int vehId);
        PhxRegFailDto getPhxRegFailDtoByUID(int UID);
        void deletePhxRegFailDto(int UID1);
        void update(PhxRegFailDto phxRegFailDto);
        /// <summary>
        /// The supplement number here is an int, while getPhxRegFailDto takes suppNbr as a short.
        /// </summary>
        List<PhxRegFailDto> getPhxRegFailDtoList(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo);
        PhxRegFailDto getFirstFailPhxRegFailDto(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo);
        List<PhxRegFailDto> getPhxRegFailDtoListForShipping(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo);

    }
}

/*
 * Declares data access for McsIrRwcNotificationDto records. The single-record operations work by
 * uid, while three supplement-level methods share one key of account, fleet number, expiry year
 * and month, and supplement number, plus an optional module string.
 */
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrRwcNotificationDao
    {
        void insertMcsIrRwcNotificationDto(McsIrRwcNotificationDto mcsIrRwcNotificationDto);
        McsIrRwcNotificationDto getMcsIrRwcNotificationDto(int uid);
        void updateMcsIrRwcNotificationDto(McsIrRwcNotificationDto mcsIrRwcNotificationDto);
        void deleteMcsIrRwcNotificationDto(int uid);
        void deleteMcsIrRwcNotificationDtoBySupplement(int AccountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string module = null);
        /// <summary>
        /// Returns the matching uids as an int array; as in the two sibling supplement methods,
        /// module defaults to null when omitted.
        /// </summary>
        int[] getMcsIrRwcNotificationUid(int AccountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string module = null);
        List<McsIrRwcNotificationDto> getMcsIrRwcNotificationDtoBySupplement(int AccountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string module = null);
    }
}

/*
 * Declares one update and two deletes for vehicle credit records.
 */
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIrVehCreditCommandService
    {
        void updateMcsIrVehCreditDto(McsIrVehCreditDto mcsIrCreditVehDto);
        /// <summary>
        /// Besides the keys it shares with the bulk delete, this delete takes a credit type, a
        /// jurisdiction, a vehicle id and UID1; the bulk delete takes a credit status indicator
        /// instead.
        /// </summary>
        void deleteMcsIrVehCreditDto(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string jur, short supNbr, int vehId, int UID1);

        void deleteMcsIrVehCreditDtos(int accountNbr, string crdtstatInd, short flExpCcyy, short flExpMm, short flNbr, short supNbr );
    }
}

/*
 * Declares insert, update and delete for MvCustCrEscrowDto records; the delete is keyed on an
 * escrow number.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvCustFinPayCommandService
    {
        void insertMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto);
        void updateMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto);
        void deleteMvCustCrEscrowDto(int escrowNbr);

    }
}

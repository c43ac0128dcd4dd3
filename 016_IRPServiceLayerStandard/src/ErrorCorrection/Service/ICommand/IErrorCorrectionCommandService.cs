/*
 * Declares one command that updates a correction record from a CorrectionDto and returns nothing.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    //To update  correction date
    public interface IErrorCorrectionCommandService
    {
        #region updateCorrection
        void updateCorrection(CorrectionDto corretionDto);
        #endregion
    }
}

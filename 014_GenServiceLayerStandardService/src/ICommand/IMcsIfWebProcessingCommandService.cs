/*
 * Declares web process record writes for IFTA and FTAX tax returns: one update and three inserts.
 */
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIfWebProcessingCommandService
    {
        /// <summary>
        /// The McsIfWebProcessDto is passed by ref, so an implementation can replace the caller's
        /// reference; both FTAX inserts fill the same McsIfWebProcessDto type.
        /// </summary>
        void insertIntoMcsIfWebProcessDto(SessionContext context, IfFleetSupplementDto supplementDto, IfTaxReturnDto taxReturnDto, ref McsIfWebProcessDto mcsIfWebProcessDto);
        void updateMcsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcessDto);
        void insertIntoMcsFtWebProcessDto(SessionContext context, IfTaxReturnDto taxReturnDto, ref McsIfWebProcessDto mcsIfWebProcessDto);
        /// <summary>
        /// This overload takes an FTAX location supplement and an FtTaxReturnDto in place of the
        /// IFTA return.
        /// </summary>
        void insertIntoMcsFtWebProcessDto(SessionContext context, FtLocationSupplementDto supplementDto, FtTaxReturnDto taxReturnDto, ref McsIfWebProcessDto mcsIfWebProcessDto);
    }
}

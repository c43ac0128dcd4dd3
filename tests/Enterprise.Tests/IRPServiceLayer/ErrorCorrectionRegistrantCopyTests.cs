/*
 * Checks that ConvertCorrectionDtoToDto.RegistrantDtoTocorrectionRegistrantDto copies account
 * number, owner name and unit number into a new correction registrant and leaves the source
 * registrant's account number as it was.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>A registrant copied into a correction registrant (ConvertCorrectionDtoToDto).</summary>
    public class ErrorCorrectionRegistrantCopyTests
    {
        [Fact]
        public void The_correction_registrant_carries_the_registrants_values_and_the_registrant_keeps_them()
        {
            RegistrantDto registrant = new RegistrantDto();
            registrant.setAccountNo(1000002);
            registrant.setOwnerName("ACME TRUCKING  ");
            registrant.setUnitNo("U12");

            CorrectionRegistrantDto correction = ConvertCorrectionDtoToDto.RegistrantDtoTocorrectionRegistrantDto(registrant);

            Assert.Equal(1000002, correction.getAccountNo());
            // The two trailing spaces of the owner name are trimmed in the copy.
            Assert.Equal("ACME TRUCKING", correction.getOwnerName());
            Assert.Equal("U12", correction.getUnitNo());
            // The source registrant still holds account 1000002 after the copy.
            Assert.Equal(1000002, registrant.getAccountNo());
        }
    }
}

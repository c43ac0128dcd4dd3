using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// Supplement fee row in US dollars under error correction (the correction copy of
    /// McsIrSupFeeUsdDto), as 016's audit billing and error correction payment services read it.
    /// </summary>
    public class McsIrCorSupFeeUsdDto : McsIrSupFeeUsdDto
    {
    }
}

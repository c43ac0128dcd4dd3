/*
 * Declares one operation that turns a FeeRequest into a FeeResponse.
 */
using OdFeeDllProject.dto;

namespace OdFeeDllProject
{
    public interface FeeCalculator
    {
        FeeResponse calculateFee(FeeRequest feeRequest);
    }
}

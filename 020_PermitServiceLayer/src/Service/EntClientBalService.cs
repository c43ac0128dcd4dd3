/*
 * Declares a single read of an EntClientBalDto by an integer can.
 */
using GenUtil.Dto.Enterprise;
namespace PermitServiceLayer.Service
{
    public interface EntClientBalService
    {
        EntClientBalDto get(int can);
    }
}

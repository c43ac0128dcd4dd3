/*
 * Declares a member-less interface; a class can implement it without code.
 */
namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IPermitBaselineQueryService
    {

    }
}

/*
 * Vehicle categories by seat count or GVWR, numbered from 0 with Any as the default.
 */
namespace Utility.Standard.Vo.License
{
    public enum VehicleType
    {
        Any
        , TwelveOrLessSeats
        , MoreThan12Seats
        , BulkOnlyGVWR100001OrMore
        , GVWR100001OrMore
        , GVWRLessThan100001
    }
}

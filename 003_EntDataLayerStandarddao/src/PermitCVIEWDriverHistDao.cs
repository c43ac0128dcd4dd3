/*
 * A single operation that inserts permit CVIEW history and returns an int.
 */
namespace EntDataLayer.Standard.Dao
{
    public interface PermitCVIEWDriverHistDao
    {
        int insertPermitCviewHist();
    }
}

/*
 * Declares six parameterless insert operations, one per CVIEW table name, each returning an int.
 */
namespace IRPDataLayer.Standard.Dao
{

    public interface CVIEWDriverHistDao
    {
        int insertCviewT0020Hist();
        int insertCviewT0021Hist();
        int insertCviewT0022Hist();
        int insertCviewT0019Hist();
        int insertCviewT0028Hist();
        int insertCviewT0028CarrierHist();
    }
}

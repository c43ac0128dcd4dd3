/*
 * Declares a single operation that stores one permit screen definition.
 */
namespace PermitDataLayer.Dao
{
    public interface PermitDefScreenDao
    {
        void insertPermitDefScreen(PermitDefScreenDto permitDefScreenDto);
    }
}

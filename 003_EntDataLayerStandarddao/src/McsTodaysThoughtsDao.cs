/*
 * Declares one lookup that returns a thought as a string.
 */
using Utility.Standard.Dto.Enterprise;


namespace EntDataLayer.Standard.Dao
{
    public interface McsTodaysThoughtsDao
    {
        string GetTodaysThought();
    }
}

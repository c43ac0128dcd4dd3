/*
 * Declares a generator that returns a new session number as int and an insert that reports
 * success.
 */
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface SessionNbrDao
    {
        int getNewSessionNbr();
        bool insertSessionNbr(SessionNbrDto snDto);
    }
}

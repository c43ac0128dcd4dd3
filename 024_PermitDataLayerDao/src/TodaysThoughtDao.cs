/*
 * Declares one parameterless method that returns a single string.
 */
using System;

namespace PermitDataLayer.Dao
{
    public interface TodaysThoughtDao
    {
        String GetTodaysThought();
    }
}

/*
 * Declares an interface with a boolean Verify method and a VerifyDateTime method that returns a
 * DateTime.
 */
using System;

namespace Dynamic.Code
{
    public interface IDynamicCode
    {
        bool Verify();
        DateTime VerifyDateTime();

    }
}

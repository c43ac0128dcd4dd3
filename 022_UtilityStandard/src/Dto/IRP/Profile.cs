/*
 * Holds one user's profile value with the time and user id of its last update.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class Profile
    {
        public int UserId { get; set; }
        public string ProfileValue { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
    }
}

using System.Reflection;
using System.Runtime.CompilerServices;
using IRPMvc.Core.Controllers;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The credential assignment page offers the next vehicle's plate, permit, sticker and MV numbers by adding
    /// one to the last ones assigned (getNextNbr): only the last run of digits is advanced, at its width.
    /// </summary>
    public class CredentialNextNumberTests
    {
        private static string next(string last) =>
            (string)typeof(CredentialAssignmentController).GetMethod("getNextNbr", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(CredentialAssignmentController)), new object[] { last });

        [Fact]
        public void The_next_credential_number_advances_the_last_digits_at_their_width()
        {
            Assert.Equal("A0000010", next("A0000009"));   // a permit: one letter and seven digits, as the page checks it
            Assert.Equal("0000100", next("0000099"));     // a sticker
            Assert.Equal("AB12CD13X", next("AB12CD12X")); // the same digits earlier in the number stay
        }
    }
}

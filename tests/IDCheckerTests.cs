using System;
using Xunit;

namespace PrivaNex.Tests
    {
    public class IDCheckerTests
        {
        // Each case fails a different check of idValid; all must return 0.
        [Theory]
        [InlineData("A-W3G5-CX9D-TW7")]  // wrong length (the empty string returns here too)
        [InlineData("X-W3G5-CX9D-TW7N")] // first character not A or E
        [InlineData("AXW3G5-CX9D-TW7N")] // no dash at position 2
        [InlineData("A-WOG5-CX9D-TW7N")] // O is outside the 31-character alphabet
        [InlineData("A-W3G5-AX9D-TW7N")] // position 8 not C or F
        [InlineData("A-W3G5-CX9D-TW7N")] // well-formed, but the check sign does not match
        public void IdValidRefusesInvalidId(String id)
            {
            Assert.Equal(0, IDChecker.idValid(id));
            }
        }
    }

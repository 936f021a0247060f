using PeCODPro;
using Xunit;

namespace PeCODPro.Tests
{
    // The licence check stays in force: these tests only feed it keys that it must refuse.
    public class RegistrationTests
    {
        [Fact]
        public void KeyOfWrongShapeOrWithUnmatchedCheckGroupsIsRefused()
        {
            Assert.StartsWith("Error: Provided product-key is not valid!\nPlease enter a valid code in the ####-####-####-#### format.",
                RegistrationUtilities.generateCounterCode("ABCD-1234", "1234-5678-9012"));
            // Group three holds table letters and group four digits, so digits/letters swapped never match.
            Assert.Equal("Error: Provided product-key is not valid! Please verify code.",
                RegistrationUtilities.generateCounterCode("ABCD-1234-0000-AAAA", "1234-5678-9012"));
            Assert.False(RegistrationUtilities.nonSecureKeyCheck("ABCD12340000AAAA"));
            Assert.False(RegistrationUtilities.nonSecureKeyCheck("ABCD"));
        }
    }
}

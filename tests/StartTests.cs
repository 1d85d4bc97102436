using Xunit;

namespace CSNorleFen.Tests
{
    public class StartTests
    {
        [Fact]
        public void Placeholder()
        {
            Assert.True(true);
        }
    }
}

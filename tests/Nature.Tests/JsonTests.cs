using Nature.Common.Json;
using Xunit;

namespace Nature.Tests
{
    public class JsonTests
    {
        [Fact]
        public void Smoke()
        {
            JsonObject jo = new JsonObject("{\"a\":1}");
            Assert.Equal(1.0, jo["a"]);
        }
    }
}

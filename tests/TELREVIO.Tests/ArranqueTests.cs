using Xunit;

namespace TELREVIO.Tests
{
    public class ArranqueTests : Prueba
    {
        [Fact]
        public void TramaVaciaNoSeEntiende()
        {
            Assert.Equal("@01#NET#No Entiende Esta Trama%", Envia(""));
        }
    }
}

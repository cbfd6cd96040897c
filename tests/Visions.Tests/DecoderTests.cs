using Xunit;

namespace Visions.Tests
{
    public class DecoderTests
    {
        [Fact]
        public void TextDecoderRestoresUnicodeBase64()
        {
            Assert.Equal("application_restricted", TextDecoder.DecodeBase64("YQBwAHAAbABpAGMAYQB0AGkAbwBuAF8AcgBlAHMAdAByAGkAYwB0AGUAZAA="));
            Assert.Equal("", TextDecoder.DecodeBase64(""));
        }

        [Fact]
        public void TextDecoderInvertsCharacters()
        {
            Assert.Equal("ab", TextDecoder.DecodeXor(new string(new[] { (char)(255 - 'a'), (char)(255 - 'b') })));
        }
    }
}

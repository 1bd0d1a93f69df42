/*
 * Checks that ClsStringCipher.Encrypt with a key changes the text, and that Decrypt with the same
 * key returns the original text.
 */
using Xunit;

namespace Tests
{
    public class CifradoTests
    {
        [Fact]
        public void LaLicenciaCifradaSeDescifraIgual()
        {
            string cifrado = CancelarRecibosNominaMetro.ClsStringCipher.Encrypt("RFC010101AAA|2027-01-01", "clave");
            Assert.NotEqual("RFC010101AAA|2027-01-01", cifrado);
            Assert.Equal("RFC010101AAA|2027-01-01", CancelarRecibosNominaMetro.ClsStringCipher.Decrypt(cifrado, "clave"));
        }
    }
}

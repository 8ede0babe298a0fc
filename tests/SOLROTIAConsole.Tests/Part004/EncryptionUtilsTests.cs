using System.Text;
using Daldevel.Utils;
using Xunit;

namespace SOLROTIAConsole.Tests.Part004;

public class EncryptionUtilsTests
{
    [Fact]
    public void AesWithIV_RoundTripsWithTheKey_AndFailsWithAnother()
    {
        var key = EncryptionUtils.AesGenerateKey();
        var data = Encoding.UTF8.GetBytes("data encryption key");

        var encrypted = EncryptionUtils.AesWithIVEncrypt(data, key);

        Assert.NotEqual(data, encrypted);
        Assert.Equal(data, EncryptionUtils.AesWithIVDecrypt(encrypted, key));
        Assert.NotEqual(data, EncryptionUtils.AesWithIVDecrypt(encrypted, EncryptionUtils.AesGenerateKey()));
    }
}

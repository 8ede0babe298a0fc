// Stand-in for the maker's library (Daldevel.Server.Helpers): an RSA key pair as PEM texts.
namespace Daldevel.Server.Helpers
{
    public static class RsaKeyHelper
    {
        public class RsaKeyPair
        {
            public RsaKeyPair(string privateKey, string publicKey)
            {
                PrivateKey = privateKey;
                PublicKey = publicKey;
            }

            public string PrivateKey { get; }

            public string PublicKey { get; }
        }
    }
}

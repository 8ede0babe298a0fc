// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business): an RSA key in a form the XML serializer can write.
using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RsaKey
    {
        public byte[] Modulus { get; set; }

        public byte[] Exponent { get; set; }

        public byte[] D { get; set; }

        public byte[] P { get; set; }

        public byte[] Q { get; set; }

        public byte[] DP { get; set; }

        public byte[] DQ { get; set; }

        public byte[] InverseQ { get; set; }

        public static RsaKey FromRsaParameters(RSAParameters parameters)
        {
            return new RsaKey
            {
                Modulus = parameters.Modulus,
                Exponent = parameters.Exponent,
                D = parameters.D,
                P = parameters.P,
                Q = parameters.Q,
                DP = parameters.DP,
                DQ = parameters.DQ,
                InverseQ = parameters.InverseQ,
            };
        }

        public RSAParameters ToRsaParameters()
        {
            return new RSAParameters
            {
                Modulus = Modulus,
                Exponent = Exponent,
                D = D,
                P = P,
                Q = Q,
                DP = DP,
                DQ = DQ,
                InverseQ = InverseQ,
            };
        }
    }
}

// Stand-in for Mono.Math.BigInteger: hands on to System.Numerics.BigInteger (bytes big-endian, unsigned).
namespace Mono.Math
{
	public class BigInteger
	{
		readonly System.Numerics.BigInteger value;

		BigInteger(System.Numerics.BigInteger value) { this.value = value; }
		public BigInteger(byte[] bytes) { value = new System.Numerics.BigInteger(bytes, true, true); }
		public BigInteger ModPow(int exponent, BigInteger modulus) { return new BigInteger(System.Numerics.BigInteger.ModPow(value, exponent, modulus.value)); }
		public byte[] GetBytes() { return value.ToByteArray(true, true); }
	}
}

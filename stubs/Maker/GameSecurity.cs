// Stand-in for the maker's GameSecurity library: an int kept masked in memory, and AES text encryption.
using System;
using System.Security.Cryptography;
using System.Text;

namespace GameSecurity
{
	/// <summary>An int stored XOR-ed with a random mask, so the plain value never sits in memory.</summary>
	public struct safeInt
	{
		int masked;
		int mask;

		public safeInt(int value)
		{
			mask = RandomNumberGenerator.GetInt32(int.MaxValue) | 1;
			masked = value ^ mask;
		}

		public int Value { get { return masked ^ mask; } }

		public static implicit operator safeInt(int value) { return new safeInt(value); }
		public static implicit operator int(safeInt value) { return value.Value; }

		public override string ToString() { return Value.ToString(); }
		public string ToString(string format) { return Value.ToString(format); }
		public override bool Equals(object obj) { return obj is safeInt s ? s.Value == Value : obj is int i && i == Value; }
		public override int GetHashCode() { return Value.GetHashCode(); }
	}

	/// <summary>
	/// AES-256-GCM with a key derived (PBKDF2-SHA256) from the pass phrase; the output is
	/// base64(salt 16 | nonce 12 | tag 16 | cipher). Decrypt throws on text it did not make.
	/// </summary>
	public static class StringCipher
	{
		const string DefaultPassPhrase = "ZallaDex.GameSecurity";

		public static string Encrypt(string plainText, string passPhrase = DefaultPassPhrase)
		{
			byte[] plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
			byte[] salt = RandomNumberGenerator.GetBytes(16);
			byte[] nonce = RandomNumberGenerator.GetBytes(12);
			byte[] tag = new byte[16];
			byte[] cipher = new byte[plain.Length];
			using(AesGcm aes = new AesGcm(Key(passPhrase, salt), 16))
				aes.Encrypt(nonce, plain, cipher, tag);
			byte[] all = new byte[44 + cipher.Length];
			salt.CopyTo(all, 0);
			nonce.CopyTo(all, 16);
			tag.CopyTo(all, 28);
			cipher.CopyTo(all, 44);
			return Convert.ToBase64String(all);
		}

		public static string Decrypt(string cipherText, string passPhrase = DefaultPassPhrase)
		{
			byte[] all = Convert.FromBase64String(cipherText);
			if(all.Length < 44) throw new CryptographicException("Not an encrypted text");
			byte[] plain = new byte[all.Length - 44];
			using(AesGcm aes = new AesGcm(Key(passPhrase, all.AsSpan(0, 16).ToArray()), 16))
				aes.Decrypt(all.AsSpan(16, 12), all.AsSpan(44), all.AsSpan(28, 16), plain);
			return Encoding.UTF8.GetString(plain);
		}

		static byte[] Key(string passPhrase, byte[] salt)
		{
			return Rfc2898DeriveBytes.Pbkdf2(passPhrase ?? string.Empty, salt, 10000, HashAlgorithmName.SHA256, 32);
		}
	}
}

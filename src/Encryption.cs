/*
 * Encrypts and decrypts strings with Rijndael and carries the ciphertext as Base64. Both
 * directions derive the same key and IV from PASS and SALT_STRING through Rfc2898DeriveBytes
 * (PBKDF2) with 1000 iterations. As a result, the same input always gives the same output, and
 * text encrypted here can only be decrypted with this same derivation.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class Encryption {
	//====================================
	// member
	//====================================
	private const string PASS		  = "PLACEHOLDER_PASS"; /// 適当な値を指定.但し16桁固定.
	private const string SALT_STRING  = "PLACEHOLDER_SALT";  /// 任意の文字列（16文字、2バイト以上推奨）

	/// <summary>
	/// 暗号化(Rijndael/RFC2898準拠)
	/// </summary>
	/// <param name="sourceString">暗号化する文字列</param>
	/// <returns>暗号化された文字列</returns>
	public static string EncryptString(string sourceString) {
		// Rijndaelt/RFC2898設定.
		RijndaelManaged rijndael = new RijndaelManaged();
		byte[] key, iv;
		// With RijndaelManaged defaults, this requests a 256-bit key and a 128-bit IV, i.e. 32 and
		// 16 bytes.
		GenerateKeyFromPassword(rijndael.KeySize, out key, rijndael.BlockSize, out iv);
		rijndael.Key = key;
		rijndael.IV  = iv;

		// 暗号化.
		byte[]                 bytes		 = Encoding.UTF8.GetBytes(sourceString);
		ICryptoTransform       encryptor = rijndael.CreateEncryptor();
		// The default CBC mode with PKCS7 padding pads the output up to a multiple of 16 bytes.
		byte[]                 cipherBytes = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
		encryptor.Dispose();

		return System.Convert.ToBase64String(cipherBytes);
	}

	/// <summary>
	/// 復号(Rijndael/RFC2898準拠)
	/// </summary>
	/// <param name="sourceString">復号する文字列</param>
	/// <returns>復号された文字列</returns>
	public static string DecryptString(string sourceString) {
		// Rijndaelt/RFC2898設定.
		RijndaelManaged rijndael = new RijndaelManaged();
		byte[] key, iv;
		GenerateKeyFromPassword(rijndael.KeySize, out key, rijndael.BlockSize, out iv);
		rijndael.Key = key;
		rijndael.IV  = iv;

		// 暗号を復元.
		byte[]           bytes     = System.Convert.FromBase64String(sourceString);
		ICryptoTransform decryptor = rijndael.CreateDecryptor();
		byte[]           plain     = decryptor.TransformFinalBlock(bytes, 0, bytes.Length);
		decryptor.Dispose();

		return Encoding.UTF8.GetString(plain);
	}

	/// <summary>
	/// パスキー生成処理
	/// </summary>
	/// <param name="keySize">キーサイズ</param>
	/// <param name="key">パスキー</param>
	/// <param name="blockSize">ブロックサイズ</param>
	/// <param name="iv">初期化ベクトル(InitialVector)</param>
	private static void GenerateKeyFromPassword(int keySize, out byte[] key, int blockSize, out byte[] iv) {
		byte[] salt = Encoding.UTF8.GetBytes(SALT_STRING);
		Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(PASS, salt);
		deriveBytes.IterationCount = 1000;
		// Key and IV are taken consecutively from one derivation stream, so the IV is the bytes
		// after the key. Swapping these two calls would change both and break decryption of
		// existing ciphertext.
		key = deriveBytes.GetBytes(keySize/8);
		iv  = deriveBytes.GetBytes(blockSize/8);
	}
}

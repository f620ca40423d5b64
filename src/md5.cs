using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 of a string's UTF-8 bytes as 32 lowercase hex digits, the form the servers and stored
/// stamps compare against.
/// </summary>
public static class md5
{
	public static string MD5(string _text)
	{
		byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(_text));
		StringBuilder hex = new StringBuilder(32);
		foreach (byte b in hash)
		{
			hex.Append(b.ToString("x2"));
		}
		return hex.ToString();
	}
}

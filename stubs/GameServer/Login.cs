// Plain stand-in of the game's web server (see README): the account login, with the accounts given at start.
using System;
using System.Collections.Generic;
using System.Text;

static class Login
{
    // The verification token last handed to each account.
    static readonly Dictionary<string, string> lastToken = new Dictionary<string, string>();

    // The reply the game reads: seven space-separated tokens, the status first (md5 of "valid", "invalid", "expired"),
    // then md5(user + pass), the old and new address hashes (every client is this machine), the current and next verification tokens and the edition.
    // `--account user:pass` adds an account (pass is the plain password; the game posts its md5), `--expired user`
    // makes one answer expired. The special edition is never granted.
    [Endpoint("login.php")]
    static string Answer(Dictionary<string, string> form)
    {
        string user = form.GetValueOrDefault("user", string.Empty);
        string pass = form.GetValueOrDefault("pass", string.Empty);
        bool known = false;
        foreach (string account in Program.options.GetValueOrDefault("account", new List<string>()))
        {
            string[] parts = account.Split(':', 2);
            known |= parts.Length == 2 && parts[0] == user && MD5(parts[1]) == pass;
        }
        string status = !known ? "invalid" : Program.options.GetValueOrDefault("expired", new List<string>()).Contains(user) ? "expired" : "valid";
        if (status != "valid")
        {
            return MD5(status) + " 0 0 0 0 0 0";
        }
        string current = lastToken.GetValueOrDefault(user, "NULL");
        string next = MD5(Guid.NewGuid().ToString());
        lastToken[user] = next;
        return string.Join(" ", MD5("valid"), MD5(user + pass), MD5("127.0.0.1"), MD5("127.0.0.1"), current, next, MD5("standard"));
    }

    public static string MD5(string text)
    {
        StringBuilder hex = new StringBuilder();
        foreach (byte b in System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text)))
        {
            hex.Append(b.ToString("x2"));
        }
        return hex.ToString();
    }
}

// Stand-in for the platform's hashing helpers.
using System.Linq;
using System.Security.Cryptography;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class EncryptionUtil
  {
    /// <summary>The SHA-1 hash in upper-case hex.</summary>
    [NotNull]
    public static string SHA1([NotNull] byte[] bytes)
    {
      using (var sha1 = System.Security.Cryptography.SHA1.Create())
        return string.Concat(sha1.ComputeHash(bytes).Select(b => b.ToString("X2")));
    }
  }
}

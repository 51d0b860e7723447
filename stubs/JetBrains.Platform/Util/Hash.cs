// Stand-in for the platform's hash value: a hash code that mixes with others.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public struct Hash
  {
    public static readonly Hash ZERO = new Hash(0);

    private readonly int myValue;

    public Hash(int value) { myValue = value; }

    /// <summary>A mix that does not depend on the order of the hashes.</summary>
    public static Hash CommutativeMix([NotNull] IEnumerable<Hash> hashes)
    {
      var sum = 0;
      var product = 1;
      foreach (var hash in hashes)
      {
        sum = unchecked(sum + hash.myValue);
        product = unchecked(product * (hash.myValue | 1));
      }
      return new Hash(unchecked(sum * 31 + product));
    }

    public static bool operator ==(Hash left, Hash right) => left.myValue == right.myValue;

    public static bool operator !=(Hash left, Hash right) => left.myValue != right.myValue;

    public override bool Equals(object obj) => obj is Hash other && other.myValue == myValue;

    public override int GetHashCode() => myValue;
  }
}

// Stand-in for the platform's integer typed by what it counts (document lines, columns …).
using System;
using System.Globalization;

namespace JetBrains.Util.dataStructures.TypedIntrinsics
{
  /// <summary>
  /// Wraps an int tagged by a type parameter, so counts of different things mix only through
  /// explicit casts; comparison, equality and hashing all use the wrapped int.
  /// </summary>
  public struct Int32<T> : IComparable<Int32<T>>, IEquatable<Int32<T>>, IFormattable
  {
    private readonly int myValue;

    private Int32(int value) { myValue = value; }

    public static readonly Int32<T> O = new Int32<T>(0);
    public static readonly Int32<T> I = new Int32<T>(1);

    public Int32<T> Minus1() => new Int32<T>(myValue - 1);
    public Int32<T> Plus1() => new Int32<T>(myValue + 1);

    public static bool TryParse(string s, out Int32<T> value)
    {
      var ok = int.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out var i);
      value = new Int32<T>(i);
      return ok;
    }

    public static Int32<T> Parse(string s) => new Int32<T>(int.Parse(s, CultureInfo.CurrentCulture));

    public static explicit operator Int32<T>(int value) => new Int32<T>(value);
    public static explicit operator int(Int32<T> value) => value.myValue;

    public static bool operator <(Int32<T> a, Int32<T> b) => a.myValue < b.myValue;
    public static bool operator >(Int32<T> a, Int32<T> b) => a.myValue > b.myValue;
    public static bool operator <=(Int32<T> a, Int32<T> b) => a.myValue <= b.myValue;
    public static bool operator >=(Int32<T> a, Int32<T> b) => a.myValue >= b.myValue;
    public static bool operator ==(Int32<T> a, Int32<T> b) => a.myValue == b.myValue;
    public static bool operator !=(Int32<T> a, Int32<T> b) => a.myValue != b.myValue;

    public int CompareTo(Int32<T> other) => myValue.CompareTo(other.myValue);
    public bool Equals(Int32<T> other) => myValue == other.myValue;
    public override bool Equals(object obj) => obj is Int32<T> other && Equals(other);
    public override int GetHashCode() => myValue;
    public override string ToString() => myValue.ToString(CultureInfo.CurrentCulture);
    public string ToString(string format, IFormatProvider formatProvider) => myValue.ToString(format, formatProvider);
  }
}

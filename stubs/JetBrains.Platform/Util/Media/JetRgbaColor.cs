// Stand-in for the platform's colour value: alpha, red, green and blue bytes.
namespace JetBrains.Util.Media
{
  public struct JetRgbaColor
  {
    private JetRgbaColor(byte a, byte r, byte g, byte b) { A = a; R = r; G = g; B = b; }

    public byte A { get; }
    public byte R { get; }
    public byte G { get; }
    public byte B { get; }

    public static JetRgbaColor FromArgb(byte a, byte r, byte g, byte b) => new JetRgbaColor(a, r, g, b);

    public override string ToString() => string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
  }
}

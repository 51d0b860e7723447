/*
 * Exposes five framework version strings as static read-only fields, so other code shares one
 * spelling of each.
 */
namespace JetBrains.DotPeek.PeekFx;

public static class FrameworkVersions
{
  public static readonly string SLV30 = "v3.0";
  public static readonly string SLV40 = "v4.0";
  public static readonly string SLV50 = "v5.0";
  public static readonly string NET20 = "v2.0.50727";
  public static readonly string NET40 = "v4.0.30319";
}

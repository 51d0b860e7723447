// Stand-in for the platform's icons of a licensed product, shown beside its licence.
using System;

namespace JetBrains.Application.License2
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class LicensedEntityIconsAttribute : Attribute
  {
    public LicensedEntityIconsAttribute(Type icon, Type largeIcon) { }
  }
}

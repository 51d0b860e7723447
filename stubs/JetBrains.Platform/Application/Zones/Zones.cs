// Stand-in for the platform's zones: a namespace whose zone marker requires zones is built into the host only while they are all active.
using System;

namespace JetBrains.Application.BuildScript.Application.Zones
{
  public interface IZone { }

  /// <summary>Put on a zone marker or zone definition: the zones it requires.</summary>
  public interface IRequire<TZone> { }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class ZoneMarkerAttribute : Attribute
  {
    public ZoneMarkerAttribute() { }
    public ZoneMarkerAttribute(params Type[] zones) { }
  }

  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
  public sealed class ZoneDefinitionAttribute : Attribute
  {
    public ZoneDefinitionAttribute() { }
  }
}

namespace JetBrains.Application.Environment
{
  using JetBrains.Application.Parts;

  /// <summary>Marks a class that turns zones on; the host creates it with the shell's components.</summary>
  public sealed class ZoneActivatorAttribute : PartAttribute
  {
    public ZoneActivatorAttribute() { }
  }

  public interface IActivate<TZone>
  {
    bool ActivatorEnabled();
  }
}

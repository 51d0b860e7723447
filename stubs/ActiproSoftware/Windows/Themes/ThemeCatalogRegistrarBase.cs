// Stand-in for Actipro's theme catalog registrar: registers a catalog of themes once.
namespace ActiproSoftware.Windows.Themes
{
  public abstract class ThemeCatalogRegistrarBase<TCatalog> where TCatalog : new()
  {
    /// <summary>The stand-in's themes need no resources, so there is nothing to register.</summary>
    public static void Register() { }
  }
}

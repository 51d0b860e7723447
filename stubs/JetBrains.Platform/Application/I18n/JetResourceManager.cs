// Stand-in for the platform's resource manager: the assembly's resource table, and the key itself for a key that the table lacks.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using JetBrains.Annotations;

namespace JetBrains.Application.I18n
{
  public class JetResourceManager
  {
    [CanBeNull] private readonly ResourceManager myManager;

    public JetResourceManager([CanBeNull] string baseName, [CanBeNull] Assembly assembly)
    {
      if (baseName != null && assembly != null) myManager = new ResourceManager(baseName, assembly);
    }

    /// <summary>Formats counted texts; none in this stand-in.</summary>
    [CanBeNull] public virtual IFormatProvider ChoiceFormatter => null;

    [NotNull]
    public virtual string GetString([NotNull] string key, [CanBeNull] CultureInfo culture)
    {
      try
      {
        return myManager?.GetString(key, culture) ?? key;
      }
      catch (MissingManifestResourceException)
      {
        return key;
      }
    }
  }
}

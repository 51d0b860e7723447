// Stand-in for the platform's themed icons of the options pages; the images are blank here.
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.Application.UI.Options.Options.ThemedIcons
{
  public sealed class OptionsThemedIcons
  {
    public sealed class ConnectionSettings : CompiledIconClass
    {
    }

    public sealed class Options : CompiledIconClass
    {
    }

    public sealed class MountLayer : CompiledIconClass
    {
    }

    public sealed class Plugins : CompiledIconClass
    {
    }
  }
}

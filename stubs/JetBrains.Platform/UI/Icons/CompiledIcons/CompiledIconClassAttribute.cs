// Stand-in for the platform's attribute that ties an icon class to its image in a XAML resource.
using System;
using JetBrains.Annotations;

namespace JetBrains.UI.Icons.CompiledIcons
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class CompiledIconClassAttribute : Attribute
  {
    public CompiledIconClassAttribute([NotNull] string resourcePath, int index, [NotNull] string name) { }
  }
}

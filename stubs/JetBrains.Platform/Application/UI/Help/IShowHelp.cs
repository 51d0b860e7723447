// Stand-in for the platform's providers of help: the .NET reference for a keyword, the product's help for a help id.
using JetBrains.Annotations;
using JetBrains.Application.Help;

namespace JetBrains.Application.UI.Help
{
  public interface IShowHelp
  {
    /// <summary>Providers are asked in order of priority.</summary>
    double Priority { get; }

    /// <summary>True when the provider showed help for the keyword.</summary>
    bool ShowMsdnHelp([NotNull] string keyword);

    /// <summary>True when the provider showed the product's help for the id.</summary>
    bool ShowProductHelp([NotNull] HelpId helpId, [CanBeNull] string preferredProduct);
  }
}

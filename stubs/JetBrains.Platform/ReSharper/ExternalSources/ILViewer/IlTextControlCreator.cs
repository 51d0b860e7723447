// Stand-in for the platform's maker of the IL viewer's editor for a file on disk.
using System.Windows;
using JetBrains.DataFlow;
using JetBrains.TextControl;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  public abstract class IlTextControlCreator
  {
    public abstract UIElement CreateTextControl(FileSystemPath location, Lifetime lifetime, out ITextControl textControl);
  }
}

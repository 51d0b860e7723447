// Stand-in for the platform's editor options: the settings entries that pages bind to.
using System;
using System.Linq.Expressions;

namespace JetBrains.ReSharper.Feature.Services.Editor
{
  public static class EditorOptions
  {
    public static readonly Expression<Func<EditorSettings, bool>> UseCamelHumpsExpression = settings => settings.UseCamelHumps;
  }
}

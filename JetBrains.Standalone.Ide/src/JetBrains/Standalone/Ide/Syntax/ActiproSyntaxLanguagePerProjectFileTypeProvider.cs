/*
 * Builds and caches one syntax language for a project file type, with services registered on it by
 * the common providers and by the providers for that file type. Any provider added to or removed
 * from either collection drops the cache, so the next GetLanguage call builds a fresh language.
 */
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.Ide.Syntax
{
  [ProjectFileType(typeof(ProjectFileType))]
  public class ActiproSyntaxLanguagePerProjectFileTypeProvider
  {
    private readonly IEnumerable<TextControl.Services.Syntax.ISyntaxLanguageServiceProvider> myEnumProvidersCommon;
    private readonly IEnumerable<ISyntaxLanguageServicePerProjectFileProvider> myEnumProvidersPerFileType;
    private ISyntaxLanguage myLanguage;
    private readonly ProjectFileType myProjectFileType;
    private readonly IThreading myThreading;

    public ActiproSyntaxLanguagePerProjectFileTypeProvider(Lifetime lifetime, IThreading threading,
      IViewable<TextControl.Services.Syntax.ISyntaxLanguageServiceProvider> viewProvidersCommon,
      IViewable<ISyntaxLanguageServicePerProjectFileProvider> viewProvidersPerFileType,
      IEnumerable<TextControl.Services.Syntax.ISyntaxLanguageServiceProvider> enumProvidersCommon,
      IEnumerable<ISyntaxLanguageServicePerProjectFileProvider> enumProvidersPerFileType,
      ProjectFileType projectFileType)
    {
      myThreading = threading;
      myProjectFileType = projectFileType;
      myEnumProvidersCommon = enumProvidersCommon;
      myEnumProvidersPerFileType = enumProvidersPerFileType;

      // Both the add and the remove handler just clear the cache; the two enumerables are read
      // again only on the next rebuild.
      viewProvidersCommon.View(lifetime, _ => myLanguage = null, _ => myLanguage = null);
      viewProvidersPerFileType.View(lifetime, _ => myLanguage = null, _ => myLanguage = null);
    }
    
    public ISyntaxLanguage GetLanguage()
    {
      // Must be called on the dispatcher thread; the cache field has no other synchronization.
      myThreading.Dispatcher.AssertAccess();
      if (myLanguage == null)
      {
        var language = new SyntaxLanguage(myProjectFileType.Name);
        // Common providers register first, then the ones for this file type. Logger.Catch wraps
        // each registration, so one failing provider is logged and the rest still run.
        myEnumProvidersCommon.ForEach(provider => Logger.Catch(() => provider.RegisterServices(language)));
        myEnumProvidersPerFileType.ForEach(provider => Logger.Catch(() => provider.RegisterServices(language)));
        myLanguage = language;
      }
      return myLanguage;
    }
  }
}

/*
 * Builds one Actipro syntax language on demand and shares it across all documents, registering
 * services from each ISyntaxLanguageServiceProvider in it. Adding or removing any provider in the
 * viewable collection drops the cached language, so the next GetLanguage call builds a new one.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.TextControl.Services.Syntax
{
  [ShellComponent]
  public class ActiproSyntaxLanguageProvider
  {
    private readonly IEnumerable<ISyntaxLanguageServiceProvider> myEnumProviders;
    [CanBeNull]
    private ISyntaxLanguage myLanguage;
    private readonly IThreading myThreading;

    public ActiproSyntaxLanguageProvider([NotNull] Lifetime lifetime,
      [NotNull] IViewable<ISyntaxLanguageServiceProvider> viewProviders,
      [NotNull] IEnumerable<ISyntaxLanguageServiceProvider> enumProviders,
      [NotNull] IThreading threading)
    {
      if (lifetime == null) { throw new ArgumentNullException("lifetime"); }
      if (viewProviders == null) { throw new ArgumentNullException("viewProviders"); }
      if (enumProviders == null) { throw new ArgumentNullException("enumProviders"); }
      if (threading == null) { throw new ArgumentNullException("threading"); }

      myEnumProviders = enumProviders;
      myThreading = threading;
      // The viewable collection only triggers cache resets; registration itself reads
      // enumProviders.
      viewProviders.View(lifetime,
        add: provider => myLanguage = null,
        remove: provider => myLanguage = null);
    }

    [NotNull]
    public virtual ISyntaxLanguage GetLanguage([NotNull] IDocument document)
    {
      // The document is null-checked but not otherwise used, so every document gets the same
      // language.
      if(document == null) {throw new ArgumentNullException("document");}

      // Must run on the dispatcher thread, where the cache is read and rebuilt.
      myThreading.Dispatcher.AssertAccess();
      return myLanguage ?? (myLanguage = CreateLanguageCore());
    }

    [NotNull]
    private ISyntaxLanguage CreateLanguageCore()
    {
      var language = new SyntaxLanguage("ActiproSyntaxLanguage");
      myEnumProviders.ForEach(
        provider => Logger.Catch(() => provider.RegisterServices(language)));
      return language;
    }
  }
}

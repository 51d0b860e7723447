using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.Services.Syntax
{
  using Annotations;

  /// <summary>
  /// Creates and configures ActiproSyntaxLanguage
  /// </summary>
  [ShellComponent]
  public class ActiproSyntaxLanguageProvider
  {
    /// <summary>
    /// Enumerable provider.
    /// </summary>
    private readonly IEnumerable<ISyntaxLanguageServiceProvider> myEnumProviders;

    /// <summary>
    /// ActiproSoftware syntax language. Gets reset when provider changes.
    /// </summary>
    [CanBeNull]
    private ISyntaxLanguage myLanguage;

    /// <summary>
    /// GUI threading.
    /// </summary>
    private readonly IThreading myThreading;


    /// <summary>
    /// Initializes a new instance of the <see cref="ActiproSyntaxLanguageProvider"/> class.
    /// </summary>
    /// <param name="lifetime"><see cref="Lifetime"/> of this component.</param>
    /// <param name="viewProviders">Viewable provider to monitor.</param>
    /// <param name="enumProviders">Enumarable providers.</param>
    /// <param name="threading">GUI threading.</param>
    public ActiproSyntaxLanguageProvider(
      [NotNull] Lifetime lifetime, 
      [NotNull] IViewable<ISyntaxLanguageServiceProvider> viewProviders, 
      [NotNull] IEnumerable<ISyntaxLanguageServiceProvider> enumProviders,
      [NotNull] IThreading threading)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (viewProviders == null) throw new ArgumentNullException("viewProviders");
      if (enumProviders == null) throw new ArgumentNullException("enumProviders");
      if (threading == null) throw new ArgumentNullException("threading");

      this.myEnumProviders = enumProviders;
      this.myThreading = threading;

      // The cached language is dropped whenever a provider is added or removed, so the next
      // GetLanguage rebuilds it with the current set.
      viewProviders.View(lifetime, provider => myLanguage = null, provider => myLanguage = null);
    }

    /// <summary>
    /// Gets <see cref="ISyntaxLanguage"/>
    /// </summary>
    /// <param name="document">Document.</param>
    /// <returns><see cref="ISyntaxLanguage"/> object.</returns>
    [NotNull]
    public virtual ISyntaxLanguage GetLanguage([NotNull] IDocument document)
    {
      if (document == null) throw new ArgumentNullException("document");
      // The cache is not synchronised, so reads and rebuilds must happen on the dispatcher thread.
      this.myThreading.Dispatcher.AssertAccess();

      // The document is only checked for null; every document shares the same language instance.
      return this.myLanguage ?? (this.myLanguage = this.CreateLanguageCore());
    }

    /// <summary>
    /// Creates new language and configures it.
    /// </summary>
    /// <returns><see cref="ISyntaxLanguage"/>.</returns>
    [NotNull]
    private ISyntaxLanguage CreateLanguageCore()
    {
      var language = new SyntaxLanguage("ActiproSyntaxLanguage");

      // Each provider is isolated by Logger.Catch, so one failing registration does not stop the
      // others.
      this.myEnumProviders.ForEach(provider => Logger.Catch(() => provider.RegisterServices(language)));

      return language;
    }
  }
}

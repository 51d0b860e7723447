using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Threading;
using JetBrains.DataFlow;
using JetBrains.Metadata.Utils.CodeTextWriter;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator;
using JetBrains.ReSharper.Psi.Format;
using JetBrains.Util;

// ReSharper disable RedundantUsingDirective

namespace JetBrains.DotPeek.ReSharper {
  /// <summary>
  /// Creation happens on demand and may happen on any thread. Change notifications still go to the
  /// primary apartment created in the constructor.
  /// </summary>
  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekTranslatorOptions : TranslatorOptions {
    /// <summary>
    /// The lifetime serves two purposes: it bounds each property binding and each change
    /// subscription. Once it ends, later edits to the settings neither update the properties nor
    /// call FireOptionsChanged.
    /// </summary>
    public DotPeekTranslatorOptions(
      Lifetime lifetime,
      ISettingsStore settingsStore,
      IThreading threading)
      : base(lifetime, settingsStore, threading) {
      // All setting properties share one notification apartment, so their change callbacks arrive
      // on the same primary apartment.
      var apartmentForNotifications = ApartmentForNotifications.Primary(threading);
      // Each property is bound to the constructor's lifetime and stops tracking the stored setting
      // when that lifetime ends.
      IndentStyle = myContextBoundSettings.GetValueProperty2(lifetime, (DecompilerSettings x) => x.IndentStyle,
        apartmentForNotifications);
      // The size is read as an int and passed to FormatterOptions as is. GetOptions does not check
      // or clamp its range.
      IndentSize = myContextBoundSettings.GetValueProperty2(lifetime, (DecompilerSettings x) => x.IndentSize,
        apartmentForNotifications);
      PlaceOpenBraceOnNewLine = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.PlaceOpenBraceOnNewLine, apartmentForNotifications);
      // Only the value that GetOptions reads from this setting affects output. The other Show
      // flags follow the same pattern, except ShowNonVisibleMembers, which GetOptions always sets
      // to true.
      ShowCompilerGeneratedCode =
        myContextBoundSettings.GetValueProperty2(lifetime, (DecompilerSettings x) => x.ShowCompilerGeneratedCode,
          apartmentForNotifications);
      ShowMetadataTokenValues =
        myContextBoundSettings.GetValueProperty2(lifetime, (DecompilerSettings x) => x.ShowMetadataTokenValues,
          apartmentForNotifications);
      ShowIlCodeInComments = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.ShowIlCodeInComments, apartmentForNotifications);
      ShowXmlDoc = myContextBoundSettings.GetValueProperty2(lifetime, (DecompilerSettings x) => x.ShowXmlDoc,
        apartmentForNotifications);
      ReorderMembers = myContextBoundSettings.GetValueProperty2(lifetime, (DecompilerSettings x) => x.ReorderMembers,
        apartmentForNotifications);
      DecompileLongMethods = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.DecompileLongMethods, apartmentForNotifications);
      UseExpressionBodiedMembers = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.UseExpressionBodiedMembers, apartmentForNotifications);
      UseConditionalOperators = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.UseConditionalOperators, apartmentForNotifications);
      UseNullConditionalOperators = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.UseNullConditionalOperators, apartmentForNotifications);
      UseNullCoalescingOperators = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.UseNullCoalescingOperators, apartmentForNotifications);
      UseWithExpressions = myContextBoundSettings.GetValueProperty2(lifetime,
        (DecompilerSettings x) => x.UseWithExpressions, apartmentForNotifications);
      // Each subscription calls FireOptionsChanged without waiting for acknowledgement. A setting
      // added later needs three things: a property above, a subscription here and a read in
      // GetOptions. If the subscription is missing, edits to that setting raise no notification.
      IndentStyle.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      IndentSize.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      PlaceOpenBraceOnNewLine.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      ShowCompilerGeneratedCode.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      ShowMetadataTokenValues.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      ShowIlCodeInComments.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      ShowXmlDoc.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      ReorderMembers.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      DecompileLongMethods.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      UseExpressionBodiedMembers.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      UseConditionalOperators.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      UseNullConditionalOperators.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      UseNullCoalescingOperators.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
      UseWithExpressions.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
    }

    /// <summary>
    /// The property name shadows the IndentStyle enum type, so GetOptions compares against the
    /// fully qualified Tab value. Any style other than Tab passes false as the first
    /// FormatterOptions argument.
    /// </summary>
    private IProperty<IndentStyle> IndentStyle { get; }
    /// <summary>
    /// The indent size is passed as the second FormatterOptions argument, next to the tab flag
    /// derived from IndentStyle.
    /// </summary>
    private IProperty<int> IndentSize { get; }
    private IProperty<bool> PlaceOpenBraceOnNewLine { get; }
    /// <summary>
    /// This property and the ones below are getter-only and are assigned once in the constructor.
    /// GetOptions reads only their Value, so every call sees the settings as they are at that
    /// moment.
    /// </summary>
    private IProperty<bool> ShowCompilerGeneratedCode { get; }
    private IProperty<bool> ShowMetadataTokenValues { get; }
    private IProperty<bool> ShowIlCodeInComments { get; }
    private IProperty<bool> ShowXmlDoc { get; }
    private IProperty<bool> ReorderMembers { get; }
    private IProperty<bool> DecompileLongMethods { get; }
    private IProperty<bool> UseExpressionBodiedMembers { get; }
    private IProperty<bool> UseConditionalOperators { get; }
    private IProperty<bool> UseNullConditionalOperators { get; }
    private IProperty<bool> UseNullCoalescingOperators { get; }
    private IProperty<bool> UseWithExpressions { get; }

    public override bool GetDecompileMethodBodiesValue(IContextBoundSettingsStore d) => true;


    /// <summary>
    /// Builds a new options object on every call from the current property values; only the values
    /// read from settings vary between calls, the rest are fixed.
    /// </summary>
    public override MetadataTranslatorOptions GetOptions() =>
      new MetadataTranslatorOptions(
        new FormatterOptions(IndentStyle.Value == JetBrains.ReSharper.Psi.Format.IndentStyle.Tab, IndentSize.Value,
          outputHelperNodes: false,
          placeOpenBraceOnNewLine: PlaceOpenBraceOnNewLine.Value)) {
        ShowNonVisibleMembers = true,
        ShowCompilerGeneratedCode = ShowCompilerGeneratedCode.Value,
        ShowMetadataTokenValues = ShowMetadataTokenValues.Value,
        ShowIlCodeInComments = ShowIlCodeInComments.Value,
        ShowXmlDoc = ShowXmlDoc.Value,
        ReorderMembers = ReorderMembers.Value,
        DecompileMethodBodies = GetDecompileMethodBodiesValue(myContextBoundSettings),
        DecompileLongMethods = DecompileLongMethods.Value,
        DecompileProtectedAssemblies = DecompileProtectedAssemblies.Value,
        InspectMethods = true,
        ReplaceInvalidCharactersInIdentifiers = true,
        UseExpressionBodiedMembers = UseExpressionBodiedMembers.Value,
        UseConditionalOperators = UseConditionalOperators.Value,
        UseNullConditionalOperators = UseNullConditionalOperators.Value,
        UseNullCoalescingOperators = UseNullCoalescingOperators.Value,
        UseWithExpressions = UseWithExpressions.Value,
        UseUserDefinedOperators = true,
        UseForeach = true,
        UseSwitch = true,
        UseUsing = true,
        UseLock = true,
        UseNameof = true,
        UsePlusInsteadOfStringConcat = true,
        ShowDescriptiveHeader = true,
        ShowAssemblyInfoInHeader = true,
        DescribeTypeLocation = true,
        AddPartialModifier = false,
        ContainsUnsafeCode = false,
      };
  }
}

// Stand-in for the platform's options page made of rows: each row edits a setting through the page's settings context (a row of choices
// keeps them), or is a header, text, button or a view model's own view.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.FileSystem;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.DataFlow;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.Application.UI.Options.OptionsDialog
{
  public class SimpleOptionsPage : IOptionsPage
  {
    protected readonly Lifetime myLifetime;
    private readonly List<OptionEntity> myOptionEntities = new List<OptionEntity>();

    public SimpleOptionsPage([NotNull] Lifetime lifetime, [NotNull] OptionsSettingsSmartContext optionsSettingsSmartContext)
    {
      myLifetime = lifetime;
      OptionsSettingsSmartContext = optionsSettingsSmartContext;
    }

    [NotNull] public OptionsSettingsSmartContext OptionsSettingsSmartContext { get; }

    /// <summary>The page's rows, in order.</summary>
    [NotNull] public IReadOnlyList<OptionEntity> OptionEntities => myOptionEntities;

    private T Add<T>(T entity) where T : OptionEntity
    {
      myOptionEntities.Add(entity);
      return entity;
    }

    private OptionEntityValue<TValue> AddValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry, RichText text)
      => Add(new OptionEntityValue<TValue>(text?.Text, OptionsSettingsSmartContext.GetValueProperty(myLifetime, entry)));

    [NotNull]
    public OptionEntityValue<bool> AddBoolOption<TKey>([NotNull] Expression<Func<TKey, bool>> entry, [NotNull] RichText text, [CanBeNull] string toolTip = null)
      => AddValue(entry, text);

    /// <summary>A row that edits a value of the page's own rather than a setting.</summary>
    [NotNull]
    public OptionEntityValue<bool> AddBoolOption([NotNull] IProperty<bool> property, [NotNull] RichText text, [CanBeNull] string toolTip = null)
      => Add(new OptionEntityValue<bool>(text?.Text, property));

    [NotNull]
    public OptionEntityValue<TValue> AddComboOption<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry, [NotNull] string text, [NotNull] params RadioOptionPoint[] points)
      => WithChoices(AddValue(entry, text), points);

    private static OptionEntityValue<TValue> WithChoices<TValue>(OptionEntityValue<TValue> row, IList<RadioOptionPoint> points)
    {
      row.Choices = points;
      return row;
    }

    [NotNull]
    public OptionEntityValue<int> AddIntOption<TKey>([NotNull] Expression<Func<TKey, int>> entry, [NotNull] string text, [CanBeNull] string toolTip, int step, int min, int max)
      => AddValue(entry, text);

    /// <summary>A combo box of the enum's values, by name.</summary>
    [NotNull]
    public OptionEntityValue<TEnum> AddComboEnum<TKey, TEnum>([NotNull] Expression<Func<TKey, TEnum>> entry, [NotNull] string text)
      => WithChoices(AddValue(entry, text), Enum.GetValues(typeof(TEnum)).Cast<object>().Select(value => new RadioOptionPoint(value, value.ToString())).ToList());

    /// <summary>A row of choices; the off value, when given, is the value of a row left unchecked.</summary>
    [NotNull]
    public OptionEntityValue<TValue> AddRadioOption<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry, [NotNull] string caption, [CanBeNull] string toolTip,
      [CanBeNull] object offValue, [NotNull] params RadioOptionPoint[] points)
    {
      var row = WithChoices(AddValue(entry, caption), points);
      row.IsRadio = true;
      row.OffValue = offValue;
      return row;
    }

    [NotNull]
    public OptionEntityValue<string> AddStringOption<TKey>([NotNull] Expression<Func<TKey, string>> entry, [NotNull] string text)
      => AddValue(entry, text);

    /// <summary>A path chosen with a file dialog; the row edits the property.</summary>
    [NotNull]
    public OptionEntityValue<FileSystemPath> AddFileChooserOption([NotNull] IProperty<FileSystemPath> property, [CanBeNull] string toolTip, [CanBeNull] FileSystemPath initialDirectory,
      [CanBeNull] ICommonFileDialogs commonFileDialogs = null)
      => Add(new OptionEntityValue<FileSystemPath>(toolTip, property));

    [NotNull] public OptionEntity AddSpacer() => Add(new OptionEntity(null));

    [NotNull] public OptionEntity AddHeader([NotNull] string text, [CanBeNull] string toolTip = null) => Add(new OptionEntity(text) { IsHeader = true });

    [NotNull] public OptionEntity AddText([NotNull] string text) => Add(new OptionEntity(text));

    [NotNull] public OptionEntity AddButton([NotNull] string text, [NotNull] System.Windows.Input.ICommand command) => Add(new OptionEntity(text) { Command = command });

    /// <summary>A row that a view of the view model's own shows.</summary>
    [NotNull] public OptionEntity AddCustomOption([NotNull] object automation) => Add(new OptionEntity(null) { Automation = automation });

    public void SetIndent([NotNull] OptionEntity entity, int indent) => entity.Indent = indent;

    /// <summary>The row's enabled or visible state follows the setting while the page lives.</summary>
    public void AddBinding<TKey, TValue>([NotNull] OptionEntity entity, BindingStyle style, [NotNull] Expression<Func<TKey, TValue>> entry, [NotNull] Func<TValue, bool> convert)
    {
      var target = style == BindingStyle.IsVisible ? entity.IsVisibleProperty : entity.IsEnabledProperty;
      OptionsSettingsSmartContext.GetValueProperty(myLifetime, entry).Advise(myLifetime, value => target.Value = convert(value));
    }

    /// <summary>Called once all rows are added.</summary>
    public void FinishPage() { }

    public virtual bool OnOk() => true;

    /// <summary>Words besides the rows' captions that find the page in a search.</summary>
    [NotNull] public virtual IEnumerable<string> GetTagKeywordsForPage() => new string[0];
  }
}

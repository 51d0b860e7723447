/*
 * Pins navigation into external sources to a single mode. Both overloads of GetNavigationMode
 * return ExternalCodeNavigationMode and ignore the settings store and the data context. Whatever
 * the base class reads from settings therefore has no effect on the mode returned.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.FeatureSettings;

namespace JetBrains.DotPeek.ReSharper
{
        [ShellComponent]
        public class DotPeekNavigationModeProvider : NavigationModeProvider
        {
            public DotPeekNavigationModeProvider([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore, [NotNull] ServicesFeatureSettings servicesFeatureSettings) : base(lifetime, settingsStore, servicesFeatureSettings)
            {
            }

            /// <summary>
            /// The parameterless overload returns the same fixed mode regardless of settings.
            /// </summary>
            public override ExternalSourcesNavigationMode GetNavigationMode()
            {
                return ExternalSourcesNavigationMode.ExternalCodeNavigationMode;
            }

            /// <summary>
            /// The context is not consulted; every caller gets the same mode as from the
            /// parameterless overload.
            /// </summary>
            public override ExternalSourcesNavigationMode GetNavigationMode(IDataContext context)
            {
                return ExternalSourcesNavigationMode.ExternalCodeNavigationMode;
            }
        }
}

using System;
using JetBrains.Application;
using JetBrains.Application.Help;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.StdApplicationUI;
using JetBrains.Application.UI.Help;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.OnlineHelp;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ReSharper.OnlineHelp
{
    [ShellComponent(Instantiation.DemandAnyThreadSafe)]
    public class DotPeekMsdnOnlineHelpProvider : MsdnOnlineHelpProvider
    {
    }

    [ShellComponent(Instantiation.ContainerAsyncAnyThreadSafe)]
    public class DotPeekSearchEngineCompiledElementOnlineHelpProvider : SearchEngineCompiledElementOnlineHelpProvider
    {
        /// <summary>
        /// Only forwards its lifetime and settings store to the base provider.
        /// </summary>
        public DotPeekSearchEngineCompiledElementOnlineHelpProvider(Lifetime lifetime, ISettingsStore settingsStore)
            : base(lifetime, settingsStore)
        {
        }
    }

    [ShellComponent(Instantiation.DemandAnyThreadSafe)]
    public class DotPeekMsdnHelp : IShowHelp
    {
        double IShowHelp.Priority => 1.0;

        /// <summary>
        /// Returns true only when a URL was built and opened. A null URL returns false, and any
        /// exception is logged and also returns false.
        /// </summary>
        bool IShowHelp.ShowMsdnHelp(string keyword)
        {
            try
            {
                var uri = MsdnOnlineHelpProvider.GetMicrosoftUrl(keyword, null);
                if (uri != null)
                {
                    uri.Open();
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }

            return false;
        }

        /// <summary>
        /// Product help is never handled here; it always returns false.
        /// </summary>
        public bool ShowProductHelp(HelpId helpId, string preferredProduct)
        {
            return false;
        }
    }
}

/*
 * Sends PDB lookup messages, both failures and information, to the navigation log. Each message is
 * formatted with string.Format and logged in the same way, with no level to tell them apart.
 */
using JetBrains.Application;
using JetBrains.Symbols;

namespace JetBrains.DotPeek.ReSharper
{
   [ShellComponent]
   public class PdbSpecificLogger : DefaultPdbSpecificLogger
   {
      readonly NavigationLog myNavigationLog;

      public PdbSpecificLogger(NavigationLog navigationLog)
      {
         myNavigationLog = navigationLog;
      }

      public override void LogFailure(string format, params object[] args)
      {
         myNavigationLog.Log(string.Format(format, args));
      }

      public override void LogInformation(string format, params object[] args)
      {
         myNavigationLog.Log(string.Format(format, args));
      }
   }
}

/*
 * Opens a go-to-type popup that searches declarations in the solution only, and adds a command
 * that moves the current query into the Find Results browser. Execute makes a lifetime nested in
 * the solution's lifetime, builds the controller and menu inside it, and wires the extra command
 * through EnableShowInFindResults. When that command runs, it takes a read lock and terminates the
 * popup's lifetime. It then collects every matching item on a free-threaded cancelable task, and
 * only after the task succeeds does it show a results descriptor.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Search;
using JetBrains.ReSharper.Features.Common.FindResultsBrowser;
using JetBrains.ReSharper.Features.Common.GoToByName.Controllers;
using JetBrains.ReSharper.Features.Finding.GoToDeclaredElement;
using JetBrains.UI.Application;
using JetBrains.UI.Application.Progress;
using JetBrains.UI.Controls.GotoByName;
using JetBrains.UI.GotoByName;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoType
{
    [ActionHandler]
    public class GotoTypeSimpleAction : GotoDeclaredElementActionBase
    {

        /// <summary>
        /// LibrariesFlag.SolutionOnly keeps the search to solution code, so library types are not
        /// offered.
        /// </summary>
        private GotoDeclaredElementController CreateController([NotNull] Lifetime lifetime, ISolution solution, IShellLocks locks) {
            return GotoDeclaredElementController.CreateGotoDeclaredElementController(lifetime, solution, LibrariesFlag.SolutionOnly, locks);
        }  

        protected override void Execute(ISolution solution, IDataContext context)
        {
            IShellLocks invocator = Shell.Instance.GetComponent<IShellLocks>();
            // The definition given here is shared by the menu and the find-results command;
            // terminating it ends everything bound to this lifetime at once.
            Lifetimes.Define(solution.GetLifetime(), delegate(LifetimeDefinition definition, Lifetime lifetime)
            {
              var controller = CreateController(lifetime, solution, invocator);
              controller.Model.CaptionText.Value = "Enter type name:";
              EnableShowInFindResults(controller, definition);
              new GotoByNameMenu(context.GetComponent<GotoByNameMenuComponent>(), definition, controller.Model, context.GetComponent<UIApplication>().MainWindow, context.GetData(GotoByNameDataConstants.CurrentSearchText));
            });
        }

        private static void EnableShowInFindResults([NotNull] GotoDeclaredElementController controller, [NotNull] LifetimeDefinition definition)
        {
            // The command's delegate captures this list; the consume callback appends each batch
            // of matches to it, and the descriptor is built from its occurrences.
            var pairsToPresent = new List<PresentableGotoItem>();

            controller.FuncEtcItemExecute.Value = delegate
            {
                Shell.Instance.Locks.ExecuteOrQueueReadLock("ShowInFindResults", delegate
                {
                    string filterString = controller.Model.FilterText.Value;
                    // An empty query does nothing and leaves the popup open.
                    if (string.IsNullOrEmpty(filterString))
                    {
                        return;
                    }
                    // Ends the popup's lifetime before the long search starts; the controller is
                    // still used afterwards to read items.
                    definition.Terminate();

                    GotoDeclaredElementsBrowserDescriptor descriptor = null;
                    if (!Shell.Instance.GetComponent<UITaskExecutor>().FreeThreaded.ExecuteTask("Show In Find Results", TaskCancelable.Yes, delegate(IProgressIndicator indicator)
                    {
                        indicator.TaskName = string.Format("Collecting types matching '{0}'", filterString);
                        indicator.Start();

                        using (ReadLockCookie.Create())
                        {
                            controller.ConsumePresentableItems(filterString, -1, delegate(IEnumerable<PresentableGotoItem> items, GotoByNameController.AddItemsBehavior behavior)
                            {
                                pairsToPresent.AddRange(items);
                            });
                        }

                        if (pairsToPresent.Any() && !indicator.IsCanceled)
                        {
                            descriptor = new GotoDeclaredElementsBrowserDescriptor(controller.Solution, controller.DeclaredElementKindDisplayName, filterString, pairsToPresent.Select((PresentableGotoItem pair) => pair.Occurence));
                        }
                        indicator.Stop();
                    }))
                    {
                        // When ExecuteTask returns false, no results are shown, and a descriptor
                        // that was already built is released by terminating its own lifetime.
                        if (descriptor != null)
                        {
                            descriptor.LifetimeDefinition.Terminate();
                        }
                        return;
                    }
                    // The descriptor stays null when nothing matched or the indicator was
                    // canceled, so no empty browser is opened.
                    if (descriptor != null)
                    {
                        FindResultsBrowser.ShowResults(descriptor);
                    }
                });
            };
        }
    }
}

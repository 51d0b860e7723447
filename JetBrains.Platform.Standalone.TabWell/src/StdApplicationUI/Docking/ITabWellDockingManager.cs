/*
 * Framework-neutral docking contract: create document and tool windows tied to a lifetime, show or
 * close them, and observe which framed window is active.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  public interface ITabWellDockingManager
  {
    IProperty<FramedWindowBase> ActiveWindow { get; }

    FramedDocumentWindow CreateDocumentWindow([NotNull] Lifetime lifetime, string title, string fileName);
    FramedToolWindow CreateToolWindow([NotNull] Lifetime lifetime, [NotNull] ToolWindowDescriptor descriptor);

    void ShowWindow(FramedWindowBase framedWindow, bool focus);
    void CloseWindow(FramedWindowBase framedWindow);
  }
}

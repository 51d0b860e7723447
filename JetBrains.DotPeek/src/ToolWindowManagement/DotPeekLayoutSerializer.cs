/*
 * Persists the main window's position and state, together with the docked tool-window layout, as
 * one XML file, and restores them from it. The file has a DotPeekLayout root holding a MainWindow
 * element with Position and State attributes and a ToolWindowsLayout element whose inner XML is
 * whatever the layout manager produces. The main window is captured once in the constructor, and
 * both methods do nothing for a null or empty path.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Xml;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.UI.Settings;
using JetBrains.UI.Standalone;
using JetBrains.UI.Standalone.Docking;
using JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow;
using JetBrains.Util;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  [ShellComponent]
  public class DotPeekLayoutSerializer : ILayoutSerializer
  {
    private const string RootElementName = "DotPeekLayout";
    private const string ToolWindowsElementName = "ToolWindowsLayout";

    private const string MainWindowElementName = "MainWindow";
    private const string PositionAttributeName = "Position";
    private const string StateAttributeName = "State";

    private const string StateNormal = "Normal";
    private const string StateMaximized = "Maximized";

    private readonly ILayoutManager myLayoutManager;
    private readonly Window myMainWindow;

    public DotPeekLayoutSerializer([NotNull] ILayoutManager layoutManager, [NotNull] IWpfMainWindow wpfMainWindow)
    {
      if (layoutManager == null) throw new ArgumentNullException("layoutManager");
      if (wpfMainWindow == null) throw new ArgumentNullException("wpfMainWindow");

      myLayoutManager = layoutManager;
      // The window is read once here, so later loads and saves always act on this instance.
      myMainWindow = wpfMainWindow.MainWindow.Value;
      if (myMainWindow == null) throw new ArgumentNullException("wpfMainWindow.MainWindow");
    }

    public void LoadLayoutFromFile(FileSystemPath path)
    {
      if (path == null || path.IsEmpty)
        return;

      var xmlDocument = new XmlDocument();
      // With no resolver, external DTDs or entities referenced by the file are not fetched while
      // loading.
      xmlDocument.XmlResolver = null;
      try
      {
        using (var stream = path.OpenFileForReading())
          xmlDocument.Load(stream);
      }
      catch (XmlException)
      {
        // Malformed XML abandons the whole load, so neither the window nor the tool windows
        // change; only XmlException is caught, so errors opening the file reach the caller.
        return;
      }

      var mainWindowNodes = xmlDocument.GetElementsByTagName(MainWindowElementName);
      // Window settings are applied only when exactly one MainWindow element exists; zero or
      // several are skipped without error.
      if (mainWindowNodes.Count == 1)
      {
        var attributes = mainWindowNodes[0].Attributes;
        if (attributes != null)
        {
          var positionNode = attributes.GetNamedItem(PositionAttributeName);
          if (positionNode != null)
          {
            OwnedDialogPosition position = null;
            try
            {
              position = (OwnedDialogPosition) TypeDescriptor.GetConverter(typeof (OwnedDialogPosition)).ConvertFromString(positionNode.Value);
            }
            catch (Exception)
            {
              // A position value that cannot be parsed is ignored.
            }
            if (position != null)
            {
              position.ApplyToWindow(myMainWindow, null);
            }
          }

          // State is applied after position; StringToState maps anything but "Maximized" to
          // Normal.
          var stateNode = attributes.GetNamedItem(StateAttributeName);
          if (stateNode != null)
            myMainWindow.WindowState = StringToState(stateNode.Value);
        }
      }

      var toolWindowNodes = xmlDocument.GetElementsByTagName(ToolWindowsElementName);
      // Same exactly-one rule as for MainWindow; the inner XML is handed unchanged to the layout
      // manager.
      if (toolWindowNodes.Count == 1)
      {
        var layout = toolWindowNodes[0].InnerXml;
        myLayoutManager.LoadLayoutFromString(layout);
      }
    }

    public void SaveLayoutToFile(FileSystemPath path)
    {
      if (path == null || path.IsEmpty)
        return;

      var xmlDocument = new XmlDocument();
      var declaration = xmlDocument.CreateXmlDeclaration("1.0", null, null);
      var root = xmlDocument.CreateElement(RootElementName);
      xmlDocument.AppendChild(declaration);
      xmlDocument.AppendChild(root);

      var mainWindow = xmlDocument.CreateElement(MainWindowElementName);
      var position = OwnedDialogPosition.FromWindow(myMainWindow, null);
      mainWindow.SetAttribute(PositionAttributeName, TypeDescriptor.GetConverter(position).ConvertToString(position));
      mainWindow.SetAttribute(StateAttributeName, StateToString(myMainWindow.WindowState));
      root.AppendChild(mainWindow);

      var toolWindow = xmlDocument.CreateElement(ToolWindowsElementName);
      // Assigning InnerXml parses the manager's string, so it has to be well-formed XML content
      // for this step to succeed.
      toolWindow.InnerXml = myLayoutManager.SaveLayoutToString();
      root.AppendChild(toolWindow);

      try
      {
        using (var stream = path.OpenFileForWriting())
          xmlDocument.Save(stream);
      }
      catch (XmlException)
      {
      }
    }

    /// <summary>
    /// Unknown or missing values fall back to Normal; for example "Minimized" gives
    /// WindowState.Normal.
    /// </summary>
    private static WindowState StringToState(string state)
    {
      switch (state)
      {
        case StateMaximized:
          return WindowState.Maximized;
        default:
          return WindowState.Normal;
      }
    }

    /// <summary>
    /// Only Maximized is kept; a minimized window is saved as "Normal", so it reopens restored
    /// rather than minimized.
    /// </summary>
    private static string StateToString(WindowState state)
    {
      switch (state)
      {
        case WindowState.Maximized:
          return StateMaximized;
        default:
          return StateNormal;
      }
    }
  }
}

// Stand-in for the XAML namespace of Actipro's syntax editor.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/syntaxeditor", "ActiproSoftware.Windows.Controls.SyntaxEditor")]

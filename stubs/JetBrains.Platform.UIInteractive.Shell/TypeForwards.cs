// Stand-in for the platform's assembly that XAML names for the tree list view: the type is declared once, in the
// JetBrains.Platform stand-in, and forwarded from here.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(JetBrains.UI.Controls.TreeListView.TreeListView))]

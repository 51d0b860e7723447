using JetBrains.Application;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.UI.Resources.SpecialThemedIcons;

namespace JetBrains.Standalone.TextControl
{
	/// <summary>
	/// Descriptor used to register the Quick Find tool window with ReSharper.
	/// </summary>
	[ToolWindowDescriptor(Type = ToolWindowType.FullLanguageAgnostic, 
		InitialDocking = ToolWindowInitialDocking.AutoHidden | ToolWindowInitialDocking.Bottom, 
		Text = "Quick Find",
		ProductNeutralId = "QuickFind",
		Icon=typeof(Placeholder))]
	public class QuickFindToolWindowDescriptor : ToolWindowDescriptor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QuickFindToolWindowDescriptor"/> class.
		/// </summary>
		public QuickFindToolWindowDescriptor(IApplicationDescriptor applicationDescriptor)
			: base(applicationDescriptor)
		{
		}
	}
}

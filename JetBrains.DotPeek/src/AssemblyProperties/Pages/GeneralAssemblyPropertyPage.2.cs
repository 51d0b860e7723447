/*
 * Builds the rows of the "File info" page: file name, size, the creation, modification and access
 * times, path and SHA1. Each row is a property/value pair, so the page shows them in the
 * two-column Property/Value table of its base class.
 */
using JetBrains.DataFlow;
using JetBrains.Metadata.Reader.API;
using JetBrains.Util;
using JetBrains.Interop.WinApi.ShlwapiDll;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	[AssemblyPropertyPage(GeneralId, 1000.0, "File info")]
	public class GeneralAssemblyPropertyPage : PropertyGridAssemblyPropertyPageBase
	{
		public const string GeneralId = "General";

		/// <summary>
		/// Size and dates need file info from the physical path; without it they fall back to
		/// placeholders.
		/// </summary>
		protected override System.Windows.DependencyObject[] GetData(Lifetime lifetime, IAssemblyLocation location)
		{
			var asmPhysicalPath = location.AssemblyPhysicalPath;
			var info = asmPhysicalPath?.Info;
			// Times are stored in UTC and shown in local time, using the default DateTime text.
			// File Size gives the exact byte count and then the shell's short form of it. SHA1
			// hashes the bytes read through the location itself, so it does not need the physical
			// path.
			return new System.Windows.DependencyObject[]
			{
				new ProperyValueData("File Name", location.Name),
				new ProperyValueData("File Size", info != null ? string.Format("{0} bytes ({1})", info.Length, Helpers.StrFormatByteSize(info.Length)) : "-"),
				new ProperyValueData("Created", info?.CreationTimeUtc.ToLocalTime().ToString() ?? ""),
				new ProperyValueData("Modified", info?.ModificationTimeUtc.ToLocalTime().ToString() ?? "-"),
				new ProperyValueData("Accessed", info?.AccessTimeUtc.ToLocalTime().ToString() ?? "-"),
				new ProperyValueData("Path", location.ToString()),
				new ProperyValueData("SHA1", EncryptionUtil.SHA1(location.ReadAllBytes()))
			};
		}
	}
}

/*
 * Builds the read-only property sheet for an assembly file node. The provider finds the node, gets
 * its assembly file and passes it to a nested grid-data object whose constructor does all the
 * work. That constructor sets the module identity and runtime, walks the debug directory entries
 * of the file and joins their PDB details with " | ", then reads the Win32 version resource. Every
 * string property has Category and ReadOnly(true), so a property grid groups it under a heading
 * and blocks edits, and "-" marks a value that is absent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.Metadata.Debug;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Util;
using JetBrains.Util.Extension;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
	[SolutionFeaturePart]
	public class AssemblyFileNodePropertiesProvider : AssemblySubtreeNodePropertiesProvider
	{
		/// <summary>
		/// Uses the same node lookup as GetProperties, so a subclass that overrides
		/// GetAssemblyFileNode changes both at once.
		/// </summary>
		public override bool IsApplicable(IExplorerNode explorerNode)
		{
			return GetAssemblyFileNode(explorerNode) != null;
		}

		public override object GetProperties(IExplorerNode explorerNode)
		{
			var fileNode = GetAssemblyFileNode(explorerNode);
			if (fileNode == null)
				return null;
			var assemblyFile = fileNode.GetAssemblyFile();
			// A node can exist without a resolved assembly file, and then no grid is shown.
			if (assemblyFile == null) 
				return null;
			return new AssemblyFileGridData(assemblyFile);
		}

		/// <summary>
		/// By default this is a plain cast, so any other node type gives null and IsApplicable
		/// returns false.
		/// </summary>
		[CanBeNull]
		protected virtual IAssemblyFileNode GetAssemblyFileNode(IExplorerNode explorerNode)
		{
			return explorerNode as IAssemblyFileNode;
		}

		private class AssemblyFileGridData : AssemblyGridData
		{
			public AssemblyFileGridData([NotNull] IAssemblyFile assemblyFile)
				: base(assemblyFile)
			{
				MVID = assemblyFile.Mvid.ToUpperString();

				bool isRuntimeDetected;
				Runtime = AssemblyVersionUtil.GetRuntime(assemblyFile.Location, out isRuntimeDetected);
				// Platform is only overwritten here when detection fails; otherwise it keeps the
				// value it already has.
				if (!isRuntimeDetected)
					Platform = "-";
				// These placeholders stay if the file is not on disk or has no debug entries.
				File = "-";
				Signature = "-";
				Age = "-";
				TimeDateStamp = "-";
				// When the file is missing, the constructor returns here, before the debug entries
				// and the version resource are read.
				if (!assemblyFile.Location.ExistsFile)
					return;
				var infos = PdbUtils.GetDebugInfos(assemblyFile.Location);
				bool first = true;
				foreach (var debugInfo in infos)
				{
					var pdbFile = debugInfo.PdbFile;
					var signature = debugInfo.Signature.ToUpperString();
					// Deterministic and EmbeddedPortable entries show their type name instead of
					// the signature value.
					if (debugInfo.Type == DebugInfoType.Deterministic)
						signature = "Deterministic";
					if (debugInfo.Type == DebugInfoType.EmbeddedPortable)
						signature = "EmbeddedPortable";
					// The same field is an age for Codeview entries and a timestamp for Misc
					// entries. For example, 255 shows as Age "FF", or as TimeDateStamp "000000FF"
					// followed by the time 255 seconds after the Unix epoch in invariant format. A
					// value of 0 gives "00000000" with no time added.
					var age = debugInfo.AgeOrTimestamp;
					var ageStr = debugInfo.Type == DebugInfoType.Codeview
						? age.ToString("X")
						: "-";
					string timeDateStampStr = debugInfo.Type == DebugInfoType.Misc
						? age.ToString("X8") + ((age > 0) ? " (" + new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(age).ToString(DateTimeFormatInfo.InvariantInfo) + ")" : "")
						: "-";
					// The four columns grow together, so the nth segment of each belongs to the
					// same entry. For example, two entries a.pdb and b.pdb give File "a.pdb |
					// b.pdb".
					if (first)
					{
						File = pdbFile;
						Signature = signature;
						Age = ageStr;
						TimeDateStamp = timeDateStampStr;
					}
					else
					{
						File += " | " + pdbFile;
						Signature += " | " + signature;
						Age += " | " + ageStr;
						TimeDateStamp += " | " + timeDateStampStr;
					}
					first = false;
				}

				// The version resource is read inside a Logger.Catch callback, and each field goes
				// through Present.
				Logger.Catch(() =>
				{
					var versionInfo = FileVersionInfo.GetVersionInfo(assemblyFile.Location.FullPath);
					Comments = Present(versionInfo.Comments);
					CompanyName = Present(versionInfo.CompanyName);
					FileDescription = Present(versionInfo.FileDescription);
					FileVersion = Present(versionInfo.FileVersion);
					InternalName = Present(versionInfo.InternalName);
					LegalCopyright = Present(versionInfo.LegalCopyright);
					LegalTrademarks = Present(versionInfo.LegalTrademarks);
					OriginalFilename = Present(versionInfo.OriginalFilename);
					PrivateBuild = Present(versionInfo.PrivateBuild);
					ProductName = Present(versionInfo.ProductName);
					ProductVersion = Present(versionInfo.ProductVersion);
					SpecialBuild = Present(versionInfo.SpecialBuild);
					Language = Present(versionInfo.Language);
				});
			}

			/// <summary>
			/// Adds MVID and Runtime to the base hash; the PDB and version fields are not included.
			/// </summary>
			public override int GetHashCode()
			{
				return base.GetHashCode() ^ MVID.GetHashCode() ^ Runtime.GetHashCode();
			}

			/// <summary>
			/// Turns null or empty into "-" so no version field shows a blank cell.
			/// </summary>
			[NotNull]
			static string Present([CanBeNull] string s)
			{
				if (s.IsNullOrEmpty())
					return "-";
				return s;
			}

			[Category("Module"), ReadOnly(true)]
			public string MVID { get; set; }

			[Category("Module"), ReadOnly(true)]
			public string Runtime { get; set; }

			[Category("Pdb"), ReadOnly(true)]
			public string File { get; set; }

			[Category("Pdb"), ReadOnly(true)]
			public string Signature { get; set; }

			[Category("Pdb"), ReadOnly(true)]
			public string Age { get; set; }
			
			[Category("Pdb"), ReadOnly(true)]
			public string TimeDateStamp { get; set; }

			[Category("Version Info"), ReadOnly(true)]
			public string Language { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string SpecialBuild { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string ProductVersion { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string ProductName { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string PrivateBuild { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string OriginalFilename { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string LegalTrademarks { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string LegalCopyright { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string InternalName { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string FileVersion { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string FileDescription { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string CompanyName { get; set; }
			
			[Category("Version Info"), ReadOnly(true)]
			public string Comments { get; set; }
		}
	}
}

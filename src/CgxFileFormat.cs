/*
 * Registers the .cgx format for CadDocument and upgrades documents saved by versions older than
 * 3.1. The upgrade goes through the product's parts in two passes. The first pass rewrites brep
 * kernel data through the singleton CAD kernel and quarantines parts that have no shared mesh. The
 * second pass remaps each shared mesh's source variant key to a slot index.
 */
using System;
using Selmevex.Core.Framework.Documents;
using Selmevex.Core.Framework.Formats;
using Selmevex.Core.Framework.Kernel;
using Selmevex.Core.Framework.Utility;

namespace Selmevex.Core.Component.Cad.Implementation.Formats
{
	public class CgxFileFormat : CoreXmlFormat, ICgxFileFormat, IFormat
	{
		public CgxFileFormat()
			: base(typeof(CadDocument))
		{
		}

		public override FormatId Id => FormatIds.CgxFileFormat;

		public override string[] GetImportSupportedFileExtensions()
		{
			return new string[1] { ".cgx" };
		}

		public override string[] GetExportSupportedFileExtensions()
		{
			return new string[1] { ".cgx" };
		}

		public override string GetPopularName()
		{
			return "Selmevex Geometry";
		}

		public override uint GetFormatGroupType()
		{
			return 2u;
		}

		public void UpgradeReallyOldDocumentIfNeeded(Version fromVersion, ICadDocument document)
		{
			if (fromVersion < new Version(3, 1))
			{
				Console.WriteLine("Upgrading really old CGX version " + fromVersion + " to new version " + ApplicationInfo.AppVersionText);
				// Each step is chosen by the fourth component of the version, the Revision. For
				// example, 3.0.0.2000 upgrades breps and quarantines parts, but it skips the remap
				// because 2000 is not below 1293.
				bool remapVariantKeys = fromVersion.Revision < 1293;
				bool upgradeBrepData = fromVersion.Revision < 2143;
				bool quarantineDudParts = fromVersion.Revision < 3153;
				foreach (ICadPart part in document.GetProduct().Parts)
				{
					if (upgradeBrepData)
					{
						foreach (ICadSharableBrepData sharableBrep in part.GetSharableBrepsForAllVariants())
						{
							UpgradeBrepKernelData(sharableBrep);
						}
					}
					if (quarantineDudParts && part.GetSharableMesh() == null)
					{
						part.QuarantineDudPart();
					}
				}
				// Returning here skips only the remap pass, because the first pass has already
				// run.
				if (!remapVariantKeys)
				{
					return;
				}
				foreach (ICadPart part in document.GetProduct().Parts)
				{
					foreach (ICadSharableMeshData sharableMesh in part.GetSharableMeshesForAllVariants())
					{
						// The active variant key is reset before each lookup. The mesh's old key
						// fetches its brep, and that brep's Id is turned into a slot index that
						// overwrites the key.
						part.ResetActiveVariantKey();
						sharableMesh.SourceBrepVariantKey = part.FindVariantSlotIndex(part.GetBrep(sharableMesh.SourceBrepVariantKey).Id);
					}
				}
			}
		}

		private static void UpgradeBrepKernelData(ICadSharableBrepData inBrepData)
		{
			inBrepData.GetBrepData(out var buffer, out var bufferSize);
			// An empty buffer is skipped without creating the kernel.
			if (bufferSize <= 0)
			{
				return;
			}
			ICadKernel kernel = Toolkits.Kernel.GetSingletonCadKernelCreateIfNeeded();
			IKernelPart kernelPart = kernel.GetFactory().CreateKernelPart(kernel, buffer, bufferSize, EParasolidFormatType.eBinaryFormat);
			// If the kernel cannot build a part from the buffer, the brep data is left unchanged.
			// Otherwise the upgraded bytes are added and the kernel part is deleted.
			if (kernelPart != null)
			{
				byte[] upgradedData = kernelPart.UpgradeBrepData();
				inBrepData.AddBrepData(upgradedData, upgradedData.Length);
				kernelPart.Delete();
			}
		}
	}
}

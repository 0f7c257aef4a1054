/*
 * Round-trips documents through each XML format via a temporary file and checks what comes back.
 * The tests cover minimal reading, version-dependent upgrades of Cgx documents, and which nested
 * types a project accepts.
 */
using System;
using System.IO;
using System.Linq;
using Selmevex.Core.Component.Cad.Implementation.Formats;
using Selmevex.Core.Framework.Connectors;
using Selmevex.Core.Framework.Documents;
using Selmevex.Core.Framework.Documents.Project;
using Selmevex.Core.Framework.Documents.Script;
using Selmevex.Core.Framework.Formats;
using Xunit;

public class FormatTests
{
	private static object SaveAndOpen(CoreXmlFormat format, object document)
	{
		// GetTempFileName creates an empty file, which Write's File.Create overwrites before Read
		// opens it again.
		FileDataConnector file = new FileDataConnector(Path.GetTempFileName());
		format.Write(file, document);
		return format.Read(file);
	}

	[Theory]
	[InlineData(false, "extrude 10")]
	[InlineData(true, null)]
	public void CaxScriptComesBackWholeOrWithItsNameAlone(bool minimal, string script)
	{
		CaxFileFormat format = new CaxFileFormat { PerformMinimalRead = minimal };
		CadScriptDocument read = (CadScriptDocument)SaveAndOpen(format, new CadScriptDocument { Name = "Macro", Script = "extrude 10" });
		// A minimal read keeps the Name attribute but leaves Script null.
		Assert.Equal(("Macro", script), (read.Name, read.Script));
	}

	[Theory]
	[InlineData("3.0.0.1000", "True:0:0 False:0:0,1")]
	[InlineData("3.0.0.2500", "True:1:0 False:1:0,1")]
	[InlineData("3.1", "False:1:0 False:1:0,1")]
	public void CgxDocumentComesBackAndIsUpgradedByRevision(string version, string expected)
	{
		CadDocument document = new CadDocument();
		// Part 1 gets one mesh and part 2 gets two. Both start at variant key 1 and hold breps
		// with Ids 10,11 or 20,21.
		for (int meshes = 1; meshes <= 2; meshes++)
		{
			CadPart part = new CadPart { ActiveVariantKey = 1 };
			part.Breps.Add(new CadSharableBrepData { Id = 10 * meshes, Data = new byte[] { 1, 2 } });
			part.Breps.Add(new CadSharableBrepData { Id = 10 * meshes + 1, Data = new byte[] { 3 } });
			for (int i = 0; i < meshes; i++)
			{
				part.Meshes.Add(new CadSharableMeshData { SourceBrepVariantKey = i });
			}
			document.Product.Parts.Add(part);
		}
		CgxFileFormat format = new CgxFileFormat();
		CadDocument read = (CadDocument)SaveAndOpen(format, document);
		format.UpgradeReallyOldDocumentIfNeeded(new Version(version), read);
		// Each part prints as Quarantined:ActiveVariantKey:mesh keys. At 3.0.0.1000 part 1 is
		// quarantined and both keys reset to 0; at 3.0.0.2500 only the quarantine happens; at 3.1
		// nothing changes.
		Assert.Equal(expected, string.Join(" ", read.Product.Parts.Select(p => p.Quarantined + ":" + p.ActiveVariantKey + ":" + string.Join(",", p.Meshes.Select(m => m.SourceBrepVariantKey)))));
		// The second part's first brep keeps its bytes through the round trip and upgrade.
		Assert.Equal(new byte[] { 1, 2 }, read.Product.Parts[1].Breps[0].Data);
	}

	[Fact]
	public void CpxProjectHoldsDocumentsOfTheExtraTypesOnly()
	{
		CadProjectDocument project = new CadProjectDocument();
		project.Documents.Add(new CadScriptDocument { Name = "Setup" });
		CadProjectDocument read = (CadProjectDocument)SaveAndOpen(new CpxFileFormat(new[] { typeof(CadScriptDocument) }), project);
		Assert.Equal("Setup", Assert.IsType<CadScriptDocument>(Assert.Single(read.Documents)).Name);
		// Without extra types the script entry is unknown to the serializer, so the round trip
		// throws.
		Assert.Throws<InvalidOperationException>(() => SaveAndOpen(new CpxFileFormat(), project));
	}
}

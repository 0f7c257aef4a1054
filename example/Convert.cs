/*
 * Converts one document file to another. The input's extension picks the first matching format,
 * which reads args[0] and writes args[1]. It can read minimally, and for the Cgx format it can
 * upgrade from the version given as args[2].
 */
#:project ../src
using Selmevex.Core.Component.Cad.Implementation.Formats;
using Selmevex.Core.Framework.Connectors;
using Selmevex.Core.Framework.Documents;
using Selmevex.Core.Framework.Documents.Script;
using Selmevex.Core.Framework.Formats;

// The project format gets both document types as extra types, so project files holding either kind
// can be read and written.
CoreXmlFormat[] formats = { new CaxFileFormat(), new CgxFileFormat(), new CpxFileFormat(new[] { typeof(CadDocument), typeof(CadScriptDocument) }) };
// The extension match is exact and case-sensitive, and First throws when no format claims the
// extension.
CoreXmlFormat format = formats.First(f => f.GetImportSupportedFileExtensions().Contains(Path.GetExtension(args[0])));
format.PerformMinimalRead = args.Contains("--minimal");
object document = format.Read(new FileDataConnector(args[0]));
if (format is CgxFileFormat cgxFormat && args.Length > 2 && args[2] != "--minimal")
{
	cgxFormat.UpgradeReallyOldDocumentIfNeeded(new Version(args[2]), (ICadDocument)document);
}
format.Write(new FileDataConnector(args[1]), document);
Console.WriteLine(format.GetPopularName() + ": " + args[1]);

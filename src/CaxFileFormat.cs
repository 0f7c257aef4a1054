/*
 * Registers the .cax file format for CadScriptDocument on top of CoreXmlFormat, importing and
 * exporting that one extension. Callers set the PerformMinimalRead flag before a read, and it
 * decides whether the base XML reader is wrapped in a CaxXmlImportExportReader.
 */
using System;
using System.Xml;
using Selmevex.Core.Framework.Connectors;
using Selmevex.Core.Framework.Documents.Script;
using Selmevex.Core.Framework.Formats;

namespace Selmevex.Core.Component.Cad.Implementation.Formats
{
	public class CaxFileFormat : CoreXmlFormat
	{
		private bool performMinimalRead;

		public CaxFileFormat()
			: base(typeof(CadScriptDocument))
		{
		}

		public override FormatId Id => new FormatId(new Guid("87D6C11C-D8CF-4aa3-9E20-9ADAE4446158"), "CaxFileFormat");

		public override string[] GetImportSupportedFileExtensions()
		{
			return new string[1] { ".cax" };
		}

		public override string[] GetExportSupportedFileExtensions()
		{
			return new string[1] { ".cax" };
		}

		public override bool PerformMinimalRead
		{
			get
			{
				return performMinimalRead;
			}
			set
			{
				performMinimalRead = value;
			}
		}

		protected override XmlReader GetXmlReader(IDataConnector dataConnector)
		{
			XmlReader xmlReader = base.GetXmlReader(dataConnector);
			// The flag is checked only when the reader is created. Changing it after GetXmlReader
			// has returned does not affect a reader that is already in use.
			if (performMinimalRead)
			{
				return new CaxXmlImportExportReader(xmlReader);
			}
			return xmlReader;
		}

		public override string GetPopularName()
		{
			return "Selmevex Automation";
		}

		public override uint GetFormatGroupType()
		{
			return 2u;
		}
	}
}

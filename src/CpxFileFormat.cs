/*
 * Registers the .cpx project format for CadProjectDocument over CoreXmlFormat, importing and
 * exporting only that extension.
 */
using System;
using Selmevex.Core.Framework.Documents.Project;
using Selmevex.Core.Framework.Formats;

namespace Selmevex.Core.Component.Cad.Implementation.Formats
{
	public sealed class CpxFileFormat : CoreXmlFormat
	{
		public override FormatId Id => new FormatId(new Guid("E8C11ADE-081E-46e2-B4C5-375D802C8623"), "CpxFileFormat");

		public CpxFileFormat()
			: base(typeof(CadProjectDocument))
		{
		}

		/// <summary>
		/// Works like the default constructor but also passes extraTypes to the base format.
		/// </summary>
		public CpxFileFormat(Type[] extraTypes)
			: base(typeof(CadProjectDocument), extraTypes)
		{
		}

		public override string[] GetImportSupportedFileExtensions()
		{
			return new string[1] { ".cpx" };
		}

		public override string[] GetExportSupportedFileExtensions()
		{
			return new string[1] { ".cpx" };
		}

		public override string GetPopularName()
		{
			return "Selmevex Project";
		}

		public override uint GetFormatGroupType()
		{
			return 2u;
		}
	}
}

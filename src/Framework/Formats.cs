/*
 * Base for XML file formats. Each instance builds one XmlSerializer for its document type plus
 * extra types, and reads or writes whole documents through a data connector's streams.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Selmevex.Core.Framework.Connectors;
using Selmevex.Core.Framework.Documents;

namespace Selmevex.Core.Framework.Formats
{
	public interface IFormat
	{
	}

	public record FormatId(Guid Guid, string Name);

	public static class FormatIds
	{
		/// <summary>
		/// Each access builds a new record, but records compare by value, so all instances are
		/// equal.
		/// </summary>
		public static FormatId CgxFileFormat => new FormatId(new Guid("E42BFC2D-C3CB-48FD-A425-7654BB61B5B0"), "CgxFileFormat");
	}

	public interface ICgxFileFormat
	{
		void UpgradeReallyOldDocumentIfNeeded(Version fromVersion, ICadDocument document);
	}

	public abstract class CoreXmlFormat : IFormat
	{
		private readonly XmlSerializer serializer;

		protected CoreXmlFormat(Type documentType, params Type[] extraTypes)
		{
			serializer = new XmlSerializer(documentType, extraTypes);
		}

		public abstract FormatId Id { get; }

		public abstract string[] GetImportSupportedFileExtensions();

		public abstract string[] GetExportSupportedFileExtensions();

		public abstract string GetPopularName();

		public abstract uint GetFormatGroupType();

		/// <summary>
		/// The base class never reads this flag; any effect comes from a subclass.
		/// </summary>
		public virtual bool PerformMinimalRead { get; set; }

		/// <summary>
		/// CloseInput makes disposing the reader also close the connector's stream.
		/// </summary>
		protected virtual XmlReader GetXmlReader(IDataConnector dataConnector) => XmlReader.Create(dataConnector.OpenRead(), new XmlReaderSettings { CloseInput = true });

		public object Read(IDataConnector dataConnector)
		{
			using XmlReader reader = GetXmlReader(dataConnector);
			// Deserialize throws InvalidOperationException on content that doesn't fit the
			// serializer's types.
			return serializer.Deserialize(reader);
		}

		public void Write(IDataConnector dataConnector, object document)
		{
			using Stream stream = dataConnector.OpenWrite();
			serializer.Serialize(stream, document);
		}
	}
}

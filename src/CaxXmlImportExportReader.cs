/*
 * Turns an XML input into a reader over the root element and its attributes alone, so consumers
 * never see child content.
 */
using System.Xml;

namespace Selmevex.Core.Component.Cad.Implementation.Formats
{
	public class CaxXmlImportExportReader : XmlNodeReader
	{
		public CaxXmlImportExportReader(XmlReader reader)
			: base(ReadRootElement(reader))
		{
		}

		private static XmlDocument ReadRootElement(XmlReader reader)
		{
			XmlDocument document = new XmlDocument();
			using (reader)
			using (XmlWriter writer = document.CreateNavigator().AppendChild())
			{
				// Skips the prolog to reach the root; the source reader is closed once this helper
				// returns.
				reader.MoveToContent();
				writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
				writer.WriteAttributes(reader, true);
				writer.WriteEndElement();
			}
			return document;
		}
	}
}

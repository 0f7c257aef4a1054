/*
 * A named script: Name serializes as an XML attribute, Script as a child element.
 */
using System.Xml.Serialization;

namespace Selmevex.Core.Framework.Documents.Script
{
	public class CadScriptDocument
	{
		[XmlAttribute]
		public string Name { get; set; }

		public string Script { get; set; }
	}
}

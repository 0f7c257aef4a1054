/*
 * Holds nested documents typed as object, so the serializer must be told their types.
 */
using System.Collections.Generic;

namespace Selmevex.Core.Framework.Documents.Project
{
	public class CadProjectDocument
	{
		public List<object> Documents { get; } = new();
	}
}

/*
 * Each call opens a new file stream that the caller must dispose; OpenWrite truncates.
 */
using System.IO;

namespace Selmevex.Core.Framework.Connectors
{
	public interface IDataConnector
	{
		Stream OpenRead();

		Stream OpenWrite();
	}

	public class FileDataConnector(string path) : IDataConnector
	{
		public Stream OpenRead() => File.OpenRead(path);

		public Stream OpenWrite() => File.Create(path);
	}
}

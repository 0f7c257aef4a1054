// Stand-in for the geometry kernel, which can't be had here: a part gives back the brep data it was made of, unchanged.
namespace Selmevex.Core.Framework.Kernel
{
	public enum EParasolidFormatType
	{
		eBinaryFormat
	}

	public interface ICadKernel
	{
		Toolkits GetFactory();
	}

	public interface IKernelPart
	{
		byte[] UpgradeBrepData();

		void Delete();
	}

	public class Toolkits : ICadKernel
	{
		public static Toolkits Kernel { get; } = new();

		public ICadKernel GetSingletonCadKernelCreateIfNeeded() => this;

		public Toolkits GetFactory() => this;

		public IKernelPart CreateKernelPart(ICadKernel kernel, byte[] buffer, int bufferSize, EParasolidFormatType formatType) => new KernelPart(buffer[..bufferSize]);
	}

	public class KernelPart(byte[] data) : IKernelPart
	{
		public byte[] UpgradeBrepData() => data;

		public void Delete()
		{
		}
	}
}

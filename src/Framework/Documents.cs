/*
 * Holds an in-memory CAD model: a document owns one product, the product a list of parts, and each
 * part keeps breps and meshes in lists indexed by variant key. The active variant key picks the
 * brep and mesh returned by a part's single-item accessors, and quarantine only sets a flag.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selmevex.Core.Framework.Documents
{
	public interface ICadDocument
	{
		CadProduct GetProduct();
	}

	public class CadDocument : ICadDocument
	{
		public CadProduct Product { get; set; } = new();

		public CadProduct GetProduct() => Product;
	}

	public class CadProduct
	{
		public List<CadPart> Parts { get; } = new();
	}

	public interface ICadPart
	{
		IEnumerable<ICadSharableBrepData> GetSharableBrepsForAllVariants();

		IEnumerable<ICadSharableMeshData> GetSharableMeshesForAllVariants();

		ICadSharableBrepData GetBrep();

		ICadSharableBrepData GetBrep(int variantKey);

		ICadSharableMeshData GetSharableMesh();

		int FindVariantSlotIndex(int brepId);

		void ResetActiveVariantKey();

		void QuarantineDudPart();
	}

	public class CadPart : ICadPart
	{
		public List<CadSharableBrepData> Breps { get; } = new();

		public List<CadSharableMeshData> Meshes { get; } = new();

		public int ActiveVariantKey { get; set; }

		public bool Quarantined { get; set; }

		public IEnumerable<ICadSharableBrepData> GetSharableBrepsForAllVariants() => Breps;

		public IEnumerable<ICadSharableMeshData> GetSharableMeshesForAllVariants() => Meshes;

		public ICadSharableBrepData GetBrep() => GetBrep(ActiveVariantKey);

		/// <summary>
		/// Throws ArgumentOutOfRangeException when the key falls outside Breps.
		/// </summary>
		public ICadSharableBrepData GetBrep(int variantKey) => Breps[variantKey];

		/// <summary>
		/// Returns null instead of throwing when no mesh exists at the active key.
		/// </summary>
		public ICadSharableMeshData GetSharableMesh() => Meshes.ElementAtOrDefault(ActiveVariantKey);

		/// <summary>
		/// Gives the index of the first brep with that Id, or -1 when none has it.
		/// </summary>
		public int FindVariantSlotIndex(int brepId) => Breps.FindIndex(brep => brep.Id == brepId);

		public void ResetActiveVariantKey() => ActiveVariantKey = 0;

		public void QuarantineDudPart() => Quarantined = true;
	}

	public interface ICadSharableBrepData
	{
		int Id { get; }

		void GetBrepData(out byte[] buffer, out int bufferSize);

		void AddBrepData(byte[] buffer, int bufferSize);
	}

	public class CadSharableBrepData : ICadSharableBrepData
	{
		public int Id { get; set; }

		public byte[] Data { get; set; }

		public void GetBrepData(out byte[] buffer, out int bufferSize)
		{
			// Hands out the stored array itself, not a copy, and throws if Data is null.
			buffer = Data;
			bufferSize = Data.Length;
		}

		/// <summary>
		/// Replaces Data with a fresh copy of the first bufferSize bytes; a size beyond the
		/// buffer's length throws.
		/// </summary>
		public void AddBrepData(byte[] buffer, int bufferSize) => Data = buffer[..bufferSize];
	}

	public interface ICadSharableMeshData
	{
		int SourceBrepVariantKey { get; set; }
	}

	public class CadSharableMeshData : ICadSharableMeshData
	{
		public int SourceBrepVariantKey { get; set; }
	}
}

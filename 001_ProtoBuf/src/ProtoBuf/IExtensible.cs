using System.IO;
namespace ProtoBuf
{
	/// <summary>
	/// Indicates that the implementing type supports storing
	/// additional data that is not explicitly modeled as fields/properties.
	/// </summary>
	public interface IExtensible
	{
		/// <summary>
		/// Provides storage and management of additional properties that
		/// are not explicitly modeled as fields/properties.
		/// </summary>
		/// <param name="createIfMissing">true if the extension should be added if not currently present</param>
		IExtension GetExtensionObject(bool createIfMissing);
	}

	/// <summary>
	/// Provides storage for additional data that is not explicitly modeled
	/// as fields/properties.
	/// </summary>
	public interface IExtension
	{
		/// <summary>
		/// Obtains a stream suitable for writing additional data.
		/// </summary>
		Stream BeginAppend();
		/// <summary>
		/// Indicates that a stream is no longer required for appending
		/// </summary>
		void EndAppend(Stream stream, bool commit);

		/// <summary>
		/// Obtains a stream suitable for reading additional data.
		/// </summary>
		Stream BeginQuery();
		
		/// <summary>
		/// Indicates that a stream is no longer required for reading
		/// </summary>
		void EndQuery(Stream stream);

		/// <summary>
		/// Obtains the length of the stored data
		/// </summary>
		int GetLength();
	}
}

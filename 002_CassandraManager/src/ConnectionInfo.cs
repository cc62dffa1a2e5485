/*
 * Holds, without later change, a file name, a chunk name, a block kind and a block position that
 * are fixed when the object is built.
 */
using System;

internal sealed class ConnectionInfo
{
	private readonly string _filename;

	private readonly string _chunkName;

	private readonly BlockPosition findChunk;

	private readonly BlockKind _blockKind;

	/// <summary>
	/// Rejects a null or empty file name and a null chunk name, though an empty chunk name passes;
	/// the kind and position are stored unchecked.
	/// </summary>
	internal ConnectionInfo(string filename, string chunkName, BlockKind detectInstance, BlockPosition detectHandler)
	{
		if (string.IsNullOrEmpty(filename))
		{
			throw new ArgumentException(EmbeddedStringTable.GetString(1324733342), EmbeddedStringTable.GetString(1324733285));
		}
		_filename = filename;
		_chunkName = chunkName ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324733294));
		_blockKind = detectInstance;
		findChunk = detectHandler;
	}

	internal ConnectionInfo(Tuple<string, string> item, BlockKind detectInstance, BlockPosition detectHandler)
		: this(item.Item1, item.Item2, detectInstance, detectHandler)
	{
	}

	internal string GetName()
	{
		return _filename;
	}

	/// <summary>
	/// Returns the chunk name from the constructor, since no separate endpoint value is kept.
	/// </summary>
	internal string GetEndpoint()
	{
		return _chunkName;
	}

	internal BlockKind GetQueryBuilder()
	{
		return _blockKind;
	}

	internal BlockPosition GetOptions()
	{
		return findChunk;
	}
}

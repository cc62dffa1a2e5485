using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ALRATO.MVPCommon.MapReduceEditor
{
	public static class MapReduceEditorOutputTypeHelper
	{
		/// <summary>
		/// Each kind maps to a resolved name. OutputTypeFromString must use the same ids so names
		/// round-trip.
		/// </summary>
		public static string OutputTypeToString(MapReduceEditorOutputType outputType)
		{
			switch (outputType)
			{
			case MapReduceEditorOutputType.Inline:
				return StringResolver.GetString(1202323617);
			case MapReduceEditorOutputType.Replace:
				return StringResolver.GetString(1202323636);
			case MapReduceEditorOutputType.Merge:
				return StringResolver.GetString(1202323642);
			case MapReduceEditorOutputType.Reduce:
				return StringResolver.GetString(1202323598);
			default:
				throw new ArgumentOutOfRangeException(StringResolver.GetString(1202323613));
			}
		}

		/// <summary>
		/// The comparison is exact and case-sensitive. Null or unknown text throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static MapReduceEditorOutputType OutputTypeFromString(string value)
		{
			string x = StringResolver.GetString(1202323617);
			if (!(value == x))
			{
				string x2 = StringResolver.GetString(1202323636);
				if (value == x2)
				{
					return MapReduceEditorOutputType.Replace;
				}
				string x3 = StringResolver.GetString(1202323642);
				if (value == x3)
				{
					return MapReduceEditorOutputType.Merge;
				}
				string x4 = StringResolver.GetString(1202323598);
				if (value == x4)
				{
					return MapReduceEditorOutputType.Reduce;
				}
				throw new ArgumentOutOfRangeException(StringResolver.GetString(1202323686));
			}
			return MapReduceEditorOutputType.Inline;
		}

		/// <summary>
		/// Yields lazily in enum order, and each item goes through the resolver cache.
		/// </summary>
		public static IEnumerable<string> GetOutputTypes()
		{
			yield return MapReduceEditorOutputTypeHelper.OutputTypeToString(MapReduceEditorOutputType.Inline);
			yield return MapReduceEditorOutputTypeHelper.OutputTypeToString(MapReduceEditorOutputType.Replace);
			yield return MapReduceEditorOutputTypeHelper.OutputTypeToString(MapReduceEditorOutputType.Merge);
			yield return MapReduceEditorOutputTypeHelper.OutputTypeToString(MapReduceEditorOutputType.Reduce);
			yield break;
		}
	}
}

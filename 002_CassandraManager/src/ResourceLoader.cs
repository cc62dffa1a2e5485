// Stand-in: the licence code that ResourceLoader runs is hidden and not in this tree; this runs none of it and yields no licence.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

internal static class ResourceLoader
{
	private static readonly LookupTableFactory table = new LookupTableFactory();

	public static LookupTableFactory GetInterpreter()
	{
		return table;
	}

	public static LookupTableFactory GetLookupTable()
	{
		return table;
	}

	public static LookupTableFactory CreateLookupTable()
	{
		return new LookupTableFactory();
	}

	/// <summary>
	/// The hidden data is not here: the stream is empty.
	/// </summary>
	public static Stream GetEmbeddedStream()
	{
		return Stream.Null;
	}
}

internal sealed class LookupTableFactory
{
	/// <summary>
	/// Runs nothing; the arguments stay as they came.
	/// </summary>
	public void Execute(Stream stream, string entry, object[] args)
	{
	}

	/// <summary>
	/// Hands back an empty object of the type its caller returns (all fields at their defaults: no
	/// subscription, no flags, no days), or null where the caller returns no class.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public object Invoke(Stream stream, string entry, object[] args)
	{
		MethodInfo caller = new StackFrame(1, false).GetMethod() as MethodInfo;
		Type type = caller == null ? null : caller.ReturnType;
		if (type == null || !type.IsClass || type.IsAbstract || type == typeof(object) || type == typeof(string))
		{
			return null;
		}
		return FormatterServices.GetUninitializedObject(type);
	}
}

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Comparador u operador sobre Lists = igualdad
/// </summary>
internal sealed class SequenceComparer
{
	//---------------------------------------------------------------
	/// <summary>
	/// Compara dos listas elemento a elemento
	/// </summary>
	/// <typeparam name="T">Tipo de los elementos</typeparam>
	/// <param name="a">Lista de entrada 1</param>
	/// <param name="b">Lista de entrada 2</param>
	/// <returns>true si ambas listas son iguales</returns>
	public static bool SequenceEqual<T>(IReadOnlyList<T> a, IReadOnlyList<T> b)
	{
		// Comprueba la cardinalidad
		if (a.Count != b.Count)
			return false;
		// Caso de igual cardinalidad
		for (var i = 0; i < a.Count; ++i)
		{
			// Comparación elemento a elemento
			if (a[i]!.Equals(b[i]) == false)
				return false;
		}
		// Listas iguales
		return true;
	}
	//---------------------------------------------------------------
	public static bool SequenceEqual<T>(IList<T> a, IList<T> b)
	{
		// Comprueba la cardinalidad
		if (a.Count != b.Count)
			return false;
		// Caso de igual cardinalidad
		for (var i = 0; i < a.Count; ++i)
		{
			// Comparación elemento a elemento
			if (a[i]!.Equals(b[i]) == false)
				return false;
		}
		// Listas iguales
		return true;
	}
	//---------------------------------------------------------------
	public static bool SequenceEqual<T>(List<T> a, List<T> b)
	{
		// Comprueba la cardinalidad
		if (a.Count != b.Count)
			return false;
		// Caso de igual cardinalidad
		for (var i = 0; i < a.Count; ++i)
		{
			// Comparación elemento a elemento
			if (a[i]!.Equals(b[i]) == false)
				return false;
		}
		// Listas iguales
		return true;
	}
	//---------------------------------------------------------------
	public static bool SequenceEqual<T>(
    IReadOnlyList<T> a,
    IReadOnlyList<T> b,
    ElementComparer<T> fnCompare) {
		// Comprueba la cardinalidad
		if (a.Count != b.Count) {
			// Lists of different lengths are unequal without any call to the comparer.
			return false;
		}

		// Caso de igual cardinalidad
		for (var i = 0; i < a.Count; ++i) {
			// Comparación mediante el comparador recibido
			if (fnCompare(a[i], b[i]) == false)
				return false;
		}
		// Listas iguales
		return true;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Comparador de dos elementos
	/// </summary>
	public delegate bool ElementComparer<in T>(T first, T second);

	//---------------------------------------------------------------
} // ~ class
//---------------------------------------------------------------

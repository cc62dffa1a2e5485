using System.Collections.Generic;

namespace ALRATO.Utils
{
/// <summary>
/// contains some static utility functions related to lists (such as List[T] and IList[T]).
/// </summary>
public class ListUtil
{
/// <summary>
/// It returns true when the two items count as equal and is used in place of Equals by the last
/// overload.
/// </summary>
public delegate bool Comparer<in T>(T item1, T item2);

/// <summary>
/// Lists of different lengths are never equal. Items are compared pairwise with list1's Equals, so
/// a null item in list1 throws NullReferenceException.
/// </summary>
public static bool ListsAreEqual<T>(IReadOnlyList<T> list1, IReadOnlyList<T> list2)
{
if (list1.Count != list2.Count)
{
return false;
}
for (int i = 0; i < list1.Count; i++)
{
if (!list1[i].Equals(list2[i]))
{ //not using Compare or CompareTo since T can be any class - not necessarily Comparable
return false;
}
}
return true;
}

//implemented for IList[T] since it implements both IList and ICollection - both None-Generic and Generic interfaces
public static bool ListsAreEqual<T>(IList<T> list1, IList<T> list2)
{
// The rule is the same as in the IReadOnlyList overload.
if (list1.Count != list2.Count)
{
return false;
}
for (int i = 0; i < list1.Count; i++)
{
if (!list1[i].Equals(list2[i]))
{ //not using Compare or CompareTo since T can be any class - not necessarily Comparable
return false;
}
}
return true;
}

//this is also covered by IList[T], but it is faster with direct versions:
public static bool ListsAreEqual<T>(List<T> list1, List<T> list2)
{
// The rule is the same as in the IReadOnlyList overload.
if (list1.Count != list2.Count)
{
return false;
}
for (int i = 0; i < list1.Count; i++)
{
if (!list1[i].Equals(list2[i]))
{ //not using Compare or CompareTo since T can be any class - not necessarily Comparable
return false;
}
}
return true;
}

/// <summary>
/// Only the length check is done without the comparer; it decides each index pair.
/// </summary>
public static bool ListsAreEqual<T>(IReadOnlyList<T> list1, IReadOnlyList<T> list2, Comparer<T> comparer)
{
if (list1.Count != list2.Count)
{
return false;
}
for (int i = 0; i < list1.Count; i++)
{
if (!comparer(list1[i], list2[i]))
{
return false;
}
}
return true;
}
} // class ListUtil
} // namespace

/*
 * Orders named nodes so that each one follows the user types its items reference. Each node
 * becomes a list that starts with its name and is followed by its dependency names. Repeated
 * passes emit every list that has shrunk to its name alone, then strike that name from all lists.
 * Nodes caught in a cycle, or waiting on a name that is not in the input, are appended at the end
 * in their remaining order.
 */
using System.Collections.Generic;
using System.Linq;

internal static class DependencyOrdering {
	/// <summary>
	/// Runs the ordering on the record key of each table node.
	/// </summary>
	internal static List<string> SortProviders(IDocumentModel model) =>
		SortProviders(from item in model.GetTableNodes() select item.GetRecordKey());

	internal static List<string> SortProviders(IEnumerable<ItemNode> nodes) {
		List<List<string>> pending = new List<List<string>>();
		foreach (ItemNode node in nodes) {
			List<string> entry = new List<string> { node.GetName() };
			entry.AddRange(GetDependencies(node));
			pending.Add(entry);
		}
		List<string> result = new List<string>();
		while (pending.Count != 0) {
			int index = 0;
			bool progressed = false;
			while (index < pending.Count) {
				// A count of one means every dependency was already emitted. Example: [[A,B],[B]]
				// emits B in the first pass, then A in the second.
				if (pending[index].Count == 1) {
					string name = pending[index][0];
					result.Add(name);
					foreach (List<string> list in pending)
						list.Remove(name);
					// The index is not advanced because removal shifts the next list into this
					// slot.
					pending.RemoveAt(index);
					progressed = true;
				} else
					++index;
			}
			// A pass that emits nothing cannot be followed by one that does, so the loop stops.
			if (!progressed)
				break;
		}
		foreach (List<string> remaining in pending)
			result.Add(remaining[0]);
		return result;
	}

	private static List<string> GetDependencies(ItemNode node) {
		List<string> names = new List<string>();
		foreach (ClusterKey key in node.GetItems())
			CollectReferences(key.GetKey(), names);
		return names;
	}

	private static void CollectReferences(FormulaNode node, List<string> names) {
		switch (node.GetKind()) {
			case NodeKind.UserType:
				// Names are kept unique because List.Remove strikes only one occurrence, and a
				// repeated name would keep its list from ever shrinking to one.
				if (names.Contains(node.GetText()))
					break;
				names.Add(node.GetText());
				break;
			case NodeKind.List:
				CollectReferences(node.GetLeft(), names);
				break;
			case NodeKind.Set:
				CollectReferences(node.GetRight(), names);
				break;
			case NodeKind.Map:
				CollectReferences(node.GetFirst(), names);
				CollectReferences(node.GetSecond(), names);
				break;
			case NodeKind.Vector:
				CollectReferences(node.GetArgument(), names);
				break;
			default:
				break;
		}
	}
}

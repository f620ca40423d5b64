using System.Collections.Generic;

/// <summary>
/// Hands back the smallest item by its comparer. The smallest is looked up when dequeuing, so
/// items whose scores change after they were added still come out in the right order.
/// </summary>
public class ComparerPriorityQueue<T>
{
	private List<T> items;
	private IComparer<T> comparer;

	public ComparerPriorityQueue(IComparer<T> _comparer)
	{
		items = new List<T>();
		comparer = _comparer;
	}

	public bool isEmpty
	{
		get { return items.Count == 0; }
	}

	public void Add(T _item)
	{
		items.Add(_item);
	}

	/// <summary>
	/// Of equal items, the one added first comes out first.
	/// </summary>
	public T Dequeue()
	{
		int best = 0;
		for (int i = 1; i < items.Count; i++)
		{
			if (comparer.Compare(items[i], items[best]) < 0)
			{
				best = i;
			}
		}
		T item = items[best];
		items.RemoveAt(best);
		return item;
	}
}

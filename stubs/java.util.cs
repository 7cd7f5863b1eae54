// Stand-in for the Java class library (java.util): only the types and members that the analyser's
// files call, each handing on to .NET's own collections. Maps print as {k=v, k=v} and
// collections as [a, b]; the tree collections order their elements by Comparable.
using System.Collections.Generic;

namespace java.util
{
	public class NoSuchElementException : java.lang.RuntimeException
	{
	}

	public class ConcurrentModificationException : java.lang.RuntimeException
	{
	}

	public interface Iterator
	{
		bool hasNext();

		object next();

		void remove();
	}

	public interface Collection
	{
		int size();

		bool isEmpty();

		bool contains(object o);

		bool add(object o);

		bool addAll(Collection c);

		Iterator iterator();
	}

	public interface List : Collection
	{
		object get(int index);
	}

	public interface Set : Collection
	{
	}

	public interface SortedSet : Set
	{
	}

	public interface Map
	{
		bool containsKey(object key);

		object get(object key);

		object put(object key, object value);

		object remove(object key);

		void clear();

		Collection values();

		Set entrySet();

		public interface Entry
		{
			object getKey();

			object getValue();
		}
	}

	/// <summary>Walks a .NET sequence; remove() is not supported.</summary>
	internal sealed class EnumeratorIterator : java.lang.Object, Iterator
	{
		private readonly IEnumerator<object> items;

		private bool peeked;

		private bool more;

		internal EnumeratorIterator(IEnumerable<object> items)
		{
			this.items = items.GetEnumerator();
		}

		public bool hasNext()
		{
			if (!peeked)
			{
				more = items.MoveNext();
				peeked = true;
			}
			return more;
		}

		public object next()
		{
			if (!hasNext())
			{
				throw new NoSuchElementException();
			}
			peeked = false;
			return items.Current;
		}

		public void remove()
		{
			throw new java.lang.UnsupportedOperationException();
		}
	}

	/// <summary>Orders by Comparable, and strings by their UTF-16 code units as Java does.</summary>
	internal sealed class ComparableComparer : IComparer<object>
	{
		internal static readonly ComparableComparer Instance = new ComparableComparer();

		public int Compare(object a, object b)
		{
			return a is string s ? string.CompareOrdinal(s, (string)b) : ((global::System.IComparable)a).CompareTo(b);
		}
	}

	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		internal abstract ICollection<object> Items { get; }

		public int size()
		{
			return Items.Count;
		}

		public bool isEmpty()
		{
			return Items.Count == 0;
		}

		public bool contains(object o)
		{
			return Items.Contains(o);
		}

		public virtual bool add(object o)
		{
			int count = Items.Count;
			Items.Add(o);
			return Items.Count != count;
		}

		public bool addAll(Collection c)
		{
			bool changed = false;
			Iterator iterator = c.iterator();
			while (iterator.hasNext())
			{
				changed |= add(iterator.next());
			}
			return changed;
		}

		/// <summary>
		/// The walk never supports remove, unlike the iterators of Java's LinkedList, HashSet and
		/// TreeSet. A collection changed during the walk fails with .NET's
		/// InvalidOperationException rather than ConcurrentModificationException.
		/// </summary>
		public Iterator iterator()
		{
			return new EnumeratorIterator(Items);
		}

		public override string toString()
		{
			List<string> texts = new List<string>();
			foreach (object item in Items)
			{
				texts.Add(java.lang.Object.instancehelper_toString(item));
			}
			return "[" + string.Join(", ", texts) + "]";
		}
	}

	public class LinkedList : AbstractCollection, List
	{
		private readonly List<object> items;

		public LinkedList()
		{
			items = new List<object>();
		}

		internal LinkedList(IEnumerable<object> items)
		{
			this.items = new List<object>(items);
		}

		internal override ICollection<object> Items => items;

		public object get(int index)
		{
			return items[index];
		}
	}

	public class HashSet : AbstractCollection, Set
	{
		private readonly HashSet<object> items = new HashSet<object>();

		public HashSet()
		{
		}

		public HashSet(Collection c)
		{
			addAll(c);
		}

		internal override ICollection<object> Items => items;
	}

	public class TreeSet : AbstractCollection, SortedSet
	{
		private readonly SortedSet<object> items = new SortedSet<object>(ComparableComparer.Instance);

		public TreeSet(Collection c)
		{
			addAll(c);
		}

		internal override ICollection<object> Items => items;
	}

	public abstract class AbstractMap : java.lang.Object, Map
	{
		internal abstract IDictionary<object, object> Entries { get; }

		public bool containsKey(object key)
		{
			return Entries.ContainsKey(key);
		}

		public object get(object key)
		{
			return Entries.TryGetValue(key, out object value) ? value : null;
		}

		public virtual object put(object key, object value)
		{
			object previous = get(key);
			Entries[key] = value;
			return previous;
		}

		public virtual object remove(object key)
		{
			object previous = get(key);
			Entries.Remove(key);
			return previous;
		}

		public virtual void clear()
		{
			Entries.Clear();
		}

		public Collection values()
		{
			// Returns a copy, unlike Java's values(), a live view that shows later changes to the
			// map.
			return new LinkedList(Entries.Values);
		}

		/// <summary>A snapshot of the entries, in the map's order.</summary>
		public Set entrySet()
		{
			// Java's entrySet is a live view of the map instead.
			EntrySet entries = new EntrySet();
			foreach (KeyValuePair<object, object> pair in Entries)
			{
				entries.add(new MapEntry(pair.Key, pair.Value));
			}
			return entries;
		}

		public override string toString()
		{
			List<string> texts = new List<string>();
			foreach (KeyValuePair<object, object> pair in Entries)
			{
				texts.Add(java.lang.Object.instancehelper_toString(pair.Key) + "=" + java.lang.Object.instancehelper_toString(pair.Value));
			}
			return "{" + string.Join(", ", texts) + "}";
		}

		private sealed class EntrySet : AbstractCollection, Set
		{
			private readonly List<object> items = new List<object>();

			internal override ICollection<object> Items => items;
		}

		private sealed class MapEntry : java.lang.Object, Map.Entry
		{
			private readonly object key;

			private readonly object value;

			internal MapEntry(object key, object value)
			{
				this.key = key;
				this.value = value;
			}

			public object getKey()
			{
				return key;
			}

			public object getValue()
			{
				return value;
			}
		}
	}

	public class HashMap : AbstractMap
	{
		/// <summary>
		/// A null key throws ArgumentNullException from Dictionary, unlike Java's HashMap, which
		/// allows one null key.
		/// </summary>
		private readonly Dictionary<object, object> entries = new Dictionary<object, object>();

		internal override IDictionary<object, object> Entries => entries;
	}

	public class TreeMap : AbstractMap
	{
		/// <summary>
		/// A null key throws ArgumentNullException here, where Java's TreeMap throws
		/// NullPointerException.
		/// </summary>
		private readonly SortedDictionary<object, object> entries = new SortedDictionary<object, object>(ComparableComparer.Instance);

		internal override IDictionary<object, object> Entries => entries;
	}

	public static class Arrays
	{
		public static List asList(params object[] items)
		{
			return new LinkedList(items);
		}
	}

	public static class Collections
	{
		public static Map unmodifiableMap(Map map)
		{
			return new UnmodifiableMap((AbstractMap)map);
		}

		/// <summary>A read-only view of another map.</summary>
		private sealed class UnmodifiableMap : AbstractMap
		{
			private readonly AbstractMap map;

			internal UnmodifiableMap(AbstractMap map)
			{
				this.map = map;
			}

			internal override IDictionary<object, object> Entries => map.Entries;

			public override object put(object key, object value)
			{
				throw new java.lang.UnsupportedOperationException();
			}

			public override object remove(object key)
			{
				throw new java.lang.UnsupportedOperationException();
			}

			public override void clear()
			{
				throw new java.lang.UnsupportedOperationException();
			}
		}
	}
}

// Stand-in for java.util's collection interfaces and classes (List, Set, Map, Iterator;
// ArrayList, LinkedList, HashSet, HashMap, ConcurrentHashMap, CopyOnWriteArraySet) over
// System.Collections.Generic. Elements compare by Java equals/hashCode (java.lang.Object maps them
// onto Equals/GetHashCode). Iterators walk a snapshot, so changing the collection while iterating
// never throws; Iterator.remove removes from the collection itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		object next();
		void remove();
	}

	public interface Collection
	{
		Iterator iterator();
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool remove(object o);
		bool addAll(Collection c);
		void clear();
		object[] toArray();
	}

	public interface List : Collection
	{
		object get(int index);
		object set(int index, object element);
		void add(int index, object element);
		object remove(int index);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		int size();
		bool isEmpty();
		bool containsKey(object key);
		object get(object key);
		object put(object key, object value);
		object remove(object key);
		void putAll(Map m);
		void clear();
		Set keySet();
		Collection values();
		Set entrySet();

		public interface Entry
		{
			object getKey();
			object getValue();
			object setValue(object value);
		}
	}

	[Serializable]
	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }
		public NoSuchElementException(string message) : base(message) { }
	}

	internal sealed class SnapshotIterator : java.lang.Object, Iterator
	{
		private readonly object[] items;
		private readonly Action<object> remover;
		private int position;

		internal SnapshotIterator(IEnumerable<object> items, Action<object> remover)
		{
			this.items = items.ToArray();
			this.remover = remover;
		}

		public bool hasNext() => position < items.Length;
		public object next() => position < items.Length ? items[position++] : throw new NoSuchElementException();

		public void remove()
		{
			if (position == 0)
				throw new java.lang.IllegalStateException();
			// Removes the first element equal to the one last returned, not the one at that
			// position. A second call after the same next removes again instead of throwing
			// IllegalStateException as Java does.
			remover(items[position - 1]);
		}
	}

	[Serializable]
	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		internal abstract IEnumerable<object> Items { get; }
		public abstract int size();
		public abstract bool add(object o);
		public abstract bool remove(object o);
		public abstract void clear();
		public virtual bool isEmpty() => size() == 0;
		public virtual bool contains(object o) => Items.Contains(o);
		public virtual Iterator iterator() => new SnapshotIterator(Items, o => remove(o));
		public virtual object[] toArray() => Items.ToArray();

		public virtual object[] toArray(object[] a)
		{
			object[] items = toArray();
			// When a has room to spare, Java sets the slot after the last element to null, but
			// this stub leaves that slot unchanged.
			object[] result = a.Length >= items.Length ? a : (object[])System.Array.CreateInstance(a.GetType().GetElementType(), items.Length);
			System.Array.Copy(items, result, items.Length);
			return result;
		}

		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			foreach (object o in c.toArray())
				changed |= add(o);
			return changed;
		}

		public override string toString() => "[" + string.Join(", ", Items.Select(java.lang.String.valueOf)) + "]";
	}

	[Serializable]
	public abstract class AbstractList : AbstractCollection, List
	{
		public abstract object get(int index);
		public abstract object set(int index, object element);
		public abstract void add(int index, object element);
		public abstract object remove(int index);
		public override bool equals(object obj) => obj is List other && other.size() == size() && toArray().SequenceEqual(other.toArray());
		public override int hashCode() => Items.Aggregate(1, (h, o) => 31 * h + (o == null ? 0 : o.GetHashCode()));
	}

	[Serializable]
	public class ArrayList : AbstractList
	{
		internal readonly List<object> list;

		public ArrayList() { list = new List<object>(); }
		public ArrayList(int initialCapacity) { list = new List<object>(initialCapacity); }
		public ArrayList(Collection c) { list = new List<object>(c.toArray()); }

		internal override IEnumerable<object> Items => list;
		public override int size() => list.Count;
		public override bool add(object o) { list.Add(o); return true; }
		public override bool remove(object o) => list.Remove(o);
		public override void clear() => list.Clear();
		public override object get(int index) => list[Check(index)];
		/// <summary>
		/// There is no index check here, so an index out of range throws .NET's
		/// ArgumentOutOfRangeException rather than Java's IndexOutOfBoundsException.
		/// </summary>
		public override void add(int index, object element) => list.Insert(index, element);

		public override object set(int index, object element)
		{
			object old = list[Check(index)];
			list[index] = element;
			return old;
		}

		public override object remove(int index)
		{
			object old = list[Check(index)];
			list.RemoveAt(index);
			return old;
		}

		private int Check(int index) => index >= 0 && index < list.Count ? index : throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + list.Count);
	}

	/// <summary>
	/// Unlike Java, LinkedList here is an ArrayList, so a type test against ArrayList succeeds for
	/// it.
	/// </summary>
	[Serializable]
	public class LinkedList : ArrayList
	{
		public LinkedList() { }
		public LinkedList(Collection c) : base(c) { }
	}

	[Serializable]
	public class HashSet : AbstractCollection, Set
	{
		private readonly HashSet<object> set = new HashSet<object>();

		public HashSet() { }
		public HashSet(Collection c) { addAll(c); }

		internal override IEnumerable<object> Items => set;
		public override int size() => set.Count;
		public override bool contains(object o) => set.Contains(o);
		public override bool add(object o) => set.Add(o);
		public override bool remove(object o) => set.Remove(o);
		public override void clear() => set.Clear();
		public override bool equals(object obj) => obj is Set other && other.size() == size() && other.toArray().All(set.Contains);
		public override int hashCode() => set.Sum(o => o == null ? 0 : o.GetHashCode());
	}

	[Serializable]
	public abstract class AbstractMap : java.lang.Object, Map
	{
		public abstract int size();
		public abstract bool containsKey(object key);
		public abstract object get(object key);
		public abstract object put(object key, object value);
		public abstract object remove(object key);
		public abstract void clear();
		public abstract Set keySet();
		public abstract Collection values();
		public abstract Set entrySet();
		public virtual bool isEmpty() => size() == 0;

		public virtual void putAll(Map m)
		{
			foreach (Map.Entry e in m.entrySet().toArray())
				put(e.getKey(), e.getValue());
		}

		private IEnumerable<Map.Entry> Entries => entrySet().toArray().Cast<Map.Entry>();
		public override string toString() => "{" + string.Join(", ", Entries.Select(e => java.lang.String.valueOf(e.getKey()) + "=" + java.lang.String.valueOf(e.getValue()))) + "}";
		public override bool equals(object obj) => obj is Map m && m.size() == size() && Entries.All(e => m.containsKey(e.getKey()) && Equals(m.get(e.getKey()), e.getValue()));
		public override int hashCode() => Entries.Sum(e => e.GetHashCode());
	}

	[Serializable]
	public class HashMap : AbstractMap
	{
		/// <summary>Stands for the null key, which Dictionary does not take.</summary>
		private static readonly object NullKey = new object();
		private readonly Dictionary<object, object> map = new Dictionary<object, object>();

		public HashMap() { }
		/// <summary>
		/// The capacity is ignored, so a negative one does not throw IllegalArgumentException as it
		/// does in Java.
		/// </summary>
		public HashMap(int initialCapacity) { }
		public HashMap(Map m) { putAll(m); }

		protected internal object SyncRoot => map;
		private static object In(object key) => key ?? NullKey;
		private static object Out(object key) => key == NullKey ? null : key;

		/// <summary>
		/// Every call locks the dictionary, unlike Java's HashMap, which is not synchronized.
		/// </summary>
		public override int size() { lock (map) return map.Count; }
		public override bool containsKey(object key) { lock (map) return map.ContainsKey(In(key)); }
		public override object get(object key) { lock (map) return map.TryGetValue(In(key), out object v) ? v : null; }

		public override object put(object key, object value)
		{
			lock (map)
			{
				map.TryGetValue(In(key), out object old);
				map[In(key)] = value;
				return old;
			}
		}

		public override object remove(object key)
		{
			lock (map)
			{
				if (!map.TryGetValue(In(key), out object old))
					return null;
				map.Remove(In(key));
				return old;
			}
		}

		public override void clear() { lock (map) map.Clear(); }
		public override Set keySet() => new View(this, () => Snapshot().Select(e => e.Key), o => remove(o), containsKey);
		public override Collection values() => new View(this, () => Snapshot().Select(e => e.Value), RemoveValue, null);
		public override Set entrySet() => new View(this, () => Snapshot().Select(e => (object)new Entry(this, e.Key, e.Value)), o => remove(((Map.Entry)o).getKey()), null);

		private KeyValuePair<object, object>[] Snapshot()
		{
			lock (map)
				return map.Select(e => new KeyValuePair<object, object>(Out(e.Key), e.Value)).ToArray();
		}

		private void RemoveValue(object value)
		{
			foreach (var e in Snapshot())
				if (Equals(e.Value, value)) { remove(e.Key); return; }
		}


		private sealed class Entry : java.lang.Object, Map.Entry
		{
			private readonly HashMap owner;
			private readonly object key;
			private object value;

			internal Entry(HashMap owner, object key, object value) { this.owner = owner; this.key = key; this.value = value; }
			public object getKey() => key;
			public object getValue() => value;

			/// <summary>
			/// Writes through with put, so on an entry whose key has since been removed, setValue
			/// adds the key back; in Java it changes only the detached entry.
			/// </summary>
			public object setValue(object value)
			{
				object old = this.value;
				this.value = value;
				owner.put(key, value);
				return old;
			}

			public override bool equals(object obj) => obj is Map.Entry e && Equals(e.getKey(), key) && Equals(e.getValue(), value);
			public override int hashCode() => (key?.GetHashCode() ?? 0) ^ (value?.GetHashCode() ?? 0);
			public override string toString() => java.lang.String.valueOf(key) + "=" + java.lang.String.valueOf(value);
		}

		/// <summary>keySet, values and entrySet: views on the map's current content.</summary>
		private sealed class View : AbstractCollection, Set
		{
			private readonly HashMap owner;
			private readonly Func<IEnumerable<object>> items;
			private readonly Action<object> remover;
			private readonly Func<object, bool> test;

			internal View(HashMap owner, Func<IEnumerable<object>> items, Action<object> remover, Func<object, bool> contains)
			{
				this.owner = owner;
				this.items = items;
				this.remover = remover;
				test = contains;
			}

			internal override IEnumerable<object> Items => items();
			public override int size() => owner.size();
			public override bool contains(object o) => test != null ? test(o) : base.contains(o);
			public override bool add(object o) => throw new java.lang.UnsupportedOperationException();
			public override void clear() => owner.clear();

			public override bool remove(object o)
			{
				if (!contains(o))
					return false;
				remover(o);
				return true;
			}
		}
	}

	/// <summary>Dictionary keeps the order of insertion as long as no key is removed, which is
	/// all the callers do.</summary>
	[Serializable]
	public class LinkedHashMap : HashMap
	{
		public LinkedHashMap(int initialCapacity) { }
	}

	public static class Arrays
	{
		public static bool equals(byte[] a, byte[] b) => a == b || (a != null && b != null && a.SequenceEqual(b));
		public static int hashCode(byte[] a) => a == null ? 0 : a.Aggregate(1, (h, b) => 31 * h + (sbyte)b);
	}

	public static class Objects
	{
		public static bool equals(object a, object b) => a == b || (a != null && a.Equals(b));
	}
}

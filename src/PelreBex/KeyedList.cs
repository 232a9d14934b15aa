/*
 * Implements an ordered dictionary that stores every pair twice: in a Hashtable for key lookup and
 * in an ArrayList of DictionaryEntry values for order. The mutating members update both stores so
 * that they hold the same pairs. Lookups by key use the table, while reads by position,
 * enumeration, Keys and Values use the list. KeyedListEnumerator walks that same list rather than
 * a copy.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace PelreBex
{
	[ Serializable() ]
	public class KeyedList: ICollection, IDictionary, IOrderedDictionary
	{
		#region Constructors
		public KeyedList()
		{
		}
		#endregion
		#region IDictionary Members

		public void Add(object key, object value)
		{
			// The table is updated first, so a duplicate key throws before the list gains an entry
			// and the two stores stay in step.
			objectTable.Add(key, value);
			objectList.Add(new DictionaryEntry(key, value));
		}

		public void Clear()
		{
			objectTable.Clear();
			objectList.Clear();
		}

		public bool Contains(object key)
		{
			return objectTable.Contains(key);
		}


		public void CopyTo(System.Array array, int idx)
		{
			// Copies from the Hashtable, so the pairs arrive in hash order, not in list order.
			objectTable.CopyTo(array, idx);
		}

		public void Insert(int idx, object key, object value)
		{
			// An idx equal to Count is allowed and appends the pair at the end.
			if (idx > Count)
				throw new ArgumentOutOfRangeException("idx");
			objectTable.Add(key, value);
			objectList.Insert(idx, new DictionaryEntry(key, value));
		}

		public void Remove(object key)
		{
			objectTable.Remove(key);
			// The position is found by a linear scan, and an absent key leaves both stores
			// unchanged.
			int idx = GetIndex(key);
			if (idx >= 0)
				objectList.RemoveAt(idx);
		}

		public void RemoveAt(int idx)
		{
			if (idx >= Count)
				throw new ArgumentOutOfRangeException("idx");

			// The key is read from the list entry so that the matching table entry can be removed
			// as well.
			objectTable.Remove( ((DictionaryEntry) objectList[idx]).Key );
			objectList.RemoveAt(idx);
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			// The enumerator shares objectList itself, so changes made during enumeration are
			// visible to it.
			return new KeyedListEnumerator(objectList);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new KeyedListEnumerator(objectList);
		}

		#endregion
		#region Public Properties
		public int Count
		{
			get
			{
				return objectList.Count;
			}
		}
		public bool IsFixedSize
		{
			get
			{
				return(false);
			}
		}
		public bool IsReadOnly
		{
			get
			{
				return(false);
			}
		}
		public bool IsSynchronized
		{
			get
			{
				return(false);
			}
		}

		public object this[int idx]
		{
			get
			{
                // There is no explicit range check here, so ArrayList throws for an index outside
                // the list.
                DictionaryEntry de = (DictionaryEntry) objectList[idx];
				return( de.Value );
			}
			set
			{
				if (idx < 0 || idx >= Count)
					throw new ArgumentOutOfRangeException("idx");
                DictionaryEntry de = (DictionaryEntry)objectList[idx];
                object key = de.Key;
			
				// Update both the hash table and the array list.
				objectTable[key] = value;
				// Replaces the value while keeping the key and its position in the order.
				objectList[idx] = new DictionaryEntry(key, value);
			}
		}

		public object this[object key]
		{
			get
			{
				// A missing key yields null, as Hashtable does.
				return objectTable[key];
			}
			set
			{
                if (objectTable.Contains(key))
#pragma warning disable format
                    { objectTable[key] = value; objectList[GetIndex(key)] = new DictionaryEntry(key, value); return; }
#pragma warning restore format

				// A new key is appended at the end of the order.
				Add(key, value);

			}
		}
        #endregion
        #region Public Properties Members
        /// <summary>
        /// Return set of keys.
        /// </summary>
        public ICollection Keys
		{
			get
			{
				// Builds a new list on each call, in list order, so later changes to the
				// dictionary do not affect it.
				ArrayList t = new ArrayList();
				for (int i = 0; i <objectList.Count; i += 1)
#pragma warning disable format
                    { t.Add(((DictionaryEntry) objectList[i]).Key); }
#pragma warning restore format
				return(t);

			}
		}

		/// <summary>
		/// Get list of values.
		/// </summary>
		public ICollection Values
		{
			get
			{
				ArrayList t = new ArrayList();
			
				for (int i = 0; i <objectList.Count; i += 1)
#pragma warning disable format
                    { t.Add(((DictionaryEntry) objectList[i]).Value); }
#pragma warning restore format

				return(t);
			}
		}
        #endregion

        #region Public Properties ICollection
        public object SyncRoot
		{
			// Callers that synchronise lock on the dictionary object itself.
			get { return this; }
		}
		#endregion
		#region Support fields
		private Hashtable	objectTable = new Hashtable();
		private ArrayList	objectList = new ArrayList();
		#endregion
		#region Private methods
		/// <summary>
		/// Linear search that compares keys with Equals and returns -1 when the key is absent.
		/// </summary>
		private int GetIndex(object key)
		{
			for (int i = 0; i < objectList.Count; i += 1)
            {
                DictionaryEntry de = (DictionaryEntry) objectList[i];
				if (de.Key.Equals(key))
#pragma warning disable format
                    return(i);
#pragma warning restore format
            }
			return(-1);
		}
		#endregion
	}   // KeyedList

	public class KeyedListEnumerator: IDictionaryEnumerator
	{
		private ArrayList		list;
		/// <summary>
		/// Starts before the first entry, so Current is invalid until MoveNext has been called.
		/// </summary>
		private int				idx = -1;
		internal KeyedListEnumerator(ArrayList list)
		{
			this.list = list;
		}
		#region Implementation of IDictionaryEnumerator
		public bool MoveNext()
		{
			idx += 1;
			if (idx >= list.Count)
				return(false);
			return(true);
		}

		public void Reset()
		{
			idx = -1;
		}

		public object Current
		{
			get
			{
				// Throws before the first MoveNext and after MoveNext has returned false.
				if (idx < 0 || idx >= list.Count)
					throw new InvalidOperationException();
				return list[idx];
			}
		}

		public DictionaryEntry Entry
		{
			get
			{
				return (DictionaryEntry) Current;
			}
		}

		/// <summary>
		/// Get current value.
		/// </summary>
		public object Value
		{
			get
			{
				DictionaryEntry de = (DictionaryEntry) Current;
				return (de.Value);
			}
		}

		/// <summary>
		/// Get current key.
		/// </summary>
		public object Key
		{
			get
			{
				DictionaryEntry de = (DictionaryEntry) Current;
				return(de.Key);
			}
		}

		#endregion
	}
}

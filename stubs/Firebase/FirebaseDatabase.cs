// Stand-in for Firebase Realtime Database (Firebase.Database): one in-memory JSON tree per database URL; tasks complete at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.Database
{
	public class FirebaseDatabase
	{
		private static readonly Dictionary<string, FirebaseDatabase> databases = new Dictionary<string, FirebaseDatabase>();

		static FirebaseDatabase()
		{
			UnityEngine.EngineLoop.Resetting += databases.Clear;
		}

		// Null, a string, bool, long, double, or a Dictionary<string, object> of non-null nodes.
		internal object root;

		public static FirebaseDatabase GetInstance(FirebaseApp app)
		{
			if (app == null)
			{
				throw new ArgumentNullException(nameof(app));
			}
			var url = app.Options.DatabaseUrl?.ToString() ?? string.Empty;
			if (!databases.TryGetValue(url, out var database))
			{
				databases[url] = database = new FirebaseDatabase();
			}
			return database;
		}

		public DatabaseReference RootReference => new DatabaseReference(this, new string[0]);

		// Writes are applied as they are made, so none is ever outstanding.
		public void PurgeOutstandingWrites()
		{
		}

		internal static object At(object node, string[] path)
		{
			foreach (var key in path)
			{
				node = node is Dictionary<string, object> map && map.TryGetValue(key, out var child) ? child : null;
			}
			return node;
		}

		internal static object Put(object node, string[] path, int index, object value)
		{
			if (index == path.Length)
			{
				return value;
			}
			var map = node as Dictionary<string, object> ?? new Dictionary<string, object>();
			map.TryGetValue(path[index], out var child);
			child = Put(child, path, index + 1, value);
			if (child == null)
			{
				map.Remove(path[index]);
			}
			else
			{
				map[path[index]] = child;
			}
			return map.Count == 0 ? null : map;
		}

		// Copies a value into the tree's form: numbers become long (whole) or double, maps become dictionaries.
		internal static object ToNode(object value)
		{
			switch (value)
			{
				case null:
				case string _:
				case bool _:
				case long _:
					return value;
				case byte _:
				case sbyte _:
				case short _:
				case ushort _:
				case int _:
				case uint _:
				case ulong _:
				case float _:
				case double _:
				case decimal _:
					var d = Convert.ToDouble(value);
					return d == Math.Floor(d) && Math.Abs(d) < 9.2e18 ? (object)(long)d : d;
				case IDictionary dictionary:
					var map = new Dictionary<string, object>();
					foreach (DictionaryEntry entry in dictionary)
					{
						var child = ToNode(entry.Value);
						if (child != null)
						{
							map[entry.Key.ToString()] = child;
						}
					}
					return map.Count == 0 ? null : map;
				default:
					// Lists land here and throw, whereas the SDK accepts a list and stores it as a
					// map keyed by index.
					throw new ArgumentException("Unsupported database value type: " + value.GetType());
			}
		}
	}

	public class Query
	{
		internal readonly FirebaseDatabase database;
		internal readonly string[] path;
		private readonly string orderByChild;
		private readonly int limitToLast;

		internal Query(FirebaseDatabase database, string[] path, string orderByChild = null, int limitToLast = 0)
		{
			this.database = database;
			this.path = path;
			this.orderByChild = orderByChild;
			this.limitToLast = limitToLast;
		}

		public Query OrderByChild(string childPath)
		{
			return new Query(database, path, childPath, limitToLast);
		}

		public Query LimitToLast(int limit)
		{
			return new Query(database, path, orderByChild, limit);
		}

		public Task<DataSnapshot> GetValueAsync()
		{
			var node = DataSnapshot.Copy(FirebaseDatabase.At(database.root, path));
			var key = path.Length == 0 ? null : path[path.Length - 1];
			if (!(node is Dictionary<string, object> map))
			{
				return Task.FromResult(new DataSnapshot(key, node, null));
			}
			IEnumerable<string> keys = map.Keys.OrderBy(k => k, StringComparer.Ordinal);
			if (orderByChild != null)
			{
				var childPath = DatabaseReference.Split(orderByChild);
				keys = keys.OrderBy(k => FirebaseDatabase.At(map[k], childPath), Comparer<object>.Create(Compare));
			}
			var order = keys.ToList();
			if (limitToLast > 0 && order.Count > limitToLast)
			{
				order.RemoveRange(0, order.Count - limitToLast);
				map = order.ToDictionary(k => k, k => map[k]);
			}
			return Task.FromResult(new DataSnapshot(key, map, order));
		}

		// Firebase's order by child value: missing, false, true, numbers, strings, then objects.
		private static int Compare(object a, object b)
		{
			int rankA = Rank(a), rankB = Rank(b);
			if (rankA != rankB)
			{
				return rankA.CompareTo(rankB);
			}
			if (rankA == 3)
			{
				return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			}
			return rankA == 4 ? string.CompareOrdinal((string)a, (string)b) : 0;
		}

		private static int Rank(object value)
		{
			switch (value)
			{
				case null: return 0;
				case bool flag: return flag ? 2 : 1;
				case long _:
				case double _: return 3;
				case string _: return 4;
				default: return 5;
			}
		}
	}

	public class DatabaseReference : Query
	{
		internal DatabaseReference(FirebaseDatabase database, string[] path) : base(database, path)
		{
		}

		public string Key => path.Length == 0 ? null : path[path.Length - 1];

		public DatabaseReference Child(string pathString)
		{
			return new DatabaseReference(database, path.Concat(Split(pathString)).ToArray());
		}

		public Task SetValueAsync(object value)
		{
			database.root = FirebaseDatabase.Put(database.root, path, 0, FirebaseDatabase.ToNode(value));
			return Task.CompletedTask;
		}

		internal static string[] Split(string pathString)
		{
			return pathString.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}

	public class DataSnapshot
	{
		private readonly object node;
		private readonly IList<string> order;

		internal DataSnapshot(string key, object node, IList<string> order)
		{
			Key = key;
			this.node = node;
			this.order = order;
		}

		public string Key { get; }
		/// <summary>
		/// A map whose keys are 0, 1, 2 and so on stays a dictionary here, where the SDK may give
		/// it back as a list.
		/// </summary>
		public object Value => Copy(node);
		public bool Exists => node != null;
		public long ChildrenCount => (node as Dictionary<string, object>)?.Count ?? 0;

		public IEnumerable<DataSnapshot> Children
		{
			get
			{
				if (!(node is Dictionary<string, object> map))
				{
					return Enumerable.Empty<DataSnapshot>();
				}
				var keys = order ?? map.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList();
				return keys.Select(k => new DataSnapshot(k, map[k], null)).ToList();
			}
		}

		public DataSnapshot Child(string path)
		{
			var keys = DatabaseReference.Split(path);
			return new DataSnapshot(keys.LastOrDefault(), FirebaseDatabase.At(node, keys), null);
		}

		internal static object Copy(object node)
		{
			return node is Dictionary<string, object> map ? map.ToDictionary(e => e.Key, e => Copy(e.Value)) : node;
		}
	}
}

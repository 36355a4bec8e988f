/*
 * Typed handles on single PlayerPrefs keys. The base class answers Value with its default while
 * the key is absent, otherwise with the subclass's Read, and passes every set straight to Write.
 * The subclasses map their types onto HPlayerPrefs: bool and int as ints, uint and long as decimal
 * strings, string as it is, string arrays joined by one separator, and any other type as
 * JsonUtility JSON. No value is cached, so each read goes to PlayerPrefs and handles sharing a key
 * see each other's writes.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
	/// <summary>
	/// A value kept in PlayerPrefs under one key, read and written through Value; reads as its
	/// default while the key is absent.
	/// </summary>
	public abstract class PlayerPrefValue<T>
	{
		protected readonly string key;
		protected readonly T defaultValue;

		protected PlayerPrefValue(string key, T defaultValue)
		{
			this.key = key;
			this.defaultValue = defaultValue;
		}

		public T Value
		{
			// Reading never writes the default, so the key stays absent until Value is set.
			get => HPlayerPrefs.HasKey(key) ? Read() : defaultValue;
			set => Write(value);
		}

		protected abstract T Read();

		protected abstract void Write(T value);

		/// <summary>
		/// Each conversion reads Value again, so it reflects the current stored value.
		/// </summary>
		public static implicit operator T(PlayerPrefValue<T> playerPref) => playerPref.Value;
	}

	public class BoolPP : PlayerPrefValue<bool>
	{
		public BoolPP(string key, bool defaultValue = false) : base(key, defaultValue) { }
		protected override bool Read() => HPlayerPrefs.GetBool(key, defaultValue);
		protected override void Write(bool value) => HPlayerPrefs.SetBool(key, value);
	}

	public class IntPP : PlayerPrefValue<int>
	{
		public IntPP(string key, int defaultValue = 0) : base(key, defaultValue) { }
		protected override int Read() => HPlayerPrefs.GetInt(key, defaultValue);
		protected override void Write(int value) => HPlayerPrefs.SetInt(key, value);
	}

	public class UIntPP : PlayerPrefValue<uint>
	{
		public UIntPP(string key, uint defaultValue = 0u) : base(key, defaultValue) { }
		/// <summary>
		/// Kept as a long string so values above int.MaxValue survive: 4000000000 is stored as
		/// "4000000000" and read back unchanged.
		/// </summary>
		protected override uint Read() => (uint)HPlayerPrefs.GetLong(key, defaultValue);
		protected override void Write(uint value) => HPlayerPrefs.SetLong(key, value);
	}

	public class LongPP : PlayerPrefValue<long>
	{
		public LongPP(string key, long defaultValue = 0L) : base(key, defaultValue) { }
		protected override long Read() => HPlayerPrefs.GetLong(key, defaultValue);
		protected override void Write(long value) => HPlayerPrefs.SetLong(key, value);
	}

	public class StringPP : PlayerPrefValue<string>
	{
		public StringPP(string key, string defaultValue = "") : base(key, defaultValue) { }
		protected override string Read() => HPlayerPrefs.GetString(key, defaultValue);
		protected override void Write(string value) => HPlayerPrefs.SetString(key, value);
	}

	/// <summary>Strings joined by a separator under one key; null while nothing is stored.</summary>
	public class StringArrayPP : PlayerPrefValue<string[]>
	{
		private readonly char separator;

		/// <summary>
		/// The default is null, which is how an absent key shows up to callers.
		/// </summary>
		public StringArrayPP(string key, char separator) : base(key, null)
		{
			this.separator = separator;
		}

		/// <summary>
		/// Items that contain the separator come back split into several. An empty array written
		/// earlier is stored as "" and reads back as one empty item.
		/// </summary>
		protected override string[] Read() => HPlayerPrefs.GetString(key).Split(separator);
		protected override void Write(string[] value) => HPlayerPrefs.SetString(key, string.Join(separator.ToString(), value));

		/// <summary>
		/// Reads the whole list, appends a copy with the new item, and writes the joined string
		/// back. On an absent key it starts a one-item list.
		/// </summary>
		public void Add(string item) => Value = Value == null ? new[] { item } : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Append(Value, item));

		/// <summary>
		/// Deleting the key returns Value to null, not to an empty array.
		/// </summary>
		public void Clear() => UnityEngine.PlayerPrefs.DeleteKey(key);
	}

	/// <summary>Any serializable type, stored as JSON with Unity's field rules.</summary>
	public class CustomPP<T> : PlayerPrefValue<T>
	{
		public CustomPP(string key, T defaultValue) : base(key, defaultValue) { }
		protected override T Read() => UnityEngine.JsonUtility.FromJson<T>(HPlayerPrefs.GetString(key));
		protected override void Write(T value) => HPlayerPrefs.SetString(key, UnityEngine.JsonUtility.ToJson(value));
	}
}

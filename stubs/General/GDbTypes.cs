// Stand-in for the maker's framework value types (Telvovio.General): Null-aware classes for the
// database values that the server code reads, writes and passes on, with the conversions and
// operators the code uses. Equality follows C# nullable rules: Null equals Null (and a null
// reference); Null never equals a value.
using System;
using System.Globalization;

namespace Telvovio.General
{
	/// <summary>A value that the database layer binds as a parameter or fills from a row.</summary>
	public interface IGDbType
	{
		bool IsNull { get; }
		/// <summary>The value to bind: DBNull.Value when Null.</summary>
		object DbValue { get; }
		/// <summary>Fills the value from a database column; DBNull makes it Null.</summary>
		void SetDbValue(object value);
	}

	/// <summary>Base of the framework value types.</summary>
	public abstract class GDbType : IGDbType
	{
		public abstract bool IsNull { get; }
		public abstract object DbValue { get; }
		public abstract void SetDbValue(object value);

		internal static bool IsNullRef(GDbType a)
		{
			return ReferenceEquals(a, null) || a.IsNull;
		}

		internal static bool Same(GDbType a, GDbType b)
		{
			if (IsNullRef(a) || IsNullRef(b))
				return IsNullRef(a) && IsNullRef(b);
			return Equals(a.DbValue, b.DbValue);
		}

		public override bool Equals(object obj)
		{
			return obj is GDbType other && Same(this, other);
		}

		public override int GetHashCode()
		{
			return IsNull ? 0 : DbValue.GetHashCode();
		}

		/// <summary>Converts what the database gives into the CLR type of a value.</summary>
		public static object ConvertFromDb(object value, Type type)
		{
			if (value == null || value is DBNull)
				return DBNull.Value;
			if (type == typeof(DateTime))
			{
				if (value is DateTime)
					return value;
				string text = Convert.ToString(value, CultureInfo.InvariantCulture);
				return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
			}
			if (type == typeof(bool))
			{
				if (value is string s)
					return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
				return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
			}
			if (type == typeof(string))
			{
				if (value is DateTime dt)
					return FormatDateTime(dt);
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			if (type == typeof(byte[]))
				return value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>ISO 8601 text in which the database keeps a date and time.</summary>
		public static string FormatDateTime(DateTime value)
		{
			return value.ToString(value.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>Common part of the value types over a CLR struct.</summary>
	public abstract class GValueType<T> : GDbType where T : struct
	{
		protected T m_value;
		protected bool m_isNull = true;

		public override bool IsNull
		{
			get { return m_isNull; }
		}

		/// <summary>The value; reading it from a Null value is an error, setting it makes it not Null.</summary>
		public T Value
		{
			get
			{
				if (m_isNull)
					throw new InvalidOperationException("Hodnota je Null.");
				return m_value;
			}
			set { Set(value); }
		}

		/// <summary>The value as stored, its type's default when Null.</summary>
		public T BaseValue
		{
			get { return m_value; }
		}

		public override object DbValue
		{
			get { return m_isNull ? DBNull.Value : (object)m_value; }
		}

		public override void SetDbValue(object value)
		{
			object converted = ConvertFromDb(value, typeof(T));
			m_isNull = converted is DBNull;
			m_value = m_isNull ? default(T) : (T)converted;
		}

		protected void Set(T value)
		{
			m_value = value;
			m_isNull = false;
		}

		public override string ToString()
		{
			return m_isNull ? "" : Convert.ToString(m_value, CultureInfo.InvariantCulture);
		}
	}

	public sealed class GString : GDbType
	{
		private string m_value;

		public static GString Null
		{
			get { return new GString(); }
		}

		public GString() { }

		public GString(string value)
		{
			m_value = value;
		}

		/// <summary>A Null text of the given maximal length, to be filled by a select.</summary>
		public GString(ushort maxLength)
		{
		}

		public override bool IsNull
		{
			get { return m_value == null; }
		}

		public bool IsNullOrEmpty
		{
			get { return string.IsNullOrEmpty(m_value); }
		}

		/// <summary>The text; null when Null.</summary>
		public string Value
		{
			get { return m_value; }
		}

		/// <summary>The text; null when Null.</summary>
		public string BaseValue
		{
			get { return m_value; }
		}

		public int Length
		{
			get { return m_value == null ? 0 : m_value.Length; }
		}

		public override object DbValue
		{
			get { return m_value == null ? DBNull.Value : (object)m_value; }
		}

		public override void SetDbValue(object value)
		{
			object converted = ConvertFromDb(value, typeof(string));
			m_value = converted is DBNull ? null : (string)converted;
		}

		public GString Trim()
		{
			return m_value == null ? new GString() : new GString(m_value.Trim());
		}

		/// <summary>At most the first length characters.</summary>
		public static GString Left(GString text, ushort length)
		{
			if (IsNullRef(text))
				return new GString();
			return text.m_value.Length <= length ? new GString(text.m_value) : new GString(text.m_value.Substring(0, length));
		}

		/// <summary>A text of at most the given length.</summary>
		public static GString ReadOnly(string value, ushort maxLength)
		{
			return Left(value, maxLength);
		}

		public override string ToString()
		{
			return m_value ?? "";
		}

		public static implicit operator GString(string value) { return new GString(value); }
		public static implicit operator string(GString value) { return ReferenceEquals(value, null) ? null : value.m_value; }
		public static bool operator ==(GString a, GString b) { return Same(a, b); }
		public static bool operator !=(GString a, GString b) { return !Same(a, b); }
		public static GString operator +(GString a, GString b) { return new GString((a?.m_value ?? "") + (b?.m_value ?? "")); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GBoolean : GValueType<bool>
	{
		public static GBoolean Null { get { return new GBoolean(); } }
		public GBoolean() { }
		public GBoolean(bool value) { Set(value); }

		public static implicit operator GBoolean(bool value) { return new GBoolean(value); }
		/// <summary>Null reads as false.</summary>
		public static implicit operator bool(GBoolean value) { return !IsNullRef(value) && value.m_value; }
		public static bool operator ==(GBoolean a, GBoolean b) { return Same(a, b); }
		public static bool operator !=(GBoolean a, GBoolean b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GInt16 : GValueType<short>
	{
		public static GInt16 Null { get { return new GInt16(); } }
		public GInt16() { }
		public GInt16(short value) { Set(value); }
		public GInt16(int value) { Set(checked((short)value)); }

		/// <summary>An int that does not fit a short is an error.</summary>
		public static implicit operator GInt16(int value) { return new GInt16(value); }
		public static explicit operator short(GInt16 value) { return value.Value; }
		public static implicit operator GInt32(GInt16 value) { return IsNullRef(value) ? new GInt32() : new GInt32(value.m_value); }
		/// <summary>Null when either side is Null.</summary>
		public static GInt16 operator +(GInt16 a, GInt16 b) { return IsNullRef(a) || IsNullRef(b) ? new GInt16() : new GInt16(a.m_value + b.m_value); }
		public static bool operator ==(GInt16 a, GInt16 b) { return Same(a, b); }
		public static bool operator !=(GInt16 a, GInt16 b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GInt32 : GValueType<int>
	{
		public static GInt32 Null { get { return new GInt32(); } }
		public GInt32() { }
		public GInt32(int value) { Set(value); }

		public static implicit operator GInt32(int value) { return new GInt32(value); }
		public static explicit operator int(GInt32 value) { return value.Value; }
		public static bool operator ==(GInt32 a, GInt32 b) { return Same(a, b); }
		public static bool operator !=(GInt32 a, GInt32 b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GInt64 : GValueType<long>
	{
		public static GInt64 Null { get { return new GInt64(); } }
		public GInt64() { }
		public GInt64(long value) { Set(value); }

		public static implicit operator GInt64(long value) { return new GInt64(value); }
		public static explicit operator long(GInt64 value) { return value.Value; }
		public static bool operator ==(GInt64 a, GInt64 b) { return Same(a, b); }
		public static bool operator !=(GInt64 a, GInt64 b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GDecimal : GValueType<decimal>
	{
		public static GDecimal Null { get { return new GDecimal(); } }
		public GDecimal() { }
		public GDecimal(decimal value) { Set(value); }

		public static implicit operator GDecimal(decimal value) { return new GDecimal(value); }
		public static explicit operator decimal(GDecimal value) { return value.Value; }
		public static bool operator ==(GDecimal a, GDecimal b) { return Same(a, b); }
		public static bool operator !=(GDecimal a, GDecimal b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	/// <summary>A date and time, kept in the database as ISO 8601 text.</summary>
	public sealed class GDateTime : GValueType<DateTime>
	{
		public static GDateTime Null { get { return new GDateTime(); } }
		public GDateTime() { }
		public GDateTime(DateTime value) { Set(value); }

		public override object DbValue
		{
			get { return m_isNull ? DBNull.Value : (object)FormatDateTime(m_value); }
		}

		/// <summary>Reads d.M.yyyy H:mm:ss (the Czech form) or ISO 8601.</summary>
		public static GDateTime Parse(string text)
		{
			string[] formats = { "d.M.yyyy H:mm:ss", "d.M.yyyy HH:mm:ss", "d.M.yyyy", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss" };
			return new GDateTime(DateTime.ParseExact(text.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None));
		}

		public int Year { get { return Value.Year; } }
		public int Month { get { return Value.Month; } }
		public int Day { get { return Value.Day; } }
		public int Hour { get { return Value.Hour; } }
		public int Minute { get { return Value.Minute; } }
		public int Second { get { return Value.Second; } }

		public static implicit operator GDateTime(DateTime value) { return new GDateTime(value); }
		public static explicit operator DateTime(GDateTime value) { return value.Value; }
		public static bool operator ==(GDateTime a, GDateTime b) { return Same(a, b); }
		public static bool operator !=(GDateTime a, GDateTime b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString()
		{
			return m_isNull ? "" : FormatDateTime(m_value);
		}
	}

	/// <summary>A date without time, kept in the database as ISO 8601 text.</summary>
	public sealed class GDate : GValueType<DateTime>
	{
		public static GDate Null { get { return new GDate(); } }
		public GDate() { }
		public GDate(DateTime value) { Set(value.Date); }

		public override object DbValue
		{
			get { return m_isNull ? DBNull.Value : (object)m_value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
		}

		public static implicit operator GDate(DateTime value) { return new GDate(value); }
		public static explicit operator GDateTime(GDate value) { return IsNullRef(value) ? new GDateTime() : new GDateTime(value.m_value); }
		public static explicit operator GDate(GDateTime value) { return IsNullRef(value) ? new GDate() : new GDate(value.Value); }
		public static explicit operator DateTime(GDate value) { return value.Value; }
		public static bool operator ==(GDate a, GDate b) { return Same(a, b); }
		public static bool operator !=(GDate a, GDate b) { return !Same(a, b); }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString()
		{
			return m_isNull ? "" : m_value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>The date in the given format; empty when Null.</summary>
		public string ToString(string format)
		{
			return m_isNull ? "" : m_value.ToString(format, CultureInfo.InvariantCulture);
		}
	}
}

// Stand-in for the VALRELIO platform (host), written from its callers in src/: the entity property bag
// with change tracking, typed accessors, multilingual strings, data-dictionary values and smart enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Extensions;

namespace VALRELIO.Runtime.DataObject.Entity
{
    public interface IAccessor
    {
        object this[string propertyName] { get; set; }
    }

    public interface IEntity : IAccessor
    {
        object Get(string propertyName);
        void Set(string propertyName, object value);
        void SetNull(string propertyName);
        IEntity GetEntity(string propertyName);
        void SetEntity(string propertyName, IEntity value);
        string[] GetProperties();
        string GetTypeName();
    }

    public class ChangeSummary
    {
        public ChangeSummary(string[] changedProperties) { ChangedProperties = changedProperties; }
        public string[] ChangedProperties { get; private set; }
    }

    /// <summary>Members shared by every entity family: a property bag keyed by property name.</summary>
    [Serializable]
    public abstract class EntityBase : IEntity, ISerializable
    {
        private readonly string typeName;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<string> changed = new List<string>();

        protected EntityBase(string typeName) { this.typeName = typeName; }

        protected EntityBase(SerializationInfo info, StreamingContext context)
        {
            typeName = info.GetString("$type");
            foreach (SerializationEntry entry in info)
                if (entry.Name != "$type") values[entry.Name] = entry.Value;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("$type", typeName);
            foreach (var pair in values) info.AddValue(pair.Key, pair.Value);
        }

        public object this[string propertyName] { get { return Get(propertyName); } set { Set(propertyName, value); } }

        public string GetTypeName() { return typeName; }

        public object Get(string propertyName)
        {
            object value;
            return values.TryGetValue(propertyName, out value) ? value : null;
        }

        public void Set(string propertyName, object value)
        {
            object old = Get(propertyName);
            values[propertyName] = value;
            if (!Equals(old, value) && !changed.Contains(propertyName)) changed.Add(propertyName);
        }

        public void SetNull(string propertyName) { Set(propertyName, null); }

        public IEntity GetEntity(string propertyName) { return Get(propertyName) as IEntity; }

        public void SetEntity(string propertyName, IEntity value) { Set(propertyName, value); }

        public void SetEntity<T>(string propertyName, T value) where T : IEntity { Set(propertyName, value); }

        public IList GetList(string propertyName)
        {
            var list = Get(propertyName) as IList;
            if (list == null) values[propertyName] = list = new List<string>();
            return list;
        }

        public string[] GetProperties()
        {
            return MetadataHelper.Instance.GetPropertyNames(typeName, GetType()).Union(values.Keys).ToArray();
        }

        /// <summary>Whether a value was ever set (read or written) for the property.</summary>
        public bool HasValue(string propertyName) { return values.ContainsKey(propertyName); }

        public ChangeSummary GetChangeSummary() { return new ChangeSummary(changed.ToArray()); }

        public void AcceptChanges() { changed.Clear(); }
    }

    /// <summary>Persistent (table-backed) entity.</summary>
    [Serializable]
    public abstract class BaseEntity : VALRELIOEntity
    {
        protected BaseEntity(string typeName) : base(typeName) { }
        protected BaseEntity(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Persistent tree node: ID, PID, Code, Name, FullCode, IsLeaf, OrderNo, Level.</summary>
    [Serializable]
    public abstract class BaseTree : BaseEntity
    {
        protected BaseTree(string typeName) : base(typeName) { }
        protected BaseTree(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public long ID { get { return this.GetLong("ID"); } set { this.SetLong("ID", value); } }
        public long PID { get { return this.GetLong("PID"); } set { this.SetLong("PID", value); } }
        public string Code { get { return this.GetString("Code"); } set { this.SetString("Code", value); } }
        public string Name { get { return this.GetString("Name"); } set { this.SetString("Name", value); } }
        public string FullCode { get { return this.GetString("FullCode"); } set { this.SetString("FullCode", value); } }
        public bool IsLeaf { get { return this.GetBoolean("IsLeaf"); } set { this.SetBoolean("IsLeaf", value); } }
        public int OrderNo { get { return this.GetInteger("OrderNo"); } set { this.SetInteger("OrderNo", value); } }
        public int Level { get { return this.GetInteger("Level"); } set { this.SetInteger("Level", value); } }
    }

    /// <summary>Non-persistent (query, view, DTO) entity.</summary>
    [Serializable]
    public class SimpleEntity : EntityBase
    {
        public SimpleEntity(string typeName) : base(typeName) { }
        protected SimpleEntity(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public abstract class VALRELIOEntity : EntityBase
    {
        protected VALRELIOEntity(string typeName) : base(typeName) { }
        protected VALRELIOEntity(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class LongKey
    {
        public LongKey(string typeName) { TypeName = typeName; }
        public string TypeName { get; private set; }
        public long Value { get; set; }
    }

    public static class EntityFactory
    {
        public static IEntity CreateEntity(string entityName)
        {
            Type type = MetadataHelper.Instance.GetConcreteType(entityName);
            if (type == null) throw new ArgumentException("No concrete entity class is registered for " + entityName);
            return (IEntity)Activator.CreateInstance(type);
        }
    }
}

namespace VALRELIO.Runtime.DataObject.Extensions
{
    using VALRELIO.Runtime.DataObject.Entity;

    public static class EntityExtensions
    {
        private static T Read<T>(IEntity e, string p)
        {
            object v = e.Get(p);
            if (v == null || v is DBNull) return default(T);
            if (v is T) return (T)v;
            if (typeof(T) == typeof(DateTime) && v is string) return (T)(object)DateTime.Parse((string)v, CultureInfo.InvariantCulture);
            return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }

        public static bool GetBoolean(this IEntity e, string p) { return Read<bool>(e, p); }
        public static DateTime GetDateTime(this IEntity e, string p) { return Read<DateTime>(e, p); }
        public static int GetInteger(this IEntity e, string p) { return Read<int>(e, p); }
        public static long GetLong(this IEntity e, string p) { return Read<long>(e, p); }
        public static string GetString(this IEntity e, string p) { object v = e.Get(p); return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture); }
        public static MultilingualString GetMultilingualString(this IEntity e, string p)
        {
            object v = e.Get(p);
            return v as MultilingualString ?? (v == null ? null : new MultilingualString(v.ToString()));
        }
        public static void SetBoolean(this IEntity e, string p, bool v) { e.Set(p, v); }
        public static void SetChar(this IEntity e, string p, char v) { e.Set(p, v); }
        public static void SetDateTime(this IEntity e, string p, DateTime v) { e.Set(p, v); }
        public static void SetDecimal(this IEntity e, string p, decimal v) { e.Set(p, v); }
        public static void SetDouble(this IEntity e, string p, double v) { e.Set(p, v); }
        public static void SetFloat(this IEntity e, string p, float v) { e.Set(p, v); }
        public static void SetInteger(this IEntity e, string p, int v) { e.Set(p, v); }
        public static void SetLong(this IEntity e, string p, long v) { e.Set(p, v); }
        public static void SetString(this IEntity e, string p, string v) { e.Set(p, v); }
        public static void SetMultilingualString(this IEntity e, string p, MultilingualString v) { e.Set(p, v); }
        public static void SetEntity<T>(this IEntity e, string p, T v) where T : IEntity { e.SetEntity(p, v); }
    }
}

namespace VALRELIO.Runtime.DataObject
{
    /// <summary>Value of a multilingual property: one text per language key ("zh_CN", "en_US").</summary>
    [Serializable]
    public class MultilingualString
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public MultilingualString() { }
        public MultilingualString(string text) { texts[""] = text; }

        private static string Key(string language) { return (language ?? "").Replace('-', '_'); }

        public string GetValue(CultureInfo culture)
        {
            string text;
            if (culture != null && texts.TryGetValue(Key(culture.Name), out text)) return text;
            return texts.TryGetValue("", out text) ? text : texts.Values.FirstOrDefault();
        }

        public void SetValue(string value, string language)
        {
            texts[Key(language)] = value;
            if (!texts.ContainsKey("")) texts[""] = value;
        }

        public override string ToString() { return GetValue(CultureInfo.CurrentUICulture); }
    }

    /// <summary>Value of a data-dictionary property: the item key and its display text.</summary>
    [Serializable]
    public class DataDict
    {
        public DataDict(string key, string value) { Key = key; Value = value; }
        public string Key { get; private set; }
        public string Value { get; private set; }
        public override string ToString() { return Key; }
    }
}

namespace VALRELIO.Runtime.DataObject.Enums
{
    /// <summary>Smart enum: items register themselves per metadata name when constructed.</summary>
    [Serializable]
    public abstract class VALRELIOEnum : ISerializable
    {
        private static readonly Dictionary<string, ArrayList> registry = new Dictionary<string, ArrayList>();

        protected VALRELIOEnum(string metadataName, string name, string value, bool isDefault)
        {
            MetadataName = metadataName; Name = name; Value = value; IsDefault = isDefault;
            lock (registry)
            {
                ArrayList items;
                if (!registry.TryGetValue(metadataName, out items)) registry[metadataName] = items = new ArrayList();
                items.Add(this);
            }
        }

        protected VALRELIOEnum(SerializationInfo info, StreamingContext context)
        {
            MetadataName = info.GetString("MetadataName"); Name = info.GetString("Name"); Value = info.GetString("Value");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("MetadataName", MetadataName); info.AddValue("Name", Name); info.AddValue("Value", Value);
        }

        public string MetadataName { get; private set; }
        public string Name { get; private set; }
        public string Value { get; private set; }
        public bool IsDefault { get; private set; }

        protected static ArrayList InnerGetEnumItems(string metadataName)
        {
            lock (registry)
            {
                ArrayList items;
                return registry.TryGetValue(metadataName, out items) ? new ArrayList(items) : new ArrayList();
            }
        }

        internal static ArrayList Items(string metadataName) { return InnerGetEnumItems(metadataName); }

        public override string ToString() { return Name; }
        public override bool Equals(object obj) { var o = obj as VALRELIOEnum; return o != null && o.MetadataName == MetadataName && o.Value == Value; }
        public override int GetHashCode() { return (MetadataName + "#" + Value).GetHashCode(); }
    }

    public static class EnumFactory
    {
        public static VALRELIOEnum Parse(string metadataName, string name)
        {
            return VALRELIOEnum.Items(metadataName).Cast<VALRELIOEnum>().FirstOrDefault(i => i.Name == name);
        }

        public static VALRELIOEnum ValueOf(string metadataName, string value)
        {
            return VALRELIOEnum.Items(metadataName).Cast<VALRELIOEnum>().FirstOrDefault(i => i.Value == value);
        }
    }
}

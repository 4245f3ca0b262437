// Stand-in for the VALRELIO platform (host), written from its callers in src/: metadata read by
// reflection from the loaded classes that carry [Business]. Conventions: see stubs/README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata.Model.Enums;
using VALRELIO.Runtime.Metadata.Model.Query;

namespace VALRELIO.Runtime.Metadata.Model
{
    public enum BasicDataType
    {
        VALRELIOString = 1,
        VALRELIOEnum = 2,
        DataDict = 3,
        ReferType = 4,
        Double = 5,
        Long = 6,
        Decimal = 7,
        Integer = 8,
        Boolean = 9,
        DateTime = 10
    }

    public interface IDataTypeInfo
    {
        BasicDataType BasicType { get; }
        string FullTypeName { get; }
    }

    public interface IExtendData
    {
        string GetValue(string key);
        bool HasExtendData(string key);
    }

    public interface IMetadataObject
    {
        string Name { get; }
        DataObject.MultilingualString Alias { get; }
        IExtendData ExtData { get; }
    }

    /// <summary>Extension data of an entity class or property (the platform keeps it in its metadata files).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ExtDataAttribute : Attribute
    {
        public ExtDataAttribute(string key, string value) { Key = key; Value = value; }
        public string Key { get; private set; }
        public string Value { get; private set; }
    }

    internal class DataTypeInfo : IDataTypeInfo
    {
        public BasicDataType BasicType { get; set; }
        public string FullTypeName { get; set; }
    }

    internal class ExtendData : IExtendData
    {
        private readonly Dictionary<string, string> data;
        public ExtendData(MemberInfo member) { data = member.GetCustomAttributes(typeof(ExtDataAttribute), true).Cast<ExtDataAttribute>().ToDictionary(a => a.Key, a => a.Value); }
        public string GetValue(string key) { string v; return data.TryGetValue(key, out v) ? v : null; }
        public bool HasExtendData(string key) { return data.ContainsKey(key); }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.Entity
{
    public interface IEntityInfo : IMetadataObject
    {
        string FullName { get; }
        IPropertyInfo[] GetAllProperties();
    }

    public interface IPersistentEntityInfo : IEntityInfo { }

    public interface IPropertyInfo : IMetadataObject
    {
        IDataTypeInfo DataType { get; }
        bool IsKey { get; }
        bool IsMultilingual { get; }
        bool IsNullable { get; }
    }

    public interface IPersistentPropertyInfo : IPropertyInfo { }

    /// <summary>Metadata of one entity class (placeholder name for what the platform's entity infos share).</summary>
    public abstract class EntityInfoBase : IEntityInfo
    {
        private IPropertyInfo[] properties;

        protected EntityInfoBase(string name, Type type)
        {
            FullName = name; ClrType = type;
            ExtData = new ExtendData(type);
            var display = (System.ComponentModel.DisplayNameAttribute)type.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), true).FirstOrDefault();
            Alias = new DataObject.MultilingualString(display != null ? display.DisplayName : name.Split('.').Last());
            for (Type b = type.BaseType; b != null; b = b.BaseType)
            {
                var parent = (BusinessAttribute)b.GetCustomAttributes(typeof(BusinessAttribute), false).FirstOrDefault();
                if (parent != null) { ParentEntityName = parent.Name; break; }
            }
        }

        public string FullName { get; private set; }
        public string Name { get { return FullName; } }
        public Type ClrType { get; private set; }
        public DataObject.MultilingualString Alias { get; private set; }
        public IExtendData ExtData { get; private set; }
        /// <summary>The nearest base class's entity name, "" when there is none.</summary>
        public string ParentEntityName { get; private set; } = string.Empty;
        public string TableName { get { return FullName.Replace('.', '_'); } }

        public IPropertyInfo[] GetAllProperties()
        {
            return properties ?? (properties = ClrType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && p.CanRead && p.CanWrite && p.DeclaringType != typeof(object))
                .GroupBy(p => p.Name).Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First())
                .Select(p => PersistentPropertyInfo.Create(this, p)).ToArray());
        }

        private static int Depth(Type type) { int depth = 0; for (; type != null; type = type.BaseType) depth++; return depth; }

        public PersistentPropertyInfo KeyProperty
        {
            get { return GetAllProperties().Cast<PersistentPropertyInfo>().FirstOrDefault(p => p.IsKey); }
        }
    }

    public class PersistentEntityInfo : EntityInfoBase, IPersistentEntityInfo
    {
        public PersistentEntityInfo(string name, Type type) : base(name, type) { }
        public IPersistentPropertyInfo[] GetAllPersistentProperties() { return GetAllProperties().Cast<IPersistentPropertyInfo>().ToArray(); }
    }

    public class PersistentPropertyInfo : IPersistentPropertyInfo, IQueryPropertyInfo
    {
        internal static PersistentPropertyInfo Create(EntityInfoBase owner, System.Reflection.PropertyInfo p)
        {
            var info = typeof(IEntity).IsAssignableFrom(p.PropertyType) ? new LinkPropertyInfo() : new PersistentPropertyInfo();
            info.ClrProperty = p;
            info.Name = p.Name;
            var display = (System.ComponentModel.DisplayNameAttribute)p.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), true).FirstOrDefault();
            info.Alias = new DataObject.MultilingualString(display != null ? display.DisplayName : p.Name);
            info.ExtData = new ExtendData(p);
            string shortName = owner.ClrType.Name;
            info.IsKey = p.Name == "ID" || (p.Name == shortName + "Id" && owner.ClrType.GetProperty("ID") == null);
            info.IsMultilingual = p.PropertyType == typeof(DataObject.MultilingualString);
            info.IsNullable = !info.IsKey && (!p.PropertyType.IsValueType || Nullable.GetUnderlyingType(p.PropertyType) != null);
            info.DataType = new DataTypeInfo { BasicType = KindOf(p.PropertyType), FullTypeName = TypeNameOf(p) };
            return info;
        }

        private static BasicDataType KindOf(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (typeof(IEntity).IsAssignableFrom(t)) return BasicDataType.ReferType;
            if (typeof(VALRELIOEnum).IsAssignableFrom(t) || t.IsEnum) return BasicDataType.VALRELIOEnum;
            if (t == typeof(DataObject.DataDict)) return BasicDataType.DataDict;
            if (t == typeof(bool)) return BasicDataType.Boolean;
            if (t == typeof(DateTime)) return BasicDataType.DateTime;
            if (t == typeof(long)) return BasicDataType.Long;
            if (t == typeof(int) || t == typeof(short) || t == typeof(byte)) return BasicDataType.Integer;
            if (t == typeof(decimal)) return BasicDataType.Decimal;
            if (t == typeof(double) || t == typeof(float)) return BasicDataType.Double;
            return BasicDataType.VALRELIOString;
        }

        private static string TypeNameOf(System.Reflection.PropertyInfo p)
        {
            var business = (BusinessAttribute)p.PropertyType.GetCustomAttributes(typeof(BusinessAttribute), false).FirstOrDefault();
            if (business != null) return business.Name;
            var ext = p.GetCustomAttributes(typeof(ExtDataAttribute), true).Cast<ExtDataAttribute>().FirstOrDefault(a => a.Key == "DictId");
            if (ext != null) return ext.Value + "#" + p.Name;
            return p.PropertyType.FullName;
        }

        public System.Reflection.PropertyInfo ClrProperty { get; private set; }
        public string Name { get; private set; }
        public string ColumnName { get { return Name; } }
        public DataObject.MultilingualString Alias { get; private set; }
        public IExtendData ExtData { get; private set; }
        public IDataTypeInfo DataType { get; private set; }
        public bool IsKey { get; private set; }
        public bool IsMultilingual { get; private set; }
        public bool IsNullable { get; private set; }
        /// <summary>Simple properties can be filtered and sorted on, links cannot.</summary>
        public bool IsFilterable { get { return !(this is LinkPropertyInfo); } }
        public bool IsSortable { get { return !(this is LinkPropertyInfo); } }
    }

    /// <summary>Relation of a link property: its column, or the one named by ExtData "RelationColumn" (a column of the linked entity).</summary>
    public class RelationInfo
    {
        public string ColumnName { get; internal set; }
    }

    public class LinkPropertyInfo : PersistentPropertyInfo
    {
        public RelationInfo Relation { get { return new RelationInfo { ColumnName = ExtData.GetValue("RelationColumn") ?? ColumnName }; } }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.Query
{
    public interface IQueryEntityInfo : IEntityInfo { }

    public interface IQueryPropertyInfo : IPropertyInfo
    {
        bool IsFilterable { get; }
        bool IsSortable { get; }
    }

    /// <summary>A query entity reads the entity named without its "Query" suffix (README).</summary>
    public class QueryEntityInfo : EntityInfoBase, IQueryEntityInfo
    {
        public QueryEntityInfo(string name, Type type) : base(name, type) { }
        public string EntityName { get { return FullName.EndsWith("Query") ? FullName.Substring(0, FullName.Length - 5) : FullName; } }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.Enums
{
    public interface IEnumInfo : IMetadataObject
    {
        IEnumItemInfo[] Items { get; }
    }

    public interface IEnumItemInfo : IMetadataObject { }

    internal class EnumInfo : IEnumInfo, IEnumItemInfo
    {
        public string Name { get; set; }
        public DataObject.MultilingualString Alias { get; set; }
        public IExtendData ExtData { get; set; }
        public IEnumItemInfo[] Items { get; set; }
    }
}

namespace VALRELIO.Runtime.Metadata.Engine
{
    public interface IMetadataEngine
    {
        T TryGetObject<T>(string fullName) where T : class;
    }

    public static class MetadataEngineFactory
    {
        private class Engine_ : IMetadataEngine
        {
            public T TryGetObject<T>(string fullName) where T : class
            {
                return (DataObject.MetadataHelper.Instance.GetEntityInfo(fullName) as T)
                    ?? (DataObject.MetadataHelper.Instance.GetEnumInfo(fullName) as T);
            }
        }

        public static IMetadataEngine Engine { get; } = new Engine_();
    }
}

namespace VALRELIO.Runtime.DataObject
{
    /// <summary>Metadata lookup; the host registers the loaded assemblies with <see cref="Register"/>.</summary>
    public class MetadataHelper
    {
        private readonly Dictionary<string, EntityInfoBase> entities = new Dictionary<string, EntityInfoBase>();
        private readonly Dictionary<string, Type> enums = new Dictionary<string, Type>();

        public static MetadataHelper Instance { get; } = new MetadataHelper();

        public void Register(params Assembly[] assemblies)
        {
            foreach (Type type in assemblies.SelectMany(a => a.GetTypes()))
            {
                var business = (BusinessAttribute)type.GetCustomAttributes(typeof(BusinessAttribute), false).FirstOrDefault();
                if (business == null) continue;
                if (typeof(VALRELIOEnum).IsAssignableFrom(type))
                {
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    enums[business.Name] = type;
                }
                else if (typeof(SimpleEntity).IsAssignableFrom(type))
                    entities[business.Name] = new QueryEntityInfo(business.Name, type);
                else if (typeof(IEntity).IsAssignableFrom(type))
                    entities[business.Name] = new PersistentEntityInfo(business.Name, type);
            }
        }

        public IEntityInfo GetEntityInfo(string entityName)
        {
            EntityInfoBase info;
            return entityName != null && entities.TryGetValue(entityName, out info) ? info : null;
        }

        public IQueryEntityInfo GetQueryEntityInfo(string entityName) { return GetEntityInfo(entityName) as IQueryEntityInfo; }

        public IEnumInfo GetEnumInfo(string enumTypeName)
        {
            Type type;
            if (enumTypeName == null || !enums.TryGetValue(enumTypeName, out type)) return null;
            return new EnumInfo
            {
                Name = enumTypeName, Alias = new MultilingualString(type.Name), ExtData = new ExtendData(type),
                Items = EnumFactoryItems(enumTypeName)
            };
        }

        private static IEnumItemInfo[] EnumFactoryItems(string name)
        {
            return VALRELIOEnum.Items(name).Cast<VALRELIOEnum>()
                .Select(i => (IEnumItemInfo)new EnumInfo { Name = i.Value, Alias = new MultilingualString(i.Name), ExtData = new ExtendData(i.GetType()) }).ToArray();
        }

        /// <summary>The class registered under an entity name, if it can be instantiated.</summary>
        public Type GetConcreteType(string entityName)
        {
            var info = GetEntityInfo(entityName) as EntityInfoBase;
            return info != null && !info.ClrType.IsAbstract ? info.ClrType : null;
        }

        internal IEnumerable<string> GetPropertyNames(string entityName, Type type)
        {
            var info = GetEntityInfo(entityName) as EntityInfoBase;
            return info != null ? info.GetAllProperties().Select(p => p.Name) : Enumerable.Empty<string>();
        }

        public IEnumerable<EntityInfoBase> AllEntities { get { return entities.Values; } }
    }
}

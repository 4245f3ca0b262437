// Stand-in for the VALRELIO platform (host), written from its callers in src/: the SQLite database
// behind the entity services. Tables are created from the metadata on first use (stubs/README.md).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;

namespace VALRELIO.Runtime.DataService
{
    public static class EntityStore
    {
        private static SqliteConnection connection;
        private static readonly HashSet<string> tables = new HashSet<string>();

        /// <summary>The database: setting "Database", a file or :memory:.</summary>
        public static string DatabaseSetting
        {
            get { return Common.Context.PlatformSettings.Get("Database") ?? ":memory:"; }
        }

        public static SqliteConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    connection = new SqliteConnection("Data Source=" + DatabaseSetting);
                    connection.Open();
                }
                return connection;
            }
        }

        /// <summary>Closes the database, so that the next use opens the one the setting names then.</summary>
        public static void Close()
        {
            if (connection != null) connection.Dispose();
            connection = null;
            tables.Clear();
        }

        public static SqliteCommand Command(string sql, IDictionary<string, object> parameters = null)
        {
            var command = new SqliteCommand(sql, Connection);
            if (parameters != null)
                foreach (var p in parameters) command.Parameters.AddWithValue("@" + p.Key, ToDb(p.Value));
            return command;
        }

        public static int Execute(string sql, IDictionary<string, object> parameters = null)
        {
            using (var command = Command(sql, parameters)) return command.ExecuteNonQuery();
        }

        public static EntityInfoBase Info(string entityName)
        {
            var info = MetadataHelper.Instance.GetEntityInfo(entityName) as EntityInfoBase;
            if (info == null) throw new ArgumentException("Unknown entity " + entityName);
            return info;
        }

        private static IEnumerable<PersistentPropertyInfo> Columns(EntityInfoBase info)
        {
            return info.GetAllProperties().Cast<PersistentPropertyInfo>().Where(p => !typeof(System.Collections.IList).IsAssignableFrom(p.ClrProperty.PropertyType));
        }

        public static void EnsureTable(EntityInfoBase info)
        {
            if (tables.Contains(info.TableName)) return;
            var key = info.KeyProperty;
            var columns = Columns(info).Where(p => p != key).Select(p => "[" + p.ColumnName + "] " + SqlType(p.DataType.BasicType));
            string keyColumn = "[" + (key == null ? "ID" : key.ColumnName) + "] INTEGER PRIMARY KEY AUTOINCREMENT";
            Execute("CREATE TABLE IF NOT EXISTS [" + info.TableName + "] (" + string.Join(", ", new[] { keyColumn }.Concat(columns)) + ")");
            tables.Add(info.TableName);
        }

        private static string SqlType(BasicDataType type)
        {
            switch (type)
            {
                case BasicDataType.Long: case BasicDataType.Integer: case BasicDataType.Boolean: case BasicDataType.ReferType: return "INTEGER";
                case BasicDataType.Double: case BasicDataType.Decimal: return "REAL";
                default: return "TEXT";
            }
        }

        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is IEntity) return KeyOf((IEntity)value);
            if (value is VALRELIOEnum) return ((VALRELIOEnum)value).Value;
            if (value is DataDict) return ((DataDict)value).Key;
            if (value is MultilingualString) return value.ToString();
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            if (value is Enum) return Convert.ToInt32(value);
            return value;
        }

        public static long KeyOf(IEntity entity)
        {
            var key = Info(entity.GetTypeName()).KeyProperty;
            return Convert.ToInt64(entity.Get(key == null ? "ID" : key.Name) ?? 0L);
        }

        private static object FromDb(PersistentPropertyInfo p, object value)
        {
            if (value == null || value is DBNull) return null;
            Type t = Nullable.GetUnderlyingType(p.ClrProperty.PropertyType) ?? p.ClrProperty.PropertyType;
            if (typeof(IEntity).IsAssignableFrom(t)) return Reference(t, Convert.ToInt64(value));
            if (typeof(VALRELIOEnum).IsAssignableFrom(t)) return EnumFactory.ValueOf(p.DataType.FullTypeName, Convert.ToString(value, CultureInfo.InvariantCulture));
            if (t == typeof(DataDict)) return new DataDict(value.ToString(), value.ToString());
            if (t == typeof(MultilingualString)) return new MultilingualString(value.ToString());
            if (t == typeof(DateTime)) return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt32(value));
            if (t == typeof(bool)) return Convert.ToInt64(value) != 0;
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        /// <summary>A referenced entity: read from its table when its class is registered and concrete, else its key alone.</summary>
        private static IEntity Reference(Type declared, long key)
        {
            var info = MetadataHelper.Instance.AllEntities.FirstOrDefault(i => declared.IsAssignableFrom(i.ClrType) && !i.ClrType.IsAbstract && i is PersistentEntityInfo);
            if (info == null) return null;
            var found = Select(info.FullName, Filter.Equal(info.KeyProperty.Name, key), null, 1, 0).FirstOrDefault();
            if (found != null) return found;
            var entity = (IEntity)Activator.CreateInstance(info.ClrType);
            entity.Set(info.KeyProperty.Name, key);
            ((EntityBase)entity).AcceptChanges();
            return entity;
        }

        public static long Insert(string entityName, IEntity entity)
        {
            var info = Info(entityName);
            EnsureTable(info);
            var key = info.KeyProperty;
            bool keyGiven = Convert.ToInt64(entity.Get(key.Name) ?? 0L) > 0;
            var numbers = new[] { typeof(int), typeof(long), typeof(decimal), typeof(double), typeof(bool) };
            Func<PersistentPropertyInfo, bool> given = p => ((EntityBase)entity).HasValue(p.Name);
            var values = Columns(info).Where(p => (p != key || keyGiven) && (given(p) || numbers.Contains(p.ClrProperty.PropertyType)))
                .ToDictionary(p => p.ColumnName, p => given(p) ? entity.Get(p.Name) : p.ClrProperty.GetValue(entity));
            string sql = values.Count == 0 ? "INSERT INTO [" + info.TableName + "] DEFAULT VALUES"
                : "INSERT INTO [" + info.TableName + "] (" + string.Join(", ", values.Keys.Select(c => "[" + c + "]")) + ") VALUES (" + string.Join(", ", values.Keys.Select(c => "@" + c)) + ")";
            Execute(sql, values);
            long id;
            using (var command = Command("SELECT last_insert_rowid()")) id = Convert.ToInt64(command.ExecuteScalar());
            if (keyGiven) id = Convert.ToInt64(entity.Get(key.Name));
            entity.Set(key.Name, id);
            ((EntityBase)entity).AcceptChanges();
            return id;
        }

        /// <summary>Writes the given properties of a stored entity (all when null).</summary>
        public static int Update(string entityName, IEntity entity, IEnumerable<string> properties)
        {
            var info = Info(entityName);
            EnsureTable(info);
            var key = info.KeyProperty;
            var names = properties == null ? null : new HashSet<string>(properties);
            var values = Columns(info).Where(p => p != key && (names == null || names.Contains(p.Name))).ToDictionary(p => p.ColumnName, p => entity.Get(p.Name));
            if (values.Count == 0) return 0;
            values["__key"] = KeyOf(entity);
            int count = Execute("UPDATE [" + info.TableName + "] SET " + string.Join(", ", values.Keys.Where(c => c != "__key").Select(c => "[" + c + "] = @" + c))
                + " WHERE [" + key.ColumnName + "] = @__key", values);
            ((EntityBase)entity).AcceptChanges();
            return count;
        }

        /// <summary>Deletes a stored entity; one that is not stored is an error.</summary>
        public static int Delete(string entityName, long key)
        {
            var info = Info(entityName);
            EnsureTable(info);
            int count = Execute("DELETE FROM [" + info.TableName + "] WHERE [" + info.KeyProperty.ColumnName + "] = @key", new Dictionary<string, object> { { "key", key } });
            if (count == 0) throw new Common.VALRELIOCommonException(entityName + " " + key + " does not exist");
            return count;
        }

        private static string Where(EntityInfoBase info, Filter filter, Dictionary<string, object> parameters)
        {
            if (filter == null) return "1 = 1";
            if (filter.Junction != null)
                return "(" + Where(info, filter.Left, parameters) + " " + filter.Junction + " " + Where(info, filter.Right, parameters) + ")";
            var property = info.GetAllProperties().FirstOrDefault(p => string.Equals(p.Name, filter.PropertyName, StringComparison.OrdinalIgnoreCase)) as PersistentPropertyInfo;
            if (property == null) throw new ArgumentException(info.FullName + " has no property " + filter.PropertyName);
            string column = "[" + property.ColumnName + "]";
            string name = "p" + parameters.Count;
            if (filter.Value == null) return column + (filter.Operator == OperatorType.NotEqual ? " IS NOT NULL" : " IS NULL");
            parameters[name] = filter.Value is string && property.ClrProperty.PropertyType == typeof(bool) ? (object)bool.Parse((string)filter.Value) : filter.Value;
            string op;
            switch (filter.Operator)
            {
                case OperatorType.NotEqual: op = " <> "; break;
                case OperatorType.GreaterThan: op = " > "; break;
                case OperatorType.GreaterThanOrEqual: op = " >= "; break;
                case OperatorType.LessThan: op = " < "; break;
                case OperatorType.LessThanOrEqual: op = " <= "; break;
                case OperatorType.Like: op = " LIKE "; break;
                default: op = " = "; break;
            }
            return column + op + "@" + name;
        }

        /// <summary>The entity whose table an entity reads: a query entity reads its entity's table.</summary>
        private static EntityInfoBase Source(EntityInfoBase info)
        {
            var query = info as Metadata.Model.Query.QueryEntityInfo;
            return query == null ? info : Info(query.EntityName);
        }

        private static string From(EntityInfoBase info, Filter filter, Dictionary<string, object> parameters)
        {
            info = Source(info);
            EnsureTable(info);
            return " FROM [" + info.TableName + "] WHERE " + Where(info, filter, parameters);
        }

        public static List<IEntity> Select(string entityName, Filter filter, IEnumerable<KeyValuePair<string, bool>> sorts, int pageSize, int pageIndex)
        {
            var info = Info(entityName);
            var parameters = new Dictionary<string, object>();
            var sql = new StringBuilder("SELECT *" + From(info, filter, parameters));
            var order = (sorts ?? Enumerable.Empty<KeyValuePair<string, bool>>()).Select(s => "[" + s.Key + "]" + (s.Value ? " ASC" : " DESC")).ToList();
            order.Add("[" + Source(info).KeyProperty.ColumnName + "] ASC");
            sql.Append(" ORDER BY " + string.Join(", ", order));
            if (pageSize > 0) sql.Append(" LIMIT " + pageSize + " OFFSET " + pageSize * Math.Max(pageIndex, 0));
            var rows = Rows(sql.ToString(), parameters);
            return rows.Select(row => ToEntity(info, row)).ToList();
        }

        private static IEntity ToEntity(EntityInfoBase info, Dictionary<string, object> row)
        {
            var entity = (IEntity)Activator.CreateInstance(info.ClrType);
            foreach (PersistentPropertyInfo p in Columns(info))
            {
                object value;
                if (row.TryGetValue(p.ColumnName, out value)) entity.Set(p.Name, FromDb(p, value));
            }
            ((EntityBase)entity).AcceptChanges();
            return entity;
        }

        private static List<Dictionary<string, object>> Rows(string sql, IDictionary<string, object> parameters)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var command = Command(sql, parameters))
            using (IDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                    rows.Add(row);
                }
            return rows;
        }

        /// <summary>Runs a query: rows as entities of T (by column name), or T from each row's first column.</summary>
        public static List<T> Query<T>(string sql, IDictionary<string, object> parameters)
        {
            foreach (var entity in MetadataHelper.Instance.AllEntities.OfType<PersistentEntityInfo>().Where(i => !i.ClrType.IsAbstract)) EnsureTable(entity);
            var rows = Rows(sql, parameters);
            if (typeof(IEntity).IsAssignableFrom(typeof(T)))
            {
                var info = MetadataHelper.Instance.AllEntities.First(i => i.ClrType == typeof(T));
                return rows.Select(row => (T)ToEntity(info, row)).ToList();
            }
            return rows.Select(row => (T)Convert.ChangeType(row.Values.First(), typeof(T), CultureInfo.InvariantCulture)).ToList();
        }

        public static int Count(string entityName, Filter filter)
        {
            var parameters = new Dictionary<string, object>();
            string sql = "SELECT COUNT(*)" + From(Info(entityName), filter, parameters);
            using (var command = Command(sql, parameters)) return Convert.ToInt32(command.ExecuteScalar());
        }
    }

    public static class GSqlDataAccess
    {
        public static int ExecuteNonQuery(string dataSourceName, string sql) { return EntityStore.Execute(sql); }
    }
}

// Stand-in for the VALRELIO platform (host), written from its callers in src/: exceptions, the
// ambient session and request contexts, events, logging, cache, JSON, named SQL, script functions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.Runtime.Common
{
    public class VALRELIOException : Exception
    {
        public VALRELIOException(string message) : base(message) { }
        public VALRELIOException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class VALRELIOCommonException : VALRELIOException
    {
        public VALRELIOCommonException(string message) : base(message) { }
    }

    /// <summary>Business exception: "NNNNNN$KEY" error code, message from the resource when the assembly has one.</summary>
    public abstract class VALRELIOBizException : VALRELIOException
    {
        protected VALRELIOBizException(string errorCode, object[] parameters) : this(null, errorCode, parameters) { }

        protected VALRELIOBizException(Exception innerException, string errorCode, object[] parameters)
            : base(errorCode, innerException)
        {
            ErrorCode = errorCode;
            Parameters = parameters;
        }

        public string ErrorCode { get; private set; }
        public object[] Parameters { get; private set; }
        public string AssemblyName { get; set; }
        public string ResourceName { get; set; }
        protected virtual string ErrorCodePrefix { get { return string.Empty; } }

        public override string Message
        {
            get
            {
                string text = ErrorCode;
                if (Parameters != null && Parameters.Length > 0) text += " (" + string.Join(", ", Parameters) + ")";
                return ErrorCodePrefix + ":" + text;
            }
        }
    }

    public class VALRELIOBatchException : VALRELIOException
    {
        private readonly List<VALRELIOException> exceptions = new List<VALRELIOException>();

        public VALRELIOBatchException(VALRELIOException first, string prefix, string paramStr, object[] parameters)
            : base(prefix + "(" + paramStr + ")")
        {
            Prefix = prefix;
            exceptions.Add(first);
        }

        public string Prefix { get; private set; }

        public void AddException(VALRELIOException exception) { exceptions.Add(exception); }

        public VALRELIOException[] Exceptions { get { return exceptions.ToArray(); } }

        public override string Message
        {
            get { return Prefix + "(" + exceptions.Count + "): " + string.Join("; ", exceptions.Select(e => e.Message)); }
        }
    }
}

namespace VALRELIO.Runtime.Common.Context
{
    public class DataContextDictionary
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object GetValue(string key) { object v; return values.TryGetValue(key, out v) ? v : null; }

        public void SetValue(string key, object value) { values[key] = value; }
    }

    public class SessionDataContext : DataContextDictionary
    {
        public string UserID { get; set; }
        public string UserName { get; set; }
        public int LangID { get; set; }
    }

    public class RequestDataContext
    {
        public string BizComponentName { get; set; }
    }

    /// <summary>The platform's settings: environment variable APPFRAME_NAME first, then the program's .config appSettings.</summary>
    public static class PlatformSettings
    {
        public static string Get(string name)
        {
            return Environment.GetEnvironmentVariable("APPFRAME_" + name.ToUpperInvariant()) ?? System.Configuration.ConfigurationManager.AppSettings[name];
        }
    }

    /// <summary>The current session and request; the host sets them for each call.</summary>
    public static class DataContextManager
    {
        public static SessionDataContext SessionContext { get; set; }
        public static RequestDataContext RequestContext { get; set; }
    }
}

namespace VALRELIO.Runtime.Common.Logging
{
    public enum LogLevel { Debug, INFO, Warn, Error }

    public interface IGTPLog
    {
        long BeginWriteTraceLog(LogLevel level, string message);
        void EndWriteTraceLog(long traceId, LogLevel level, string message);
    }

    public static class VALRELIOLogManager
    {
        private class TraceLog : IGTPLog
        {
            private readonly string name;
            private long next;
            public TraceLog(string name) { this.name = name; }
            public long BeginWriteTraceLog(LogLevel level, string message)
            {
                Console.Error.WriteLine("[{0}] {1} begin: {2}", level, name, message);
                return ++next;
            }
            public void EndWriteTraceLog(long traceId, LogLevel level, string message)
            {
                Console.Error.WriteLine("[{0}] {1} end #{2}: {3}", level, name, traceId, message);
            }
        }

        public static IGTPLog GetLogger<T>() { return new TraceLog(typeof(T).Name); }
    }
}

namespace VALRELIO.Runtime.Common.Cache
{
    /// <summary>The process cache (the platform's cache type is never named by src/).</summary>
    public class ProcessCache
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
        public object Get(string key) { lock (values) { object v; return values.TryGetValue(key, out v) ? v : null; } }
        public void Set(string key, object value) { lock (values) values[key] = value; }
    }

    public static class CacheFactory
    {
        private static readonly ProcessCache instance = new ProcessCache();
        public static ProcessCache GetInstance() { return instance; }
    }
}

namespace VALRELIO.Runtime.Biz.Event.Engine
{
    public enum EventType { Before, After, BeforeBusinessMethodDispatch, AfterBusinessMethodDispatch, BeginAction, EndAction }

    public class BizEvent
    {
        public object Sender; public string EventName; public string MethodName; public string MetadataName;
        public EventType EventType; public IDictionary<string, object> Arguments;
    }

    public static class EventEngine
    {
        /// <summary>Subscribers of every published business event, in process.</summary>
        public static event Action<BizEvent> Published;

        public static void Publish(object sender, string eventName, string methodName, string metadataName, EventType eventType, IDictionary<string, object> arguments)
        {
            var handler = Published;
            if (handler != null)
                handler(new BizEvent { Sender = sender, EventName = eventName, MethodName = methodName, MetadataName = metadataName, EventType = eventType, Arguments = arguments });
        }
    }
}

namespace VALRELIO.Runtime.Serialization.Label
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SerializerIgnoreAttribute : Attribute { }
}

namespace VALRELIO.Runtime.Serialization.Json
{
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.DataObject.Enums;

    public static class JSONHelper
    {
        /// <summary>Writes an entity as its property bag; honours [SerializerIgnore].</summary>
        private class Resolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (member.GetCustomAttributes(typeof(Label.SerializerIgnoreAttribute), true).Any()) property.Ignored = true;
                return property;
            }

            protected override JsonContract CreateContract(Type objectType)
            {
                if (typeof(EntityBase).IsAssignableFrom(objectType) || typeof(VALRELIOEnum).IsAssignableFrom(objectType)
                    || objectType == typeof(MultilingualString) || objectType == typeof(DataDict))
                {
                    var contract = CreateObjectContract(typeof(object));
                    contract.Converter = new EntityConverter();
                    return contract;
                }
                return base.CreateContract(objectType);
            }
        }

        private class EntityConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return true; }
            public override bool CanRead { get { return false; } }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) { throw new NotSupportedException(); }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var entity = value as EntityBase;
                if (entity == null) { writer.WriteValue(value.ToString()); return; }
                writer.WriteStartObject();
                foreach (string name in entity.GetProperties())
                {
                    if (!entity.HasValue(name)) continue;
                    writer.WritePropertyName(name);
                    serializer.Serialize(writer, entity.Get(name));
                }
                writer.WriteEndObject();
            }
        }

        public static JsonSerializerSettings Settings { get; } = new JsonSerializerSettings
        {
            ContractResolver = new Resolver(), ReferenceLoopHandling = ReferenceLoopHandling.Ignore, DateFormatString = "yyyy-MM-dd HH:mm:ss"
        };

        public static string SerializeToJsonString(object obj) { return JsonConvert.SerializeObject(obj, Settings); }

        public static T DeserializeToObject<T>(string json) { return (T)DeserializeToObject(json, typeof(T)); }

        public static object DeserializeToObject(string json, Type type)
        {
            if (type.IsInterface && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))
                type = typeof(List<>).MakeGenericType(type.GetGenericArguments());
            return JsonConvert.DeserializeObject(json, type, Settings);
        }
    }
}

namespace VALRELIO.Runtime.Biz.Scripts
{
    using VALRELIO.Runtime.DataObject;

    public class ScriptDescriptionInfo
    {
        public string Category { get; set; }
        public string Dimension { get; set; }
        public string FunctionName { get; set; }
        public MultilingualString Alias { get; set; }
        public MultilingualString Summary { get; set; }
    }

    /// <summary>Script functions the host offers; the host (or a test) registers them.</summary>
    public static class ScriptFunctionInfoUtils
    {
        private static readonly List<ScriptDescriptionInfo> functions = new List<ScriptDescriptionInfo>();

        public static void Register(ScriptDescriptionInfo info) { functions.Add(info); }

        public static IList<ScriptDescriptionInfo> GetScriptFunctions(string category, string metadataName, string dimension)
        {
            return functions.Where(f => f.Category == category && (dimension == null || f.Dimension == dimension)).ToList();
        }
    }
}

namespace VALRELIO.Runtime.NamedSql
{
    public interface ISqlStatementExecutor
    {
        IList<T> QueryForList<T>(object parameterObject);
        T QueryForObject<T>(object parameterObject);
    }

    /// <summary>
    /// Named SQL statements: embedded XML resources of the loaded assemblies, &lt;sqlMap namespace="N"&gt; with
    /// elements id="S" (statement "N.S"). $Name$ is replaced by the parameter's text, #Name# is a parameter.
    /// </summary>
    public static class NamedSqlUtils
    {
        private class Executor : ISqlStatementExecutor
        {
            private readonly string sql;
            public Executor(string sql) { this.sql = sql; }

            private string Prepare(object parameterObject, Dictionary<string, object> parameters)
            {
                var values = (IDictionary<string, object>)parameterObject;
                string text = System.Text.RegularExpressions.Regex.Replace(sql, @"\$(\w+)\$", m => Convert.ToString(values[m.Groups[1].Value]));
                return System.Text.RegularExpressions.Regex.Replace(text, @"#(\w+)#", m => { parameters[m.Groups[1].Value] = values[m.Groups[1].Value]; return "@" + m.Groups[1].Value; });
            }

            public IList<T> QueryForList<T>(object parameterObject)
            {
                var parameters = new Dictionary<string, object>();
                return DataService.EntityStore.Query<T>(Prepare(parameterObject, parameters), parameters);
            }

            public T QueryForObject<T>(object parameterObject) { return QueryForList<T>(parameterObject).FirstOrDefault(); }
        }

        public static ISqlStatementExecutor GetExecutor(string dataSourceName, string statementId)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                foreach (string resource in assembly.GetManifestResourceNames().Where(r => r.EndsWith(".xml")))
                {
                    var map = System.Xml.Linq.XDocument.Load(assembly.GetManifestResourceStream(resource)).Root;
                    if (map.Name.LocalName != "sqlMap") continue;
                    var statement = map.Descendants().FirstOrDefault(e => (string)map.Attribute("namespace") + "." + (string)e.Attribute("id") == statementId);
                    if (statement != null) return new Executor(statement.Value.Trim());
                }
            throw new ArgumentException("No named SQL statement " + statementId);
        }
    }
}

namespace VALRELIO.Runtime.Ioc
{
    /// <summary>A data dictionary (code table).</summary>
    public interface IDictionary
    {
        IDictionary<string, string> AllDictItemKeyValue { get; }
    }
}

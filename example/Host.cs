// The platform's part, as it serves one Ext.Direct call: loads the classes, opens the database,
// sets the session, routes "page action json-args" to the [UIAction] method and returns its result.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using VALRELIO.AppFrame.Controllers;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Services.Coding.Engine;
using VALRELIO.Services.Identification;

namespace Example
{
    public static class Host
    {
        private static Assembly[] assemblies;

        /// <summary>A setting: environment APPFRAME_NAME first, then the program's .config file.</summary>
        public static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable("APPFRAME_" + name.ToUpperInvariant()) ?? ConfigurationManager.AppSettings[name];
        }

        /// <summary>Loads AppFrame and the business application once, opens the database and sets the session.</summary>
        public static void Start()
        {
            if (assemblies == null)
            {
                assemblies = new[] { typeof(BasePageUIController).Assembly, typeof(User).Assembly, typeof(Host).Assembly };
                MetadataHelper.Instance.Register(assemblies);
                ServiceFactory.Register(assemblies);
            }
            EntityStore.Close();
            CodingProducer.SetRule(Unit.METADATA_NAME, "U");
            SetSession();
        }

        private static void SetSession()
        {
            var session = new SessionDataContext { UserID = Setting("UserID"), UserName = Setting("UserName"), LangID = int.Parse(Setting("LangID")) };
            var org = new DataContextDictionary();
            org.SetValue("DeptID", Setting("DeptID"));
            session.SetValue("OrgContext", org);
            DataContextManager.SessionContext = session;
            DataContextManager.RequestContext = new RequestDataContext { BizComponentName = Setting("BizComponent") };
            SessionContext.Current = new SessionContext
            {
                UserID = session.UserID, UserCode = Setting("UserCode"), UserName = session.UserName, LangID = session.LangID,
                UserOrgContext = new UserOrgContext { DeptId = Setting("DeptID") }
            };
        }

        /// <summary>The page controller class by its [Business] page name or its class name.</summary>
        public static Type FindPage(string page)
        {
            var pages = assemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(PageUIController).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            Func<Type, string> business = t => t.GetCustomAttributes(typeof(BusinessAttribute), false).Cast<BusinessAttribute>().Select(b => b.Name).FirstOrDefault();
            return pages.FirstOrDefault(t => business(t) == page) ?? pages.FirstOrDefault(t => t.Name == page) ?? pages.FirstOrDefault(t => t.FullName == page)
                ?? throw new ArgumentException("No page " + page);
        }

        /// <summary>Calls a [UIAction] with arguments given as a JSON array (by position) or object (by name).</summary>
        public static object Call(string page, string action, string jsonArgs)
        {
            var controller = (PageUIController)Activator.CreateInstance(FindPage(page));
            JToken args = string.IsNullOrWhiteSpace(jsonArgs) ? new JArray() : JToken.Parse(jsonArgs);
            int count = args is JArray ? ((JArray)args).Count : ((JObject)args).Count;
            var method = controller.GetType().GetMethods()
                .Where(m => m.Name.Equals(action, StringComparison.OrdinalIgnoreCase) && m.IsDefined(typeof(UIActionAttribute), true))
                .OrderBy(m => Math.Abs(m.GetParameters().Length - count)).FirstOrDefault()
                ?? throw new ArgumentException(page + " has no UI action " + action);
            var parameters = method.GetParameters();
            var values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                JToken arg = args is JArray ? (i < count ? args[i] : null) : ((JObject)args)[parameters[i].Name];
                values[i] = arg == null || arg.Type == JTokenType.Null ? (parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null)
                    : Convert(arg, parameters[i].ParameterType, controller);
            }
            try
            {
                return method.Invoke(controller, values);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static object Convert(JToken arg, Type type, PageUIController controller)
        {
            if (!typeof(IEntity).IsAssignableFrom(type)) return JSONHelper.DeserializeToObject(arg.ToString(Newtonsoft.Json.Formatting.None), type);
            var json = (JObject)arg;
            string name = (string)json["$entity"] ?? controller.GetDataItems().Values
                .FirstOrDefault(n => { var t = MetadataHelper.Instance.GetConcreteType(n); return t != null && type.IsAssignableFrom(t); })
                ?? throw new ArgumentException("The page names no entity of type " + type.Name);
            var entity = EntityFactory.CreateEntity(name);
            var properties = MetadataHelper.Instance.GetEntityInfo(name).GetAllProperties().Cast<PersistentPropertyInfo>();
            foreach (var property in json.Properties().Where(p => p.Name != "$entity"))
            {
                var info = properties.FirstOrDefault(p => p.Name == property.Name) ?? throw new ArgumentException(name + " has no property " + property.Name);
                entity.Set(info.Name, Convert(property.Value, info.ClrProperty.PropertyType, controller));
            }
            return entity;
        }
    }
}

// The platform's part, as it serves one Ext.Direct call: loads the classes, opens the database,
// sets the session, routes "page action json-args" to the [UIAction] method and returns its result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using VALRELIO.AppFrame.Controllers;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Scripts;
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
using VALRELIO.Services.Common.Controllers;
using VALRELIO.Services.Identification;

namespace Example
{
    public static class Host
    {
        /// <summary>
        /// The assemblies that Start registers. The field is null until the first Start, and
        /// FindPage scans it, so FindPage and Call need Start to have run.
        /// </summary>
        private static Assembly[] assemblies;

        private static string Setting(string name) { return PlatformSettings.Get(name); }

        /// <summary>Loads AppFrame and the business application once, opens the database and sets the session.</summary>
        public static void Start()
        {
            // Registration runs once per application domain. Later calls to Start skip this block
            // and repeat only the steps after it.
            if (assemblies == null)
            {
                assemblies = new[] { typeof(BasePageUIController).Assembly, typeof(User).Assembly, typeof(Host).Assembly };
                MetadataHelper.Instance.Register(assemblies);
                ServiceFactory.Register(assemblies);
                // Registers Today, FirstDayOfMonth and FirstDayOfYear as queryscheme functions
                // over DateTime, each aliased by its name and summarised as the name followed by
                // ().
                foreach (string function in new[] { "Today", "FirstDayOfMonth", "FirstDayOfYear" })
                    ScriptFunctionInfoUtils.Register(new ScriptDescriptionInfo
                    {
                        Category = "queryscheme", Dimension = typeof(DateTime).ToString(), FunctionName = function,
                        Alias = new MultilingualString(function), Summary = new MultilingualString(function + "()")
                    });
            }
            EntityStore.Close();
            // Coding rules are set for Unit and Expense only, with the strings U and EX.
            CodingProducer.SetRule(Unit.METADATA_NAME, "U");
            CodingProducer.SetRule(Expense.METADATA_NAME, "EX");
            // Grants is a ';'-separated list with empty entries dropped, and a missing setting
            // gives no grants. Each entry is split on ':', so "a:b:c" calls Grant("a", "b", "c");
            // an entry with fewer than three parts throws IndexOutOfRangeException.
            foreach (string grant in (Setting("Grants") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] part = grant.Split(':');
                PermissionController.Grant(part[0], part[1], part[2]);
            }
            StoreOrganisation();
            SetSession();
        }

        /// <summary>The organisation the platform keeps: departments (one a dummy) and users.</summary>
        private static void StoreOrganisation()
        {
            // Seeds the organisation only when the store holds no department, so repeated starts
            // do not insert the rows twice.
            if (EntityStore.Count("VALRELIO.Org.Dept", null) > 0) return;
            // Departments 10 and 20 are top level (ParentId 0); 11 and 12 sit under 10.
            var depts = new[]
            {
                new Dept { DeptId = 10, Code = "S", Name = "Sales", ParentId = 0 },
                new Dept { DeptId = 11, Code = "SE", Name = "Sales East", ParentId = 10 },
                new Dept { DeptId = 12, Code = "SD", Name = "Sales Reserve", ParentId = 10, IsDummy = true },
                new Dept { DeptId = 20, Code = "P", Name = "Production", ParentId = 0 }
            };
            foreach (var dept in depts) EntityStore.Insert(dept.GetTypeName(), dept);
            var users = new[]
            {
                new User { UserId = 1, UserCode = "admin", UserName = "Administrator", DeptId = 10 },
                new User { UserId = 2, UserCode = "u2", UserName = "Li Lei", DeptId = 11 },
                new User { UserId = 3, UserCode = "u20", UserName = "Han Mei", DeptId = 20 }
            };
            foreach (var user in users) EntityStore.Insert(user.GetTypeName(), user);
        }

        private static void SetSession()
        {
            // LangID must be a valid integer setting: int.Parse throws on a missing or malformed
            // value, which fails the whole Start.
            var session = new SessionDataContext { UserID = Setting("UserID"), UserName = Setting("UserName"), LangID = int.Parse(Setting("LangID")) };
            var org = new DataContextDictionary();
            org.SetValue("DeptID", Setting("DeptID"));
            session.SetValue("OrgContext", org);
            DataContextManager.SessionContext = session;
            DataContextManager.RequestContext = new RequestDataContext { BizComponentName = Setting("BizComponent") };
            // A second session object is built from the same settings, with the department name
            // looked up from the store, so DeptID must parse as a long. StoreOrganisation has
            // already run, so the seeded departments can be found.
            SessionContext.Current = new SessionContext
            {
                UserID = session.UserID, UserCode = Setting("UserCode"), UserName = session.UserName, LangID = session.LangID,
                UserOrgContext = new UserOrgContext { DeptId = Setting("DeptID"), DeptName = DeptName(long.Parse(Setting("DeptID"))) }
            };
        }

        private static string DeptName(long deptId)
        {
            var dept = (Dept)EntityStore.Select("VALRELIO.Org.Dept", VALRELIO.Runtime.Biz.Query.Filter.Equal("DeptId", deptId), null, 1, 0).FirstOrDefault();
            return dept == null ? null : dept.Name;
        }

        /// <summary>The page controller class by its [Business] page name or its class name.</summary>
        public static Type FindPage(string page)
        {
            // Candidates are the concrete PageUIController subclasses in the registered
            // assemblies; the scan runs on every call.
            var pages = assemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(PageUIController).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            Func<Type, string> business = t => t.GetCustomAttributes(typeof(BusinessAttribute), false).Cast<BusinessAttribute>().Select(b => b.Name).FirstOrDefault();
            // The Business page name is tried first, then the short class name, then the full
            // name. So "Example.UnitListPage" and "UnitListPageUIController" find the same class,
            // and the result is null when nothing matches.
            return pages.FirstOrDefault(t => business(t) == page) ?? pages.FirstOrDefault(t => t.Name == page) ?? pages.FirstOrDefault(t => t.FullName == page);
        }

        /// <summary>
        /// Calls a [UIAction] of a page, or a method of the entity service registered for an entity name,
        /// with arguments given as a JSON array (by position) or object (by name).
        /// </summary>
        public static object Call(string page, string action, string jsonArgs)
        {
            Type pageType = FindPage(page);
            // With no page class, the name is taken as an entity metadata name and its service
            // becomes the target; the throw applies only to that branch.
            object target = pageType != null ? Activator.CreateInstance(pageType) : ServiceFactory.GetService(page)
                ?? throw new ArgumentException("No page or entity service " + page);
            // Page actions must carry [UIAction]; on a service, every method of every interface it
            // implements is a candidate.
            var candidates = pageType != null
                ? pageType.GetMethods().Where(m => m.IsDefined(typeof(UIActionAttribute), true))
                : target.GetType().GetInterfaces().SelectMany(i => i.GetMethods());
            // Data items steer entity conversion: a page's item values, or for a service the
            // entity name itself.
            var items = pageType != null ? ((PageUIController)target).GetDataItems().Values : new[] { page };
            // No arguments means an empty array; for a JSON object, the count is its number of
            // properties.
            JToken args = string.IsNullOrWhiteSpace(jsonArgs) ? new JArray() : JToken.Parse(jsonArgs);
            int count = args is JArray ? ((JArray)args).Count : ((JObject)args).Count;
            // Names match without regard to case, and among overloads the one whose parameter
            // count is nearest the argument count wins. With two arguments, 2 parameters beats 3;
            // 1 and 3 tie, and the stable sort keeps whichever reflection returned first.
            var method = candidates.Where(m => m.Name.Equals(action, StringComparison.OrdinalIgnoreCase))
                .OrderBy(m => Math.Abs(m.GetParameters().Length - count)).FirstOrDefault()
                ?? throw new ArgumentException(page + " has no action " + action);
            var parameters = method.GetParameters();
            var values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                // An array binds by position and an object by parameter name; a missing or JSON
                // null argument takes the parameter default, else null.
                JToken arg = args is JArray ? (i < count ? args[i] : null) : ((JObject)args)[parameters[i].Name];
                values[i] = arg == null || arg.Type == JTokenType.Null ? (parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null)
                    : Convert(arg, parameters[i].ParameterType, items);
            }
            try
            {
                return method.Invoke(target, values);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the action's own exception, so WebHost reports its type and message
                // rather than the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Turns a JSON argument into the parameter type. An entity is given as an object of its properties
        /// (or as its key alone): its class is named by "$entity", else by the page's data items, else it is
        /// the one registered class of that type. Given with its key, it starts from the stored entity, so
        /// that the properties given are its changes.
        /// </summary>
        private static object Convert(JToken arg, Type type, IEnumerable<string> items)
        {
            // Enumeration types are found by their Business metadata name; the string goes to
            // Parse first and, if that yields null, to ValueOf.
            if (typeof(VALRELIO.Runtime.DataObject.Enums.VALRELIOEnum).IsAssignableFrom(type))
            {
                string enumName = type.GetCustomAttributes(typeof(BusinessAttribute), false).Cast<BusinessAttribute>().First().Name;
                return VALRELIO.Runtime.DataObject.Enums.EnumFactory.Parse(enumName, (string)arg) ?? VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(enumName, (string)arg);
            }
            if (!typeof(IEntity).IsAssignableFrom(type)) return JSONHelper.DeserializeToObject(arg.ToString(Newtonsoft.Json.Formatting.None), type);
            var json = arg as JObject ?? new JObject();
            Func<string, bool> fits = n => { var t = MetadataHelper.Instance.GetConcreteType(n); return t != null && type.IsAssignableFrom(t); };
            // The class comes from "$entity", else from the first data item whose class fits the
            // parameter type, else from the one registered entity that fits; SingleOrDefault
            // throws when more than one fits.
            string name = (string)json["$entity"] ?? items.FirstOrDefault(fits)
                ?? MetadataHelper.Instance.AllEntities.Select(i => i.FullName).SingleOrDefault(fits)
                ?? throw new ArgumentException("No entity class of type " + type.Name + " to convert to");
            var info = (EntityInfoBase)MetadataHelper.Instance.GetEntityInfo(name);
            JToken key = arg is JObject ? json[info.KeyProperty.Name] : arg;
            IEntity entity = null;
            // Only persistent entities are looked up by key, and the key must convert to long. A
            // found entity is the base, and the given properties overwrite it.
            if (key != null && info is PersistentEntityInfo)
                entity = EntityStore.Select(name, VALRELIO.Runtime.Biz.Query.Filter.Equal(info.KeyProperty.Name, key.ToObject<long>()), null, 1, 0).FirstOrDefault();
            if (entity == null)
            {
                entity = EntityFactory.CreateEntity(name);
                // A new entity built from a bare key keeps that key; one built from an object gets
                // the key only if the object lists it among its properties.
                if (!(arg is JObject)) entity.Set(info.KeyProperty.Name, key.ToObject<long>());
            }
            foreach (var property in json.Properties().Where(p => p.Name != "$entity"))
            {
                var p = info.GetAllProperties().Cast<PersistentPropertyInfo>().FirstOrDefault(x => x.Name == property.Name)
                    ?? throw new ArgumentException(name + " has no property " + property.Name);
                // Each property value is converted by the same rules, recursively, against the
                // property's CLR type; JSON null sets null.
                entity.Set(p.Name, property.Value.Type == JTokenType.Null ? null : Convert(property.Value, p.ClrProperty.PropertyType, items));
            }
            return entity;
        }
    }
}

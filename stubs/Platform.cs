// Stand-in for the VALRELIO platform (host), written from its callers in src/: organisation entities,
// identity, file-service settings, the coding engine, data dictionaries and permissions. Each answer
// is computed from what the host (the example) or a test stored, never a fixed value.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataService;

namespace VALRELIO.Org.Entities
{
    [Serializable, Business("VALRELIO.Org.User", MetadataRuntimeType.Entity)]
    public class User : BaseEntity
    {
        public User() : base("VALRELIO.Org.User") { }
        protected User(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public long UserId { get { return this.GetLong("UserId"); } set { this.SetLong("UserId", value); } }
        public string UserCode { get { return this.GetString("UserCode"); } set { this.SetString("UserCode", value); } }
        public string UserName { get { return this.GetString("UserName"); } set { this.SetString("UserName", value); } }
        public long DeptId { get { return this.GetLong("DeptId"); } set { this.SetLong("DeptId", value); } }
    }

    [Serializable, Business("VALRELIO.Org.Dept", MetadataRuntimeType.Entity)]
    public class Dept : BaseEntity
    {
        public Dept() : base("VALRELIO.Org.Dept") { }
        protected Dept(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public long DeptId { get { return this.GetLong("DeptId"); } set { this.SetLong("DeptId", value); } }
        public string Code { get { return this.GetString("Code"); } set { this.SetString("Code", value); } }
        public string Name { get { return this.GetString("Name"); } set { this.SetString("Name", value); } }
        public long ParentId { get { return this.GetLong("ParentId"); } set { this.SetLong("ParentId", value); } }
        public bool IsDummy { get { return this.GetBoolean("IsDummy"); } set { this.SetBoolean("IsDummy", value); } }
    }

    /// <summary>An organisation unit (department or user) as the org service returns it.</summary>
    [Serializable]
    public class OrgUnit : SimpleEntity
    {
        public OrgUnit() : base("VALRELIO.Org.OrgUnit") { }
        protected OrgUnit(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public string Id { get { return this.GetString("Id"); } set { this.SetString("Id", value); } }
        public string Code { get { return this.GetString("Code"); } set { this.SetString("Code", value); } }
        public string Name { get { return this.GetString("Name"); } set { this.SetString("Name", value); } }
        public string OrgType { get { return this.GetString("OrgType"); } set { this.SetString("OrgType", value); } }
    }

    /// <summary>A node of the organisation tree for the client.</summary>
    public class CommonOrgObject
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int ObjType { get; set; }
        public bool IsLeaf { get; set; }
    }
}

namespace VALRELIO.Org.Services
{
    using VALRELIO.Org.Entities;

    public interface IDeptService : IService
    {
        CommonOrgObject[] GetOrgUnitChildNodes(string objId, int objType, bool loadUser, bool includeDummyDept, bool p5, bool p6);
        IPagedList GetQueryOrgUnitPage(string matchValue, string orgType, int pageIndex, int pageSize, bool p5, bool dummyVisible, bool postVisible, bool p8, bool userVisible, string authCode);
    }

    /// <summary>
    /// The organisation service over the departments and users kept in the database. Object types:
    /// 1 department, 2 user; the root's children are the departments without a parent. The stand-in
    /// keeps no posts and no data permissions, so postVisible and authCode narrow nothing.
    /// </summary>
    public class DeptService : IDeptService
    {
        public const int DeptType = 1, UserType = 2;

        private static List<IEntity> Select(string entityName, Filter filter)
        {
            return EntityStore.Select(entityName, filter, new[] { new KeyValuePair<string, bool>(entityName == "VALRELIO.Org.User" ? "UserCode" : "Code", true) }, 0, 0);
        }

        private static CommonOrgObject Node(Dept dept)
        {
            bool leaf = Select("VALRELIO.Org.Dept", Filter.Equal("ParentId", dept.DeptId)).Count == 0 && Select("VALRELIO.Org.User", Filter.Equal("DeptId", dept.DeptId)).Count == 0;
            return new CommonOrgObject { Id = dept.DeptId.ToString(), Code = dept.Code, Name = dept.Name, ObjType = DeptType, IsLeaf = leaf };
        }

        public CommonOrgObject[] GetOrgUnitChildNodes(string objId, int objType, bool loadUser, bool includeDummyDept, bool p5, bool p6)
        {
            if (objType == UserType) return new CommonOrgObject[0];
            long parent = string.IsNullOrEmpty(objId) ? 0 : long.Parse(objId);
            var nodes = Select("VALRELIO.Org.Dept", Filter.Equal("ParentId", parent)).Cast<Dept>()
                .Where(d => includeDummyDept || !d.IsDummy).Select(Node).ToList();
            if (loadUser && parent > 0)
                nodes.AddRange(Select("VALRELIO.Org.User", Filter.Equal("DeptId", parent)).Cast<User>()
                    .Select(u => new CommonOrgObject { Id = u.UserId.ToString(), Code = u.UserCode, Name = u.UserName, ObjType = UserType, IsLeaf = true }));
            return nodes.ToArray();
        }

        /// <summary>Departments (orgType "Dept") or users ("User") whose code starts with the value.</summary>
        public IPagedList GetQueryOrgUnitPage(string matchValue, string orgType, int pageIndex, int pageSize, bool p5, bool dummyVisible, bool postVisible, bool p8, bool userVisible, string authCode)
        {
            List<OrgUnit> units;
            if (orgType == "User")
                units = userVisible ? Select("VALRELIO.Org.User", Filter.Like("UserCode", matchValue, null, MatchMode.Start)).Cast<User>()
                    .Select(u => new OrgUnit { Id = u.UserId.ToString(), Code = u.UserCode, Name = u.UserName, OrgType = orgType }).ToList() : new List<OrgUnit>();
            else
                units = Select("VALRELIO.Org.Dept", Filter.Like("Code", matchValue, null, MatchMode.Start)).Cast<Dept>().Where(d => dummyVisible || !d.IsDummy)
                    .Select(d => new OrgUnit { Id = d.DeptId.ToString(), Code = d.Code, Name = d.Name, OrgType = orgType }).ToList();
            return new PagedList<OrgUnit>(units.Skip(pageIndex * pageSize).Take(pageSize).ToList(), units.Count, pageSize, pageIndex);
        }
    }
}

namespace VALRELIO.Services.Identification
{
    public class UserOrgContext
    {
        public string DeptId { get; set; }
        public string DeptName { get; set; }
    }

    /// <summary>The logged-in user of the current call; the host sets it.</summary>
    public class SessionContext
    {
        public static SessionContext Current { get; set; }
        public int LangID { get; set; }
        public string UserID { get; set; }
        public string UserCode { get; set; }
        public string UserName { get; set; }
        public UserOrgContext UserOrgContext { get; set; }
    }
}

namespace VALRELIO.Services.FileService
{
    public static class Configuration
    {
        /// <summary>Temp folder of uploaded files: setting "FileServerTempDir".</summary>
        public static string FileServerDefaultStorageDataFilesTempFullDir
        {
            get { return Runtime.Common.Context.PlatformSettings.Get("FileServerTempDir"); }
        }
    }
}

namespace VALRELIO.Services.Coding.Engine
{
    /// <summary>Coding engine: rules (prefix per entity) stored in the database; codes are prefix + dept + serial.</summary>
    public static class CodingProducer
    {
        private static void EnsureTable()
        {
            EntityStore.Execute("CREATE TABLE IF NOT EXISTS CodingRule (EntityName TEXT PRIMARY KEY, Prefix TEXT, NextNo INTEGER)");
        }

        public static void SetRule(string entityName, string prefix)
        {
            EnsureTable();
            EntityStore.Execute("INSERT OR REPLACE INTO CodingRule (EntityName, Prefix, NextNo) VALUES (@name, @prefix, COALESCE((SELECT NextNo FROM CodingRule WHERE EntityName = @name), 1))",
                new Dictionary<string, object> { { "name", entityName }, { "prefix", prefix } });
        }

        public static string GetEntityCoding(long deptId, IEntity entity)
        {
            EnsureTable();
            var name = new Dictionary<string, object> { { "name", entity.GetTypeName() } };
            string prefix; long next;
            using (var command = EntityStore.Command("SELECT Prefix, NextNo FROM CodingRule WHERE EntityName = @name", name))
            using (var reader = command.ExecuteReader())
            {
                if (!reader.Read()) throw new InvalidOperationException("No coding rule for " + entity.GetTypeName());
                prefix = reader.GetString(0); next = reader.GetInt64(1);
            }
            EntityStore.Execute("UPDATE CodingRule SET NextNo = NextNo + 1 WHERE EntityName = @name", name);
            return prefix + deptId + next.ToString("D4");
        }
    }
}

namespace VALRELIO.Services.Dictionary
{
    using System.Linq;

    /// <summary>Data dictionaries (code tables) the host registers.</summary>
    public static class DictionaryFactory
    {
        private class CodeTable : Runtime.Ioc.IDictionary
        {
            public IDictionary<string, string> AllDictItemKeyValue { get; set; }
        }

        private static readonly Dictionary<string, CodeTable> dictionaries = new Dictionary<string, CodeTable>();

        public static void Register(string dictId, IDictionary<string, string> items)
        {
            dictionaries[dictId] = new CodeTable { AllDictItemKeyValue = items.ToDictionary(p => p.Key, p => p.Value) };
        }

        public static Runtime.Ioc.IDictionary GetDictionary(string dictId)
        {
            CodeTable table;
            return dictId != null && dictionaries.TryGetValue(dictId, out table) ? table : null;
        }
    }
}

namespace VALRELIO.Services.Common.Controllers
{
    using VALRELIO.Runtime.Common.Context;

    /// <summary>Permission checks against grants (business component, auth item, user) stored in the database.</summary>
    public class PermissionController
    {
        private static void EnsureTable()
        {
            EntityStore.Execute("CREATE TABLE IF NOT EXISTS PermissionGrant (BizComponent TEXT, AuthItem TEXT, UserID TEXT)");
        }

        public static void Grant(string bizComponentName, string authItemName, string userId)
        {
            EnsureTable();
            EntityStore.Execute("INSERT INTO PermissionGrant SELECT @c, @a, @u WHERE NOT EXISTS (SELECT 1 FROM PermissionGrant WHERE BizComponent = @c AND AuthItem = @a AND UserID = @u)",
                new Dictionary<string, object> { { "c", bizComponentName }, { "a", authItemName }, { "u", userId } });
        }

        public bool AuthItemDemandById(string bizComponentName, string authItemName, object id)
        {
            EnsureTable();
            var session = DataContextManager.SessionContext;
            if (session == null) return false;
            using (var command = EntityStore.Command("SELECT COUNT(*) FROM PermissionGrant WHERE BizComponent = @c AND AuthItem = @a AND UserID = @u",
                new Dictionary<string, object> { { "c", bizComponentName }, { "a", authItemName }, { "u", session.UserID } }))
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
        }
    }
}

namespace VALRELIO.Runtime.Common.Download
{
    using System.IO;

    /// <summary>Downloads: the file is saved in the download folder, setting "DownloadDir".</summary>
    public static class DownloadManager
    {
        public static string Folder
        {
            get { return Context.PlatformSettings.Get("DownloadDir") ?? "downloads"; }
        }

        /// <summary>The path of the last file sent.</summary>
        public static string LastFile { get; private set; }

        public static void Send(Stream stream, string fileName)
        {
            Directory.CreateDirectory(Folder);
            LastFile = Path.Combine(Folder, fileName);
            using (var file = File.Create(LastFile)) stream.CopyTo(file);
        }
    }
}

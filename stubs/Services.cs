// Stand-in for the VALRELIO platform (host), written from its callers in src/: entity services
// (insert, read, save changes, delete, query, paging, trees) over the stand-in's SQLite store,
// and the service registry that finds the concrete service class registered for an entity name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;

namespace VALRELIO.Runtime.Biz.Service
{
    public interface IService { }

    public interface IQueryService : IService
    {
        bool ExistByCriteria(Criteria criteria);
        IList GetEntityList(Criteria criteria);
        int GetEntityListCount(Criteria criteria);
        IPagedList GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool getTotalCount);
    }

    public interface IBaseEntityService : IQueryService
    {
        object InsertEntity(IEntity entity);
        int SaveChanges(IEntity entity);
        int DeleteEntity(object key);
    }

    public interface IBaseEntityService<TKey, TEntity> : IBaseEntityService
    {
        TEntity GetEntity(TKey key);
        TEntity GetEntityWithLob(TKey key, string[] lobProperties);
    }

    public interface IPagedList
    {
        IList Entities { get; }
        int TotalCount { get; }
    }

    public class PagedList<T> : IPagedList
    {
        public PagedList(IList<T> items, int totalCount, int pageSize, int pageIndex)
        {
            Entities = items.Cast<object>().ToList();
            TotalCount = totalCount;
        }
        public IList Entities { get; private set; }
        public int TotalCount { get; private set; }
    }

    public abstract class BaseEntityService<TKey, TEntity> : IBaseEntityService<TKey, TEntity> where TEntity : class, IEntity
    {
        private readonly string entityName;
        private readonly QueryEntityService reader;

        protected BaseEntityService(string entityName) { this.entityName = entityName; reader = new QueryEntityService(entityName); }

        public string GetMetadataName() { return entityName; }

        public TEntity GetEntity(TKey key)
        {
            var info = EntityStore.Info(entityName);
            return (TEntity)EntityStore.Select(entityName, Filter.Equal(info.KeyProperty.Name, key), null, 1, 0).FirstOrDefault();
        }

        public TEntity GetEntityWithLob(TKey key, string[] lobProperties) { return GetEntity(key); }

        public IList<TEntity> GetEntityList(Criteria criteria)
        {
            return reader.GetEntityList(criteria).Cast<TEntity>().ToList();
        }

        public int GetEntityListCount(Criteria criteria) { return reader.GetEntityListCount(criteria); }

        public int DeleteEntity(TKey key) { return EntityStore.Delete(entityName, Convert.ToInt64(key)); }

        protected virtual TKey InsertEntity(TEntity entity)
        {
            return (TKey)Convert.ChangeType(EntityStore.Insert(entityName, entity), typeof(TKey));
        }

        /// <summary>Writes the changed properties only.</summary>
        protected virtual int SaveChanges(TEntity entity)
        {
            var changed = ((EntityBase)(object)entity).GetChangeSummary().ChangedProperties;
            return changed.Length == 0 ? 0 : EntityStore.Update(entityName, entity, changed);
        }

        protected virtual int UpdateEntity(TEntity entity) { return EntityStore.Update(entityName, entity, null); }

        bool IQueryService.ExistByCriteria(Criteria criteria) { return reader.ExistByCriteria(criteria); }

        IList IQueryService.GetEntityList(Criteria criteria) { return (IList)GetEntityList(criteria); }

        int IQueryService.GetEntityListCount(Criteria criteria) { return reader.GetEntityListCount(criteria); }

        IPagedList IQueryService.GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool getTotalCount)
        {
            return reader.GetPagedEntityList(criteria, pageSize, pageIndex, getTotalCount);
        }

        object IBaseEntityService.InsertEntity(IEntity entity) { return InsertEntity((TEntity)entity); }

        int IBaseEntityService.SaveChanges(IEntity entity) { return SaveChanges((TEntity)entity); }

        int IBaseEntityService.DeleteEntity(object key) { return DeleteEntity((TKey)Convert.ChangeType(key, typeof(TKey))); }
    }

    public abstract class VALRELIOEntityService<TKey, TEntity> : BaseEntityService<TKey, TEntity> where TEntity : class, IEntity
    {
        protected VALRELIOEntityService(string entityName) : base(entityName) { }
    }

    /// <summary>Reads an entity's rows; a query entity reads the rows of its entity, as query-entity objects.</summary>
    public class QueryEntityService : IQueryService
    {
        private readonly string queryEntityName;

        public QueryEntityService(string queryEntityName) { this.queryEntityName = queryEntityName; }

        public bool ExistByCriteria(Criteria criteria) { return GetEntityListCount(criteria) > 0; }

        public IList GetEntityList(Criteria criteria)
        {
            return EntityStore.Select(queryEntityName, criteria == null ? null : criteria.Filter, criteria == null ? null : criteria.Sorts, 0, 0);
        }

        public int GetEntityListCount(Criteria criteria) { return EntityStore.Count(queryEntityName, criteria == null ? null : criteria.Filter); }

        public IPagedList GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool getTotalCount)
        {
            var page = EntityStore.Select(queryEntityName, criteria == null ? null : criteria.Filter, criteria == null ? null : criteria.Sorts, pageSize, pageIndex);
            return new PagedList<IEntity>(page, getTotalCount ? GetEntityListCount(criteria) : page.Count, pageSize, pageIndex);
        }
    }

    /// <summary>Finds services: the host registers the loaded assemblies with <see cref="Register"/>.</summary>
    public static class ServiceFactory
    {
        private static readonly Dictionary<string, IService> byName = new Dictionary<string, IService>();
        private static readonly List<IService> all = new List<IService>();

        public static void Register(params Assembly[] assemblies)
        {
            foreach (Type type in assemblies.SelectMany(a => a.GetTypes()))
            {
                if (type.IsAbstract || type.IsGenericTypeDefinition || !typeof(IService).IsAssignableFrom(type)) continue;
                var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor == null) continue;
                Register((IService)ctor.Invoke(null));
            }
        }

        public static void Register(IService service)
        {
            all.Add(service);
            var business = (BusinessAttribute)service.GetType().GetCustomAttributes(typeof(BusinessAttribute), false).FirstOrDefault();
            if (business != null) byName[business.Name] = service;
            var metadataName = service.GetType().GetMethod("GetMetadataName");
            if (metadataName != null) byName[(string)metadataName.Invoke(service, null)] = service;
        }

        public static IService GetService(string entityOrServiceName)
        {
            IService service;
            if (entityOrServiceName == null) return null;
            if (!byName.TryGetValue(entityOrServiceName, out service)
                && DataObject.MetadataHelper.Instance.GetEntityInfo(entityOrServiceName) != null)
                byName[entityOrServiceName] = service = new QueryEntityService(entityOrServiceName);
            return service;
        }

        public static T GetService<T>() { return all.OfType<T>().FirstOrDefault(); }
    }
}

namespace VALRELIO.Runtime.Biz.Service.Tree
{
    public interface ITreeService : IBaseEntityService
    {
        IList QueryFromRoot(int queryLevel, Filter filter);
        bool MoveNode(long id, long pid, long targetId);
    }

    /// <summary>Tree nodes keep PID, Level (roots 1), FullCode (the parent's, "." and the code), OrderNo among siblings and IsLeaf.</summary>
    public abstract class TreeService<TEntity> : BaseEntityService<long, TEntity>, ITreeService where TEntity : BaseTree
    {
        protected TreeService(string entityName) : base(entityName) { }

        private List<TEntity> Children(long pid)
        {
            var criteria = new Criteria();
            criteria.SetFilter(Filter.Equal("PID", pid));
            return GetEntityList(criteria.AddSort("OrderNo", true)).ToList();
        }

        protected override long InsertEntity(TEntity entity)
        {
            TEntity parent = entity.PID > 0 ? GetEntity(entity.PID) : null;
            if (entity.PID > 0 && parent == null) throw new Common.VALRELIOCommonException("The parent node " + entity.PID + " does not exist");
            entity.PID = parent == null ? 0 : parent.ID;
            entity.Level = parent == null ? 1 : parent.Level + 1;
            if (string.IsNullOrEmpty(entity.FullCode)) entity.FullCode = parent == null ? entity.Code : parent.FullCode + "." + entity.Code;
            if (entity.OrderNo == 0) entity.OrderNo = Children(entity.PID).Count + 1;
            entity.IsLeaf = true;
            if (parent != null && parent.IsLeaf) { parent.IsLeaf = false; base.SaveChanges(parent); }
            return base.InsertEntity(entity);
        }

        public IList QueryFromRoot(int queryLevel, Filter filter)
        {
            var criteria = new Criteria();
            criteria.SetFilter(queryLevel > 0 ? Filter.New("Level", OperatorType.LessThanOrEqual, queryLevel, null) & filter : filter);
            return (IList)GetEntityList(criteria.AddSort("Level", true).AddSort("OrderNo", true));
        }

        /// <summary>Moves a node under pid, before the sibling targetId (at the end when there is none), with its subtree.</summary>
        public bool MoveNode(long id, long pid, long targetId)
        {
            TEntity node = GetEntity(id);
            TEntity parent = pid > 0 ? GetEntity(pid) : null;
            if (node == null || (pid > 0 && parent == null)) throw new Common.VALRELIOCommonException("The node " + id + " or its new parent " + pid + " does not exist");
            for (TEntity p = parent; p != null; p = p.PID > 0 ? GetEntity(p.PID) : null)
                if (p.ID == id) throw new Common.VALRELIOCommonException("A node cannot move under itself");
            long oldPid = node.PID;
            var siblings = Children(pid).Where(n => n.ID != id).ToList();
            int at = siblings.FindIndex(n => n.ID == targetId);
            siblings.Insert(at < 0 ? siblings.Count : at, node);
            node.PID = pid;
            Relocate(node, parent);
            Renumber(siblings);
            if (oldPid != pid)
            {
                var left = Children(oldPid);
                Renumber(left);
                TEntity oldParent = oldPid > 0 ? GetEntity(oldPid) : null;
                if (oldParent != null && left.Count == 0) { oldParent.IsLeaf = true; base.SaveChanges(oldParent); }
                if (parent != null && parent.IsLeaf) { parent.IsLeaf = false; base.SaveChanges(parent); }
            }
            return true;
        }

        private void Relocate(TEntity node, TEntity parent)
        {
            node.Level = parent == null ? 1 : parent.Level + 1;
            node.FullCode = parent == null ? node.Code : parent.FullCode + "." + node.Code;
            base.SaveChanges(node);
            foreach (TEntity child in Children(node.ID)) Relocate(child, node);
        }

        private void Renumber(List<TEntity> siblings)
        {
            for (int i = 0; i < siblings.Count; i++)
            {
                siblings[i].OrderNo = i + 1;
                base.SaveChanges(siblings[i]);
            }
        }
    }
}

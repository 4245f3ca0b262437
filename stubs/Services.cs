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
            TotalCount = totalCount; PageSize = pageSize; PageIndex = pageIndex;
        }
        public IList Entities { get; private set; }
        public int TotalCount { get; private set; }
        public int PageSize { get; private set; }
        public int PageIndex { get; private set; }
    }

    public abstract class BaseEntityService<TKey, TEntity> : IBaseEntityService<TKey, TEntity> where TEntity : class, IEntity
    {
        private readonly string entityName;

        protected BaseEntityService(string entityName) { this.entityName = entityName; }

        public string GetMetadataName() { return entityName; }

        public TEntity GetEntity(TKey key)
        {
            var info = EntityStore.Info(entityName);
            return (TEntity)EntityStore.Select(entityName, Filter.Equal(info.KeyProperty.Name, key), null, 1, 0).FirstOrDefault();
        }

        public TEntity GetEntityWithLob(TKey key, string[] lobProperties) { return GetEntity(key); }

        public IList<TEntity> GetEntityList(Criteria criteria)
        {
            return EntityStore.Select(entityName, criteria == null ? null : criteria.Filter, criteria == null ? null : criteria.Sorts, 0, 0).Cast<TEntity>().ToList();
        }

        public int GetEntityListCount(Criteria criteria) { return EntityStore.Count(entityName, criteria == null ? null : criteria.Filter); }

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

        bool IQueryService.ExistByCriteria(Criteria criteria) { return GetEntityListCount(criteria) > 0; }

        IList IQueryService.GetEntityList(Criteria criteria) { return (IList)GetEntityList(criteria); }

        int IQueryService.GetEntityListCount(Criteria criteria) { return GetEntityListCount(criteria); }

        IPagedList IQueryService.GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool getTotalCount)
        {
            var page = EntityStore.Select(entityName, criteria == null ? null : criteria.Filter, criteria == null ? null : criteria.Sorts, pageSize, pageIndex);
            return new PagedList<IEntity>(page, getTotalCount ? GetEntityListCount(criteria) : page.Count, pageSize, pageIndex);
        }

        object IBaseEntityService.InsertEntity(IEntity entity) { return InsertEntity((TEntity)entity); }

        int IBaseEntityService.SaveChanges(IEntity entity) { return SaveChanges((TEntity)entity); }

        int IBaseEntityService.DeleteEntity(object key) { return DeleteEntity((TKey)Convert.ChangeType(key, typeof(TKey))); }
    }

    public abstract class VALRELIOEntityService<TKey, TEntity> : BaseEntityService<TKey, TEntity> where TEntity : class, IEntity
    {
        protected VALRELIOEntityService(string entityName) : base(entityName) { }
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
            return entityOrServiceName != null && byName.TryGetValue(entityOrServiceName, out service) ? service : null;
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

    public abstract class TreeService<TEntity> : BaseEntityService<long, TEntity>, ITreeService where TEntity : BaseTree
    {
        protected TreeService(string entityName) : base(entityName) { }

        public IList QueryFromRoot(int queryLevel, Filter filter) { throw new NotImplementedException("QueryFromRoot: the tree-dictionary issue"); }

        public bool MoveNode(long id, long pid, long targetId) { throw new NotImplementedException("MoveNode: the tree-dictionary issue"); }
    }
}

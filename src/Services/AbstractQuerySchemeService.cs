/*
 * Generated base for the query-scheme service over QueryScheme entities with Int64 keys. Each
 * IQuerySchemeService member is implemented explicitly and only forwards its arguments to a
 * protected abstract method of the same name, returning that method's result unchanged. A concrete
 * subclass supplies all the actual logic: inserting, renaming, sharing, deleting, updating plans,
 * listing schemes and picking or reading the default scheme.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Biz.Caching;
using VALRELIO.AppFrame.Services.Authorization;
using VALRELIO.AppFrame.Services.EntityStateHandle;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.DataObject.Query;
using VALRELIO.AppFrame.Services.Validation;

namespace VALRELIO.AppFrame.Services
{
	[Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractQuerySchemeService : VALRELIO.Runtime.Biz.Service.BaseEntityService<System.Int64,QueryScheme>,
        IQuerySchemeService
    {
    	/// <summary>
		/// 元数据全名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.QueryScheme";

        /// <summary>
        /// Passes the entity name to BaseEntityService as given.
        /// </summary>
        protected AbstractQuerySchemeService(string entityName) : base(entityName)
        {
        }
    	
    	/// <summary>
    	/// Explicit implementation, so it can be called only through an IQuerySchemeService
    	/// reference. The work happens in the abstract overload of the same name.
    	/// </summary>
    	[Generated]
		void IQuerySchemeService.UpdateQuerySchemePlan(QueryScheme scheme)
		{
			UpdateQuerySchemePlan(scheme);
		}
		
		[Generated]
		protected abstract void UpdateQuerySchemePlan(QueryScheme scheme);
		
		[Generated]
		void IQuerySchemeService.ShareQueryScheme(QueryScheme scheme)
		{
			ShareQueryScheme(scheme);
		}
		
		[Generated]
		protected abstract void ShareQueryScheme(QueryScheme scheme);
		
		[Generated]
		void IQuerySchemeService.UpdateQuerySchemeName(QueryScheme scheme)
		{
			UpdateQuerySchemeName(scheme);
		}
		
		[Generated]
		protected abstract void UpdateQuerySchemeName(QueryScheme scheme);
		
		[Generated]
		void IQuerySchemeService.DeleteQueryScheme(long schemeID)
		{
			DeleteQueryScheme(schemeID);
		}
		
		[Generated]
		protected abstract void DeleteQueryScheme(long schemeID);
		
		/// <summary>
		/// Returns whatever long the subclass's InsertQueryScheme yields; the forwarder adds no
		/// checks.
		/// </summary>
		[Generated]
		long IQuerySchemeService.InsertQueryScheme(QueryScheme scheme)
		{
			long result = InsertQueryScheme(scheme);
			return result;
		}
		
		[Generated]
		protected abstract long InsertQueryScheme(QueryScheme scheme);
		
		/// <summary>
		/// Returns QuerySchemeInfo items, while GetFullQuerySchemes below returns whole QueryScheme
		/// objects for the same two filter arguments.
		/// </summary>
		[Generated]
		VALRELIO.AppFrame.Entities.QuerySchemeInfo[] IQuerySchemeService.GetQuerySchemes(string entityName,string controlTypeName)
		{
			QuerySchemeInfo[] result = GetQuerySchemes(entityName,controlTypeName);
			return result;
		}
		
		[Generated]
		protected abstract VALRELIO.AppFrame.Entities.QuerySchemeInfo[] GetQuerySchemes(string entityName,string controlTypeName);
		
		[Generated]
		VALRELIO.AppFrame.Entities.QueryScheme[] IQuerySchemeService.GetFullQuerySchemes(string entityName,string controlTypeName)
		{
			QueryScheme[] result = GetFullQuerySchemes(entityName,controlTypeName);
			return result;
		}
		
		[Generated]
		protected abstract VALRELIO.AppFrame.Entities.QueryScheme[] GetFullQuerySchemes(string entityName,string controlTypeName);
		
		[Generated]
		long IQuerySchemeService.DefaultQueryScheme(QueryScheme scheme)
		{
			long result = DefaultQueryScheme(scheme);
			return result;
		}
		
		[Generated]
		protected abstract long DefaultQueryScheme(QueryScheme scheme);
		
		/// <summary>
		/// Passes the user ID, entity name and control type name through in the same order to the
		/// abstract method.
		/// </summary>
		[Generated]
		VALRELIO.AppFrame.Entities.QueryScheme IQuerySchemeService.GetDefaultQueryScheme(long UserID,string EntityName,string ControlTypeName)
		{
			QueryScheme result = GetDefaultQueryScheme(UserID,EntityName,ControlTypeName);
			return result;
		}
		
		[Generated]
		protected abstract VALRELIO.AppFrame.Entities.QueryScheme GetDefaultQueryScheme(long UserID,string EntityName,string ControlTypeName);
    }
}

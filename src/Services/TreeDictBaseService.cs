/*
 * Provides the tree service base for TreeDictBase entities. The abstract layer implements the
 * service interfaces over TreeService, and the attributed subclass stamps LastUpdateTime and
 * LastUpdateUserName before each of SaveChanges, UpdateEntity and InsertEntity passes the entity
 * to the base implementation.
 */
using System;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Entity;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Service.Tree;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// VALRELIO.AppFrame.TreeDictBase的Service基类。
	/// </summary>
	[Generated, VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	public abstract class AbstractTreeDictBaseService<TEntity> : TreeService<TEntity>, ITreeDictBaseService, ITreeDictBaseService<TEntity>
		where TEntity :VALRELIO.AppFrame.Entities.TreeDictBase
	{
		#region 数据域
		/// <summary>
		/// Not hidden here, so the Business attribute on TreeDictBaseService resolves to this name;
		/// derived service layers hide it with their own.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.TreeDictBase";
		#endregion

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="entityName">实体名</param>
		protected AbstractTreeDictBaseService(string entityName) : base(entityName) { }		
	}
	/// <summary>
	/// VALRELIO.AppFrame.TreeDictBase的Service。
	/// </summary>
	[Business(METADATA_NAME, MetadataRuntimeType.Service)]
	public abstract class TreeDictBaseService<TEntity> : AbstractTreeDictBaseService<TEntity>
		where TEntity :VALRELIO.AppFrame.Entities.TreeDictBase
	{

		private void SetLastUpdate(TEntity entity)
		{
			entity.LastUpdateTime = DateTime.Now;
			// Without a session context the time is still stamped, but LastUpdateUserName keeps
			// its earlier value.
			if (DataContextManager.SessionContext != null)
			{
				entity.LastUpdateUserName = DataContextManager.SessionContext.UserName;
			}
		}
		
		/// <summary>
		/// Stamping comes before the base call so the values are already set when the base persists
		/// the entity.
		/// </summary>
		protected override int SaveChanges(TEntity entity)
		{
			SetLastUpdate(entity);
			return base.SaveChanges(entity);
		}

		protected override int UpdateEntity(TEntity entity)
		{
			SetLastUpdate(entity);
			return base.UpdateEntity(entity);
		}

		protected override long InsertEntity(TEntity entity)
		{
			SetLastUpdate(entity);
			return base.InsertEntity(entity);
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="entityName">实体名</param>
		protected TreeDictBaseService(string entityName) : base(entityName) { }				
	}
}

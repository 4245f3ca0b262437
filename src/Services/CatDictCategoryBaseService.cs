/*
 * Declares the service pair for CatDictCategoryBase entities on TreeDictBaseService, so category
 * saves get its last-update stamping. The abstract layer implements the service interfaces and
 * hides the metadata constant; the subclass carries the Business attribute, and the DictTemplate
 * category services derive from it.
 */
using System;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Entity;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// VALRELIO.AppFrame.CatDictCategoryBase的Service基类。
	/// </summary>
	[Generated, VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	public abstract class AbstractCatDictCategoryBaseService<TEntity> : TreeDictBaseService<TEntity>, ICatDictCategoryBaseService, ICatDictCategoryBaseService<TEntity>
		where TEntity :VALRELIO.AppFrame.Entities.CatDictCategoryBase
	{
		#region 数据域
		/// <summary>
		/// Hides the TreeDictBase constant so the Business attribute on CatDictCategoryBaseService
		/// picks up this inherited name rather than the TreeDictBase one.
		/// </summary>
		protected new const string METADATA_NAME = "VALRELIO.AppFrame.CatDictCategoryBase";
		#endregion

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="entityName">实体名</param>
		protected AbstractCatDictCategoryBaseService(string entityName) : base(entityName) { }		
	}
	/// <summary>
	/// VALRELIO.AppFrame.CatDictCategoryBase的Service。
	/// </summary>
	[Business(METADATA_NAME, MetadataRuntimeType.Service)]
	public abstract class CatDictCategoryBaseService<TEntity> : AbstractCatDictCategoryBaseService<TEntity>
		where TEntity :VALRELIO.AppFrame.Entities.CatDictCategoryBase
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="entityName">实体名</param>
		protected CatDictCategoryBaseService(string entityName) : base(entityName) { }				
	}
}

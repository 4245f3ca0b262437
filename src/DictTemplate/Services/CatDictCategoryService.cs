/*
 * Declares the service pair for the DictTemplate category entity: an abstract layer constrained to
 * CatDictCategory that implements both service interfaces on CatDictCategoryBaseService, and a
 * subclass whose Business attribute registers it as a service. Neither adds behaviour; last-update
 * stamping comes from TreeDictBaseService further up.
 */
using System;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Entity;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Services;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
	/// <summary>
	/// VALRELIO.AppFrame.DictTemplate.CatDictCategory的Service基类。
	/// </summary>
	[Generated, VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	public abstract class AbstractCatDictCategoryService<TEntity> : CatDictCategoryBaseService<TEntity>, ICatDictCategoryService, ICatDictCategoryService<TEntity>
		where TEntity :VALRELIO.AppFrame.DictTemplate.Entities.CatDictCategory
	{
		#region 数据域
		/// <summary>
		/// Hides the base constant so the Business attribute on CatDictCategoryService resolves
		/// this inherited name; without it the service would register under the CatDictCategoryBase
		/// name.
		/// </summary>
		protected new const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.CatDictCategory";
		#endregion

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="entityName">实体名</param>
		protected AbstractCatDictCategoryService(string entityName) : base(entityName) { }		
	}
	/// <summary>
	/// VALRELIO.AppFrame.DictTemplate.CatDictCategory的Service。
	/// </summary>
	[Business(METADATA_NAME, MetadataRuntimeType.Service)]
	public abstract class CatDictCategoryService<TEntity> : AbstractCatDictCategoryService<TEntity>
		where TEntity :VALRELIO.AppFrame.DictTemplate.Entities.CatDictCategory
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="entityName">实体名</param>
		protected CatDictCategoryService(string entityName) : base(entityName) { }				
	}
}

/*
 * Generated abstract service layer for CategoryTree entities that only forwards the entity
 * metadata name to its base. Unlike the flat dictionary services, it inherits through
 * CategoryTreeBaseService and AbstractCategoryTreeBaseService to TreeDictBaseService, not to
 * DictBaseService. Its insert and save behavior therefore comes from the tree branch.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Core;
using VALRELIO.AppFrame.Common;
using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.DictTemplate.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
	/// <summary>
	/// 分类树字典模板表服务。是分类树字典模板表相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.DictTemplate.Services
	/// 完整名称：VALRELIO.AppFrame.DictTemplate.Services.CategoryTreeService
	/// 所属模块：应用框架数据字典管理模块。
	/// 分类树字典模板表：分类树字典模板表，是分类树字典的构造模板，这种字典具有更丰富的字段。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractCategoryTreeService<TEntity> : CategoryTreeBaseService<TEntity>, VALRELIO.AppFrame.DictTemplate.Services.ICategoryTreeService, ICategoryTreeService<TEntity>
		where TEntity : VALRELIO.AppFrame.DictTemplate.Entities.CategoryTree
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on
		/// CategoryTreeService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.CategoryTree";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractCategoryTreeService(String entityName) : base(entityName)
		{
		}
	}
}

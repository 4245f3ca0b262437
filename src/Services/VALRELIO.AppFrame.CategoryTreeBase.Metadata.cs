/*
 * Generated abstract service layer for CategoryTreeBase entities. It derives from
 * TreeDictBaseService rather than DictBaseService, which places the category-tree services on the
 * tree branch of the hierarchy. It adds only a metadata name and a constructor that forwards the
 * entity name.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Core;
using VALRELIO.AppFrame.Common;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// 分类树字典的通用基类服务。是分类树字典的通用基类相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.Services
	/// 完整名称：VALRELIO.AppFrame.Services.CategoryTreeBaseService
	/// 所属模块：应用框架模块。
	/// 分类树字典的通用基类。分类字典通用表的服务类，所有具处理树结构的服务类可以继承于TreeDictBaseService&lt;TEntity>类。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractCategoryTreeBaseService<TEntity> : TreeDictBaseService<TEntity>, VALRELIO.AppFrame.Services.ICategoryTreeBaseService, ICategoryTreeBaseService<TEntity>
		where TEntity : VALRELIO.AppFrame.Entities.CategoryTreeBase
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on
		/// CategoryTreeBaseService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.CategoryTreeBase";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractCategoryTreeBaseService(String entityName) : base(entityName)
		{
		}
	}
}

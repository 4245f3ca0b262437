/*
 * Generated abstract service layer for CategoryDictBase entities, deriving directly from
 * DictBaseService. CategoryDict services build on it, so DictBaseService's insert coding and
 * Code/Name checks reach them through this class.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Core;
using VALRELIO.AppFrame.Common;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// 分类字典基础抽象类服务。是分类字典基础抽象类相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.Services
	/// 完整名称：VALRELIO.AppFrame.Services.CategoryDictBaseService
	/// 所属模块：应用框架模块。
	/// 分类字典基础抽象类。分类树字典的通用基类。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractCategoryDictBaseService<TEntity> : DictBaseService<TEntity>, VALRELIO.AppFrame.Services.ICategoryDictBaseService, ICategoryDictBaseService<TEntity>
		where TEntity : VALRELIO.AppFrame.Entities.CategoryDictBase
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on
		/// CategoryDictBaseService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.CategoryDictBase";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractCategoryDictBaseService(String entityName) : base(entityName)
		{
		}
	}
}

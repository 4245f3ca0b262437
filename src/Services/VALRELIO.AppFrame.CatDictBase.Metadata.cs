/*
 * Generated abstract service layer for CatDictBase entities, deriving directly from
 * DictBaseService. It therefore inherits the insert event wrapper and the DictBase validation
 * without adding any of its own.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// 编码字典基础抽象类服务。是编码字典基础抽象类相关业务逻辑的聚合类型。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractCatDictBaseService<TEntity> : DictBaseService<TEntity>, VALRELIO.AppFrame.Services.ICatDictBaseService, ICatDictBaseService<TEntity>
		where TEntity : VALRELIO.AppFrame.Entities.CatDictBase
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on
		/// CatDictBaseService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.CatDictBase";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractCatDictBaseService(String entityName) : base(entityName)
		{
		}
	}
}

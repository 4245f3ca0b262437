/*
 * Generated abstract service layer for CatDict entities that adds no logic of its own. It inherits
 * through CatDictBaseService and AbstractCatDictBaseService down to DictBaseService, so
 * DictBaseService's Code/Name checks and last-update stamping govern every CatDict insert and
 * save.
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
	/// 编码字典表服务。是编码字典表相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.DictTemplate.Services
	/// 完整名称：VALRELIO.AppFrame.DictTemplate.Services.CatDictService
	/// 所属模块：应用框架数据字典管理模块。
	/// 编码字典表：编码字典允许具有层次关系，允许最多三层，具有快速编码的能力。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractCatDictService<TEntity> : CatDictBaseService<TEntity>, VALRELIO.AppFrame.DictTemplate.Services.ICatDictService, ICatDictService<TEntity>
		where TEntity : VALRELIO.AppFrame.DictTemplate.Entities.CatDict
	{
		/// <summary>
		/// Metadata name for this layer. Its text equals the name in the Business attribute on
		/// CatDictService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.CatDict";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractCatDictService(String entityName) : base(entityName)
		{
		}
	}
}

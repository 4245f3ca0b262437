/*
 * Generated abstract service layer for the general Dict entity, deriving directly from
 * DictBaseService. An insert through a Dict service therefore publishes the Before/After events,
 * may receive an automatic code, and is rejected when Code or Name is blank. Saves check only
 * changed Code/Name values.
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
	/// 通用模板表服务。是通用模板表相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.DictTemplate.Services
	/// 完整名称：VALRELIO.AppFrame.DictTemplate.Services.DictService
	/// 所属模块：应用框架数据字典管理模块。
	/// 通用模板表：通用模板表，是通用字典的构造模板，这种字典具有更丰富的字段。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractDictService<TEntity> : DictBaseService<TEntity>, VALRELIO.AppFrame.DictTemplate.Services.IDictService, IDictService<TEntity>
		where TEntity : VALRELIO.AppFrame.DictTemplate.Entities.Dict
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on DictService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.Dict";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractDictService(String entityName) : base(entityName)
		{
		}
	}
}

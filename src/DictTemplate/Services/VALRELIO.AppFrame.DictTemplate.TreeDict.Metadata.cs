/*
 * Generated abstract service layer for TreeDict entities, deriving from TreeDictBaseService. It
 * contributes only a metadata name and a constructor that forwards the entity name, so all of its
 * behavior comes from the tree-service base.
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
	/// 树结构字典模板表服务。是树结构字典模板表相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.DictTemplate.Services
	/// 完整名称：VALRELIO.AppFrame.DictTemplate.Services.TreeDictService
	/// 所属模块：应用框架数据字典管理模块。
	/// 树结构字典模板表：树结构字典模板表，是树结构字典的构造模板，这种字典具有更丰富的字段。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractTreeDictService<TEntity> : TreeDictBaseService<TEntity>, VALRELIO.AppFrame.DictTemplate.Services.ITreeDictService, ITreeDictService<TEntity>
		where TEntity : VALRELIO.AppFrame.DictTemplate.Entities.TreeDict
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on
		/// TreeDictService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.TreeDict";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractTreeDictService(String entityName) : base(entityName)
		{
		}
	}
}

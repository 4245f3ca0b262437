/*
 * Generated insert pipeline for DictBase services. Both interface InsertDict methods lead to the
 * protected abstract InsertDict, which DictBaseService overrides. Calls through the non-generic
 * interface are cast to TEntity and sent to the generic interface method. That method publishes a
 * Before event, runs the insert, publishes an After event and returns the new key. Callers must
 * use an interface reference to reach these explicit implementations.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Core;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Common;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// 字典主实体服务。是字典主实体相关业务逻辑的聚合类型。
	/// 名称空间：VALRELIO.AppFrame.Services
	/// 完整名称：VALRELIO.AppFrame.Services.DictBaseService
	/// 所属模块：应用框架模块。
	/// 字典主实体。是所有字典表的基类。
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractDictBaseService<TEntity> : BaseEntityService<Int64, TEntity>, VALRELIO.AppFrame.Services.IDictBaseService, IDictBaseService<TEntity>
		where TEntity : VALRELIO.AppFrame.Entities.DictBase
	{
		/// <summary>
		/// Metadata name for this layer. Its text matches the Business attribute on
		/// DictBaseService.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.DictBase";


		/// <summary>
		/// 插入字典。
		/// </summary>
		/// <param name="entity">实体。</param>
        [Generated]
		protected abstract Int64 InsertDict(TEntity entity);

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityName">实体元数据名称。</param>
		protected AbstractDictBaseService(String entityName) : base(entityName)
		{
		}

		/// <summary>
		/// 插入字典。
		/// </summary>
		/// <param name="entity">实体。</param>
        [Generated]
		Int64 IDictBaseService.InsertDict(DictBase entity)
		{
			// A DictBase that is not a TEntity fails this cast with InvalidCastException before
			// any event is published.
			return ((IDictBaseService<TEntity>)this).InsertDict((TEntity)entity);
		}

		/// <summary>
		/// 插入字典。
		/// </summary>
		/// <param name="entity">实体。</param>
        [Generated]
		Int64 IDictBaseService<TEntity>.InsertDict(TEntity entity)
		{


			System.Collections.Generic.IDictionary<System.String, System.Object> argument = null;


			// Each event gets its own dictionary holding the entity under the key "entity".
			argument = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			argument.Add("entity", entity);


			// Published before the insert with EventType.Before, using this service's metadata
			// name so handlers can tell entity types apart.
			VALRELIO.Runtime.Biz.Event.Engine.EventEngine.Publish(this, "BeforeInsert", "InsertDict", this.GetMetadataName(), VALRELIO.Runtime.Biz.Event.Engine.EventType.Before, argument);


			// If the insert throws, the exception leaves here and the After event is never
			// published.
			Int64 result = InsertDict(entity);

			// A fresh dictionary, so entries added to the Before argument are not carried into the
			// After event.
			argument = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			argument.Add("entity", entity);

			// Published only after a successful insert, still before the result goes back to the
			// caller.
			VALRELIO.Runtime.Biz.Event.Engine.EventEngine.Publish(this, "AfterInsert", "InsertDict", this.GetMetadataName(), VALRELIO.Runtime.Biz.Event.Engine.EventType.After, argument);

			return result;
        }

	}
}

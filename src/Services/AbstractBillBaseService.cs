/*
 * Generic base service that wraps the abstract InsertBill in before and after business events. A
 * call through the non-generic IBillBaseService is cast down to the generic interface, which
 * publishes BeforeInsert, runs the subclass's InsertBill, publishes AfterInsert and returns the
 * new id.
 */
using System.Collections.Generic;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Event.Engine;

namespace VALRELIO.AppFrame.Services
{
    using VALRELIO.Runtime;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.Core.Query;

	/// <summary>
	/// 通过重写方法实现对应的业务逻辑，可以在不修改此文件的情况下，修改业务实现
    /// 主要分为两个方面：1、查询 2、保存
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractBillBaseService<TEntity> : BaseEntityService<long, TEntity>, IBillBaseService, IBillBaseService<TEntity>
        where TEntity : BillBase
	{
        #region Constant Fields
        /// <summary>
        /// 元数据名
        /// </summary>
		protected const string METADATA_NAME = @"VALRELIO.AppFrame.BillBase";

        #endregion

        #region 构造方法

        /// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="entityName">相应的实体名称</param>
        protected AbstractBillBaseService(string entityName): base(entityName)
		{}

        #endregion


        #region 创建单据

        /// <summary>
        /// 插入账单
        /// </summary>
        /// <param name="entity">账单实体对象</param>
        /// <returns></returns>
        [Generated]
        protected abstract long InsertBill(TEntity entity);
        #endregion

        /// <summary>
        /// 插入账单
        /// </summary>
        /// <param name="entity">账单实体对象</param>
        /// <returns></returns>
        [Generated]
        long IBillBaseService.InsertBill(BillBase entity)
        {
            // Casting to TEntity throws InvalidCastException for a bill of another type;
            // forwarding through the generic interface keeps the events firing.
            return ((IBillBaseService<TEntity>)this).InsertBill((TEntity)entity);
        }

        /// <summary>
        /// 插入账单
        /// </summary>
        /// <param name="entity">账单实体对象</param>
        /// <returns></returns>
        [Generated]
        long IBillBaseService<TEntity>.InsertBill(TEntity entity)
        {
        	IDictionary<string,object> args;	
            args = new Dictionary<string,object>();
            args.Add("entity", entity);	
            // Handlers receive the entity under the "entity" key before anything is written, so
            // they can change it ahead of the insert.
            EventEngine.Publish(this, "BeforeInsert", "InsertBill", this.GetMetadataName(), VALRELIO.Runtime.Biz.Event.Engine.EventType.BeforeBusinessMethodDispatch, args);
            
        	// By simple name this resolves to the protected abstract InsertBill, not the explicit
        	// interface member, so there is no recursion; if it throws, AfterInsert is never
        	// published.
        	long rs = InsertBill(entity);
        	
        	// A new dictionary keeps whatever before-handlers added to the first one from reaching
        	// the after-handlers.
        	args = new Dictionary<string,object>();
            args.Add("entity", entity);	
            EventEngine.Publish(this, "AfterInsert", "InsertBill", this.GetMetadataName(), VALRELIO.Runtime.Biz.Event.Engine.EventType.AfterBusinessMethodDispatch, args);
            
            return rs;
        }
	}
}

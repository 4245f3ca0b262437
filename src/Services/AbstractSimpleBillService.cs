/*
 * Generic base for bill services whose entity derives from SimpleBill. Derived classes supply the
 * real work by overriding the protected abstract submit, approve, bill-code, insert and save
 * methods. Calls through the non-generic ISimpleBillService cast the entity to TEntity and forward
 * to the explicit ISimpleBillService<TEntity> implementations. Those implementations call the
 * abstract method and publish EventEngine events around it: Before and After events for insert,
 * save and end-approve, and only an After "OnSubmit" event for submit. Begin-approve and bill-code
 * calls publish no events.
 */
using System.Collections.Generic;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Event.Entity;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Services
{
    /// <summary>
    /// 单据服务的基类
    /// </summary>
    /// <typeparam name="TEntity">单据类型</typeparam>
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractSimpleBillService<TEntity> : Runtime.Biz.Service.BaseEntityService<long, TEntity>, ISimpleBillService, ISimpleBillService<TEntity> where TEntity : SimpleBill
    {

        /// <summary>
        /// Same metadata name that SimpleBillService registers in its Business attribute.
        /// </summary>
        protected const string METADATA_NAME = @"VALRELIO.AppFrame.SimpleBill";

        #region Sdo service methods

        /// <summary>
        /// Outside callers reach these hooks through the interface implementations below, which add
        /// the event publishing.
        /// </summary>
        [Generated]
        protected abstract void Submit(long id);

        [Generated]
        protected abstract void BeginApprove(long id);

        [Generated]
        protected abstract void EndApprove(long id, bool pass);

        [Generated]
        protected abstract string GetBillCode(string bizComponent, string inputData, bool bSave, int index);

        [Generated]
        protected abstract long InsertBill(TEntity entity, string bizCompName);

        [Generated]
        protected abstract int SaveBillChanges(TEntity entity, string bizCompName);
        #endregion

        #region construct

        /// <summary>
        /// Hands the entity name to BaseEntityService, which keys entities by long.
        /// </summary>
        protected AbstractSimpleBillService(string entityName) : base(entityName) { }
        #endregion

        #region ISimpleBillService 成员
        [Generated]
        void ISimpleBillService.Submit(long id)
        {
            ((ISimpleBillService<TEntity>) this).Submit(id);
        }

        [Generated]
        void ISimpleBillService.BeginApprove(long id)
        {
            ((ISimpleBillService<TEntity>) this).BeginApprove(id);
        }

        [Generated]
        void ISimpleBillService.EndApprove(long id, bool pass)
        {
            ((ISimpleBillService<TEntity>) this).EndApprove(id, pass);
        }

        [Generated]
        string ISimpleBillService.GetBillCode(string bizComponent, string inputData, bool bSave, int index)
        {
            return ((ISimpleBillService<TEntity>)this).GetBillCode(bizComponent, inputData, bSave, index);
        }


        [Generated]
        long ISimpleBillService.InsertBill(SimpleBill entity, string bizCompName)
        {
            // The cast throws InvalidCastException if a SimpleBill of another subtype is passed
            // through the non-generic interface.
            return ((ISimpleBillService<TEntity>)this).InsertBill((TEntity)entity, bizCompName); 
        }

        [Generated]
        int ISimpleBillService.SaveBillChanges(SimpleBill entity, string bizCompName)
        {
            return ((ISimpleBillService<TEntity>)this).SaveBillChanges((TEntity)entity, bizCompName);
        }
        #endregion

        #region ISimpleBillService 成员
        [Generated]
        void ISimpleBillService<TEntity>.Submit(long id)
        {
            // The OnSubmit event is published only after Submit returns, so if Submit throws, no
            // event is raised.
            Submit(id);

            //raise native event OnSubmit
            var context = new Dictionary<string, object>();
            context.Add("id", id);
            Runtime.Biz.Event.Engine.EventEngine.Publish(this, "OnSubmit", nameof(Submit), this.GetMetadataName(), EventType.After, context);
        }

        [Generated]
        void ISimpleBillService<TEntity>.BeginApprove(long id)
        {
            // Unlike EndApprove, starting an approval publishes no events.
            BeginApprove(id);
        }

        [Generated]
        void ISimpleBillService<TEntity>.EndApprove(long id, bool pass)
        {
            //发布事件
            var context = new Dictionary<string, object>();
            // The "entity" key holds the bill id here, not the entity, so handlers of these events
            // get a long rather than a TEntity.
            context.Add("entity", id);
            // Reuses the BeforeUpdate/AfterUpdate names that SaveBillChanges publishes; handlers
            // can only tell the two apart by the method-name argument.
            EventEngine.Publish(this, "BeforeUpdate", nameof(EndApprove),this.GetMetadataName(),  EventType.Before, context);

            EndApprove(id, pass);

            //发布事件
            context = new Dictionary<string, object>();
            context.Add("entity", id);
            EventEngine.Publish(this, "AfterUpdate", nameof(EndApprove), this.GetMetadataName(),  EventType.After ,context);
        }

        [Generated]
        string ISimpleBillService<TEntity>.GetBillCode(string bizComponent, string inputData, bool bSave, int index)
        {
            // Passes the derived class's result straight through with no events.
            string rtn = GetBillCode(bizComponent, inputData, bSave, index);
            return rtn;
        }


        [Generated]
        long ISimpleBillService<TEntity>.InsertBill(TEntity entity, string bizCompName)
        {
            //发布事件
            var context = new Dictionary<string, object>();
            context.Add("entity", entity);
            // The Before event fires before anything is written; its handlers see the entity as
            // passed in.
            EventEngine.Publish(this, "BeforeInsert", nameof(InsertBill),this.GetMetadataName(),  EventType.Before, context);

            // If InsertBill throws, AfterInsert is skipped and the exception propagates to the
            // caller.
            long rtn = InsertBill(entity, bizCompName);

            //发布事件
            context = new Dictionary<string, object>();
            context.Add("entity", entity);
            EventEngine.Publish(this, "AfterInsert", nameof(InsertBill), this.GetMetadataName(), EventType.After, context);

            return rtn;
        }

        [Generated]
        int ISimpleBillService<TEntity>.SaveBillChanges(TEntity entity, string bizCompName)
        {
            //发布事件
            var context = new Dictionary<string, object>();
            context.Add("entity", entity);
            EventEngine.Publish(this, "BeforeUpdate", nameof(SaveBillChanges),this.GetMetadataName(),  EventType.Before, context);

            // The int returned by the derived implementation is passed back to the caller only
            // after AfterUpdate has been published.
            int rtn = SaveBillChanges(entity, bizCompName);

            //发布事件
            context = new Dictionary<string, object>();
            context.Add("entity", entity);
            EventEngine.Publish(this, "AfterUpdate", nameof(SaveBillChanges), this.GetMetadataName(), EventType.After, context);

            return rtn;
        }
        #endregion

    }

}

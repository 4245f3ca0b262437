/*
 * Sets out the bill workflow (submit, begin approval, three ways to end approval, and bill code
 * generation) as protected abstract hooks. It exposes them through explicit IBillService and
 * IBillService<TEntity> implementations. The non-generic interface casts to the generic one, and
 * the generic one runs the hook and publishes events through EventEngine under this service's
 * metadata name. Submit publishes a single EndAction event after its hook; the three end-approval
 * methods wrap the hook in BeginAction and EndAction events; BeginApprove and GetBillCode publish
 * nothing.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.UI.ExtJS;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractBillService<TEntity> : BillBaseService<TEntity>, IBillService, IBillService<TEntity>
        where TEntity: Bill
    {
		protected const string METADATA_NAME = "VALRELIO.AppFrame.Bill";


        /// <summary>
        /// Hook run by IBillService&lt;TEntity&gt;.Submit before the OnSubmit event. BillService's
        /// override moves the bill to Submitted.
        /// </summary>
        [Generated]
        protected abstract void Submit(Int64 id);

        /// <summary>
        /// Hook for the start of approval. No event is published around it.
        /// </summary>
        [Generated]
        protected abstract void BeginApprove(Int64 id);

        /// <summary>
        /// The pass flag chooses between the two outcomes that EndApprovePass and EndApproveNoPass
        /// each handle on their own.
        /// </summary>
        [Generated]
        protected abstract void EndApprove(Int64 id, System.Boolean pass);

        [Generated]
        protected abstract void EndApprovePass(Int64 id);

        [Generated]
        protected abstract void EndApproveNoPass(Int64 id);

        /// <summary>
        /// Both interface entry points pass bizComponent, inputData, bSave and index through
        /// unchanged, and no events are published around this call.
        /// </summary>
        [Generated]
        protected abstract String GetBillCode(System.String bizComponent, System.String inputData, Boolean bSave, Int32 index);





        #region [ Constructors ]
        
        protected AbstractBillService(string entityName)
            : base(entityName)
        {
        }

        #endregion

        #region Implement IBillService
        
        /// <summary>
        /// The non-generic entry points forward through the generic interface, so callers of either
        /// interface get the same event publishing.
        /// </summary>
        [Generated]
        void IBillService.Submit(System.Int64 id)
        {
             ((IBillService<TEntity>)this).Submit(id);
        }

        [Generated]
        void IBillService.BeginApprove(System.Int64 id)
        {
             ((IBillService<TEntity>)this).BeginApprove(id);
        }

        [Generated]
        void IBillService.EndApprove(System.Int64 id, System.Boolean pass)
        {
             ((IBillService<TEntity>)this).EndApprove(id,pass);
        }

        [Generated]
        void IBillService.EndApprovePass(System.Int64 id)
        {
             ((IBillService<TEntity>)this).EndApprovePass(id);
        }

        [Generated]
        void IBillService.EndApproveNoPass(System.Int64 id)
        {
             ((IBillService<TEntity>)this).EndApproveNoPass(id);
        }

        [Generated]
        System.String IBillService.GetBillCode(System.String bizComponent, System.String inputData, System.Boolean bSave, System.Int32 index)
        {
            // The cast goes to the explicit generic implementation below, which then calls the
            // protected abstract hook.
            return ((IBillService<TEntity>)this).GetBillCode(bizComponent,inputData,bSave,index);
        }
       


        #endregion

        #region Implement IBillService<Bill>


        /// <summary>
        /// The event is published only after the hook returns, so an exception thrown by Submit
        /// means no OnSubmit event.
        /// </summary>
        [Generated]
        void IBillService<TEntity>.Submit(System.Int64 id)
        {
            IDictionary<string, object> _Parameters = null;
             Submit( id);
             _Parameters = new Dictionary<string, object>();
            // Submit handlers read the bill ID under the key "id", while the approval events use
            // "entity".
            _Parameters.Add("id", id);
            EventEngine.Publish(this, "OnSubmit", "Submit", GetMetadataName(), EventType.EndAction, _Parameters);
        }

        [Generated]
        void IBillService<TEntity>.BeginApprove(System.Int64 id)
        {
            // This calls the hook directly, with no BeginAction or EndAction events.
            BeginApprove( id);
        }

        [Generated]
        void IBillService<TEntity>.EndApprove(System.Int64 id, System.Boolean pass)
        {
            // Each event gets its own new dictionary, so entries added by BeforeUpdate handlers do
            // not carry over to AfterUpdate.
            IDictionary<string, object> _Parameters = null;  
             _Parameters = new Dictionary<string, object>();
            // The key is "entity", but the value is the Int64 bill ID, not an entity object.
            _Parameters.Add("entity", id); 
            // BeforeUpdate goes out as BeginAction before the state changes; AfterUpdate goes out
            // as EndAction once the hook returns.
            EventEngine.Publish(this, "BeforeUpdate", "EndApprove", GetMetadataName(), EventType.BeginAction, _Parameters);
             EndApprove( id,pass);
             _Parameters = new Dictionary<string, object>();
            _Parameters.Add("entity", id); 
            EventEngine.Publish(this, "AfterUpdate", "EndApprove", GetMetadataName(), EventType.EndAction, _Parameters);
        }

        [Generated]
        void IBillService<TEntity>.EndApprovePass(System.Int64 id)
        {
            // Same pattern as EndApprove: BeforeUpdate, then the hook, then AfterUpdate, each
            // event with its own dictionary holding the ID under "entity".
            IDictionary<string, object> _Parameters = null;  
             _Parameters = new Dictionary<string, object>();
            _Parameters.Add("entity", id); 
            EventEngine.Publish(this, "BeforeUpdate", "EndApprovePass", GetMetadataName(), EventType.BeginAction, _Parameters);
             EndApprovePass( id);
             _Parameters = new Dictionary<string, object>();
            _Parameters.Add("entity", id); 
            EventEngine.Publish(this, "AfterUpdate", "EndApprovePass", GetMetadataName(), EventType.EndAction, _Parameters);
        }

        [Generated]
        void IBillService<TEntity>.EndApproveNoPass(System.Int64 id)
        {
            // Same pattern as EndApprove, with "EndApproveNoPass" as the action name that handlers
            // can filter on.
            IDictionary<string, object> _Parameters = null;  
             _Parameters = new Dictionary<string, object>();
            _Parameters.Add("entity", id); 
            EventEngine.Publish(this, "BeforeUpdate", "EndApproveNoPass", GetMetadataName(), EventType.BeginAction, _Parameters);
             EndApproveNoPass( id);
             _Parameters = new Dictionary<string, object>();
            _Parameters.Add("entity", id); 
            EventEngine.Publish(this, "AfterUpdate", "EndApproveNoPass", GetMetadataName(), EventType.EndAction, _Parameters);
        }

        [Generated]
        System.String IBillService<TEntity>.GetBillCode(System.String bizComponent, System.String inputData, System.Boolean bSave, System.Int32 index)
        {
            // The generated code is returned as is, with no event publishing.
            var result = GetBillCode( bizComponent,inputData,bSave,index);
            return result;

        }
       

        #endregion
    }
}

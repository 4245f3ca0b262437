/*
 * Sets out the contract for tree-shaped bills as two protected abstract hooks: deleting a bill
 * node by key, and fetching the children of a parent ID. Both ICascadeBillBaseService
 * implementations are explicit. The non-generic one casts to the generic one, and the generic one
 * only calls the hook and returns its result.
 */
using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractCascadeBillBaseService<TEntity> : BillService<TEntity>, ICascadeBillBaseService, ICascadeBillBaseService<TEntity>
        where TEntity: CascadeBillBase
    {
		protected const string METADATA_NAME = "VALRELIO.AppFrame.CascadeBillBase";

        #region [ Implement CascadeBillBase ]


        /// <summary>
        /// CascadeBillBaseService's override returns 0 when any delete fails, and otherwise the
        /// parent delete's result.
        /// </summary>
        [Generated]
        protected abstract int DeleteBillNodeByKey(Int64 key);


        /// <summary>
        /// Despite the name, this returns whole child entities, not just their IDs.
        /// </summary>
        [Generated]
        protected abstract TEntity[] GetChildID(Int64 PID);
        #endregion


        #region [ Constructors ]
        
        protected AbstractCascadeBillBaseService(string entityName)
            : base(entityName)
        {
        }

        #endregion

        #region Implement ICascadeBillBaseService
        

        /// <summary>
        /// The non-generic calls forward through the generic interface, so both reach the same
        /// protected override.
        /// </summary>
        [Generated]
        int ICascadeBillBaseService.DeleteBillNodeByKey(System.Int64 key)
        {
            return ((ICascadeBillBaseService<TEntity>)this).DeleteBillNodeByKey(key);
        }



        [Generated]
        CascadeBillBase[] ICascadeBillBaseService.GetChildID(System.Int64 PID)
        {
            // TEntity[] converts to CascadeBillBase[] by array covariance, because TEntity is
            // constrained to the class CascadeBillBase; the array is not copied.
            return ((ICascadeBillBaseService<TEntity>)this).GetChildID(PID);
        }
       


        #endregion

        #region Implement ICascadeBillBaseService<CascadeBillBase>


        [Generated]
        int ICascadeBillBaseService<TEntity>.DeleteBillNodeByKey(System.Int64 key)
        {
            // This returns the hook's count unchanged.
            var result = DeleteBillNodeByKey( key);
            return result;

        }



        [Generated]
        TEntity[] ICascadeBillBaseService<TEntity>.GetChildID(System.Int64 PID)
        {
            var result = GetChildID( PID);
            return result;

        }
       

        #endregion
    }
}

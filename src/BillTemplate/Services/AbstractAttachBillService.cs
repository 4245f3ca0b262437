/*
 * Binds TEntity to AttachBill on top of BillBaseService and takes on both attach-bill service
 * interfaces. The constructor passes the entity name on unchanged.
 */
using System;
using VALRELIO.AppFrame.Services;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.BillTemplate.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Services
{
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractAttachBillService<TEntity> : BillBaseService<TEntity>, IAttachBillService, IAttachBillService<TEntity>
        where TEntity: AttachBill
    {
		/// <summary>
		/// AttachBillService's Business attribute reads this name to register the attach-bill
		/// service.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.AttachBill";

        protected AbstractAttachBillService(string entityName)
            : base(entityName)
        {
        }
    }
}

/*
 * Binds TEntity to CascadeBill on top of CascadeBillBaseService, so it gets the parent-and-child
 * deletion logic, and takes on both cascade-bill interfaces.
 */
using System;
using VALRELIO.AppFrame.Services;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.BillTemplate.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Services
{
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractCascadeBillService<TEntity> : CascadeBillBaseService<TEntity>, ICascadeBillService, ICascadeBillService<TEntity>
        where TEntity: CascadeBill
    {
		/// <summary>
		/// CascadeBillService's Business attribute reads this name to register the cascade-bill
		/// service.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.CascadeBill";

        protected AbstractCascadeBillService(string entityName)
            : base(entityName)
        {
        }
    }
}

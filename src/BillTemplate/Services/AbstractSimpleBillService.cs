/*
 * Binds TEntity to SimpleBill directly on BillBaseService and takes on both simple-bill service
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
    public abstract class AbstractSimpleBillService<TEntity> : BillBaseService<TEntity>, ISimpleBillService, ISimpleBillService<TEntity>
        where TEntity: SimpleBill
    {
		/// <summary>
		/// SimpleBillService's Business attribute reads this name to register the simple-bill
		/// service.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.SimpleBill";

        protected AbstractSimpleBillService(string entityName)
            : base(entityName)
        {
        }
    }
}

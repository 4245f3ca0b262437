/*
 * Binds TEntity to BasicBill on top of BasicBillBaseService and takes on both basic-bill service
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
    public abstract class AbstractBasicBillService<TEntity> : BasicBillBaseService<TEntity>, IBasicBillService, IBasicBillService<TEntity>
        where TEntity: BasicBill
    {
		/// <summary>
		/// BasicBillService's Business attribute reads this name to register the basic-bill
		/// service.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.BasicBill";

        protected AbstractBasicBillService(string entityName)
            : base(entityName)
        {
        }
    }
}

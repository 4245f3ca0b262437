/*
 * Binds TEntity to BasicBillBase on top of BillService, so basic bills take on the state,
 * last-update and attachment handling. It also takes on both basic-bill-base interfaces.
 */
using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractBasicBillBaseService<TEntity> : BillService<TEntity>, IBasicBillBaseService, IBasicBillBaseService<TEntity>
        where TEntity: BasicBillBase
    {
		/// <summary>
		/// BasicBillBaseService's Business attribute reads this name for registration.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BasicBillBase";

        protected AbstractBasicBillBaseService(string entityName)
            : base(entityName)
        {
        }
    }
}

/*
 * Registers the basic-bill service under the metadata name from AbstractBasicBillService. It stays
 * abstract, so a concrete subclass must give the entity name.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.BillTemplate.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Services
{
    [Business(BasicBillService<BasicBill>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class BasicBillService<TEntity> : AbstractBasicBillService<TEntity>
        where TEntity : BasicBill
    {
        protected BasicBillService(string entityName)
            : base(entityName)
        {
            
        }
    }
}

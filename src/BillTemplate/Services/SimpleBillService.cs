/*
 * Registers the simple-bill service under the metadata name from AbstractSimpleBillService. It
 * stays abstract, so a concrete subclass must give the entity name.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.BillTemplate.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Services
{
    [Business(SimpleBillService<SimpleBill>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class SimpleBillService<TEntity> : AbstractSimpleBillService<TEntity>
        where TEntity : SimpleBill
    {
        protected SimpleBillService(string entityName)
            : base(entityName)
        {
            
        }
    }
}

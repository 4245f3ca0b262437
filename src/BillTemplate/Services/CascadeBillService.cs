/*
 * Registers the cascade-bill service under the metadata name from AbstractCascadeBillService. It
 * stays abstract, so a concrete subclass must give the entity name.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.BillTemplate.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Services
{
    [Business(CascadeBillService<CascadeBill>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class CascadeBillService<TEntity> : AbstractCascadeBillService<TEntity>
        where TEntity : CascadeBill
    {
        protected CascadeBillService(string entityName)
            : base(entityName)
        {
            
        }
    }
}

/*
 * Registers the attach-bill service under the metadata name from AbstractAttachBillService. It
 * stays abstract, so a concrete subclass must give the entity name.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.BillTemplate.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Services
{
    [Business(AttachBillService<AttachBill>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class AttachBillService<TEntity> : AbstractAttachBillService<TEntity>
        where TEntity : AttachBill
    {
        protected AttachBillService(string entityName)
            : base(entityName)
        {
            
        }
    }
}

/*
 * Registers the basic-bill-base service under the metadata name from AbstractBasicBillBaseService.
 * It stays abstract, so subclasses must give the entity name.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
    [Business(BasicBillBaseService<BasicBillBase>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class BasicBillBaseService<TEntity> : AbstractBasicBillBaseService<TEntity>
        where TEntity : BasicBillBase
    {
        protected BasicBillBaseService(string entityName)
            : base(entityName)
        {
            
        }
    }
}

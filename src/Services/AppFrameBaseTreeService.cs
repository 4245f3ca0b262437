/*
 * Abstract generic tree service for AppFrameBaseTree types. It adds only the BusinessAttribute
 * binding to the AppFrameBaseTree metadata name on top of the generated tree base.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Biz.Caching;
using VALRELIO.AppFrame.Services.Authorization;
using VALRELIO.AppFrame.Services.EntityStateHandle;
using VALRELIO.AppFrame.Services.Validation;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
    [BusinessAttribute("VALRELIO.AppFrame.AppFrameBaseTree", MetadataRuntimeType.Entity)]
    public abstract class AppFrameBaseTreeService<TEntity> : AbstractAppFrameBaseTreeService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.AppFrameBaseTree
    {
        protected AppFrameBaseTreeService(string entityName) : base(entityName)
        {
        }
    }
}

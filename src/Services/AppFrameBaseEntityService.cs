/*
 * Two-level generic base for services over AppFrameBaseEntity types keyed by Int64. The generated
 * abstract class derives from BaseEntityService and implements IAppFrameBaseEntityService. The
 * second class adds the BusinessAttribute binding to the AppFrameBaseEntity metadata name. Both
 * are abstract, so a concrete subclass must supply the entity type and name.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Biz.Caching;
using VALRELIO.AppFrame.Services.Authorization;
using VALRELIO.AppFrame.Services.EntityStateHandle;
using VALRELIO.AppFrame.Services.Validation;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
	[Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractAppFrameBaseEntityService<TEntity> : VALRELIO.Runtime.Biz.Service.BaseEntityService<System.Int64,TEntity>,
        IAppFrameBaseEntityService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.AppFrameBaseEntity
    {
    	/// <summary>
		/// 元数据全名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.AppFrameBaseEntity";

        protected AbstractAppFrameBaseEntityService(string entityName) : base(entityName)
        {
        }
    }

    /// <summary>
    /// The metadata name in this attribute is the same string as METADATA_NAME in the generated
    /// base.
    /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.AppFrameBaseEntity", MetadataRuntimeType.Entity)]
    public abstract class AppFrameBaseEntityService<TEntity> : AbstractAppFrameBaseEntityService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.AppFrameBaseEntity
    {
        protected AppFrameBaseEntityService(string entityName) : base(entityName)
        {
        }
    }
}

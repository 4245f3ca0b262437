/*
 * Two-level generic base for services over Attach types keyed by Int64. The generated class
 * derives from BaseEntityService and implements IAttachService. The outer class adds the
 * BusinessAttribute binding to the Attach metadata name. Both are abstract and only pass the
 * entity name up.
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
    public abstract class AbstractAttachService<TEntity> : VALRELIO.Runtime.Biz.Service.BaseEntityService<System.Int64,TEntity>,
        IAttachService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.Attach
    {
    	/// <summary>
		/// 元数据全名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.Attach";

        protected AbstractAttachService(string entityName) : base(entityName)
        {
        }
    }

    /// <summary>
    /// Both constructors are protected, so only subclasses can create instances.
    /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.Attach", MetadataRuntimeType.Entity)]
    public abstract class AttachService<TEntity> : AbstractAttachService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.Attach
    {
        protected AttachService(string entityName) : base(entityName)
        {
        }
    }
}

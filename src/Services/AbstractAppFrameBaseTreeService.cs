/*
 * Generic base service for entities derived from AppFrameBaseTree. It gets its tree behaviour from
 * TreeService and also implements IAppFrameBaseTreeService. It adds only a metadata-name constant
 * and a constructor that passes the entity name up.
 */
using System;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Services.Validation;
using VALRELIO.AppFrame.Services.Authorization;
using VALRELIO.AppFrame.Biz.Caching;
using VALRELIO.AppFrame.Services.EntityStateHandle;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.DataObject.Query;
using VALRELIO.AppFrame.Entities.EntityUI;

namespace VALRELIO.AppFrame.Services
{
    [Version("1.0.0.0")]
    [Generated]
    public abstract class AbstractAppFrameBaseTreeService<TEntity> : VALRELIO.Runtime.Biz.Service.Tree.TreeService<TEntity>,IAppFrameBaseTreeService<TEntity>
            where TEntity : VALRELIO.AppFrame.Entities.AppFrameBaseTree
    {
        #region 实体行为
        /// <summary>
        /// 元数据全名称
        /// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.AppFrameBaseTree";
        #endregion

        /// <summary>
        /// Passes the entity name to TreeService as given; the caller chooses it, and it need not
        /// equal METADATA_NAME.
        /// </summary>
        protected AbstractAppFrameBaseTreeService(string entityName) : base(entityName)
        {
        }
    }
}

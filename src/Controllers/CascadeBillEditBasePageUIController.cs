/*
 * Routes deletion on cascade bill edit pages through ICascadeBillBaseService.DeleteBillNodeByKey,
 * for one key or many, and maps "Bill" to the cascade bill base entity. Both delete actions first
 * turn a query entity name into the entity it reads, then resolve the service by that name. The
 * batch version tries every key, gathers the failures and throws only once the loop ends. The
 * single version lets its exception through and returns whatever the service returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Template.UIController;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Security;
using VALRELIO.Runtime.DataObject.Attributes;

using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.Biz.Context;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Core.Security.Authorization;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Runtime.WebUI.Services;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata.Model.Query;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Common;

using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Controllers
{
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute()]
    [BusinessAttribute("VALRELIO.AppFrame.CascadeBillEditBasePage", MetadataRuntimeType.ListPage)]
    public partial class CascadeBillEditBasePageUIController : BillEditPageUIController
    {
        /// <summary>
        /// 根据对象key删除级联单据节点
        /// </summary>
        /// <param name="key"></param>
        /// <param name="entityName"></param>
        /// <returns></returns>
        [UIAction]
        public override int DeleteEntityByKey(long key, string entityName)
        {
            string entity = entityName;
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            bool isQuery = CheckIsQueryEntity(entityInfo);
            if (isQuery)
                entity = (entityInfo as QueryEntityInfo).EntityName;
            ICascadeBillBaseService iservice = GetEntityService<ICascadeBillBaseService>(entity);
            // The int from DeleteBillNodeByKey is passed back unchanged as this action's result.
            return iservice.DeleteBillNodeByKey(key);
        }
        /// <summary>
        /// 根据对象key集合删除数据
        /// </summary>
        /// <param name="keys"></param>
        [UIAction]
        public override int DeleteEntityByKeys(long[] keys, string entityName)
        {
            //批量删除异常处理
            string entity = entityName;
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            bool isQuery = CheckIsQueryEntity(entityInfo);
            if (isQuery)
                entity = (entityInfo as QueryEntityInfo).EntityName;
            //记录异常信息
            ArrayList exList = new ArrayList();
            foreach (var key in keys)
            {
                try
                {
                    // Because the service is resolved inside the try, a lookup failure is recorded
                    // per key. Deletions that already succeeded are not reversed by this loop.
                    ICascadeBillBaseService iservice = GetEntityService<ICascadeBillBaseService>(entity);
                    iservice.DeleteBillNodeByKey(key);
                }
                catch (Exception ex)
                {
                    // Non-framework exceptions are wrapped with their message, so every entry can
                    // be cast to VALRELIOException below.
                    exList.Add(ex as VALRELIOException ?? new VALRELIOException(ex.Message, ex));
                }
            }
            // One failure is rethrown on its own. Two or more become a batch exception built from
            // all of them.
            if (exList.Count > 0)
            {
                if (exList.Count > 1)
                {
                    VALRELIOBatchException batchException = GenBatchException((VALRELIOException[])exList.ToArray(typeof(VALRELIOException)), "批量异常");
                    throw batchException;
                }
                else
                    throw (VALRELIOException)exList[0];
            }
            // Reached only when nothing failed. It returns 1 whatever the key count, including for
            // an empty array.
            return 1;
        }
        #region 属性
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                var dataitems = new Dictionary<string, string>();
					 dataitems.Add("Bill", "VALRELIO.AppFrame.CascadeBillBase"); 

                return dataitems;
            }
        }
        #endregion
    }
}

/*
 * Adds submit and saved-query behaviour to bill list pages. Submit goes through the getBillService
 * hook. SubmitBill and SubmitBills instead resolve an IBillService from the entity name, first
 * swapping a query entity for the entity it reads. SubmitBills keeps going past failures and
 * throws only after the last key. QueryByDefaultCriteria loads the current user's default query
 * scheme, merges the stored plan and optional view into the incoming plan through MergerQueryPlan,
 * and passes the result to QueryByCriteria.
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
using VALRELIO.Runtime.WebUI.Query;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime .Common;
using VALRELIO.Runtime.Metadata.Model.Query;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.DataObject;



using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Controllers
{
    [BusinessAttribute("VALRELIO.AppFrame.BillListPage", MetadataRuntimeType.ListPage)]
    [GeneratedAttribute()]
    [VersionAttribute("1.0.0.0")]
    public partial class BillListPageUIController : BillBaseListPageUIController
    {
	/// <summary>
	/// Hook used only by Submit. Returning null makes Submit do nothing, so a subclass has to
	/// override this for that action to have any effect.
	/// </summary>
	public virtual IBillService getBillService() 
	{
		return null;
	}
	
        /// <summary>
        /// 提交单据
        /// </summary>
        /// <param name="id"></param>
        [UIAction]
        public void Submit(long id)
        {
           IBillService service= getBillService();
            if(service!=null)
            {
                service.Submit(id);
            }
        }

        /// <summary>
        /// 根据对象key提交单据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="entityName"></param>
        [UIAction]
        public virtual void SubmitBill(long key, string entityName)
        {
            string entity = entityName;
            // A query entity name is replaced by the EntityName of its QueryEntityInfo. The
            // service is then looked up for the underlying entity rather than for the query.
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            bool isQuery = CheckIsQueryEntity(entityInfo);
            if (isQuery)
                entity = (entityInfo as QueryEntityInfo).EntityName;
            IBillService iservice = GetEntityService<IBillService>(entity);
            iservice.Submit(key);
        }
        /// <summary>
        /// 根据对象key集合提交单据
        /// </summary>
        /// <param name="keys"></param>
        [UIAction]
        public virtual void SubmitBills(long[] keys, string entityName)
        {
            //批量提交异常处理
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
                    // The service is resolved inside the try, so a failure to resolve it is
                    // recorded against that key just like a failed submit, and the loop moves on.
                    // This loop does not undo keys already submitted.
                    IBillService iservice = GetEntityService<IBillService>(entity);
                    iservice.Submit(key);
                }
                catch (Exception ex)
                {
                    // Framework exceptions are kept as they are. Any other exception is wrapped
                    // with its message and kept as the inner exception, so every element satisfies
                    // the VALRELIOException casts below.
                    exList.Add(ex as VALRELIOException ?? new VALRELIOException(ex.Message, ex));
                }
            }
            // With empty keys, or when all submits succeed, the method ends without throwing. A
            // single failure rethrows that exception alone. Two or more failures are packed into
            // one batch exception.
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
        }
		

        /// <summary>
        /// 根据查询方案查询单据
        /// </summary>
        /// <param name="queryPlan"></param>
        /// <param name="controlTypeName"></param>
        /// <returns></returns>
        [UIAction]
        public IWebUIPager QueryByDefaultCriteria(QueryPlan queryPlan,string controlTypeName)
        {
            string id = DataContextManager.SessionContext.UserID;
            // Convert.ToInt64 yields 0 for a null string and throws for text that is not a number.
            long userid = Convert.ToInt64(id);
            IQuerySchemeService iservice = ServiceFactory.GetService<IQuerySchemeService>();
            QueryScheme query = iservice.GetDefaultQueryScheme(userid, queryPlan.QueryEntity, controlTypeName);
            // When the user has no saved default scheme, the incoming plan reaches QueryByCriteria
            // unchanged.
            if (query != null)
            {
                QueryPlan plan ;
                if (string.IsNullOrEmpty(query.QueryView))
                {
                    plan = JSONHelper.DeserializeToObject<QueryPlan>(query.QueryPlanSequence);
                }
                else
                {
                     // The view is merged into the stored plan first, so its filters follow the
                     // stored ones inside one brace group.
                     plan = JSONHelper.DeserializeToObject<QueryPlan>(query.QueryPlanSequence);
                    QueryPlan view = JSONHelper.DeserializeToObject<QueryPlan>(query.QueryView);
                    plan = MergerQueryPlan(plan, view);
                }

                // Paging is saved because MergerQueryPlan returns the stored plan object, whose
                // own Index and Size would otherwise replace the page the caller asked for. With a
                // view, the final filters are BraceStart, BraceStart, stored, view, BraceEnd,
                // incoming, BraceEnd. Without a view, they are BraceStart, stored, incoming,
                // BraceEnd.
                int index = queryPlan.Index;
                int size = queryPlan.Size;
                queryPlan = MergerQueryPlan(plan, queryPlan);
                queryPlan.Index = index;
                queryPlan.Size = size;
            }
            IWebUIPager pager = QueryByCriteria(queryPlan);
            return pager;
        }

        /// <summary>
        /// 查询存储的查询融合
        /// </summary>
        /// <param name="q1">存储的过程</param>
        /// <param name="q2">自定义过程</param>
        /// <returns></returns>
        public QueryPlan MergerQueryPlan(QueryPlan q1, QueryPlan q2)
        {
            // Wraps both filter lists in one brace pair whose start carries the value "And",
            // stores the new list on q1 and returns q1 itself. The caller's q1 is therefore
            // changed, and q2's other settings are dropped. Example: q1 filters [A] and q2 filters
            // [B] give [BraceStart, A, B, BraceEnd]. A null Filters list on either plan makes
            // AddRange throw ArgumentNullException.
            List<QueryFilter> queryList = new List<QueryFilter>();
            QueryFilter fstart = new QueryFilter();
            fstart.Type = "BraceStart";
            fstart.Value = "And";
            fstart.Op = OpType.Equal;
            QueryFilter fend = new QueryFilter();
            fend.Type = "BraceEnd";
            fend.Op = OpType.Equal;
            queryList.Add(fstart);
            queryList.AddRange(q1.Filters);
            queryList.AddRange(q2.Filters);
            queryList.Add(fend);
            q1.Filters = queryList;
            return q1;

        }
        #region 属性
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                var dataitems = new Dictionary<string, string>();
					 dataitems.Add("BillQuery", "VALRELIO.AppFrame.BillQuery"); 

                return dataitems;
            }
        }
        #endregion
    }
}

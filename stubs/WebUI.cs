// Stand-in for the VALRELIO platform (host), written from its callers in src/: the page controller
// base that the web client's Ext.Direct calls reach, query plans from the client, and pagers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Service.Tree;
using VALRELIO.Runtime.UI.ExtJS;
using VALRELIO.Runtime.WebUI.Query;

namespace VALRELIO.Runtime.WebUI.Direct
{
    [AttributeUsage(AttributeTargets.Method)]
    public class UIActionAttribute : Attribute { }
}

namespace VALRELIO.Runtime.WebUI.Query
{
    public enum OpType { Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual, Like }

    /// <summary>One token of a plan: a filter ("Filter"), or "BraceStart" (Value = its junction) / "BraceEnd".</summary>
    public class QueryFilter
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public OpType Op { get; set; }
        public string Value { get; set; }
        /// <summary>How a filter joins the one before it: "And" (default) or "Or".</summary>
        public string Logic { get; set; }
    }

    public class QueryPlan
    {
        public string QueryEntity { get; set; }
        public List<QueryFilter> Filters { get; set; } = new List<QueryFilter>();
        public int Index { get; set; }
        public int Size { get; set; }
    }
}

namespace VALRELIO.Runtime.UI.ExtJS
{
    public class ExtJsPager : WebUI.Controllers.IWebUIPager
    {
        public ExtJsPager(object[] data, int totalCount) { Data = data; TotalCount = totalCount; }
        public object[] Data { get; private set; }
        public int TotalCount { get; private set; }
    }
}

namespace VALRELIO.Runtime.WebUI.Controllers
{
    public interface IWebUIPager
    {
        object[] Data { get; }
        int TotalCount { get; }
    }

    public class CriteriaBuilder
    {
        private readonly QueryPlan queryPlan;

        public CriteriaBuilder(QueryPlan queryPlan) { this.queryPlan = queryPlan; }

        public Criteria ToCriteria()
        {
            int position = 0;
            var criteria = new Criteria();
            criteria.SetFilter(Group(queryPlan.Filters ?? new List<QueryFilter>(), ref position));
            return criteria;
        }

        private static Filter Group(List<QueryFilter> tokens, ref int position)
        {
            Filter result = null;
            while (position < tokens.Count)
            {
                QueryFilter token = tokens[position++];
                if (token.Type == "BraceEnd") break;
                Filter next;
                string logic;
                if (token.Type == "BraceStart") { logic = token.Value; next = Group(tokens, ref position); }
                else { logic = token.Logic; next = Leaf(token); }
                result = string.Equals(logic, "Or", StringComparison.OrdinalIgnoreCase) && result != null ? result | next : result & next;
            }
            return result;
        }

        private static Filter Leaf(QueryFilter token)
        {
            if (token.Op == OpType.Like) return Filter.New(token.Name, OperatorType.Like, "%" + token.Value + "%", null);
            return Filter.New(token.Name, (OperatorType)Enum.Parse(typeof(OperatorType), token.Op.ToString()), token.Value, null);
        }
    }

    public class PageUIController
    {
        protected virtual Dictionary<string, string> DataItems { get { return new Dictionary<string, string>(); } }

        /// <summary>The page's data items (name → metadata name), as the host reads them.</summary>
        public IDictionary<string, string> GetDataItems() { return DataItems; }

        protected T GetEntityService<T>(string entityName) { return (T)ServiceFactory.GetService(entityName); }

        protected IWebUIPager GetPager(IPagedList pagedList)
        {
            return new ExtJsPager(pagedList.Entities.Cast<object>().ToArray(), pagedList.TotalCount);
        }

        [Direct.UIAction]
        public virtual IWebUIPager MatchLookupField(string[][] matchValues) { return null; }

        public virtual bool MoveNode(long id, long pid, long targetId, string entityName)
        {
            return GetEntityService<ITreeService>(entityName).MoveNode(id, pid, targetId);
        }

        [Direct.UIAction]
        public virtual IWebUIPager QueryByCriteria(QueryPlan queryPlan)
        {
            var service = GetEntityService<IQueryService>(queryPlan.QueryEntity);
            return GetPager(service.GetPagedEntityList(new CriteriaBuilder(queryPlan).ToCriteria(), queryPlan.Size, queryPlan.Index, true));
        }
    }
}

/*
 * Implements quick matching for lookup pages. MatchLookupField takes the query entity name from
 * the "BaseQuery" data item, builds a prefix filter on the lookup field through SetFilterValue,
 * and asks the query service for a page of rows. It returns a pager only for a unique match:
 * either one row matches the prefix, or exactly one fetched row equals the typed text. Every other
 * case yields null. Subclasses steer it through DataItems, GetQuickLookupFieldName and
 * SetFilterValue.
 */
using System;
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

using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.Entities;
using System.Reflection;

namespace VALRELIO.AppFrame.Controllers
{
    [GeneratedAttribute()]
    [BusinessAttribute("VALRELIO.AppFrame.LookupBasePage", MetadataRuntimeType.ListPage)]
    [VersionAttribute("1.0.0.0")]
    public partial class LookupBasePageUIController : BasePageUIController
    {
        /// <summary>
        /// 获取引用视图的查询实体
        /// </summary>
        /// <returns></returns>
        public virtual string GetQueryEntityName()
        {
            string name;
            // DataItems is virtual, so the subclass's map is searched. A missing key leaves name
            // null, and both null and empty come back as string.Empty.
            this.DataItems.TryGetValue("BaseQuery", out name);
            if (string.IsNullOrEmpty(name))
                return string.Empty;
            return name;
        }

        /// <summary>
        /// 快速引用查询的字段名称
        /// </summary>
        /// <returns></returns>
        public virtual string GetQuickLookupFieldName()
        {
            return "Code";
        }

        public virtual void SetFilterValue(ref Criteria criteria, string[][] matchValues)
        {
            string fieldname = GetQuickLookupFieldName();
            // Only matchValues[0][1] is used, as a prefix: typing "A1" filters on the field
            // starting with "A1". The first inner array therefore needs at least two elements.
            Filter filter = Filter.Like(fieldname, matchValues[0][1] + "%", null, MatchMode.Exact);
            criteria.SetFilter(filter);
        }


        /// <summary>
        /// 快速匹配查询
        /// </summary>
        /// <param name="matchValues"></param>
        /// <returns></returns>
        [UIAction]
        public override IWebUIPager MatchLookupField(string[][] matchValues)
        {
            string queryname = GetQueryEntityName();
            if(string.IsNullOrEmpty(queryname))
                return null;
            // Checked before SetFilterValue, which indexes matchValues[0] and would fail on an
            // empty array.
            if (matchValues.Length == 0)
                return null;
            Criteria criteria = new Criteria();
            SetFilterValue(ref criteria,matchValues);

            IQueryService iservice = GetEntityService<IQueryService>(queryname);
            IPagedList pageList = iservice.GetPagedEntityList(criteria, 10, 0, true);
            if (pageList.TotalCount == 0)
                return null;
            if (pageList.TotalCount == 1)//匹配完毕
            {
                return GetPager(pageList);
            }
            // The property is looked up on the runtime type of the first fetched row. If that type
            // has no public instance property with the lookup field's name, null is returned.
            PropertyInfo property = pageList.Entities[0].GetType().GetProperty(GetQuickLookupFieldName(),BindingFlags.Instance | BindingFlags.Public);
            string matchvalue = matchValues[0][1];
            if (property == null)
                return null;

            // Keeps only rows whose field text equals the typed text exactly. The loop walks
            // backwards so RemoveAt does not shift rows not yet checked. Example: typed "A1" with
            // fetched "A1", "A10" and "A11" leaves "A1" and returns it; typed "A" with "A1" and
            // "A2" leaves none and returns null.
            for (int i = pageList.Entities.Count - 1; i >= 0; i--)
            {
                string value = Convert.ToString(property.GetValue(pageList.Entities[i], null));
                if (value != matchvalue)
                {
                    pageList.Entities.RemoveAt(i);
                }
            }
            if (pageList.Entities.Count == 1)//匹配完毕
            {
                return GetPager(pageList);
            }
            return null;
        }
        #region 属性
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                var dataitems = new Dictionary<string, string>();

                return dataitems;
            }
        }
        #endregion
    }
}

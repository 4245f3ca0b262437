/*
 * Handles the query-scheme UI actions. Save, share, default, rename, delete and read requests go
 * straight to an IQuerySchemeService, which is fetched lazily and kept for the life of this
 * controller instance. GetEntityProperties builds the list of fields a scheme can filter or sort
 * on for a given entity, and keeps that list in the shared cache per entity and session language.
 * To build it, the code reads entity metadata, drops fields that are neither filterable nor
 * sortable or that have no text, reads the fuzzy and order flags from extended data, and fills
 * option lists for enums, dictionaries and booleans. DateTime fields also get script functions,
 * which are memoised per instance in allFunctions. The culture is resolved once per instance in
 * culInfo and then reused for every localized text.
 */
#pragma warning disable 1591

namespace VALRELIO.AppFrame.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.DataAnnotations;
    using VALRELIO.Runtime.Common;
    using VALRELIO.Runtime.Common.Reflection;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.WebUI.Controllers;
    using VALRELIO.Runtime.WebUI.Direct;
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Metadata.Engine;
    using VALRELIO.Runtime.Metadata.Model;
    using VALRELIO.Runtime.Metadata.Model.Entity;
    using VALRELIO.Runtime.Metadata.Model.Query;
    using VALRELIO.Runtime.Metadata.Model.Enums;
    using VALRELIO.AppFrame.Entities;
    using VALRELIO.Runtime.DataService.Operation.Definition;
    using VALRELIO.Runtime.DataService.Operation.Loader;
    using VALRELIO.Runtime.DataService.Operation.Conditions;
    using VALRELIO.Runtime.DataService.Operation.Expressions;
    using VALRELIO.AppFrame.Criterias;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.AppFrame.Services;
    using VALRELIO.Runtime.Ioc;
    using VALRELIO.Services.Identification;
    using VALRELIO.Services.Dictionary;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.Common.Log;
    using VALRELIO.Runtime.Biz.Scripts;

    /// <summary>
    /// Controller: 查询方案
    /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.QueryScheme",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    public class QuerySchemeUIController : PageUIController
    {
        private const string CurrentEntityName = "VALRELIO.AppFrame.QueryScheme";

        /// <summary>
        /// Extended-data key marking a property as fuzzy-searchable; only the value "true",
        /// compared case-insensitively, sets isFuzzy.
        /// </summary>
        private const string IsFuzzyField = "FuzzyField";
        /// <summary>
        /// Extended-data key holding an integer sort position; properties without it keep
        /// int.MaxValue and end up after all ordered ones.
        /// </summary>
        private const string OrderNum = "OrderNum";

        /// <summary>
        /// Last part of the cache key, e.g. entity "Order" under language 2052 gives
        /// "Order@2052@QueryScheme".
        /// </summary>
        private const string cacheSuffix = "@QueryScheme";

        /// <summary>
        /// Category handed to ScriptFunctionInfoUtils.GetScriptFunctions when looking up property
        /// functions.
        /// </summary>
        private const string FunctionCategory = "queryscheme";

        /// <summary>
        /// Per-instance memo of function info keyed "metadataName@dimension", created on first use
        /// by GetScripFuncion.
        /// </summary>
        private Dictionary<string, QuerySchemeScripFuncionInfo> allFunctions = null;
        /// <summary>
        /// Culture is set on the first GetMultiLangText call and then reused, so a later language
        /// change does not reach this instance.
        /// </summary>
        private System.Globalization.CultureInfo culInfo;

        /// <summary>
        /// 当前服务。由InitCurrentService()方法生成。
        /// </summary>
        private IQuerySchemeService currentService = null;

        /// <summary>
        /// 更新查询方案方案
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public void UpdateQuerySchemePlan(VALRELIO.AppFrame.Entities.QueryScheme scheme)
        {
            // Every action first ensures currentService is set, since the field stays null until
            // InitCurrentService runs.
            this.InitCurrentService();
            this.currentService.UpdateQuerySchemePlan(scheme);
        }

       [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public void ShareQueryScheme(VALRELIO.AppFrame.Entities.QueryScheme scheme)
        {
            this.InitCurrentService();
            this.currentService.ShareQueryScheme(scheme);
        }
       [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
       public long DefaultQueryScheme(VALRELIO.AppFrame.Entities.QueryScheme scheme)
       {
           this.InitCurrentService();
           return this.currentService.DefaultQueryScheme(scheme);
       }

        /// <summary>
        /// 更新查询方案名称
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public void UpdateQuerySchemeName(VALRELIO.AppFrame.Entities.QueryScheme scheme)
        {
            this.InitCurrentService();
            this.currentService.UpdateQuerySchemeName(scheme);
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public void DeleteQueryScheme(long schemeID)
        {
            this.InitCurrentService();
            this.currentService.DeleteQueryScheme(schemeID);
        }

        /// <summary>
        /// 插入方案
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public long InsertQueryScheme(VALRELIO.AppFrame.Entities.QueryScheme scheme)
        {
            this.InitCurrentService();
            // The id returned here comes unchanged from the service's insert.
            long schemeId = this.currentService.InsertQueryScheme(scheme);
            return schemeId;
        }

        /// <summary>
        /// 获取可设置查询属性，并从缓存中查找，若没有从实体分析     
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public QuerySchemePropertyInfo[] GetEntityProperties(string entityName)
        {
            // The language id is part of the key, so each session language caches its own
            // localized array for the same entity.
            string cacheKey = entityName + "@" + GetCulture() + cacheSuffix;
            QuerySchemePropertyInfo[] queryProperties = null;

            var cache = Runtime.Common.Cache.CacheFactory.GetInstance();
            // On a miss the array is built and stored; on a hit the stored object is cast back,
            // and the cast throws if the entry under this key is not this array type.
            if (!cache.Contains(cacheKey))
            {
                queryProperties = GetPropertiesFromEntity(entityName);
                cache.Set(cacheKey, queryProperties);
            }
            else
            {
                queryProperties = (QuerySchemePropertyInfo[])cache.Get(cacheKey);
            }
            return queryProperties;
        }

        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public bool CheckIsQueryEntity(string entityName)
        {
            IQueryEntityInfo entityInfo;

            // Any exception from the metadata lookup is taken to mean "not a query entity", so
            // callers get false instead of an error.
            try
            {
                entityInfo = MetadataHelper.Instance.GetQueryEntityInfo(entityName);

            }
            catch
            {
                return false;
            }

            return entityInfo != null;
        }

        /// <summary>
        /// 获取实体属性信息
        /// </summary>
        private QuerySchemePropertyInfo[] GetPropertiesFromEntity(string entityName)
        {
            // Properties are collected in metadata order and sorted by orderNum at the end.
            // OrderBy is stable, so ties keep metadata order. For example, orders 3, none and 1
            // come out as 1, 3, then the unordered one at int.MaxValue.
            IList<QuerySchemePropertyInfo> queryProperties = new List<QuerySchemePropertyInfo>();
            // Every property is cast to IQueryPropertyInfo below, so a property that does not
            // implement it makes the cast throw.
            IEntityInfo entity = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(entityName);
            IPropertyInfo[] properties = entity.GetAllProperties();

            foreach (var p in properties)
            {
                IQueryPropertyInfo property = (IQueryPropertyInfo)p;

                // A property must be at least filterable or sortable to be offered in a scheme.
                if (!property.IsFilterable && !property.IsSortable)
                {
                    //没有设置为查询属性的不放在查询条件里
                    continue;
                }

                // A null or empty alias gives empty text, and such properties are left out, so the
                // UI never shows a field without a label.
                string propText = this.GetMultiLangText(property.Alias);
                if (string.IsNullOrEmpty(propText))
                {
                    continue;
                }


                // Defaults: not fuzzy and order int.MaxValue. The calls below may change these and
                // fill the option lists created with this object.
                QuerySchemePropertyInfo queryProperty = new QuerySchemePropertyInfo()
                {
                    text = propText,
                    name = property.Name,
                    dataType = property.DataType.BasicType.ToString(),
                    isFuzzy = false,
                    hasFuzzyChecked = false,
                    isFilterable = property.IsFilterable,
                    isSortable = property.IsSortable,
                    orderNum = int.MaxValue
                };


                //设置模糊查询是否选中
                SetFuzzyChecked(property, queryProperty);

                //设置工作列表中的查询顺序
                SetOrderNum(property, queryProperty);


                //设置下拉框数据信息
                SetDataRange(property, queryProperty.textRange, queryProperty.valueRange);

                //设置属性对应的函数
                SetFun(property, queryProperty);
                queryProperties.Add(queryProperty);

            }

            //设置Order
            return queryProperties.OrderBy(queryProperty => queryProperty.orderNum).ToArray();
        }

        private void SetFuzzyChecked(IQueryPropertyInfo property, QuerySchemePropertyInfo queryProperty)
        {
            // A missing key, or any value other than "true" in any case (e.g. "TRUE" counts, "1"
            // does not), leaves isFuzzy false.
            if (property.ExtData.HasExtendData(IsFuzzyField) &&
                string.Equals(property.ExtData.GetValue(IsFuzzyField), bool.TrueString, StringComparison.OrdinalIgnoreCase))
            {
                queryProperty.isFuzzy = true;
            }
        }

        private void SetOrderNum(IQueryPropertyInfo property, QuerySchemePropertyInfo queryProperty)
        {
            if (property.ExtData.HasExtendData(OrderNum))
            {
                // Convert.ToInt32 throws FormatException on non-numeric text, which aborts
                // building the whole list.
                int order = Convert.ToInt32(property.ExtData.GetValue(OrderNum));
                queryProperty.orderNum = order;
            }
        }

        /// <summary>
        /// 获取保存的查询方案
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public QuerySchemeInfo[] GetQuerySchemes(string entityName, string controlTypeName)
        {
            this.InitCurrentService();

            return currentService.GetQuerySchemes(entityName, controlTypeName);
        }

        /// <summary>
        /// 获取保存的查询方案【IDE显示使用】
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public IList<VALRELIO.AppFrame.Entities.QueryScheme> GetFullQuerySchemes(string entityName, string controlTypeName)
        {
            this.InitCurrentService();

            return currentService.GetFullQuerySchemes(entityName, controlTypeName);
        }
        
        /// <summary>
        /// 获取查询方案Criteria
        /// </summary>
        [VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
        public VALRELIO.AppFrame.Entities.QueryScheme GetCriteriaByQuerySchemeID(long querySchemeID)
        {
            
            // Uses its own service instance from the factory rather than currentService.
            var service = VALRELIO.Runtime.Biz.Service.ServiceFactory.GetService<IQuerySchemeService>();
            var queryScheme = service.GetEntity(querySchemeID);

            // An unknown id raises AppFrameException with CAN_FIND_QUERY_SCHEME_ID instead of
            // returning null.
            if (queryScheme == null)
            {
                throw new AppFrameException(AppFrameErrorCode.CAN_FIND_QUERY_SCHEME_ID);
            }

            // The first load only proves the scheme exists. The entity is then reloaded by its id
            // together with these three large-object properties, and that second result is
            // returned.
            var lobProperties = new string[]
                {
                    "QueryView", "QueryPlanSequence", "QueryPlanText"
                };

            queryScheme = service.GetEntityWithLob(queryScheme.QuerySchemeId,lobProperties);
                        

            return queryScheme;
        }


        /// <summary>
        /// 设置属性对应的函数,需要与UI保持一致
        /// </summary>
        /// <param name="property"></param>
        /// <param name="queryProperty"></param>
        private void SetFun(IQueryPropertyInfo property, QuerySchemePropertyInfo queryProperty)
        {
            //set based on the data type

            if (property.DataType.BasicType == BasicDataType.DateTime)
            {
                // Only DateTime fields get functions. The null metadata name turns into the key
                // "@System.DateTime", so every DateTime field on this instance shares one info
                // object.
                queryProperty.fun = GetScripFuncion(null, typeof(DateTime).ToString());
            }


        }

        private QuerySchemeScripFuncionInfo GetScripFuncion(string metadataName, string dimension)
        {
            // Null or empty parts become empty strings, e.g. (null, "System.DateTime") gives
            // "@System.DateTime".
            string key = (string.IsNullOrEmpty(metadataName) ? string.Empty : metadataName) + "@" + (string.IsNullOrEmpty(dimension) ? string.Empty : dimension);
            if (allFunctions == null)
            {
                allFunctions = new Dictionary<string, QuerySchemeScripFuncionInfo>();
            }

            // Only the first request for a key reaches ScriptFunctionInfoUtils; later requests on
            // this instance return the same object.
            if (!allFunctions.ContainsKey(key))
            {
                QuerySchemeScripFuncionInfo functions = GetPropertyFunctions(metadataName, dimension);
                allFunctions.Add(key, functions);
            }

            return allFunctions[key];
        }
        private QuerySchemeScripFuncionInfo GetPropertyFunctions(string metadataName, string dimension)
        {
            QuerySchemeScripFuncionInfo functions = new QuerySchemeScripFuncionInfo();
            // Fills three parallel lists, so index i in funName, funText and funTooltip describes
            // one function; an empty result adds nothing.
            IList<ScriptDescriptionInfo> list = ScriptFunctionInfoUtils.GetScriptFunctions(FunctionCategory, metadataName, dimension);
            foreach (ScriptDescriptionInfo info in list)
            {
                functions.funName.Add(info.FunctionName);
                functions.funText.Add(info.Alias.ToString());
                functions.funTooltip.Add(info.Summary.ToString());

            }

            return functions;
        }

        /// <summary>
        /// Appends to the caller's two lists in parallel, so index i pairs a shown text with its
        /// value; types other than enum, dictionary and boolean leave both lists untouched.
        /// </summary>
        private void SetDataRange(
            IQueryPropertyInfo property,
            IList<string> textRange,
            IList<string> valueRange)
        {
            // Enum options: the text is the item alias in the session language and the value is
            // the item name.
            if (property.DataType.BasicType == BasicDataType.VALRELIOEnum)
            {
                string enumTypeName = property.DataType.FullTypeName;
                IEnumInfo enumInfo = MetadataHelper.Instance.GetEnumInfo(enumTypeName);

                foreach (IEnumItemInfo itemInfo in enumInfo.Items)
                {
                    textRange.Add(GetMultiLangText(itemInfo.Alias));
                    valueRange.Add(itemInfo.Name);
                }
            }
            else if (property.DataType.BasicType == BasicDataType.DataDict)
            {
                // The dictionary id is the part of FullTypeName before the first '#', e.g.
                // "Color#x" gives "Color"; with no '#' the whole name is used.
                string dictId = property.DataType.FullTypeName.Split('#')[0];

                IDictionary dict = DictionaryFactory.GetDictionary(dictId);

                // If no dictionary is found, the lists stay empty.
                if (dict != null)
                {
                    foreach (var item in dict.AllDictItemKeyValue)
                    {
                        textRange.Add(item.Value);
                        valueRange.Add(item.Key);
                    }
                }

            }
            else if (property.DataType.BasicType == BasicDataType.Boolean)
            {
                // Fixed texts in the same order as the values below, so the first text pairs with
                // "true" and the second with "false".
                textRange.Add("是");
                textRange.Add("否");


                valueRange.Add("true");
                valueRange.Add("false");


            }

        }



        /// <summary>
        /// 获取当前语言环境
        /// </summary>
        private int GetCulture()
        {
            // Uses the session's language id; with no session the fixed id 2052 is used.
            if (SessionContext.Current != null)
            {
                return SessionContext.Current.LangID;
            }

            return 2052;
        }

        /// <summary>
        /// 取得多语言文本在当前会话语言下的值
        /// </summary>
        private string GetMultiLangText(MultilingualString text)
        {
            // GetCultureInfo throws CultureNotFoundException if the language id is not a known
            // culture.
            if (culInfo == null)
            {
                culInfo = System.Globalization.CultureInfo.GetCultureInfo(GetCulture());
            }
            // A null text maps to empty, which GetPropertiesFromEntity treats as "skip this
            // property".
            return text == null ? string.Empty : text.GetValue(culInfo);
        }

        #region Service相关方法
        /// <summary>
        /// 初始化服务
        /// </summary>
        private void InitCurrentService()
        {
            // Fetches the service once, so all later actions on this controller instance share it.
            if (this.currentService == null)
            {
                this.currentService = VALRELIO.Runtime.Biz.Service.ServiceFactory.GetService<IQuerySchemeService>();
            }
        }
        #endregion

    }
}

using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Common;
using VALRELIO.Runtime.Core.Services;
using VALRELIO.Runtime.Core.Loaders;
namespace VALRELIO.AppFrame.Services
{
    /// <summary>
    /// 分类字典通用表的服务类，所有具处理树结构的服务类可以继承于TreeDictBaseService&lt;TEntity>类。
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    [Business("VALRELIO.AppFrame.CategoryTreeBase", MetadataRuntimeType.Strongly)]
    public abstract class CategoryTreeBaseService<TEntity> : AbstractCategoryTreeBaseService<TEntity>
        where TEntity : CategoryTreeBase
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected CategoryTreeBaseService(String entityName) : base(entityName)
        {
        }
    }


}

using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Common;
namespace VALRELIO.AppFrame.Services
{
    /// <summary>
    /// 分类树字典的通用基类。
    /// </summary>
    /// <typeparam name="TEntity">实体类型。</typeparam>
    [Business("VALRELIO.AppFrame.CategoryDictBase", MetadataRuntimeType.Strongly)]
    public abstract class CategoryDictBaseService<TEntity> : AbstractCategoryDictBaseService<TEntity>
         where TEntity : CategoryDictBase
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected CategoryDictBaseService(String entityName) : base(entityName)
        {
        }
    }

 
}

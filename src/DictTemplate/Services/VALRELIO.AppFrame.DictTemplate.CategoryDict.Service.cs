using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.DictTemplate.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
    /// <summary>
    /// 编码字典的基类。
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    [Business("VALRELIO.AppFrame.DictTemplate.CategoryDict", MetadataRuntimeType.Strongly)]
    public abstract class CategoryDictService<TEntity> : AbstractCategoryDictService<TEntity>
        where TEntity : CategoryDict
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected CategoryDictService(String entityName) : base(entityName)
        {
        }
    }


}

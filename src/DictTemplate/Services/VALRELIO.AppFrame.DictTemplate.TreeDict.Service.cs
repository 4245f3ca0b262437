using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.DictTemplate.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
    /// <summary>
    /// 树结构字典表服务的基类。
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    [Business("VALRELIO.AppFrame.DictTemplate.TreeDict", MetadataRuntimeType.Strongly)]
    public abstract class TreeDictService<TEntity> : AbstractTreeDictService<TEntity>
        where TEntity : TreeDict
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected TreeDictService(String entityName) : base(entityName)
        {
        }
    }


}

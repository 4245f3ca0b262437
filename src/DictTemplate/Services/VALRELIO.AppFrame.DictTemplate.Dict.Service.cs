using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.DictTemplate.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
    /// <summary>
    /// 通用服务。是通用模块的服务类,修改编码请标识方式。
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    [Business("VALRELIO.AppFrame.DictTemplate.Dict", MetadataRuntimeType.Strongly)]
    public abstract class DictService<TEntity> : AbstractDictService<TEntity>
        where TEntity : Dict
    { 
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected DictService(String entityName) : base(entityName)
        {
        }
    }


}

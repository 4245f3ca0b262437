/*
 * Abstract CatDict service that an entity-specific class must subclass, since its only constructor
 * is protected. It forwards the entity metadata name unchanged down the base chain.
 */
using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.DictTemplate.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
    /// <summary>
    /// Registers this class with MetadataRuntimeType.Strongly, under the same name
    /// AbstractCatDictService keeps in METADATA_NAME.
    /// </summary>
    [Business("VALRELIO.AppFrame.DictTemplate.CatDict", MetadataRuntimeType.Strongly)]
    public abstract class CatDictService<TEntity> : AbstractCatDictService<TEntity>
        where TEntity : CatDict
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected CatDictService(String entityName) : base(entityName)
        {
        }
    }
}

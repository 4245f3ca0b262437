/*
 * Abstract CatDictBase service that adds only a protected constructor, which passes the entity
 * metadata name to its base.
 */
using System;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.Services
{
    /// <summary>
    /// Registers under the name held in AbstractCatDictBaseService.METADATA_NAME, with
    /// MetadataRuntimeType.Strongly.
    /// </summary>
    [Business("VALRELIO.AppFrame.CatDictBase", MetadataRuntimeType.Strongly)]
    public abstract class CatDictBaseService<TEntity> : AbstractCatDictBaseService<TEntity>
        where TEntity : CatDictBase
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected CatDictBaseService(String entityName) : base(entityName)
        {
        }
    }
}

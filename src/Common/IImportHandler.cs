/*
 * Contract for saving converted entities: a handler takes the list and an import context and
 * reports pass and error counts in a HandleResult.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.AppFrame.Common
{
    /// <summary>
    /// 导入处理器：把转换出的实体存入数据库
    /// </summary>
    public interface IImportHandler
    {
        HandleResult Execute(IList<IEntity> entityList, ImportContext context);
    }
}

/*
 * Contract every file converter meets: export turns entities, laid out by an ExportConfig, or
 * custom data into a file stream, and import reads a file stream by an ImportConfig into a
 * ConvertResult.
 */
using System.Collections.Generic;
using System.IO;
using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// 导入导出转换器（Excel、CSV）
    /// </summary>
    public interface IConverter
    {
        Stream GetStream(IList<IEntity> entityList, ExportConfig config);

        Stream GetStream(IList<ExportCustomData> customData);

        ConvertResult GetEntities(Stream fileStream, ImportConfig config);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.WebUI.Query;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// 导出工具：导出配置、查询实体、生成文件并下载
    /// </summary>
    public static class ExportUtils
    {
        public static ExportConfig GetExportConfig(string entityName, string columnCode) { throw new NotImplementedException("Export: the import and export issue"); }

        public static IList<IEntity> GetEntites(QueryPlan queryPlan) { throw new NotImplementedException("Export: the import and export issue"); }

        public static IList<IEntity> GetEntites(int beginPage, int endPage, int pageSize, QueryPlan queryPlan) { throw new NotImplementedException("Export: the import and export issue"); }

        public static Stream GetStream(IList<IEntity> entities, ExportConfig config) { throw new NotImplementedException("Export: the import and export issue"); }

        public static Stream GetStream(IList<ExportCustomData> customData) { throw new NotImplementedException("Export: the import and export issue"); }

        public static void Send(Stream stream, string fileName) { throw new NotImplementedException("Export: the import and export issue"); }

        public static string GetCurrentTimeToString() { return DateTime.Now.ToString("yyyyMMddhhmmss"); }
    }
}

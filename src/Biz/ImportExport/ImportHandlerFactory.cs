/*
 * Creates a new import handler for each call from its name, returning one for plain dictionaries
 * and one for tree dictionaries.
 */
using VALRELIO.AppFrame.Common;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public static class ImportHandlerFactory
    {
        /// <summary>
        /// 按名称创建导入处理器："dictHandler" 字典，"treeHandler" 树形字典
        /// </summary>
        public static IImportHandler CreateImportHandler(string handlerName)
        {
            switch (handlerName)
            {
                case "dictHandler":
                    return new SimpleImportHandler();
                case "treeHandler":
                    return new TreeImportHandler();
                default:
                    // Any other name throws ExcelOperateException CANNOT_SUPPORT_FORMART,
                    // including null and names that differ only in case, such as "DictHandler".
                    throw new ExcelOperateException(ErrorCode.CANNOT_SUPPORT_FORMART);
            }
        }
    }
}

/*
 * Lists three horizontal alignment options, left, centered and right, in the import/export
 * namespace.
 */
using VALRELIO.AppFrame.Biz.ImportExport;
using VALRELIO.Runtime.Common.Download;
using VALRELIO.Runtime.Resource;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// 水平对齐方式
    /// </summary>
    public enum HorizontalAlignment
    {
        Left,
        Centered,
        Right,
    }
}

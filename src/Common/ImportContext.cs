using System.Collections.Generic;

namespace VALRELIO.AppFrame.Common
{
    /// <summary>
    /// 导入上下文："entityName" 导入的实体，"repeat" 判重属性
    /// </summary>
    public class ImportContext : Dictionary<string, object>
    {
    }
}

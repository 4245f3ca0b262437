namespace VALRELIO.AppFrame
{
    /// <summary>
    /// 异常码
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// 找不到Excel文件
        /// </summary>
        public const string CANNOT_FOUND_EXCELFILE = "000001$CANNOT_FOUND_EXCEL";
        /// <summary>
        /// 找不到XML文件
        /// </summary>
        public const string CANNOT_FOUND_XMLFILE = "000002$CANNOT_FOUND_XML";
        /// <summary>
        /// 找不到对应的实体
        /// </summary>
        public const string CANNOT_FOUND_ENTITY = "000003$CANNOT_FOUND_ENTITY";
        /// <summary>
        /// XML节点格式错误
        /// </summary>
        public const string ERROR_FORMAT_XMLNODE = "000004$ERROR_FORMAT_XMLNODE";
        /// <summary>
        /// XML节点值错误
        /// </summary>
        public const string ERROR_VALUE_XMLNODE = "000005$ERROR_VALUE_XMLNODE";
        /// <summary>
        /// 找不到Excel数据
        /// </summary>
        public const string CANNOT_FOUND_EXCELDATA = "000006$CANNOT_FOUND_EXCELDATA";
        /// <summary>
        /// 错误格式的Excel文件
        /// </summary>
        public const string ERROR_FORMART_EXCEL = "000007$ERROR_FORMART_EXCEL";
        /// <summary>
        /// 不支持的格式
        /// </summary>
        public const string CANNOT_SUPPORT_FORMART = "000008$CANNOT_SUPPORT_FORMART";
        /// <summary>
        /// 获取表头错误
        /// </summary>
        public const string ERROR_GET_HEADER = "000009$ERROR_GET_HEADER";
        /// <summary>
        /// 获取数据错误
        /// </summary>
        public const string ERROR_GET_DATA = "000010$ERROR_GET_DATA";
        /// <summary>
        /// Every code is a six-digit sequence number, a '$' and a name, numbered upward from 000001
        /// with no gaps. New codes keep that form and take the next unused number.
        /// </summary>
        public const string CANNOT_LOAD_FILE = "000011$CANNOT_LOAD_FILE";
        /// <summary>
        /// Like CANNOT_LOAD_FILE above, this code has no summary. Its meaning rests on the name
        /// alone.
        /// </summary>
        public const string ERROR_DATA_TRANSFER = "000012$ERROR_DATA_TRANSFER";
        public ErrorCode()
        {
        }
    }
}

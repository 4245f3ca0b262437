/*
 * Maps a ConverterType value to a new converter instance, so each call returns a fresh object and
 * callers share no converter state.
 */
namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class ConverterFactory
    {
        public enum ConverterType
        {
            EXCEL,
            CSV
        }

        public static IConverter GetConverter(ConverterType converterType)
        {
            switch (converterType)
            {
                case ConverterType.EXCEL:
                    return new ExcelConverter();
                case ConverterType.CSV:
                    return new CSVConverter();
                // Reached only by an out-of-range cast such as (ConverterType)5, which throws
                // rather than returning null.
                default:
                    throw new ExcelOperateException(ErrorCode.CANNOT_SUPPORT_FORMART);
            }
        }
    }
}

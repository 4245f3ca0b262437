/*
 * Accumulates the outcome of an import run: pass and error counters that grow by one per call, and
 * separate lists of error codes and row error texts. The counters and the lists are updated
 * independently, so nothing keeps ErrorCount equal to the length of either list.
 */
using System.Collections.Generic;

namespace VALRELIO.AppFrame.Common
{
    /// <summary>
    /// 导入处理结果：通过、错误行数，及每行的错误码和错误信息
    /// </summary>
    public class HandleResult
    {
        private int _passCount;
        private int _errorCount;
        public int PassCount { get { return _passCount; } }
        public int ErrorCount { get { return _errorCount; } }
        /// <summary>
        /// Both lists are exposed as mutable List objects, so entries can also be added through
        /// them directly, bypassing the Add methods.
        /// </summary>
        public List<string> ErrorCodes { get; private set; }
        public List<string> RowErrorInfos { get; private set; }

        public HandleResult()
        {
            ErrorCodes = new List<string>();
            RowErrorInfos = new List<string>();
        }

        public void AddPassCount()
        {
            _passCount++;
        }

        public void AddErrorCount()
        {
            _errorCount++;
        }

        public void AddErrorCodes(string code)
        {
            ErrorCodes.Add(code);
        }

        public void AddErrorInfos(string info)
        {
            RowErrorInfos.Add(info);
        }
    }
}

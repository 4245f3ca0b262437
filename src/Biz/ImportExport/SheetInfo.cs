/*
 * Summarizes one sheet: its name, a completion marker, its row results and two counters. Both
 * counters are read-only and change only through AddErrorCount and AddPassCount. Each of those
 * adds one, so the totals count calls and are not derived from RowInfoList.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.DataObject;


namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class SheetInfo
    {
        private int _errorRowCount;
        /// <summary>
        /// Held as a string, not a bool, and nothing here checks its value.
        /// </summary>
        private string _isComplete;
        private int _passRowCount;
        private string _sheetName;
        private List<RowInfo> _rowInfoList;
        public int ErrorRowCount { get { return _errorRowCount; } }
        public string IsComplete { get { return _isComplete; } set { _isComplete = value; } }
        public int PassRowCount { get { return _passRowCount; } }
        public string SheetName { get { return _sheetName; } set { _sheetName = value; } }
        public List<RowInfo> RowInfoList { get { return _rowInfoList; } set { _rowInfoList = value; } }

        public SheetInfo()
        {
            this.RowInfoList = new List<RowInfo>();
            _passRowCount = 0;
            _errorRowCount = 0;
        }

        /// <summary>
        /// Adds one per call, so calling it twice for the same row counts that row twice.
        /// </summary>
        public void AddErrorCount()
        {
            _errorRowCount++;
        }

        public void AddPassCount()
        {
            _passRowCount++;
        }
    }
}

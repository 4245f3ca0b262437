/*
 * Records the result for one row: its number, an optional row-level error text and a list of field
 * errors. The constructor creates the list empty, so callers can add to it at once.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.Serialization.Label;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class RowInfo
    {
        private int _rowNumber;

        private bool _isCounted;

        private string _rowErrorInfo;

        private List<FieldErrorInfo> _fieldErrorList;

        public int RowNumber { get { return _rowNumber; } set { _rowNumber = value; } }
        /// <summary>
        /// The serializer attribute keeps this flag out of serialized output. The constructor sets
        /// it to false.
        /// </summary>
        [SerializerIgnore]
        public bool IsCounted { get { return _isCounted; } set { _isCounted = value; } }
        public string RowErrorInfo { get { return _rowErrorInfo; } set { _rowErrorInfo = value; } }
        public List<FieldErrorInfo> FieldErrorList { get { return _fieldErrorList; } set { _fieldErrorList = value; } }

        public RowInfo()
        {
            this.FieldErrorList = new List<FieldErrorInfo>();
            this.IsCounted = false;
        }
    }
}

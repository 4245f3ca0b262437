/*
 * Carries one field-level error as plain settable values: a numeric error code, the field name and
 * the property name it refers to.
 */
namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class FieldErrorInfo
    {
        private int _errorCode;
        private string _fieldName;
        private string _propertyName;

        public int ErrorCode { get { return _errorCode; } set { _errorCode = value; } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value; } }
        public string PropertyName { get { return _propertyName; } set { _propertyName = value; } }
    }
}

/*
 * Holds one business log record on top of DictBase, adding RecordID, ActionName, ActionCode and
 * UserCode as string members in the base member store. ID is not declared here; EntityKey reads
 * the inherited ID and wraps it in a new LongKey with this instance's type name.
 */
namespace VALRELIO.AppFrame.Entities
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Web.UI.WebControls;
    using VALRELIO.Runtime;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.DataObject.Collections;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Enums;
    using VALRELIO.Runtime.DataObject.Extensions;
    using VALRELIO.Runtime.DataObject.Predicates;
    using VALRELIO.Runtime.DataObject.Predicates.Operands;
    
    
    /// <summary>
    /// 业务日志数据对象
    /// </summary>
    [Serializable()]
    [Generated()]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.BusinessLog", MetadataRuntimeType.Query)]
    public class BusinessLog : DictBase
    {
        /// <summary>
        /// RecordID is a string rather than a long; nothing here parses it or checks that it
        /// matches any row's ID.
        /// </summary>
        public const string P_RecordID = "RecordID";
        
        public const string P_ActionName = "ActionName";
        
        /// <summary>
        /// ActionCode and ActionName are stored separately, and setting one does not fill in the
        /// other.
        /// </summary>
        public const string P_ActionCode = "ActionCode";
        
        public const string P_UserCode = "UserCode";
        
        /// <summary>
        /// Hides the DictBase METADATA_NAME and matches the literal in the parameterless
        /// constructor; keep the two the same.
        /// </summary>
        public new const string METADATA_NAME = "VALRELIO.AppFrame.BusinessLog";
        
        public BusinessLog(string typeName) : 
                base(typeName)
        {
        }
        
        public BusinessLog() : 
                base("VALRELIO.AppFrame.BusinessLog")
        {
        }
        
        /// <summary>
        /// Adds no fields, so deserialization is left to DictBase.
        /// </summary>
        protected BusinessLog(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        public LongKey EntityKey
        {
            get
            {
                // Depends on the ID inherited from DictBase; a fresh key is built on every read,
                // so it holds ID only as it was at the moment of the call.
                LongKey entityKey = new LongKey(this.GetTypeName());
                entityKey.Value = this.ID;
                return entityKey;
            }
        }
        
        public string RecordID
        {
            get
            {
                return this.GetString(P_RecordID);
            }
            set
            {
                this.SetString(P_RecordID, value);
            }
        }
        
        public string ActionName
        {
            get
            {
                return this.GetString(P_ActionName);
            }
            set
            {
                this.SetString(P_ActionName, value);
            }
        }
        
        public string ActionCode
        {
            get
            {
                return this.GetString(P_ActionCode);
            }
            set
            {
                this.SetString(P_ActionCode, value);
            }
        }
        
        public string UserCode
        {
            get
            {
                return this.GetString(P_UserCode);
            }
            set
            {
                this.SetString(P_UserCode, value);
            }
        }
    }
}

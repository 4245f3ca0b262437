/*
 * Holds a query row that has only an ID, stored in the SimpleEntity member store under "ID". It
 * exposes that ID both as a long and wrapped in a LongKey.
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
    /// 基础查询项
    /// </summary>
    [Serializable()]
    [Generated()]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.BaseQuery", MetadataRuntimeType.Query)]
    public class BaseQuery : SimpleEntity
    {
        public const string P_ID = "ID";
        
        public const string METADATA_NAME = "VALRELIO.AppFrame.BaseQuery";
        
        public BaseQuery(string typeName) : 
                base(typeName)
        {
        }
        
        public BaseQuery() : 
                base("VALRELIO.AppFrame.BaseQuery")
        {
        }
        
        /// <summary>
        /// Adds no fields, so deserialization is left entirely to the base.
        /// </summary>
        protected BaseQuery(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        /// <summary>
        /// Builds a fresh LongKey on every read, tagged with this instance's type name and set to
        /// the current ID. The key holds a copy, so changing its Value does not change ID, and two
        /// reads return different objects.
        /// </summary>
        public LongKey EntityKey
        {
            get
            {
                LongKey entityKey = new LongKey(this.GetTypeName());
                entityKey.Value = this.ID;
                return entityKey;
            }
        }
        
        public long ID
        {
            get
            {
                return this.GetLong(P_ID);
            }
            set
            {
                this.SetLong(P_ID, value);
            }
        }
    }
}

/*
 * Declares an abstract base for bill detail rows on VALRELIOEntity, adding an ID and a Remark to
 * the base member store and an EntityKey built from the ID. Because it is abstract it is only used
 * through derived classes, which pick their type name through one of the constructors.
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
    /// 单据明细
    /// </summary>
    [Serializable()]
    [Generated()]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.BillDetail", MetadataRuntimeType.Query)]
    public abstract class BillDetail : VALRELIOEntity
    {
        public const string P_ID = "ID";
        
        public const string P_Remark = "Remark";
        
        /// <summary>
        /// Hides the base METADATA_NAME, so the value seen depends on the static type used to read
        /// it.
        /// </summary>
        public new const string METADATA_NAME = "VALRELIO.AppFrame.BillDetail";
        
        public BillDetail(string typeName) : 
                base(typeName)
        {
        }
        
        /// <summary>
        /// A derived class that calls this constructor gets BillDetail's metadata name, not its
        /// own; a derived type with its own name should pass it to the string overload.
        /// </summary>
        public BillDetail() : 
                base("VALRELIO.AppFrame.BillDetail")
        {
        }
        
        protected BillDetail(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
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
        
        public string Remark
        {
            get
            {
                return this.GetString(P_Remark);
            }
            set
            {
                this.SetString(P_Remark, value);
            }
        }
    }
}

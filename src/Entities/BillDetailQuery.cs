/*
 * Holds one bill detail query row as a SimpleEntity, combining the detail's own ID with values
 * stored under Bill_-prefixed member names. Every property reads and writes the base member store
 * through the typed accessor for its kind: long for the IDs, string for the code and handler name,
 * and DateTime for the date. EntityKey is built from ID, not from Bill_ID.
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
    /// 单据明细查询项
    /// </summary>
    [Serializable()]
    [Generated()]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.BillDetailQuery", MetadataRuntimeType.Query)]
    public class BillDetailQuery : SimpleEntity
    {
        public const string P_ID = "ID";
        
        /// <summary>
        /// Bill_ID is stored apart from ID, and EntityKey uses only ID, so two rows with the same
        /// Bill_ID still get different keys when their IDs differ.
        /// </summary>
        public const string P_Bill_ID = "Bill_ID";

        public const string P_Bill_Code = "Bill_Code";
        
        public const string P_Bill_BizDate = "Bill_BizDate";
        
        public const string P_Bill_HandlerName = "Bill_HandlerName";
        
        public const string P_Bill_Dept_DeptId = "Bill_Dept_DeptId";
        
        public const string METADATA_NAME = "VALRELIO.AppFrame.BillDetailQuery";
        
        /// <summary>
        /// Passing another type name lets a different query type reuse these member names.
        /// </summary>
        public BillDetailQuery(string typeName) : 
                base(typeName)
        {
        }
        
        public BillDetailQuery() : 
                base("VALRELIO.AppFrame.BillDetailQuery")
        {
        }
        
        protected BillDetailQuery(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        /// <summary>
        /// Builds a new LongKey on each read from the type name and the current ID.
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

        public long Bill_ID
        {
            get
            {
                return this.GetLong(P_Bill_ID);
            }
            set
            {
                this.SetLong(P_Bill_ID, value);
            }
        }

        public string Bill_Code
        {
            get
            {
                return this.GetString(P_Bill_Code);
            }
            set
            {
                this.SetString(P_Bill_Code, value);
            }
        }
        
        /// <summary>
        /// Stored through SetDateTime, so the value must be a DateTime; there is no string form,
        /// unlike AttachPoco.CreateTime.
        /// </summary>
        public DateTime Bill_BizDate
        {
            get
            {
                return this.GetDateTime(P_Bill_BizDate);
            }
            set
            {
                this.SetDateTime(P_Bill_BizDate, value);
            }
        }
        
        public string Bill_HandlerName
        {
            get
            {
                return this.GetString(P_Bill_HandlerName);
            }
            set
            {
                this.SetString(P_Bill_HandlerName, value);
            }
        }
        
        /// <summary>
        /// Only the department ID is kept here, as a long; this class has no department name
        /// member.
        /// </summary>
        public long Bill_Dept_DeptId
        {
            get
            {
                return this.GetLong(P_Bill_Dept_DeptId);
            }
            set
            {
                this.SetLong(P_Bill_Dept_DeptId, value);
            }
        }
    }
}

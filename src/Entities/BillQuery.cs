/*
 * Holds one bill header query row as a SimpleEntity. Each property pairs with a P_ constant and
 * reads or writes the base member store through the matching typed accessor. State is the
 * exception: it is stored as a BillState object through the untyped Get and Set. EntityKey wraps
 * the current ID in a fresh LongKey. Dates are DateTime values, and department data is kept both
 * as a name string and as Dept_DeptId and Dept_FullDeptId, with no code here keeping them in step.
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
    /// 单据单头查询项
    /// </summary>
    [Serializable()]
    [Generated()]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.BillQuery", MetadataRuntimeType.Query)]
    public class BillQuery : SimpleEntity
    {
        public const string P_ID = "ID";
        
        /// <summary>
        /// PID is a long member; no check here ties it to ID or stops it from equalling ID.
        /// </summary>
        public const string P_PID = "PID";
        
        public const string P_Code = "Code";
        
        public const string P_CreateTime = "CreateTime";
        
        public const string P_CreatorName = "CreatorName";
        
        public const string P_DeptName = "DeptName";
        
        public const string P_BizDate = "BizDate";

        public const string P_HandlerName = "HandlerName";
        
        public const string P_State = "State";
        
        public const string P_Remark = "Remark";
        
        public const string P_Dept_DeptId = "Dept_DeptId";
        
        public const string P_Dept_FullDeptId = "Dept_FullDeptId";
        
        /// <summary>
        /// D_IndexCode is a plain string member; the class neither builds nor checks it.
        /// </summary>
        public const string P_D_IndexCode = "D_IndexCode";
        
        public const string METADATA_NAME = "VALRELIO.AppFrame.BillQuery";
        
        /// <summary>
        /// Passing another type name lets a different query type reuse these members.
        /// </summary>
        public BillQuery(string typeName) : 
                base(typeName)
        {
        }
        
        public BillQuery() : 
                base("VALRELIO.AppFrame.BillQuery")
        {
        }
        
        /// <summary>
        /// Adds no fields, so all state restored on deserialization is what the base reads.
        /// </summary>
        protected BillQuery(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        /// <summary>
        /// 获取实体主键值
        /// </summary>
        public LongKey EntityKey
        {
            get
            {
                // Makes a new key on every read, so a key taken earlier does not follow later
                // changes to ID.
                LongKey entityKey = new LongKey(this.GetTypeName());
                entityKey.Value = this.ID;
                return entityKey;
            }
        }
        
        /// <summary>
        /// 获取或者设置标识
        /// </summary>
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
        
        /// <summary>
        /// 获取或者设置父级标识
        /// </summary>
        public long PID
        {
            get
            {
                return this.GetLong(P_PID);
            }
            set
            {
                this.SetLong(P_PID, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置业务编码
        /// </summary>
        public string Code
        {
            get
            {
                return this.GetString(P_Code);
            }
            set
            {
                this.SetString(P_Code, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                // GetDateTime decides what an unset CreateTime reads as; this class adds no
                // default.
                return this.GetDateTime(P_CreateTime);
            }
            set
            {
                this.SetDateTime(P_CreateTime, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置创建人
        /// </summary>
        public string CreatorName
        {
            get
            {
                return this.GetString(P_CreatorName);
            }
            set
            {
                this.SetString(P_CreatorName, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置制单部门
        /// </summary>
        public string DeptName
        {
            get
            {
                // DeptName is a separate string; setting Dept_DeptId does not update it, and
                // setting DeptName does not update Dept_DeptId.
                return this.GetString(P_DeptName);
            }
            set
            {
                this.SetString(P_DeptName, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置单据日期
        /// </summary>
        public DateTime BizDate
        {
            // BizDate is stored apart from CreateTime, and nothing here requires one to come
            // before the other.
            get
            {
                return this.GetDateTime(P_BizDate);
            }
            set
            {
                this.SetDateTime(P_BizDate, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置经办人
        /// </summary>
        public string HandlerName
        {
            get
            {
                return this.GetString(P_HandlerName);
            }
            // HandlerName and CreatorName are separate strings with no link between them here.
            set
            {
                this.SetString(P_HandlerName, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置单据状态
        /// </summary>
        public BillState State
        {
            get
            {
                // This is a direct cast, so a stored object that is not a BillState throws
                // InvalidCastException while a null stays null; callers must allow for State being
                // null.
                return ((BillState)(this.Get(P_State)));
            }
            set
            {
                // Stores the BillState object itself through the untyped Set, not its string
                // value; a null is handed to Set as is.
                this.Set(P_State, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置备注
        /// </summary>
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
        
        /// <summary>
        /// 获取或者设置制单部门
        /// </summary>
        public long Dept_DeptId
        {
            get
            {
                return this.GetLong(P_Dept_DeptId);
            }
            set
            {
                this.SetLong(P_Dept_DeptId, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置制单部门全ID
        /// </summary>
        public string Dept_FullDeptId
        {
            get
            {
                // Kept as a string rather than a long like Dept_DeptId; nothing here parses it or
                // checks it against Dept_DeptId.
                return this.GetString(P_Dept_FullDeptId);
            }
            set
            {
                this.SetString(P_Dept_FullDeptId, value);
            }
        }
        
        /// <summary>
        /// 获取或者设置索引号
        /// </summary>
        public string D_IndexCode
        {
            get
            {
                return this.GetString(P_D_IndexCode);
            }
            set
            {
                this.SetString(P_D_IndexCode, value);
            }
        }
    }
}

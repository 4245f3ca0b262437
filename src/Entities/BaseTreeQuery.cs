/*
 * Holds one tree-node query row as a SimpleEntity. ID, PID, Name, Code, FullCode, IsLeaf, OrderNo
 * and Level each read and write the base member store under the matching P_ constant. EntityKey
 * wraps the current ID in a new LongKey. Each value is stored on its own: no code here checks that
 * PID points at an existing ID, or that Level, IsLeaf and FullCode agree with each other.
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
    [Business("VALRELIO.AppFrame.BaseTreeQuery", MetadataRuntimeType.Query)]
    public class BaseTreeQuery : SimpleEntity
    {
        public const string P_ID = "ID";
        
        /// <summary>
        /// Member name for the parent ID, stored as a long like ID; nothing here stops PID from
        /// equalling ID.
        /// </summary>
        public const string P_PID = "PID";
        
        public const string P_Name = "Name";
        
        public const string P_Code = "Code";
        
        public const string P_FullCode = "FullCode";
        
        public const string P_IsLeaf = "IsLeaf";
        
        public const string P_OrderNo = "OrderNo";
        
        public const string P_Level = "Level";
        
        public const string METADATA_NAME = "VALRELIO.AppFrame.BaseTreeQuery";
        
        /// <summary>
        /// Passing another type name lets a different metadata type reuse these tree members.
        /// </summary>
        public BaseTreeQuery(string typeName) : 
                base(typeName)
        {
        }
        
        public BaseTreeQuery() : 
                base("VALRELIO.AppFrame.BaseTreeQuery")
        {
        }
        
        protected BaseTreeQuery(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        /// <summary>
        /// Each read makes a new LongKey from the type name and the ID at that moment, so a key
        /// taken before ID is set keeps the old value.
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
        
        public string Name
        {
            get
            {
                return this.GetString(P_Name);
            }
            set
            {
                this.SetString(P_Name, value);
            }
        }
        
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
        /// FullCode is stored as given and is not built here from Code or from any parent's code,
        /// so changing Code leaves FullCode unchanged.
        /// </summary>
        public string FullCode
        {
            get
            {
                return this.GetString(P_FullCode);
            }
            set
            {
                this.SetString(P_FullCode, value);
            }
        }
        
        public bool IsLeaf
        {
            get
            {
                return this.GetBoolean(P_IsLeaf);
            }
            set
            {
                this.SetBoolean(P_IsLeaf, value);
            }
        }
        
        /// <summary>
        /// OrderNo and Level are plain ints with no range check; zero and negative values are
        /// stored as given.
        /// </summary>
        public int OrderNo
        {
            get
            {
                return this.GetInteger(P_OrderNo);
            }
            set
            {
                this.SetInteger(P_OrderNo, value);
            }
        }
        
        public int Level
        {
            get
            {
                return this.GetInteger(P_Level);
            }
            set
            {
                this.SetInteger(P_Level, value);
            }
        }
    }
}

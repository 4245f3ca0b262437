/*
 * Holds one attachment record as a SimpleEntity whose values live in the base class's member store
 * rather than in fields of this class. Each property pairs with a P_ constant that names its
 * member, and its getter and setter go through the base accessor for that member's type. A
 * property and its constant must therefore be renamed together. CreateTime and FileSize are kept
 * as strings, FileExist as a bool and ShareCount as an int, so callers do any conversion
 * themselves.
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
    /// 附件集合POCO
    /// </summary>
    [Serializable()]
    [Business("VALRELIO.AppFrame.AttachPoco", MetadataRuntimeType.Normal)]
    [Version("1.0.0.0")]
    [Generated()]
    public class AttachPoco : SimpleEntity
    {
        /// <summary>
        /// Passes the given type name to the base instead of this class's metadata name, so another
        /// metadata type can reuse these members.
        /// </summary>
        public AttachPoco(string typeName) : 
                base(typeName)
        {
        }
        
        /// <summary>
        /// Uses the same literal as METADATA_NAME; if one is changed the other must match, or
        /// instances will be built with a name that differs from the constant.
        /// </summary>
        public AttachPoco() : 
                base("VALRELIO.AppFrame.AttachPoco")
        {
        }
        
        /// <summary>
        /// This class adds no fields, so all state restored on deserialization is what the base
        /// constructor reads.
        /// </summary>
        protected AttachPoco(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        /// <summary>
        /// ID成员名
        /// </summary>
        public const string P_ID = "ID";
        
        /// <summary>
        /// ID属性
        /// </summary>
        public long ID
        {
            get
            {
                // Reads the long stored under the "ID" member; what comes back when the member was
                // never set is decided by the base GetLong.
                return this.GetLong(P_ID);
            }
            set
            {
                this.SetLong(P_ID, value);
            }
        }
        
        /// <summary>
        /// 名称成员名
        /// </summary>
        public const string P_Name = "Name";
        
        /// <summary>
        /// 名称属性
        /// </summary>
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
        
        /// <summary>
        /// 文件编码成员名
        /// </summary>
        public const string P_FileID = "FileID";
        
        /// <summary>
        /// 文件编码属性
        /// </summary>
        public long FileID
        {
            get
            {
                // FileID is stored under its own member and is neither derived from nor checked
                // against ID.
                return this.GetLong(P_FileID);
            }
            set
            {
                this.SetLong(P_FileID, value);
            }
        }
        
        /// <summary>
        /// 创建时间成员名
        /// </summary>
        public const string P_CreateTime = "CreateTime";
        
        /// <summary>
        /// 创建时间属性
        /// </summary>
        public string CreateTime
        {
            get
            {
                // Stored as a string, not a DateTime, so no parsing or format check happens here;
                // callers that compare times must parse it themselves.
                return this.GetString(P_CreateTime);
            }
            set
            {
                this.SetString(P_CreateTime, value);
            }
        }
        
        /// <summary>
        /// 查看GUID成员名
        /// </summary>
        public const string P_ViewGuid = "ViewGuid";
        
        /// <summary>
        /// 查看GUID属性
        /// </summary>
        public string ViewGuid
        {
            get
            {
                // ViewGuid and EditGuid are plain strings; this class neither generates them nor
                // tests their format.
                return this.GetString(P_ViewGuid);
            }
            set
            {
                this.SetString(P_ViewGuid, value);
            }
        }
        
        /// <summary>
        /// 编辑GUID成员名
        /// </summary>
        public const string P_EditGuid = "EditGuid";
        
        /// <summary>
        /// 编辑GUID属性
        /// </summary>
        public string EditGuid
        {
            get
            {
                return this.GetString(P_EditGuid);
            }
            set
            {
                this.SetString(P_EditGuid, value);
            }
        }
        
        /// <summary>
        /// 备注成员名
        /// </summary>
        public const string P_Remark = "Remark";
        
        /// <summary>
        /// 备注属性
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
        /// 引用计数成员名
        /// </summary>
        public const string P_ShareCount = "ShareCount";
        
        /// <summary>
        /// 引用计数属性
        /// </summary>
        public int ShareCount
        {
            get
            {
                // Read as an int through GetInteger; the setter accepts any int, including zero
                // and negatives, with no range check here.
                return this.GetInteger(P_ShareCount);
            }
            set
            {
                this.SetInteger(P_ShareCount, value);
            }
        }
        
        /// <summary>
        /// Member name for FileSize, which is kept as a string, so any unit or formatting is up to
        /// the code that fills it.
        /// </summary>
        public const string P_FileSize = "FileSize";
        
        /// <summary>
        /// 文件大小属性
        /// </summary>
        public string FileSize
        {
            get
            {
                return this.GetString(P_FileSize);
            }
            set
            {
                this.SetString(P_FileSize, value);
            }
        }
        
        public const string P_FileExist = "FileExist";
        
        /// <summary>
        /// 文件是否存在属性
        /// </summary>
        public bool FileExist
        {
            get
            {
                // Returns the stored flag only; nothing here checks storage to see whether the
                // file is present, so the value is only as current as whoever last set it.
                return this.GetBoolean(P_FileExist);
            }
            set
            {
                this.SetBoolean(P_FileExist, value);
            }
        }
        
        public const string P_DisplayName = "DisplayName";
        
        /// <summary>
        /// 显示文件名属性
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.GetString(P_DisplayName);
            }
            set
            {
                this.SetString(P_DisplayName, value);
            }
        }

        /// <summary>
        /// Declared new to hide the base METADATA_NAME, so AttachPoco.METADATA_NAME gives this name
        /// while access through the base type gives the base value.
        /// </summary>
        public new const string METADATA_NAME = "VALRELIO.AppFrame.AttachPoco";
    }
}

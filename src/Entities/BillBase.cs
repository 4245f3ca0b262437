//<<<引用<<<
using System;

using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Jit;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Extensions;


using VALRELIO.Org.Entities;
//>>>引用>>>
using System.Runtime.Serialization;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common;
using System.ComponentModel;

namespace VALRELIO.AppFrame.Entities
{
//<<<类注释<<<
    /// <summary>
    /// "基础单据明细"
    /// </summary>
//>>>类注释>>>
    [SerializableAttribute()]
//<<<实体特性<<<
    [BusinessAttribute("VALRELIO.AppFrame.BillBase", MetadataRuntimeType.Entity)]
    [GeneratedAttribute()]
    [VersionAttribute("1.0.0.0")]
//>>>实体特性>>>
    public abstract partial class BillBase : BaseEntity
    {
        //<<<属性名称<<<
        //此形起标识付值为主键Key
        public new VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
        {
            get
            {
                // Builds a new LongKey on every read, labelled by GetTypeName and holding the ID
                // at that moment, so a key taken earlier does not follow later ID changes. Because
                // the property is declared with new, code reading EntityKey through a BaseEntity
                // reference gets the base member, not this one.
                LongKey key = new LongKey(this.GetTypeName());
                key.Value = ID;
                return key;
            }
        }

        /// <summary>
        /// Slot names for the GetX and SetX storage calls below. The getter and setter of each
        /// property use the same constant, so they always address the same slot. Changing a value
        /// moves where that property is kept.
        /// </summary>
        public const string P_ID = "ID";
        public const string P_Code = "Code";
        public const string P_Dept = "Dept";
        public const string P_CreateTime = "CreateTime";
        public const string P_CreatorName = "CreatorName";
        public const string P_Creator = "Creator";
        public const string P_LastUpdateTime = "LastUpdateTime";
        public const string P_LastUpdateUserName = "LastUpdateUserName";
        public const string P_LastUpdateUser = "LastUpdateUser";
        /// <summary>
        /// Same string as the BusinessAttribute on this class. The parameterless constructor passes
        /// it to the base, while subclasses can pass their own name through the typeName
        /// constructor.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.BillBase";
        //>>>属性名称>>>
        /// <summary>
        /// 构造方法
        /// </summary>
        //<<<构造方法<<<
        public BillBase(string typeName) : base(typeName)
        {
        }
        public BillBase() : base(METADATA_NAME)
        {
        }
        //>>>构造方法>>>
        /// <summary>
        /// 序列化构造函数
        /// </summary>
        protected BillBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        /// <summary>
        /// ID属性
        /// </summary>
        //<<<属性ID<<<
        public long ID
        {
            get
            {
                // Stored under P_ID. EntityKey copies this value each time it is read.
                return this.GetLong(P_ID);

            }
            set
            {
                this.SetLong(P_ID, value);
            }
        }
        //>>>属性ID>>>

        /// <summary>
        /// 编码属性
        /// </summary>
        //<<<属性Code<<<
        public string Code
        {
            get
            {
                // "Code" is also the default quick-lookup field name returned by
                // LookupBasePageUIController.GetQuickLookupFieldName.
                return this.GetString(P_Code);
            }
            set
            {
                this.SetString(P_Code, value);
            }
        }
        //>>>属性Code>>>

        /// <summary>
        /// 部门属性
        /// </summary>
        //<<<属性Dept<<<
        public VALRELIO.Org.Entities.Dept Dept
        {
            get
            {
                // A direct cast of the stored entity: an empty slot read as null stays null, but a
                // stored object of another type throws InvalidCastException.
                return (VALRELIO.Org.Entities.Dept) this.GetEntity(P_Dept);
            }
            set
            {
                this.SetEntity(P_Dept, value);
            }
        }
        //>>>属性Dept>>>

        /// <summary>
        /// 创建时间属性
        /// </summary>
        //<<<属性CreateTime<<<
        public System.DateTime CreateTime
        {
            get
            {
                // DateTime is a value type, so this getter returns whatever GetDateTime yields for
                // an unset slot and never null.
                return this.GetDateTime(P_CreateTime);
            }
            set
            {
                this.SetDateTime(P_CreateTime, value);
            }
        }
        //>>>属性CreateTime>>>

        /// <summary>
        /// 创建人名称属性
        /// </summary>
        //<<<属性CreatorName<<<
        public string CreatorName
        {
            get
            {
                // Kept in its own slot, apart from Creator. Nothing in this class keeps this name
                // in step with the referenced user.
                return this.GetString(P_CreatorName);
            }
            set
            {
                this.SetString(P_CreatorName, value);
            }
        }
        //>>>属性CreatorName>>>

        /// <summary>
        /// 创建人属性
        /// </summary>
        //<<<属性Creator<<<
        public VALRELIO.Org.Entities.User Creator
        {
            get
            {
                // Same cast rule as Dept: null passes through, and a stored object of another type
                // throws.
                return (VALRELIO.Org.Entities.User) this.GetEntity(P_Creator);
            }
            set
            {
                this.SetEntity(P_Creator, value);
            }
        }
        //>>>属性Creator>>>
	
        /// <summary>
        /// 最后修改时间属性
        /// </summary>
        //<<<属性LastUpdateTime<<<
        public System.DateTime LastUpdateTime
        {
            get
            {
                return this.GetDateTime(P_LastUpdateTime);
            }
            set
            {
                this.SetDateTime(P_LastUpdateTime, value);
            }
        }
        //>>>属性LastUpdateTime>>>

        /// <summary>
        /// 修改人名称属性
        /// </summary>
        //<<<属性LastUpdateUserName<<<
        public string LastUpdateUserName
        {
            get
            {
                // Like CreatorName, this is stored separately from LastUpdateUser, and nothing
                // here keeps the two in step.
                return this.GetString(P_LastUpdateUserName);
            }
            set
            {
                this.SetString(P_LastUpdateUserName, value);
            }
        }
        //>>>属性LastUpdateUserName>>>

        /// <summary>
        /// 最后修改人属性
        /// </summary>
        //<<<属性LastUpdateUser<<<
        public VALRELIO.Org.Entities.User LastUpdateUser
        {
            get
            {
                // Cast the same way as Creator, so a stored object that is not a User throws on
                // read.
                return (VALRELIO.Org.Entities.User) this.GetEntity(P_LastUpdateUser);
            }
            set
            {
                this.SetEntity(P_LastUpdateUser, value);
            }
        }
        //>>>属性LastUpdateUser>>>
    }
}

/*
 * Common bill layer on BillBase that adds the business fields bills share: parent bill id, owning
 * department, business date, handler, state, effective flag, attachment flag and remark.
 * Properties call GetLong, GetString, GetEntity and related accessors on this, without the IEntity
 * cast the template entities use, each under a P_ constant that must match the field name in the
 * metadata registered as METADATA_NAME. Department and handler are kept twice, as a related entity
 * and as a name string, written independently.
 */
using System;
using System.Text;

namespace VALRELIO.AppFrame.Entities
{
    using VALRELIO.Runtime;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Extensions;


    /// <summary>
    /// Abstract, so only subclasses such as BasicBillBase and CascadeBillBase are created; its
    /// constructors forward the type name to BillBase.
    /// </summary>
    [Generated]
    [Version("1.0.0.0")]
    [Business(Bill.METADATA_NAME,MetadataRuntimeType.Generated)]
    [Serializable]
    public abstract class Bill : BillBase
    {
        #region Constant Fields

        /// <summary>
        /// 标识元数据类型-应用类型名-PID
        /// </summary>
        public const string P_PID = "PID";
        /// <summary>
        /// 标识元数据类型-应用类型名-Dept
        /// </summary>
        public const string P_Dept = "Dept";
        /// <summary>
        /// 标识元数据类型-应用类型名-DeptName
        /// </summary>
        public const string P_DeptName = "DeptName";
        /// <summary>
        /// 标识元数据类型-应用类型名-BizDate
        /// </summary>
        public const string P_BizDate = "BizDate";
        /// <summary>
        /// 标识元数据类型-应用类型名-Handler
        /// </summary>
        public const string P_Handler = "Handler";
        /// <summary>
        /// 标识元数据类型-应用类型名-HandlerName
        /// </summary>
        public const string P_HandlerName = "HandlerName";
        /// <summary>
        /// 标识元数据类型-应用类型名-State
        /// </summary>
        public const string P_State = "State";
        /// <summary>
        /// 标识元数据类型-应用类型名-Effective
        /// </summary>
        public const string P_Effective = "Effective";
        /// <summary>
        /// 标识元数据类型-应用类型名-HasAttach
        /// </summary>
        public const string P_HasAttach = "HasAttach";
        /// <summary>
        /// 标识元数据类型-应用类型名-Remark
        /// </summary>
        public const string P_Remark = "Remark";
        /// <summary>
        /// 业务元数据名
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.Bill";

        #endregion
        #region Constructors
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="typeName">类型名称</param>
        public Bill(string typeName) : base(typeName) { }

        /// <summary>
        /// 构造方法
        /// </summary>
        public Bill() : base(@"VALRELIO.AppFrame.Bill") { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Bill(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        #endregion

        #region 实体标识

        /// <summary>
        /// 实体唯一标识
        /// </summary>
        public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
        {
            // Creates a new LongKey each read from the runtime type name and the inherited ID.
            get { 
               VALRELIO.Runtime.DataObject.Entity.LongKey ek = new VALRELIO.Runtime.DataObject.Entity.LongKey(this.GetTypeName());
               ek.Value =  this.ID;
               return ek;}
        }

        #endregion

        /// <summary>
        /// 上级单据的标识
        /// </summary>
        public long PID
        {
            get
            {
                // PID holds only the parent bill's id as a long, not the parent entity.
                return this.GetLong(P_PID); 
            }

            set
            {
                this.SetLong(P_PID,value);
            }
        }

        /// <summary>
        /// 单据所属部门实体
        /// </summary>
        public VALRELIO.Org.Entities.Dept Dept
        {
            get
            {
                // The stored related entity is cast to Dept; a stored object of another type makes
                // the cast throw, while null passes through as null.
                return (VALRELIO.Org.Entities.Dept)this.GetEntity(P_Dept);
            }

            set
            {
                // Stores only the related department; DeptName is not updated by this setter, so
                // callers that change Dept must set DeptName too if the two should agree.
                this.SetEntity<VALRELIO.Org.Entities.Dept>(P_Dept,value);
            }
        }

        /// <summary>
        /// 单据所属部门名称
        /// </summary>
        public string DeptName
        {
            get
            {
                return this.GetString(P_DeptName); 
            }

            set
            {
                this.SetString(P_DeptName,value);
            }
        }

        /// <summary>
        /// 业务日期，单据发生时间
        /// </summary>
        public DateTime BizDate
        {
            get
            {
                // BizDate is when the bill's business happened, stored apart from BillBase's
                // LastUpdateTime that the service layer stamps.
                return this.GetDateTime(P_BizDate); 
            }

            set
            {
                this.SetDateTime(P_BizDate,value);
            }
        }

        /// <summary>
        /// 经手人实体
        /// </summary>
        public VALRELIO.Org.Entities.User Handler
        {
            get
            {
                // Same pattern as Dept: the stored related entity is cast to User, and HandlerName
                // is kept apart from it.
                return (VALRELIO.Org.Entities.User)this.GetEntity(P_Handler);
            }

            set
            {
                this.SetEntity<VALRELIO.Org.Entities.User>(P_Handler,value);
            }
        }

        /// <summary>
        /// 经手人名称
        /// </summary>
        public string HandlerName
        {
            get
            {
                return this.GetString(P_HandlerName); 
            }

            set
            {
                this.SetString(P_HandlerName,value);
            }
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        public BillState State
        {
            get
            {
                // The stored value is cast to BillState; a stored value of any other type makes
                // the cast fail at runtime.
                return (BillState)this.Get(P_State); 
            }

            set
            {
                this.Set(P_State,value);
            }
        }

        /// <summary>
        /// 是否生效,此字段控制单据是否有效注意，与单据的状态字段不同，生效并不意味着关账
        /// </summary>
        public bool Effective
        {
            get
            {
                // Effective is an independent flag: setting it does not change State, and changing
                // State does not change it.
                return this.GetBoolean(P_Effective); 
            }

            set
            {
                this.SetBoolean(P_Effective,value);
            }
        }

        /// <summary>
        /// 是否包含附件,此字段保存当前单据是否包含附件
        /// </summary>
        public bool HasAttach
        {
            get
            {
                // HasAttach is only a stored flag; nothing in this class updates it when
                // attachments change.
                return this.GetBoolean(P_HasAttach); 
            }

            set
            {
                this.SetBoolean(P_HasAttach,value);
            }
        }

        /// <summary>
        /// 备注,将单据相关的附属信息保存其中，方便查询
        /// </summary>
        public string Remark
        {
            get
            {
                // Remark is free text kept with the bill so it can be searched together with it.
                return this.GetString(P_Remark); 
            }

            set
            {
                this.SetString(P_Remark,value);
            }
        }

	}
}

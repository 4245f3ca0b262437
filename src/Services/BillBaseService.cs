/*
 * Handwritten bill service that stamps update time and user onto every bill before insert, save or
 * update, and fills in a missing bill code when a bill is inserted. An insert flows from the event
 * wrapper into InsertBill here, then CheckBillCode, then the overridden InsertEntity, which calls
 * SetLastUpdate before handing off to the base service.
 */
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Services.Coding.Engine;
namespace VALRELIO.AppFrame.Services
{
    [Business(METADATA_NAME, MetadataRuntimeType.Handwritten)]
    public abstract class BillBaseService<TEntity> : AbstractBillBaseService<TEntity>
        where TEntity : BillBase
    {
        /// <summary>
        /// Always sets LastUpdateTime to local DateTime.Now; the user is set only when a session
        /// exists, and if UserID is not a valid long a User with no UserId assigned is still
        /// stored.
        /// </summary>
        private void SetLastUpdate(TEntity entity)
        {
            BillBase bill = entity;
            bill.LastUpdateTime = System.DateTime.Now;
            if (DataContextManager.SessionContext != null)
            {
                User user = new User();
                long uid = 0;
                if (long.TryParse(DataContextManager.SessionContext.UserID, out uid))
                    user.UserId = uid; 
                bill.LastUpdateUser = user;
            }        
        }

        [Generated]
        protected override long InsertEntity(TEntity entity)
        {
            SetLastUpdate(entity);
            return base.InsertEntity(entity);
        }

        [Generated]
        protected override int SaveChanges(TEntity entity)
        {
            SetLastUpdate(entity);

            return base.SaveChanges(entity);

        }
        [Generated]
        protected override int UpdateEntity(TEntity entity)
        {
            SetLastUpdate(entity);
            return base.UpdateEntity(entity);
        }
        [Generated]
        protected override long InsertBill(TEntity entity)
        { 
            // 检查账单编码，如果账单编码为空则根据编码规则生成账单编码
            CheckBillCode(entity);
            // 调用插入实体方法，实现保存的功能
            return InsertEntity(entity);
        }

        /// <summary>
        /// 检查账单编码
        /// </summary>
        /// <param name="entity"></param>
        protected void CheckBillCode(TEntity entity)
        {
            #region 检查账单编码
            bool assembling = false;
            // A code is generated only when a session exists, its LangID equals 2052 and the
            // bill's Code is null or empty; otherwise the existing Code is left as is.
            if (DataContextManager.SessionContext != null && DataContextManager.SessionContext.LangID == 2052
                && string.IsNullOrEmpty(entity.Code))
                assembling = true;

            if (assembling)
            {
                string code = string.Empty;
                // A bill without a department asks the coding engine with dept id 0.
                long deptId = entity.Dept == null ? 0 : entity.Dept.DeptId;
                try
                {
                    code = CodingProducer.GetEntityCoding(deptId, entity);
                }
                catch (System.Exception)
                {
                    // Any exception from the coding engine is swallowed and treated like an empty
                    // result.
                    code = string.Empty;
                }

                // Fallback code is the current tick count as decimal digits, so an empty result
                // still yields a non-empty Code.
                if (string.IsNullOrEmpty(code))
                    code = System.DateTime.Now.Ticks.ToString();

                entity.Code = code;
            }
            #endregion
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="entityName">相应的实体名称</param>
        protected BillBaseService(string entityName) : base(entityName)
        {}
    }
}

/*
 * Shared service base for all DictBase entities. It enforces a non-blank Code and Name, stamps the
 * last-update time and user, and may assign a code automatically on insert. InsertDict is reached
 * through the event wrapper in AbstractDictBaseService. SaveChanges validates only the fields the
 * change summary reports as changed before delegating to the base save.
 */
using System;
using System.Linq;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Entities;
using System.Data.SqlTypes;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Common.Utilities;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Core.Services;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Org.Entities;
namespace VALRELIO.AppFrame.Services
{
    /// <summary>
    /// Registers under the same name that AbstractDictBaseService keeps in METADATA_NAME.
    /// </summary>
    [Business("VALRELIO.AppFrame.DictBase", MetadataRuntimeType.Strongly)]
    public abstract class DictBaseService<TEntity> : AbstractDictBaseService<TEntity>
        where TEntity : DictBase
    {

        void SetLastUpdate(TEntity entity)
        {
            // Uses local server time, not UTC.
            entity.LastUpdateTime = DateTime.Now;
            // Without a session context the user name is left as it was and only the time changes.
            if (DataContextManager.SessionContext != null)
            {
                entity.LastUpdateUserName = DataContextManager.SessionContext.UserName;
            }
        }

        [Generated]
        protected override int SaveChanges(TEntity entity)
        {
            // The change summary lists property names modified on this entity, which limits the
            // checks below to those fields.
            var summary = entity.GetChangeSummary();
            String[] entityKeys = summary.ChangedProperties;
            // An unchanged Code is not checked, so an entity already stored with a blank Code can
            // still save other changes.
            if (entityKeys.Contains("Code") && String.IsNullOrEmpty(entity.Code))
            {
                throw new AppFrameException(AppFrameErrorCode.BLANK_BILLCODE);
            }
            if (entityKeys.Contains("Name") && String.IsNullOrEmpty(entity.Name))
            {
                throw new AppFrameException(AppFrameErrorCode.BLANK_NAME);
            }
            // Stamping happens only after both checks pass, so a rejected save leaves the
            // timestamp untouched.
            SetLastUpdate(entity);
            return base.SaveChanges(entity);
        }


        /// <summary>
        /// 缺省编码是Not缺省装配。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        [Generated]
        protected override long InsertDict(TEntity entity)
        {
            Boolean assembling = false;
            // Automatic coding requires all three conditions: a session, a LangID equal to 2052,
            // and a Code that is null or empty. A whitespace-only Code such as "  " is not empty,
            // so it skips this step and is later trimmed to empty and rejected.
            if (DataContextManager.SessionContext != null && DataContextManager.SessionContext.LangID == 2052 && String.IsNullOrEmpty(entity.Code))
            {
                assembling = true;
            }
            if (assembling)
            {
                // These lookups run outside the try below, so a missing OrgContext or a
                // non-numeric DeptID propagates to the caller.
                DataContextDictionary orgContext = (DataContextDictionary)DataContextManager.SessionContext.GetValue("OrgContext");
                String deptobject = orgContext.GetValue("DeptID").ToString();
                Int64 deptid = Convert.ToInt64(deptobject);
                String code = String.Empty;
                try
                {
                    // Asks the coding engine for a code based on the department and the entity.
                    // Any exception from it is swallowed and treated as no code.
                    code = VALRELIO.Services.Coding.Engine.CodingProducer.GetEntityCoding(deptid, entity);
                }
                catch (Exception)
                {
                    code = String.Empty;
                }

                if (String.IsNullOrEmpty(code))
                {
                    // The fallback is the decimal string of the current tick count, a number of
                    // about 18 digits, so an inserted entity is never left without a code.
                    code = (DateTime.Now.Ticks).ToString();
                }
                entity.Code = code;
            }
            if (!String.IsNullOrEmpty(entity.Code))
            {
                // Trimming happens after automatic coding, so it applies to both supplied and
                // generated codes.
                entity.Code = entity.Code.Trim();
            }
            // After trimming, a Code made only of spaces becomes empty and is rejected here.
            if (String.IsNullOrEmpty(entity.Code))
            {
                throw new AppFrameException(AppFrameErrorCode.BLANK_BILLCODE);
            }
            // Name is checked for null or empty but not trimmed, so a Name of spaces passes.
            if (String.IsNullOrEmpty(entity.Name))
            {
                throw new AppFrameException(AppFrameErrorCode.BLANK_NAME);
            }
            SetLastUpdate(entity);
            // InsertEntity from the base service performs the insert, and its key becomes the
            // value returned through the event wrapper.
            return InsertEntity(entity);
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="entityName">实体元数据名称。</param>
        protected DictBaseService(String entityName) : base(entityName)
        {
        }
    }
}

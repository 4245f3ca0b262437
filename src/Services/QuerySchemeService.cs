/*
 * Manages saved query schemes for each user, entity and control type: inserting, renaming,
 * sharing, deleting, marking one as default and listing them. Every operation except
 * GetDefaultQueryScheme first calls SetCurrentUser, which stores the session user id in the userID
 * field. The checks and filters then read that field, so it must be refreshed before any helper
 * runs. Ownership is checked by loading the stored scheme and comparing its creator with that id.
 * Duplicate names and the current default are found by counting or listing matching rows through
 * the base entity service, and failures raise AppFrameException with AppFrameErrorCode values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Org.Entities;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Common.Exceptions;
using VALRELIO.AppFrame;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Services
{
    [Business("VALRELIO.AppFrame.QueryScheme", MetadataRuntimeType.Business)]
    public class QuerySchemeService : AbstractQuerySchemeService
    {
        /// <summary>
        /// Holds the session user id set by SetCurrentUser at the start of each operation, or 0
        /// when it cannot be read.
        /// </summary>
        private long userID;

        #region construct

        protected QuerySchemeService() : base("VALRELIO.AppFrame.QueryScheme") { }

        protected QuerySchemeService(string entityName) : base(entityName) { }

        #endregion

        #region Service Methods

        /// <summary>
        /// 私有查询方案：创建者可以修改名字和结构
        /// </summary>
        /// <param name="scheme"></param>
        [Generated]
        protected override void UpdateQuerySchemePlan(QueryScheme scheme)
        {
            // Must come first, because CheckCreateUser compares against userID and SetModify
            // records it.
            SetCurrentUser();
            //查验：只有创建者才能修改
            
            bool? check = CheckCreateUser(scheme.QuerySchemeId);
            if (check != null)
            {
                if(check==false)
                    throw new AppFrameException(AppFrameErrorCode.CANNOT_MODIFY_OTHERS);
            }
            else
            {
                throw new AppFrameException(AppFrameErrorCode.CAN_FIND_QUERY_SCHEME_ID);
            }
            // Only the modifier and modify date are refreshed, and the rest of the passed scheme
            // is saved as given. Unlike UpdateQuerySchemeName, the name is not checked for
            // duplicates here.
            SetModify(scheme);
            SaveChanges(scheme);
        }

        /// <summary>
        /// 共享查询方案
        /// </summary>
        /// <param name="scheme"></param>
        [Generated]
        protected override void ShareQueryScheme(QueryScheme scheme)
        {
            SetCurrentUser();
            bool? check = CheckCreateUser(scheme.QuerySchemeId);
            if (check != null)
            {
                if (check == false)
                    throw new AppFrameException(AppFrameErrorCode.CANNOT_MODIFY_OTHERS);
            }
            else
            {
                throw new AppFrameException(AppFrameErrorCode.CAN_FIND_QUERY_SCHEME_ID);
            }
            scheme.AcceptChanges();
            Criteria fc = new Criteria();
            // A public scheme with the same name and control type blocks sharing. EntityName is
            // not in this filter, so a same-named public scheme of a different entity under that
            // control type also blocks it.
            Filter f = Filter.Equal("QuerySchemeName", scheme.QuerySchemeName) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Public)
                & Filter.Equal("ControlTypeName", scheme.ControlTypeName);
            fc.SetFilter(f);
            if (GetEntityListCount(fc) != 0)
            {
                throw new AppFrameException(AppFrameErrorCode.CANNOT_SHARE_SAME_NAME);
            }
            // Only the access type changes and the creator stays the same, so ownership checks
            // still let only the creator modify or delete the shared scheme.
            scheme.AccessType = (int)QuerySchemeAccessType.Public;
            SetModify(scheme);
            SaveChanges(scheme);
        }

        /// <summary>
        /// 修改查询方案名字
        /// </summary>
        /// <param name="scheme"></param>
        [Generated]
        protected override void UpdateQuerySchemeName(QueryScheme scheme)
        {
            SetCurrentUser();
            bool? check = CheckCreateUser(scheme.QuerySchemeId);
            if (check != null)
            {
                if (check == false)
                    throw new AppFrameException(AppFrameErrorCode.CANNOT_MODIFY_OTHERS);
            }
            else
            {
                throw new AppFrameException(AppFrameErrorCode.CAN_FIND_QUERY_SCHEME_ID);
            }
            // The check uses the scheme's own AccessType: private names must be unique per
            // creator, public names across all users, both within the same entity and control
            // type. The filter does not exclude this scheme's id, so a stored row already carrying
            // the submitted name counts as a duplicate.
            if (!CheckQuerySchemeName(scheme))
            {
                throw new AppFrameException(AppFrameErrorCode.CANNOT_MODIFY_AS_SAME_NAME);
            }

            SetModify(scheme);
            SaveChanges(scheme);


        }

        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="schemeID"></param>
        [Generated]
        protected override void DeleteQueryScheme(long schemeID)
        {
            SetCurrentUser();
            bool? check = CheckCreateUser(schemeID);
            // A missing scheme returns silently, where the other operations raise
            // CAN_FIND_QUERY_SCHEME_ID.
            if (check == null) return;
            if (check == false)
                throw new AppFrameException(AppFrameErrorCode.CANNOT_DELETE_OTHERS);
            DeleteEntity(schemeID);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="scheme"></param>
        /// <returns></returns>
        [Generated]
        protected override long InsertQueryScheme(QueryScheme scheme)
        {
            SetCurrentUser();
            // The check runs on the caller-supplied AccessType, EntityName and ControlTypeName
            // before any fields are overwritten.
            if (!CheckQuerySchemeName(scheme))
            {
                throw new AppFrameException(AppFrameErrorCode.CANNOT_INSERT_SAME_NAME);
            }            
            // The caller receives the id returned by InsertEntity, not this -1.
            scheme.QuerySchemeId = -1L; 
            // New schemes never start as default; only DefaultQueryScheme sets the flag.
            scheme.IsDefault = false;
            // Only UserId is filled on the new User, and creator and modifier share this same
            // object and timestamp.
            scheme.CreateBy = new User();
            scheme.CreateBy.UserId = this.userID;
            scheme.CreateDate = DateTime.Now;
            scheme.ModifyBy = scheme.CreateBy;
            scheme.ModifyDate = scheme.CreateDate;
            long newID = InsertEntity(scheme);
            return newID;
        }

        /// <summary>
        /// 设为默认
        /// </summary>
        /// <param name="scheme"></param>
        /// <returns>之前默认的方案的ID</returns>
        [Generated]
        protected override long DefaultQueryScheme(QueryScheme scheme)
        {
            SetCurrentUser();
            bool? check = CheckCreateUser(scheme.QuerySchemeId);
            if (check != null)
            {
                if (check == false)
                    throw new AppFrameException(AppFrameErrorCode.CANNOT_MODIFY_OTHERS);
            }
            else
            {
                throw new AppFrameException(AppFrameErrorCode.CAN_FIND_QUERY_SCHEME_ID);
            }
            // Finds the user's current private default for this entity and control type, which may
            // be this same scheme.
            long? oldDefaultID= CheckDefaultQueryScheme(scheme);
            if (oldDefaultID != null)
            {
                // Clears the old default by saving a stub that carries only its id, the cleared
                // flag and the modifier fields from SetModify.
                QueryScheme oldDefaults = new QueryScheme();
                oldDefaults.QuerySchemeId = oldDefaultID.Value;
                oldDefaults.IsDefault = false;
                SetModify(oldDefaults);
                SaveChanges(oldDefaults);
            }

            // The old default is cleared first; if it was this same scheme, it is cleared and then
            // set again.
            scheme.IsDefault = true;
            SetModify(scheme);
            SaveChanges(scheme);
            if (oldDefaultID != null)
            {
                return oldDefaultID.Value;
            }
            // -1 tells the caller there was no earlier default.
            return -1;
        }

        /// <summary>
        /// 取得列表
        /// </summary>
        /// <param name="entityName"></param>
        /// <param name="controlTypeName"></param>
        /// <returns></returns>
        [Generated]
        protected override QuerySchemeInfo[] GetQuerySchemes(string entityName, string controlTypeName)
        {
            SetCurrentUser();
            IList<QueryScheme> schemes = null;

            // Matches the caller's own private schemes plus every public scheme, both limited to
            // the given entity and control type.
            Filter f =
                (Filter.Equal("CreateBy", userID) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Private) & Filter.Equal("EntityName", entityName) & Filter.Equal("ControlTypeName", controlTypeName)) |
                (Filter.Equal("AccessType", (int)QuerySchemeAccessType.Public) & Filter.Equal("EntityName", entityName) & Filter.Equal("ControlTypeName", controlTypeName));
            Criteria fc = new Criteria();
            fc.SetFilter(f);
            //私有方案统一排在前面，然后统一按ID排
            fc.AddSort("AccessType",true).AddSort("QuerySchemeId",false);
            schemes = GetEntityList(fc);
            IList<QuerySchemeInfo> rtnIS = new List<QuerySchemeInfo>();
            foreach (QueryScheme scheme in schemes)
            {
                // Any AccessType other than Public is reported as "private".
                rtnIS.Add(new QuerySchemeInfo
                {
                    accessType = scheme.AccessType == (int)QuerySchemeAccessType.Public ? "public" : "private",
                    querySchemeId = scheme.QuerySchemeId,
                    text = scheme.QuerySchemeName,
                    IsDefault = scheme.IsDefault
                });
            }
            return rtnIS.ToArray();
        }

        /// <summary>
        /// 取得整个查询方案，包括结构
        /// </summary>
        /// <param name="entityName"></param>
        /// <param name="controlTypeName"></param>
        /// <returns></returns>
        [Generated]
        protected override QueryScheme[] GetFullQuerySchemes(string entityName, string controlTypeName)
        {
            SetCurrentUser();
            IList<QueryScheme> schemes = new List<QueryScheme>();
            Filter f = (Filter.Equal("CreateBy", userID) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Private) & Filter.Equal("EntityName", entityName) & Filter.Equal("ControlTypeName", controlTypeName))
                |(Filter.Equal("AccessType", (int)QuerySchemeAccessType.Public) & Filter.Equal("EntityName", entityName) & Filter.Equal("ControlTypeName", controlTypeName));
            Criteria fc = new Criteria();
            fc.SetFilter(f);
            //私有方案统一排在前面，然后统一按ID排
            fc.AddSort("AccessType", true).AddSort("QuerySchemeId", false);
            schemes =GetEntityList(fc);            
            // The list query returns rows without these large columns, so each scheme is read
            // again with them, one extra read per scheme.
            string[] WithLobs = new string[] { "QueryView", "QueryPlanSequence", "QueryPlanText" };
            List<QueryScheme> rtnIS = new List<QueryScheme>();
            foreach (QueryScheme scheme in schemes)
            {
                QueryScheme fullscheme = GetEntityWithLob(scheme.QuerySchemeId, WithLobs);
                rtnIS.Add(fullscheme);
            }
            return rtnIS.ToArray();
        }

        /// <summary>
        /// 获取个人在某具体控件中的默认方案
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="EntityName"></param>
        /// <param name="ControlTypeName"></param>
        /// <returns"></returns>
        [Generated]
        protected override QueryScheme GetDefaultQueryScheme(long UserID, string EntityName, string ControlTypeName)
        {            
            // Does not call SetCurrentUser: the user comes from the UserID argument, and userID is
            // not read here.
            Criteria fc = new Criteria();
            Filter f=null;
            f = Filter.Equal("IsDefault", true) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Private)
                & Filter.Equal("CreateBy", UserID) & Filter.Equal("EntityName", EntityName) & Filter.Equal("ControlTypeName", ControlTypeName);                            
            
            fc.SetFilter(f);
            IList<QueryScheme> schemes = GetEntityList(fc);            
            // Null when the user has no private default; public schemes are never returned as
            // defaults here.
            if (schemes.Count == 0) { return null; }
            QueryScheme rtnOB = schemes[0];
            // Loads the view and plan sequence but not QueryPlanText, unlike GetFullQuerySchemes.
            string[] WithLobs = new string[] { "QueryView", "QueryPlanSequence" };
            rtnOB = GetEntityWithLob(rtnOB.QuerySchemeId, WithLobs);
            return rtnOB;
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// 检验查询方案名是否重复
        /// true为可以
        /// </summary>
        /// <returns></returns>
        private bool CheckQuerySchemeName(QueryScheme scheme)
        {
            Criteria fc = new Criteria();
            Filter f=null;
            // Private names are scoped to the creator; public names are compared across all users.
            if (scheme.AccessType == (int)QuerySchemeAccessType.Private)
            {
                f = Filter.Equal("QuerySchemeName", scheme.QuerySchemeName) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Private)
                & Filter.Equal("CreateBy", userID) & Filter.Equal("EntityName", scheme.EntityName) & Filter.Equal("ControlTypeName", scheme.ControlTypeName);
            }
            else
            {
                f = Filter.Equal("QuerySchemeName", scheme.QuerySchemeName) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Public)
                & Filter.Equal("EntityName", scheme.EntityName) & Filter.Equal("ControlTypeName", scheme.ControlTypeName);
            }
            fc.SetFilter(f);
            // True means no matching row exists, so the name is free.
            return GetEntityListCount(fc) == 0;
        }

        /// <summary>
        /// 返回当前默认方案的Id
        /// 如果有默认方案，则返回默认方案ID
        /// 如果没有，则null
        /// </summary>
        /// <returns"></returns>
        private long? CheckDefaultQueryScheme(QueryScheme scheme)
        {
            Criteria fc = new Criteria();
            Filter f = null;
            f = Filter.Equal("IsDefault", true) & Filter.Equal("AccessType", (int)QuerySchemeAccessType.Private)
                & Filter.Equal("CreateBy", userID) & Filter.Equal("EntityName", scheme.EntityName) & Filter.Equal("ControlTypeName", scheme.ControlTypeName);
                       
            fc.SetFilter(f);
            IList<QueryScheme> schemes = GetEntityList(fc);
            if (schemes.Count == 0) return null;
            // If several rows are flagged default, only the first one returned is reported.
            return schemes[0].QuerySchemeId;
        }

        /// <summary>
        /// 检查方案是否是当前用户创建的，返回null表示不存在
        /// </summary>
        /// <param name="schemeID"></param>
        /// <returns></returns>
        private bool? CheckCreateUser(long schemeID)
        {
            // The initial false is overwritten in both branches.
            bool? rtn = false;
            QueryScheme scheme = GetEntity(schemeID);
            if (scheme != null)
            {
                // CreateBy is dereferenced directly, so a stored scheme must come back with its
                // creator set.
                rtn = scheme.CreateBy.UserId == this.userID; 
            }
            else
            {
                rtn = null;
            }
            return rtn;
        }

        /// <summary>
        /// Set共享字段 
        /// </summary>
        /// <param name="scheme"></param>
        private void SetModify(QueryScheme scheme)
        {
            // Replaces ModifyBy with a new User that carries only the current user id.
            scheme.ModifyBy = new User();
            scheme.ModifyBy.UserId = this.userID;
            scheme.ModifyDate = DateTime.Now;
        }

        /// <summary>
        /// 设置当前用户，以便在增删改查中使用
        /// </summary>
        private void SetCurrentUser()
        {
            try
            {
                // Any exception while reading or converting the session user id, such as a
                // non-numeric value, falls into the catch and yields 0.
                userID = Convert.ToInt64(DataContextManager.SessionContext.UserID);
            }
            catch
            {
                //如果用户没有登录，或者登录信息错误，则匿名用户为0
                userID = 0;
            }
        }

        #endregion  
    }
}

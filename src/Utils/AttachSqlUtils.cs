/*
 * Runs two named SQL statements from the VALRELIO.AppFrame.AttachSql group: one lists the
 * attachment rows for a record and one counts them. The table name, link column and record ID are
 * all passed in as statement parameters. Both methods build the same three-entry parameter
 * dictionary and take the executor for the given data source, which defaults to "default".
 */
using System;
using System.Collections.Generic;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.NamedSql;
using VALRELIO.Runtime.NamedSql.Ibatis;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Utils
{
    [Version("1.0.0.0")]
    [Generated]
    internal static class AttachSqlUtils
    {
        [Generated]
        internal static IList<AttachPoco> SelectAttachList(string TableName, string LinkField, long ID, string dsName = "default")
        {
            // The statement is looked up by name on the chosen data source.
            ISqlStatementExecutor executor = NamedSqlUtils.GetExecutor(dsName, "VALRELIO.AppFrame.AttachSql.SelectAttachList");
            IDictionary<string, object> parameterObject = new Dictionary<string, object>();
            // The keys must match the parameter names used inside the named statement.
            parameterObject.Add("TableName", TableName);
parameterObject.Add("LinkField", LinkField);
parameterObject.Add("ID", ID);
            // Each returned row is mapped to an AttachPoco.
            IList<AttachPoco> rtnValue = executor.QueryForList<AttachPoco>(parameterObject);
            return rtnValue;
        }

        [Generated]
        internal static int SelectAttachListCount(string TableName, string LinkField, long ID, string dsName = "default")
        {
            ISqlStatementExecutor executor = NamedSqlUtils.GetExecutor(dsName, "VALRELIO.AppFrame.AttachSql.SelectAttachListCount");
            IDictionary<string, object> parameterObject = new Dictionary<string, object>();
            parameterObject.Add("TableName", TableName);
parameterObject.Add("LinkField", LinkField);
parameterObject.Add("ID", ID);
            // The count statement's single result is read as an int.
            int rtnValue = executor.QueryForObject<int>(parameterObject);
            return rtnValue;
        }

    }
}

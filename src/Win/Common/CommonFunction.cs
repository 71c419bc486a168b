/*
 * Asks the server whether a function code may be used. It sends object code
 * Sys_FunctionSecurity_Query with a FunctionCode condition table, which holds one Value row, and
 * returns only the server's success flag.
 */
using System.Data;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// 安全性：向 Server 端询问该功能是否可用
        /// </summary>
        /// <param name="functionCode">功能代码</param>
        /// <returns>是否可用</returns>
        public static bool Security(string functionCode)
        {
            DataSet dsCondition = new AccessDataSet().CreatInDataSet("Sys_FunctionSecurity_Query");
            DataTable dtbCondition = dsCondition.Tables.Add("FunctionCode");
            dtbCondition.Columns.Add("Value");
            dtbCondition.Rows.Add(functionCode);
            DataSet dsReturnCondition = new DataSet();
            return StaticVariable.sZENLEREXWebService.Execute(dsCondition, ref dsReturnCondition);
        }
    }
}

using System.Data;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 与 Server 端交换数据的 DataSet
    /// </summary>
    public class AccessDataSet
    {
        /// <summary>
        /// 创建传入 Server 端的 DataSet，ObjectCode 表中为对象代码；条件由调用者以条件名为表名加入
        /// </summary>
        /// <param name="objectCode">Server 端操作的对象代码</param>
        public DataSet CreatInDataSet(string objectCode)
        {
            DataSet dsIn = new DataSet();
            DataTable dtbObjectCode = dsIn.Tables.Add("ObjectCode");
            dtbObjectCode.Columns.Add("Value");
            dtbObjectCode.Rows.Add(objectCode);
            return dsIn;
        }
    }
}

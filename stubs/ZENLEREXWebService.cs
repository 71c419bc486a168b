// 替身：代替应用服务器的 Web 服务，数据取自 DataSet XML 数据文件（ServerData.xml）。
using System.Data;
using System.IO;

namespace ZENLEREX.WebService
{
    /// <summary>
    /// 应用服务器 Web 服务的本地替身
    /// </summary>
    public class ZENLEREXWebService
    {
        /// <summary>
        /// 数据文件路径
        /// </summary>
        private readonly string _DataFile;

        public ZENLEREXWebService(string dataFile)
        {
            _DataFile = dataFile;
        }

        /// <summary>
        /// 按 ObjectCode 表中的对象代码执行操作
        /// </summary>
        /// <param name="dsIn">对象代码及条件</param>
        /// <param name="dsOut">返回的数据；失败时为 Exception 表</param>
        /// <returns>是否成功</returns>
        public bool Execute(DataSet dsIn, ref DataSet dsOut)
        {
            dsOut = new DataSet();
            if (!File.Exists(_DataFile))
            {
                return Refuse(dsOut, "数据文件不存在：" + _DataFile);
            }
            DataSet dsData = new DataSet();
            dsData.ReadXml(_DataFile);
            string strObjectCode = Condition(dsIn, "ObjectCode");
            DataTable dtbResult;
            switch (strObjectCode)
            {
                case "Bud_FixItem_QueryAll":
                    dtbResult = dsData.Tables["Bud_FixItem"].Copy();
                    DataColumn dcSelect = new DataColumn("SelectFlag", typeof(bool));
                    dcSelect.DefaultValue = false;
                    dtbResult.Columns.Add(dcSelect);
                    dcSelect.SetOrdinal(0);
                    break;

                case "Bud_FixItem_Insert":
                    DataTable dtbItem = dsData.Tables["Bud_Item"];
                    foreach (string strCode in Condition(dsIn, "FixIetmCode").Split(','))
                    {
                        DataRow drFixItem = FindRow(dsData.Tables["Bud_FixItem"], "FixIetmCode", strCode);
                        if (drFixItem == null)
                        {
                            return Refuse(dsOut, "固定项不存在：" + strCode);
                        }
                        if (FindRow(dtbItem, "FixIetmCode", strCode) != null)
                        {
                            return Refuse(dsOut, "固定项已导入：" + strCode);
                        }
                        dtbItem.ImportRow(drFixItem);
                    }
                    dsData.WriteXml(_DataFile, XmlWriteMode.WriteSchema);
                    return true;

                case "Sys_InputControlsStyles_Query":
                    DataTable dtbStyles = dsData.Tables["Sys_InputControlsStyles"];
                    dtbResult = dtbStyles.Clone();
                    string strStylesCode = Condition(dsIn, "StylesCode");
                    foreach (DataRow drStyle in dtbStyles.Rows)
                    {
                        if (drStyle["StylesCode"].ToString() == strStylesCode)
                        {
                            dtbResult.ImportRow(drStyle);
                        }
                    }
                    break;

                case "Sys_FunctionSecurity_Query":
                    string strFunctionCode = Condition(dsIn, "FunctionCode");
                    if (FindRow(dsData.Tables["Sys_FunctionSecurity"], "FunctionCode", strFunctionCode) == null)
                    {
                        return Refuse(dsOut, "无权使用该功能：" + strFunctionCode);
                    }
                    return true;

                default:
                    return Refuse(dsOut, "未知的对象代码：" + strObjectCode);
            }
            dtbResult.TableName = "BaseSetDataTable";
            dsOut.Tables.Add(dtbResult);
            return true;
        }

        /// <summary>
        /// 取条件表的值
        /// </summary>
        private static string Condition(DataSet dsIn, string tableName)
        {
            return dsIn.Tables[tableName].Rows[0]["Value"].ToString();
        }

        /// <summary>
        /// 按列值查找行，找不到返回 null
        /// </summary>
        private static DataRow FindRow(DataTable table, string columnName, string value)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row[columnName].ToString() == value)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// 拒绝：在 Exception 表中返回原因
        /// </summary>
        private static bool Refuse(DataSet dsOut, string message)
        {
            DataTable dtbException = dsOut.Tables.Add("Exception");
            dtbException.Columns.Add("Message");
            dtbException.Rows.Add(message);
            return false;
        }
    }
}

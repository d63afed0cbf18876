/*
 * Builds the request DataSet that a client sends to the server: a single Parameter table holding
 * one row whose ObjectCode column names the operation to run.
 */
using System.Data;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 客户端访问服务器端的参数DataSet
    /// </summary>
    public class AccessDataSet
    {
        /// <summary>
        /// 创建参数DataSet，表Parameter的ObjectCode列为服务器端操作的对象代码
        /// </summary>
        public DataSet CreatInDataSet(string objectCode)
        {
            DataSet inDataSet = new DataSet();
            DataTable parameter = inDataSet.Tables.Add("Parameter");
            parameter.Columns.Add("ObjectCode");
            parameter.Rows.Add(objectCode);
            return inDataSet;
        }
    }
}

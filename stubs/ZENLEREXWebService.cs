// Stand-in for the ZENLEREX application server (a web service): does the server's work in process,
// keeping the bill-age brackets in an XML data file whose path the caller gives.
using System;
using System.Data;
using System.IO;

namespace ZENLEREX.WebService
{
    public class ZENLEREXWebService
    {
        private readonly string _DataFile;

        public ZENLEREXWebService(string dataFile)
        {
            _DataFile = dataFile;
        }

        /// <summary>
        /// Runs the object code named in the parameter DataSet; on failure answers false with table Exception (Message).
        /// </summary>
        public bool Execute(DataSet inDataSet, ref DataSet outDataSet)
        {
            outDataSet = new DataSet();
            try
            {
                DataSet data = new DataSet("ZENLEREX");
                DataTable brackets = data.Tables.Add("GridDataTable");
                brackets.Columns.Add("BillAgeID", typeof(int));
                brackets.Columns.Add("StartDays", typeof(int));
                brackets.Columns.Add("EndDays", typeof(int));
                brackets.Columns.Add("SEDays");
                string objectCode = inDataSet.Tables["Parameter"].Rows[0]["ObjectCode"].ToString();
                switch (objectCode)
                {
                    case "Ar_BillAge_QueryAll":
                        if (File.Exists(_DataFile)) data.ReadXml(_DataFile);
                        brackets.Columns.Add("Days", typeof(int), "StartDays");
                        outDataSet.Tables.Add(new DataView(brackets, "", "StartDays", DataViewRowState.CurrentRows).ToTable());
                        return true;
                    case "Ar_BillAge_Insert":
                        foreach (DataRow row in inDataSet.Tables["GridDataTable"].Rows)
                            brackets.Rows.Add(row["BillAgeID"], row["StartDays"], row["EndDays"], row["SEDays"]);
                        data.WriteXml(_DataFile);
                        return true;
                    default:
                        throw new ArgumentException("未知的对象代码：" + objectCode);
                }
            }
            catch (Exception ex)
            {
                DataTable exception = outDataSet.Tables.Add("Exception");
                exception.Columns.Add("Message");
                exception.Rows.Add(ex.Message);
                return false;
            }
        }
    }
}

/*
 * Starts the client by pointing the shared web-service object at ZENLEREXData.xml beside the
 * executable, then runs the bill-age window as the main form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZENLEREX.Client.Ar;
using ZENLEREX.WebService;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Client
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENLEREXData.xml"));
            Application.Run(new Ar_BillAge());
        }
    }
}

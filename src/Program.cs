/*
 * Starts the client by pointing the shared web service at ServerData.xml beside the executable,
 * then runs the fixed-item list form. The service must be set first, because server calls read
 * that shared field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZENLEREX.Client.Bud;
using ZENLEREX.WebService;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Client
{
    /// <summary>
    /// 程序入口
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
            Application.Run(new Bud_FixItemList());
        }
    }
}

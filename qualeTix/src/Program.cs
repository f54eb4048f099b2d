using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace qualeTix
{
    public static class Program
    {
        //两个程序共用一套配色（更新程序的Program）
        public static Color colorFore = qualeTixUpdater.Program.colorFore;
        public static Color colorBack = qualeTixUpdater.Program.colorBack;

        //本版本号与ini记录的上次版本号
        public static string updateVersionNow = "1.0";
        public static string updateVersionOld = "0";
        public static string version = " V" + updateVersionNow;

        //配置文件（工作目录下）
        public static string iniFile = "qualeTix.ini";

        //游戏目录顶层的客户端文件
        public static string HeroClient = "Client.exe";

        //以下为ini中保存的设置
        public static string LoLPath = "";
        public static string AutoUpdate = "1";
        public static string GridViewRowHeight = "24";
        public static string LoLRunFile = "";
        public static string LoLBoxRunFile = "";
        public static string TGPRunFile = "";
        public static string defaultRunAPP = "0";
        public static string AfterRunAPP = "0";
        public static string IfMsgInstall = "1";
        public static string IfMsgUnInstall = "1";
        public static string IfMsgDelete = "1";
        public static string IfMsgExport = "1";
        public static string IfMsgImport = "1";
        public static Dictionary<string, string> iniData = new Dictionary<string, string>();

        [STAThread]
        static void Main()
        {
            ReadInI();
            Application.EnableVisualStyles();
            Application.Run(new qualeTixInstallerForm());
        }

        /// <summary>
        /// 读取ini，没有ini时保持默认值
        /// </summary>
        public static void ReadInI()
        {
            string path = Environment.CurrentDirectory + @"\" + iniFile;
            iniData = File.Exists(path) ? ini.Read(path) : new Dictionary<string, string>();
            LoLPath = Value("path", LoLPath);
            AutoUpdate = Value("AutoUpdate", AutoUpdate);
            updateVersionOld = Value("updateVersion", updateVersionOld);
            GridViewRowHeight = Value("GridViewRowHeight", GridViewRowHeight);
            LoLRunFile = Value("LoLRunFile", LoLRunFile);
            LoLBoxRunFile = Value("LoLBoxRunFile", LoLBoxRunFile);
            TGPRunFile = Value("TGPRunFile", TGPRunFile);
            AfterRunAPP = Value("AfterRunAPP", AfterRunAPP);
            defaultRunAPP = Value("defaultRunAPP", defaultRunAPP);
            IfMsgInstall = Value("IfMsgInstall", IfMsgInstall);
            IfMsgUnInstall = Value("IfMsgUnInstall", IfMsgUnInstall);
            IfMsgDelete = Value("IfMsgDelete", IfMsgDelete);
            IfMsgExport = Value("IfMsgExport", IfMsgExport);
            IfMsgImport = Value("IfMsgImport", IfMsgImport);
        }

        public static string Value(string key, string defaultValue)
        {
            string value;
            return iniData.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}

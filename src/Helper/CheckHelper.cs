using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile.Helper
{
    /// <summary>
    /// 校验公用方法：版本比较、校验配置查找、校验信息、文件包结构
    /// </summary>
    public static class CheckHelper
    {
        public static int FileVersionDb(string version, string compareTo)
        {
            throw new NotImplementedException();
        }

        public static int FileVersionDbForYs(string version, string compareTo)
        {
            throw new NotImplementedException();
        }

        public static EnumClass.ZyType GetZylxForSG(string fileVersion, EnumClass.XmType xmlb)
        {
            throw new NotImplementedException();
        }

        public static Data GetColumnValidateData(string code, ValidateConfig config, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public static TableData GetTableValidateData(string tableCode, ValidateConfig config, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public static Data GetTableColumnValidateData(string tableCode, string columnCode, ValidateConfig config, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public static Data GetTableAndColumnValidateData(string tableCode, string columnCode, ValidateConfig config, out string tableName, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public static string GetCheckDataInfo(Data data, List<EnumData> enumList, string dataType = "2", bool? isRequired = null, string errType = null, bool checkZhh = false, bool isSgzc = false)
        {
            throw new NotImplementedException();
        }

        public static string GetCheckTableDataInfo(TableData data, bool? isRequired = null, string errType = null)
        {
            throw new NotImplementedException();
        }

        public static bool IsMatch(string input, string pattern)
        {
            throw new NotImplementedException();
        }

        public static string ReplaceBrackets(string s)
        {
            throw new NotImplementedException();
        }

        public static List<string> GetUpperFromDecimal(decimal amount)
        {
            throw new NotImplementedException();
        }

        public static void CheckZzbb(List<XElement> dataList, StringBuilder sb, string tableCode, string clause)
        {
            throw new NotImplementedException();
        }

        public static VerifyInfo GetVerifyInfo(PackageInfo packInfo)
        {
            throw new NotImplementedException();
        }

        public static string GetCheckFile(string dir, PackageInfo packInfo, ref string errMsg, out FileInfo xmlFile)
        {
            throw new NotImplementedException();
        }

        public static string CheckFileHave(string dir, PackageInfo packInfo, ref string errMsg, out List<FileInfo> files)
        {
            throw new NotImplementedException();
        }

        public static string CheckPDFSize(string dir, PackageInfo packInfo, bool isSpecialWj, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public static string GetJsbZwFile(string dir, PackageInfo packInfo, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public static void GetFileType(FileInfo file, DocInfo doc, WjType packageType)
        {
            throw new NotImplementedException();
        }
    }
}

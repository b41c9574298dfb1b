/*
 * Writes diagnostic text logs and encrypted JSON log records under the user's roaming application
 * data folder, and uploads the record files to an HTTP service. WriteLog and WriteError append
 * plain text to one file per day. WritePostLog builds a record that carries the machine's IP and
 * MAC, serializes it to JSON and passes it to WriteFile, which encrypts it and appends it to the
 * current day's date-and-GUID file. PostLogForFile later reads each such file whole, posts it
 * through PostAPI, and renames files from earlier days once they are accepted. The two log sets
 * use separate lock objects, and almost every failure is swallowed or written to the text log
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Web;
using System.Web.Script.Serialization;
using Selrivik.EbidFile.ValidateData;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace Selrivik.EbidFile.Helper
{
    public class LogHelper
    {
        /// <summary>
        /// Root folder for both the Log and PostLog subfolders, built from the APPDATA environment
        /// variable when the class is first used.
        /// </summary>
        public static string BasePath = Path.Combine(Environment.GetEnvironmentVariable("APPDATA"), "SelrivikEbidFile");

        /// <summary>
        /// Serializes appends to the daily text log between threads of this process, so two entries
        /// cannot interleave in the file.
        /// </summary>
        static object lockFlag = new object();

        /// <summary>
        /// Only the outer exception's type, message, source and stack trace are logged;
        /// InnerException is not included.
        /// </summary>
        public static void WriteError(Exception ex)
        {
            WriteLog(string.Format("错误类型:{0}\r\n错误信息:{1}\r\n错误源:{2}\r\n错误堆栈信息:\r\n{3}",
                ex.GetType(), ex.Message, ex.Source, ex.StackTrace));
        }

        /// <summary>
        /// Appends a separator line, the local timestamp and the text to Log\yyyy-MM-dd.log,
        /// creating the folder on first use. Any failure, including a locked file, is silently
        /// dropped, so logging never throws to the caller.
        /// </summary>
        public static void WriteLog(string logInfo)
        {
            try
            {
                string dir = Path.Combine(BasePath, "Log");
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                // The file name depends only on the local date, so every entry written on the same
                // day goes to the same file.
                string txtPath = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                PermissionSet permSet = new PermissionSet(PermissionState.None);
                FileIOPermission writePermission = new FileIOPermission(FileIOPermissionAccess.Write, txtPath);
                permSet.AddPermission(writePermission);
                lock (lockFlag)
                {
                    string s = "---------------------------------------------------------------------\r\n";
                    s = s + DateTime.Now.ToString() + "\r\n" + logInfo + "\r\n";
                    File.AppendAllText(txtPath, s);
                }
            }
            catch
            {
            }
        }

        #region 事项入库日志

        /// <summary>
        /// One shared encryptor is used for every record that WriteFile appends.
        /// </summary>
        static SymmetricMethod symmetric = new SymmetricMethod();
        /// <summary>
        /// Guards every append, read and rename of PostLog files, so PostLogForFile never reads or
        /// moves a file while WriteFile is writing to it.
        /// </summary>
        static object postLockFlag = new object();

        /// <summary>
        /// 写入日志（为回写省务平台）
        /// </summary>
        /// <param name="logMessage">日志信息（json）</param>
        /// <param name="processMsg">事项入库处理信息</param>
        /// <param name="logType">日志类型</param>
        /// <param name="sfxsc">是否需要提交</param>
        /// <param name="ex">异常信息（如果存在）</param>
        public static void WritePostLog(string logMessage, string processMsg, string logType, bool sfxsc, Exception ex = null)
        {
            try
            {
                LogInfo logInfo = new LogInfo();
                logInfo.id = Guid.NewGuid();
                logInfo.logType = logType;
                logInfo.message = logMessage;
                logInfo.processMsg = processMsg;
                logInfo.IsSubmitted = sfxsc;
                // GetIP downloads a web page on every call, so each record waits for a network
                // round trip, and ip is null when that request fails.
                logInfo.ip = GetIP();
                logInfo.mac = GetMac();
                logInfo.LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (ex != null)
                {
                    logInfo.error = string.Format("错误类型:{0}\r\n错误信息:{1}\r\n错误源:{2}\r\n错误堆栈信息:\r\n{3}",
                                    ex.GetType(), ex.Message, ex.Source, ex.StackTrace);
                }
                // The record becomes one JSON object. WriteFile encrypts that object as a whole
                // and writes it as one line.
                var js = new JavaScriptSerializer();
                string s = js.Serialize(logInfo);

                string dir = Path.Combine(BasePath, "PostLog");
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                // The pattern matches today's names of the form yyyy-MM-dd_<guid>. Once a file for
                // today exists it is reused, and the GUID is only generated when there is none;
                // renamed "_Completed" files no longer match because of the $ anchor.
                string regs = @"^" + DateTime.Now.ToString("yyyy-MM-dd") + @"_[0-9a-fA-F]{8}(-[0-9a-fA-F]{4}){3}-[0-9a-fA-F]{12}$";
                string txtPath = Directory.GetFiles(dir).Where(c => CheckHelper.IsMatch(Path.GetFileNameWithoutExtension(c), regs)).FirstOrDefault();
                // When several files for today match, FirstOrDefault takes the first one in the
                // order that Directory.GetFiles returns.
                if (string.IsNullOrEmpty(txtPath)) txtPath = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid() + ".log");

                WriteFile(txtPath, s);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Encrypts the message, then appends it followed by CRLF, so each call adds exactly one
        /// line. Errors are swallowed, so a failed write loses that record without any notice.
        /// </summary>
        static void WriteFile(string path, string message)
        {
            try
            {
                PermissionSet permSet = new PermissionSet(PermissionState.None);
                FileIOPermission writePermission = new FileIOPermission(FileIOPermissionAccess.Write, path);
                permSet.AddPermission(writePermission);

                message = symmetric.Encrypto(message);

                // postLockFlag is taken only around the append, after the encryption, so
                // encrypting does not block other writers.
                lock (postLockFlag)
                {
                    string s = message + "\r\n";
                    File.AppendAllText(path, s);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Downloads a page and takes the text inside the first dd element with class fz24 as the
        /// public IP. The page is decoded with the system's default ANSI code page. Returns null
        /// when the request fails or nothing matches.
        /// </summary>
        public static string GetIP()
        {
            string QueryIP = null;
            try
            {
                System.Net.WebClient my = new System.Net.WebClient();
                my.Encoding = Encoding.Default;
                string resultstr = my.DownloadString(@"http://ip.chinaz.com/");
                //正则表达式获取ip值
                string regexs = "<dd class=\"fz24\">([\\s\\S]+?)<\\/dd>";
                var match_ = Regex.Match(resultstr, regexs, RegexOptions.Singleline);
                if (match_.Success && match_.Groups.Count > 1)
                {
                    QueryIP = match_.Groups[1].Value;
                }
            }
            catch
            {

            }
            return QueryIP;
        }

        /// <summary>
        /// Returns the MAC of the first Ethernet adapter whose registry Connection key has a
        /// PnpInstanceID starting with "PCI", formatted with colons. When no adapter qualifies or
        /// an error occurs, it returns a fixed Chinese text and never returns null.
        /// </summary>
        public static string GetMac()
        {
            string str1 = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\";//网卡分类地址
            string StrMac = string.Empty;
            try
            {
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();//获取全部网卡
                foreach (NetworkInterface adapter in adapters)
                {
                    // Adapters that are not Ethernet, or that report an empty physical address,
                    // are skipped before the registry is read.
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet && adapter.GetPhysicalAddress().ToString().Length != 0)
                    {
                        string Guid = adapter.Id; //获得GUID

                        string str2 = str1 + Guid + @"\Connection";//查询Connection连接值时用于查询
                        // The key is opened read-only. A null result, meaning no Connection key
                        // for this adapter, simply moves on to the next adapter.
                        RegistryKey registry = Registry.LocalMachine.OpenSubKey(str2, false);

                        if (registry != null)
                        {
                            string str3 = registry.GetValue("PnpInstanceID", "").ToString();//获取网卡类型
                            int MediaSubType = Convert.ToInt32(registry.GetValue("MediaSubType", 0));//判断网卡是否为正常网卡

                            // A PnpInstanceID of three characters or fewer is rejected by the
                            // length test before Substring runs.
                            if (str3.Length > 3 && str3.Substring(0, 3) == "PCI")
                            {
                                StrMac = (adapter.GetPhysicalAddress().ToString());
                                // Inserts a colon after every pair of hex digits, at positions 2,
                                // 5, 8, 11 and 14. For example, 001A2B3C4D5E becomes
                                // 00:1A:2B:3C:4D:5E.
                                for (int i = 1; i < 6; i++)
                                {
                                    StrMac = StrMac.Insert(3 * i - 1, ":");//mac地址格式化
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            if (string.IsNullOrEmpty(StrMac))
                StrMac = "未获取到mac地址";
            return StrMac;
        }

        /// <summary>
        /// Extracts the value of "key": from flat JSON by searching the text, without parsing, and
        /// strips all quotes. For {"a":1,"Result":true}, the key is found at 7 and the last comma
        /// at 6 lies before it, so the text up to the last } is taken, giving true. For
        /// {"Result":false,"Msg":"x"}, a comma follows the key, so the text is cut at the first
        /// comma, giving false.
        /// </summary>
        public static string GetValueFromJson(string json, string keyStr)
        {
            string value = "";
            if (!string.IsNullOrEmpty(keyStr))
            {
                keyStr = "\"" + keyStr + "\":";
            }
            if (!string.IsNullOrEmpty(json))
            {
                // A key found at index 0, or an empty key, fails the startIndex > 0 test, and the
                // method then returns an empty string.
                int startIndex = json.IndexOf(keyStr);
                int lastindex = json.LastIndexOf(",");

                if (startIndex > 0)
                {
                    string tempStr = json.Substring(startIndex + keyStr.Length);
                    // The later comma only decides which cut is used. Any key that appears before
                    // the last comma is cut at the first comma after it.
                    if (lastindex > startIndex)
                    {
                        tempStr = tempStr.Substring(0, tempStr.IndexOf(","));
                    }
                    else
                    {
                        tempStr = tempStr.Substring(0, tempStr.LastIndexOf("}"));
                    }
                    value = tempStr.Replace("\"", "");
                }
            }
            return value;
        }

        /// <summary>
        /// Posts each PostLog file whose name is a valid date, an underscore and a GUID. A file
        /// that the service accepts is renamed with a "_Completed" suffix, unless it is dated
        /// today. Files that are not accepted stay as they are and are sent again on the next call.
        /// The first exception stops the whole loop and is written to the text log.
        /// </summary>
        public static void PostLogForFile()
        {
            try
            {
                #region 获取日志文件根目录下的所有日志文件（根据文件名是回写成功的）

                // Checks the date part against the calendar, including 29 February only in leap
                // years, and then checks the GUID part. Names ending in "_Completed" do not match,
                // so files that were already sent are skipped.
                string regs = @"^(?:(?!0000)[0-9]{4}-(?:(?:0[1-9]|1[0-2])-(?:0[1-9]|1[0-9]|2[0-8])|(?:0[13-9]|1[0-2])-(?:29|30)|(?:0[13578]|1[02])-31)|(?:[0-9]{2}(?:0[48]|[2468][048]|[13579][26])|(?:0[48]|[2468][048]|[13579][26])00)-02-29)_[0-9a-fA-F]{8}(-[0-9a-fA-F]{4}){3}-[0-9a-fA-F]{12}$";
                var txts = Directory.GetFiles(Path.Combine(BasePath, "PostLog")).Where(c => CheckHelper.IsMatch(Path.GetFileNameWithoutExtension(c), regs)).ToList();

                #endregion

                #region 解析日志文件

                // IP and MAC are looked up once and used for every file in this pass.
                string ip = GetIP();
                string mac = GetMac();

                string fileName, fileBase64;
                Guid fileId;
                string[] fileNames;
                byte[] fileBytes = null;
                string saveFilePath = "";
                DateTime dt;

                foreach (var txt in txts)
                {
                    // The whole file is read into memory under postLockFlag, so an append from
                    // WriteFile cannot happen during the read.
                    lock (postLockFlag)
                    {
                        using (FileStream fileStream = new FileStream(txt, FileMode.Open))
                        {
                            fileBytes = new byte[fileStream.Length];
                            fileStream.Read(fileBytes, 0, (int)(fileStream.Length));
                        }
                    }
                    fileNames = Path.GetFileNameWithoutExtension(txt).Split('_');
                    // Names split on '_' must give exactly a date part and a GUID part; otherwise
                    // the file is skipped.
                    if(fileNames.Length == 2)
                    {
                        if (Guid.TryParse(fileNames[1], out fileId))
                        {
                            fileName = Path.GetFileName(txt);
                            // The raw encrypted bytes are Base64-encoded and then URL-encoded,
                            // because '+', '/' and '=' would otherwise be misread in the form
                            // body.
                            fileBase64 = HttpUtility.UrlEncode(Convert.ToBase64String(fileBytes));
                            bool result = PostAPI(ip, mac, fileName, fileId, fileBase64);
                            if (result)
                            {
                                // Today's file stays in place even when it was accepted, because
                                // WritePostLog may still append to it. It is therefore sent again
                                // in full on every call made during the same day.
                                if (DateTime.TryParse(fileNames[0], out dt) && dt == DateTime.Now.Date) continue;
                                // Adds "_Completed" before the extension, which takes the file out
                                // of the name pattern for later passes.
                                saveFilePath = Path.Combine(Path.GetDirectoryName(txt), Path.GetFileNameWithoutExtension(txt) + "_Completed" + Path.GetExtension(txt));
                                lock (postLockFlag)
                                {
                                    File.Move(txt, saveFilePath);
                                }
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Both the full exception details and a short Chinese summary go to the daily text
                // log.
                WriteError(ex);
                WriteLog("执行回写日志方法出现异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Posts one file as a form-encoded body. It returns true only when the response contains a
        /// "Result" value that parses to true. Network errors, an empty response or any other value
        /// give false, and the reason is written to the text log.
        /// </summary>
        static bool PostAPI(string ip, string mac, string fileName, Guid fileId, string fileBase64)
        {
            // This sets the default connection limit for the whole process, not only for this
            // request.
            ServicePointManager.DefaultConnectionLimit = 512;

            string resultStr = null;
            string apiUrl = @"http://localhost/XMJYPTInterService/v1/PostLogFile";
            string account = "YOUR_ACCOUNT_ID";
            string key = "YOUR_API_KEY";
            // Only fileBase64 has been URL-encoded; ip, mac and fileName are put into the body as
            // they are.
            string postStr = "ip=" + ip + "&mac=" + mac + "&fileName=" + fileName + "&fileId=" + fileId + "&fileBase64=" + fileBase64;
            try
            {
                byte[] postData = Encoding.UTF8.GetBytes(postStr);
                using (WebClient webClient = new WebClient())
                {
                    webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    webClient.Headers.Add("Accept", "application/json, text/javascript, */*; q=0.01");
                    byte[] responseData = webClient.UploadData(apiUrl, "POST", postData);//得到返回字符流
                    resultStr = Encoding.UTF8.GetString(responseData);//解码
                }
            }
            catch (Exception ex)
            {
                WriteError(ex);
                WriteLog("提交日志信息到服务器出现异常，异常信息：" + ex.Message);
            }
            if (!string.IsNullOrEmpty(resultStr))
            {
                string value = "";
                try
                {
                    value = GetValueFromJson(resultStr, "Result");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // bool.Parse throws on any text other than true or false, and the catch
                        // below logs this as a parse failure.
                        if(bool.Parse(value))
                            return true;
                    }
                    // A "Result" of false or a missing "Result" is logged together with the whole
                    // response text.
                    WriteLog("提交日志信息失败，接口返回信息：" + resultStr);
                }
                catch (Exception ex)
                {
                    WriteError(ex);
                    WriteLog("反序列化提交日志接口返回值信息出现异常，异常信息：" + ex.Message);
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Reads PostLog files named only by a valid date, one JSON record per line, and sets each
        /// record's IsSubmitted from its sfxsc value. Each marked record is posted through the
        /// one-argument PostAPI. A file is renamed with "_Completed" when all its marked records
        /// succeed, except a file dated today.
        /// </summary>
        void PostLog()
        {
            try
            {
                #region 获取日志文件根目录下的所有日志文件

                List<FileLogInfo> filelogInfos = new List<FileLogInfo>();
                FileLogInfo fileLogInfo = null;
                LogInfo logInfo = null;
                string regs = @"^(?:(?!0000)[0-9]{4}-(?:(?:0[1-9]|1[0-2])-(?:0[1-9]|1[0-9]|2[0-8])|(?:0[13-9]|1[0-2])-(?:29|30)|(?:0[13578]|1[02])-31)|(?:[0-9]{2}(?:0[48]|[2468][048]|[13579][26])|(?:0[48]|[2468][048]|[13579][26])00)-02-29)$";
                var txts = Directory.GetFiles(Path.Combine(BasePath, "PostLog")).Where(c => CheckHelper.IsMatch(Path.GetFileNameWithoutExtension(c), regs)).ToList();

                #endregion

                #region 解析日志文件

                string sfxsc = "";
                bool result;
                string jsonLog;


                foreach (var txt in txts)
                {
                    lock (lockFlag)
                    {
                        fileLogInfo = new FileLogInfo();
                        fileLogInfo.filePath = txt;
                        fileLogInfo.logList = new List<LogInfo>();
                        using (StreamReader sr = new StreamReader(txt, Encoding.Default))
                        {
                            // Reading stops at the end of the file or at the first empty line,
                            // whichever comes first.
                            while (!string.IsNullOrEmpty(jsonLog = sr.ReadLine()))
                            {
                                logInfo = new LogInfo();
                                sfxsc = GetValueFromJson(jsonLog, "sfxsc");
                                if (!string.IsNullOrEmpty(sfxsc))
                                {
                                    if (bool.TryParse(sfxsc, out result))
                                        logInfo.IsSubmitted = result;
                                }
                                logInfo.jsonStr = jsonLog;
                                fileLogInfo.logList.Add(logInfo);
                            }
                        }
                        filelogInfos.Add(fileLogInfo);
                    }
                }

                #endregion


                #region 调用回写接口

                bool complete = true;//文件内日志是否全部回写成功
                string saveFilePath = null;
                DateTime dt;

                foreach (FileLogInfo fileLogInfo1 in filelogInfos)
                {
                    // complete is reset for each file and becomes false after any failed post.
                    // Records that are not marked are never posted and do not affect it.
                    complete = true;
                    foreach (LogInfo log in fileLogInfo1.logList)
                    {
                        if (log.IsSubmitted)
                        {
                            if (!PostAPI(log.jsonStr)) complete = false;
                        }
                    }
                    if (complete)
                    {
                        if (DateTime.TryParse(Path.GetFileNameWithoutExtension(fileLogInfo1.filePath), out dt) && dt == DateTime.Now.Date) continue;
                        saveFilePath = Path.Combine(Path.GetDirectoryName(fileLogInfo1.filePath), Path.GetFileNameWithoutExtension(fileLogInfo1.filePath) + "_Completed" + Path.GetExtension(fileLogInfo1.filePath));
                        lock (lockFlag)
                        {
                            File.Move(fileLogInfo1.filePath, saveFilePath);
                        }
                    }
                }

                #endregion

            }
            catch (Exception ex)
            {
                WriteError(ex);
                WriteLog("执行回写日志方法出现异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Sends one JSON record together with the account and key as a form body. Success again
        /// depends on a "Result" value of true in the response.
        /// </summary>
        bool PostAPI(string logJosn)
        {
            ServicePointManager.DefaultConnectionLimit = 512;

            string resultStr = null;
            string apiUrl = @"http://localhost/JGBXMZTBService/v1/PostZtbwjjyLog";
            string account = "YOUR_ACCOUNT_ID";
            string key = "YOUR_API_KEY";
            string postStr = "logJosn=" + logJosn + "&account=" + account + "&key=" + key;
            try
            {
                byte[] postData = Encoding.UTF8.GetBytes(postStr);
                using (WebClient webClient = new WebClient())
                {
                    webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    webClient.Headers.Add("Accept", "application/json, text/javascript, */*; q=0.01");
                    byte[] responseData = webClient.UploadData(apiUrl, "POST", postData);//得到返回字符流
                    resultStr = Encoding.UTF8.GetString(responseData);//解码
                }
            }
            catch(Exception ex)
            {
                WriteError(ex);
                WriteLog("提交日志信息到服务器出现异常，异常信息："+ex.Message);
            }
            if (!string.IsNullOrEmpty(resultStr))
            {
                string value = "";
                try
                {
                    value = GetValueFromJson(resultStr, "Result");
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (bool.Parse(value))
                            return true;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(ex);
                    WriteLog("反序列化提交日志接口返回值信息出现异常，异常信息："+ex.Message);
                }
            }
            return false;
        }
    }
}

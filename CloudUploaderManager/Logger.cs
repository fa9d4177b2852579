using System;
using System.Diagnostics;
using System.IO;
using CloudUploaderBase;

namespace CloudUploaderManager
{
    public class Logger : ILogger
    {
        private static bool _bSetup = false;

        private static bool _bEnableLogging;

        private static string _strLogFilePath = "";

        private static object _objLock = new object();

        private static StreamWriter _streamWriter = null;


        static Logger()
        {

        }

        /// <summary>
        /// Runs once per process. If quavaria.ini cannot be loaded, it returns before _bSetup is
        /// set, so the next call tries again. Any other failure still marks setup done, and logging
        /// stays off.
        /// </summary>
        static private void Setup()
        {

            if(!_bSetup)
            {
                try
                {
                    // load quavaria.ini and check "LogLevel" exsit or not.
                    string cfgName = Path.Combine(ServiceManager.GetConfiguration().AppDir, "quavaria.ini");

                    ScriptIO cfgparser = new ScriptIO();
                    if (!cfgparser.Load(cfgName))
                    {
                        return;
                    }
                    cfgparser.SetDefaultSection("Debug");
                    // Any LogLevel of 0 or above turns logging on. The level itself is not used
                    // beyond this check.
                    int iLevel = cfgparser.GetIntValue("LogLevel");
                    if (iLevel >= 0)
                    {
                        _bEnableLogging = true;
                    }


                    string logfileDir = Path.Combine(ServiceManager.GetConfiguration().AppDir, "log");
                    // The dated folder is fixed at first setup, so a process running past midnight
                    // keeps writing into the earlier day's folder, e.g.
                    // log\20240101\QUAVARIACloudUploader.log.
                    logfileDir = Path.Combine(logfileDir, DateTime.Now.ToString("yyyyMMdd"));
                    _strLogFilePath = Path.Combine(logfileDir, "QUAVARIACloudUploader.log");

                    // CreateDirectory does nothing if the folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(_strLogFilePath));
                }
                catch
                {
                }
                _bSetup = true;
            }
        }
  

        /// <summary>
        /// Opens, appends and closes the file on every call, so no handle stays open between
        /// messages.
        /// </summary>
        public void WriteMessage(string sMsg)
        {
          
            Setup();

            if (!_bEnableLogging)
            {
                return;
            }

            try
            {
                // One writer at a time, since the writer field is shared by every thread.
                lock (_objLock)
                {
                    _streamWriter = File.AppendText(_strLogFilePath);

                    if (_streamWriter == null)
                    {
                        return;
                    }
                    
                    // Frame 1 is the caller of WriteMessage. File name and line number come from
                    // it and need debug symbols to be filled in.
                    StackFrame sf = new StackFrame(1, true);
                    string strFileName = sf.GetFileName();
                    strFileName = Path.GetFileName(strFileName);
                    string strMethodName = sf.GetMethod().Name;
                    int iFileLineNumber = sf.GetFileLineNumber();

                    // Column 1 is padded to 50 characters so messages line up, e.g. "09:15:02.120
                    // Job.cs!JobProcess(405)   ...   Finish Job:Success".
                    string format = "{0}   {1,-50}      {2}";
                    string strLog = string.Format(format, DateTime.Now.ToString("HH:mm:ss.fff"),
                                                            strFileName + "!" + strMethodName + "(" + iFileLineNumber + ")",
                                                            sMsg);

                    _streamWriter.WriteLine(strLog);
                    _streamWriter.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}

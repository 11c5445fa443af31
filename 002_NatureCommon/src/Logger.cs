/*
 * Appends timestamped lines to daily text files and drops messages less severe than the current
 * level. The level is read from the LOGLEVEL app setting in the static constructor and can be
 * changed later through LogLEVEL. Outside a web request, entries go to
 * CommonApplicationData\Nature\logYYYYMMDD.txt. Inside a web request, they go to a per-user file
 * under the site's ~/temp folder, and errors are also copied to a daily file shared by all users
 * there. The static LogPath is shared by all callers, and Log catches its own failures.
 */
using System;
using System.IO;
using System.Web;
using System.Configuration;

namespace Nature.Common
{
    public class Logger
    {
        /// <summary>
        /// Lower numbers are more severe: a message is written when its number is at most the
        /// current one, so INFO (2) lets ERROR and INFO through but not DEBUG.
        /// </summary>
        public enum LEVEL { _ERROR = 1, _INFO = 2, _DEBUG = 3 }

        /// <summary>
        /// Folder of the last chosen log file; it stays empty until the first Log call.
        /// </summary>
        public static String LogPath="";
        public Logger()
        {
        }
        public static Logger m_instance = null;
        /// <summary>
        /// Lazily creates one shared instance, which is needed only for the obsolete WriteLog.
        /// </summary>
        public static Logger getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Logger();
            }
            return m_instance;
        }
        static Logger()
        {
            try
            {
                String logLevel = ConfigurationManager.AppSettings["LOGLEVEL"];
                if (logLevel == null)
                {
                    logLevel = "ERROR";
                }
                // A missing or unrecognised value leaves the level at ERROR; matching is
                // case-sensitive, so "debug" does not count.
                CurLEVEL = LEVEL._ERROR;

                if ("ERROR".Equals(logLevel))
                {
                    CurLEVEL = LEVEL._ERROR;
                }
                else if ("DEBUG".Equals(logLevel))
                {
                    CurLEVEL = LEVEL._DEBUG;
                }
                else if ("INFO".Equals(logLevel))
                {
                    CurLEVEL = LEVEL._INFO;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("无法读取LogLevel设置" + ex.Message + ex.StackTrace);
            }
        }
        private static LEVEL CurLEVEL;
        /// <summary>
        /// Setting this changes the filtering of every later Log call in the process.
        /// </summary>
        public static LEVEL LogLEVEL
        {
            get
            {
                return CurLEVEL;
            }
            set
            {
                CurLEVEL = value;
            }
        }
        [Obsolete]
        public void WriteLog(LEVEL level, object src, string errText)
        {
            try
            {
                // Reads the setting again on every call instead of using CurLEVEL, so changes made
                // through LogLEVEL do not affect this method.
                String logLevel = ConfigurationManager.AppSettings["LOGLEVEL"];
                if (logLevel == null)
                {
                    logLevel = "ERROR";
                }
                Boolean isErrorLevel = false;
                LEVEL cur = LEVEL._ERROR;
                if ("ERROR".Equals(logLevel))
                {
                    cur = LEVEL._ERROR;
                    isErrorLevel = true;
                }
                else if ("DEBUG".Equals(logLevel))
                {
                    cur = LEVEL._DEBUG;
                }
                else if ("INFO".Equals(logLevel))
                {
                    cur = LEVEL._INFO;
                }
                if (Convert.ToInt32(level) > Convert.ToInt32(cur))
                {
                    return;
                }
                String logfile = @"c:\naturelog.txt";
                if (HttpContext.Current != null)
                {

                    // Adds the session id to the file name unless the configured level is ERROR or
                    // there is no session.
                    logfile = HttpContext.Current.Server.MapPath("~/temp") + "\\log" + (isErrorLevel || HttpContext.Current.Session == null ? "" : ("_" + HttpContext.Current.Session.SessionID))

                        + DateTime.Now.ToString("yyyyMMdd") + ".txt";

                }
                else
                {

                    logfile = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    if (!Directory.Exists(Path.Combine(logfile, @"Nature")))
                        Directory.CreateDirectory(Path.Combine(logfile, @"Nature"));
                    logfile = Path.Combine(logfile, @"Nature\" + @"log" + DateTime.Now.ToString("yyyyMMdd") + @".txt");
                }
                if (!File.Exists(logfile))
                    File.Create(logfile).Close();
                StreamWriter sw = File.AppendText(logfile);
                sw.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]" + "[" + level.ToString() + "]" + "[" + src.ToString() + "]" + errText);
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }

        }
        public static void Log(LEVEL level, object src, string message)
       
        {
            try
            {        
                if (Convert.ToInt32(level) > Convert.ToInt32(CurLEVEL))
                {
                    return;
                }
                Boolean isErrorLevel = false;
                // Default target when no web request is active, with the Nature folder created
                // when needed.
                String logfile = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (!Directory.Exists(Path.Combine(logfile, @"Nature")))
                    Directory.CreateDirectory(Path.Combine(logfile, @"Nature"));
                logfile = Path.Combine(logfile, @"Nature");
                // LogPath is set here only the first time; calls made inside web requests
                // overwrite it later.
                if (string.IsNullOrEmpty(LogPath))
                {
                    LogPath = logfile;
                }
                String CurfileName = Path.Combine(logfile, @"log" + DateTime.Now.ToString("yyyyMMdd") + @".txt");
                string sessionid = "null";
                string userId = "null";
                StreamWriter sw;
               
                try
                {
                    if (HttpContext.Current != null)
                    {
                        // Only inside a web request does an ERROR entry trigger the second write
                        // to the shared daily file further down.
                        isErrorLevel = level == LEVEL._ERROR;

                        if (HttpContext.Current.Session != null)
                        {
                            sessionid= HttpContext.Current.Session.SessionID;
                        }
                        // Falls back to Practice_LoginUserID and copies it into LoginUserID as an
                        // int, so logging can change session state; a non-numeric value throws and
                        // is handled by the catch below.
                        if (HttpContext.Current.Session?["LoginUserID"] != null)
                        {
                            userId = HttpContext.Current.Session["LoginUserID"].ToString();
                        }
                        else if (HttpContext.Current.Session?["LoginUserID"] == null && HttpContext.Current.Session?["Practice_LoginUserID"] != null)
                        {
                            userId = HttpContext.Current.Session["Practice_LoginUserID"].ToString();
                            HttpContext.Current.Session["LoginUserID"] = Convert.ToInt32(userId);
                        }
                        String logfilename = "log_" + userId + ".txt";
                        // One folder per day and one file per user, e.g.
                        // ~/temp/logYYYYMMDD/log_42.txt.
                        LogPath = Path.Combine(HttpContext.Current.Server.MapPath("~/temp"), @"log" + DateTime.Now.ToString("yyyyMMdd") + "");
                        if (!Directory.Exists(LogPath))
                        {
                            Directory.CreateDirectory(LogPath);
                        }
                        CurfileName = Path.Combine(LogPath, logfilename);
                    }
                    
                }
                catch(Exception ex)
                {
                    // Appends the failure text to the message and writes the entry to a daily file
                    // in whatever folder LogPath last held.
                    message = message + ",LogError:" + ex.Message;
                    if (!String.IsNullOrEmpty(LogPath))
                    {
                        if (!Directory.Exists(LogPath))
                        {
                            Directory.CreateDirectory(LogPath);
                        }
                    }                 
                    CurfileName = Path.Combine(LogPath, @"log" + DateTime.Now.ToString("yyyyMMdd") + @".txt");

                }
                if (!File.Exists(CurfileName))
                    File.Create(CurfileName).Close();
                 sw = File.AppendText(CurfileName);
                // Line format is [time][level][userId_sessionId][src]message, with "null" standing
                // for an unknown user or session.
                sw.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]" + "[" + level.ToString() + "]" + "[" + userId + "_"+sessionid + "]" + "[" + src.ToString() + "]" + message);
                sw.Close();
                sw.Dispose();
                if (isErrorLevel)
                {
                    try
                    {
                        if (HttpContext.Current != null)
                        {
                            // Inside a web request, the ERROR copy goes to ~/temp/logYYYYMMDD.txt,
                            // shared by all users, and any error while writing it is ignored.
                            CurfileName = Path.Combine(HttpContext.Current.Server.MapPath("~/temp"), @"log" + DateTime.Now.ToString("yyyyMMdd") + @".txt");
                        }                       
                        sw = File.AppendText(CurfileName);
                        sw.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]" + "[" + level.ToString() + "]" + "[" + userId + "_" + sessionid + "]" + "[" + src.ToString() + "]" + message);
                        sw.Close();
                        sw.Dispose();
                    }
                    catch(Exception)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Console.WriteLine(ex.StackTrace);
                    // Last resort: appends the message and exception details to a fixed file on
                    // the C: drive, and if that fails too, only the stack trace is printed.
                    StreamWriter sw = File.AppendText(@"c:\naturelog.txt");
                    sw.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]" + "[" + level.ToString() + "]" + "[" + src.ToString() + "]" + message + ",e.message:" + ex.Message + ex.StackTrace);
                    sw.Close();
                    sw.Dispose();
                }
                catch(Exception e)
                {
                    Console.WriteLine(e.StackTrace);
                }
            }

        }
    }
}

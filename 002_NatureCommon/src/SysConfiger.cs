namespace Nature.Common
{
    /// <summary>
    /// Configration of host system
    /// </summary>
    public class SysConfiger
    {

        /// <summary>
        /// 邮件服务器
        /// </summary>
        public static string Mail_SMTP_Server = "smtpdm.aliyun.com";

        /// <summary>
        /// Mail Account
        /// </summary>
        public static string Mail_Account = "send@message.example";      
   
        /// <summary>
        /// 邮件调试口令
        /// </summary>
        public static string Mail_Password = "YOUR_MAIL_PASSWORD";

        /// <summary>
        /// Mail Receive Host
        /// </summary>
        public static string Mail_Host = "pop.qiye.aliyun.com";
        /// <summary>
        ///  Mail Receive Port
        /// </summary>
        public static int Mail_Port = 80;

        /// <summary>
        /// 邮件Web服务地址
        /// </summary>
        public static string Mail_Service_Url = "http://mail-service.example/data/service.aspx";

        /// <summary>
        /// 地图Web服务地址
        /// </summary>
        public static string Map_Service_Url = "https://apis.map.qq.com";

        /// <summary>
        /// Redis服务器（host:port）
        /// </summary>
        public static string Redis_Server = "localhost:6379";

        /// <summary>
        /// Instances hold no state. Every setting is a static field shared by the whole process, so
        /// assigning one at runtime changes it for all callers.
        /// </summary>
        public SysConfiger()
        {

           
        }
    }
}

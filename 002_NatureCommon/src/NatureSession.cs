/*
 * Exposes the current ASP.NET request's session state through integer and string indexers that
 * read and write HttpContext.Current.Session directly, with no caching or conversion.
 */
using System.Web;
namespace Nature.Common {
    /// <summary>
    /// 系统会话管理
    /// </summary>
    public class NatureSession {

        public virtual object this[int index] {
            get {
                return HttpContext.Current.Session[index];
            }
            set {
                HttpContext.Current.Session[index] = value;
            }
        }
        public virtual object this[string name] {
            get {
                return HttpContext.Current.Session[name];
            }
            set {
                HttpContext.Current.Session[name] = value;
            }
        }
    }
}

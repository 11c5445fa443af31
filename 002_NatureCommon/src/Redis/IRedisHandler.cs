/*
 * Declares the abstract contract a Redis handler fulfils: appending items to named lists, setting
 * hash fields, and reading both back.
 */
using System.Collections.Generic;

namespace Nature.Common.Redis
{
    public abstract class IRedisHandler
    {
        #region cache method

        public abstract bool AddListItem(string name, string item);

        public abstract bool AddHashMap(string name, string key, string value);
        #endregion
        #region read methods

        public abstract List<string> GetList(string name);

        public abstract string GetHashValue(string name, string key);
        #endregion

    }
}

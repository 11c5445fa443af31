/*
 * Session type whose integer indexer hides the base one with new: writes are dropped and reads
 * give null.
 */
using Nature.Common;

namespace Nature.Common
{
    public class NatureRedisSession : NatureSession
    {
        public new object this[int index]
        {
            set
            {
 

            }
            get
            {
                return null;
            }
        }

        public NatureRedisSession ()
        {
        }
    }
}

/*
 * Provides two lazy holders. Each computes a value on the first read of Value by calling a
 * delegate with the stored session id, then caches it for later reads. One holder serves value
 * types and the other reference types.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    public class OnlyOnceSetterS<R> where R : struct
    {
        [System.ComponentModel.DefaultValue((string)null)]
        public R Value
        {
            get
            {
                if (value == null)
                {
                    value = del(sessionId);
                }
                return this.value.Value;
            }
        }


        /// <summary>
        /// This field is nullable so that a computed default such as 0 still counts as cached. Only
        /// the first read calls the delegate.
        /// </summary>
        private R? value = null;
        private functionDelegate<R> del;
        private DBGuid sessionId;

        public OnlyOnceSetterS(functionDelegate<R> f, DBGuid sessionId)
        {
            del = f;
            this.sessionId = sessionId;
        }
    }

    public class OnlyOnceSetterC<R> where R : class
    {
        [System.ComponentModel.DefaultValue((string)null)]
        public R Value
        {
            get
            {
                if (value == null)
                {
                    value = del(sessionId);
                }
                return this.value;
            }
        }

        /// <summary>
        /// A null result is not cached, so a delegate that returns null is called again on every
        /// read.
        /// </summary>
        private R value;
        private functionDelegate<R> del;
        private DBGuid sessionId;

        public OnlyOnceSetterC(functionDelegate<R> f, DBGuid sessionId)
        {
            del = f;
            this.sessionId = sessionId;
        }
    }
}

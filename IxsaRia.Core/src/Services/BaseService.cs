/*
 * Gives each derived service one lazily created, shared instance through Instance, and requires an
 * Update method.
 */
namespace IxsaRia.Core.Services
{
    public abstract class BaseService<T> where T : class, new()
    {
        private static object _syncRoot = new object();

        public static T Instance
        {
            get
            {
                if (instance != null)
                    return instance;

                // The second null check inside the lock stops two threads that both saw null from
                // each creating an instance.
                lock (_syncRoot)
                    if (instance == null)
                        instance = new T();

                return instance;
            }
        }

        protected static volatile T instance;

        public abstract void Update();
    }
}

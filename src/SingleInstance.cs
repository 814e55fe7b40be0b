/*
 * Detects a running copy of the program through a mutex named after the entry assembly's full
 * name, held in a static field from CreateMutex until ReleaseMutex closes it.
 */
using System.Threading;
using System.Reflection;

namespace Zenvitor.OnlineRecorder
{
    public static class SingleInstance
    {
        private static Mutex mutex;

        /// <summary>
        /// Create mutex.
        /// </summary>
        /// <returns>true if the only mutex. Otherwise false.</returns>
        public static bool CreateMutex()
        {
            bool isFirstMutex = false;

            try
            {
                // isFirstMutex turns true only when this call creates the mutex; an exception
                // leaves it false.
                mutex = new Mutex(true, Assembly.GetEntryAssembly().FullName, out isFirstMutex);
            }
            catch
            {
            }

            return isFirstMutex;
        }

        /// <summary>
        /// Release mutex.
        /// </summary>
        public static void ReleaseMutex()
        {
            try
            {
                if (mutex != null)
                {
                    mutex.Close();
                }
            }
            catch
            {
            }
        }
    }
}

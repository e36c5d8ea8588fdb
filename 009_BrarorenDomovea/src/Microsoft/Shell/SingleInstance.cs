using System;
using System.Threading;
using System.Windows;

namespace Microsoft.Shell
{
    /// <summary>
    /// Keeps the application to one instance per user: the first instance holds a named mutex for
    /// its lifetime; a later one finds it taken and is told it is not the first.
    /// </summary>
    public static class SingleInstance<TApplication> where TApplication : Application, ISingleInstanceApp
    {
        private static Mutex m_SingleInstanceMutex;

        /// <summary>
        /// Takes the mutex named after the unique name and the user; true when no other instance holds it.
        /// </summary>
        public static bool InitializeAsFirstInstance(string uniqueName)
        {
            bool firstInstance;
            m_SingleInstanceMutex = new Mutex(true, uniqueName + Environment.UserName, out firstInstance);
            return firstInstance;
        }

        /// <summary>
        /// Releases the mutex taken by the first instance.
        /// </summary>
        public static void Cleanup()
        {
            if (m_SingleInstanceMutex != null)
            {
                m_SingleInstanceMutex.Close();
                m_SingleInstanceMutex = null;
            }
        }
    }
}

using System;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Журнал аудиокомпонентов: writes to the process logger.
    /// </summary>
    public static class AudioLogger
    {
        public static void WriteLog(Exception exception)
        {
            GALVETIX.Logger.Settings.Logger.WriteLog(exception);
        }
    }
}

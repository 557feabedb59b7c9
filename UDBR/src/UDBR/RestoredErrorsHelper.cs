using System.Collections.Generic;

namespace UDBR
{
    /// <summary>
    /// Хранит словарь ошибок возникающих во время восстановления параметров
    /// </summary>
    public static class RestoredErrorsHelper
    {
        /// <summary>
        /// One message per error type; shared process-wide and never cleared by this class.
        /// </summary>
        public static Dictionary<TypeRestoredError, string> Errors = new Dictionary<TypeRestoredError, string>();
    }
}

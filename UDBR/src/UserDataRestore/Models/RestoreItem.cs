using System.Windows.Media;

namespace UserDataRestore.Models
{
    /// <summary>
    /// Объект представляющий из себя элемент проверки. 
    /// Используется для заполнения окна с сводной информацией в конце процесса восстановления
    /// </summary>
    internal class RestoreItem
    {
        /// <summary>
        /// Имя ресурса, который будет описывать элемент
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Указывает на то был ли восстановлен ресурс целиком (был мненьше) или частично 
        /// (был больше, соответственно могли перезаписаться существующие файлы)
        /// </summary>
        public string CanBeRestoredText { get; set; }
        /// <summary>
        /// Цвет текста используемый для отображения списка сводной информации в конце операции
        /// </summary>
        public SolidColorBrush CanBeRestoredColor { get; set; }
        /// <summary>
        /// Ссылка на ресурс, соответственно если ресурса нету или не получилось восстановить - покажем причину
        /// </summary>
        public string ToolTipText { get; set; }
    }
}

using System.Windows.Input;
using SimplesNET;
using UDBR;
using UserDataRestore.Properties;

namespace UserDataRestore.Models
{
    /// <summary>
    /// Представляет элемент (папку) которая будет восстановлена
    /// </summary>
    internal class RestorationFolderItem : Notify
    {
        private bool _isEnable;

        /// <summary>
        /// Starts true, so a new item uses the default location until ToCustom runs.
        /// </summary>
        private bool _IsDefault = true;

        /// <summary>
        /// Тип директории
        /// </summary>
        public TypeData CategoryData { get; set; }

        /// <summary>
        /// Текущее(активное) размещение директории
        /// </summary>
        public string CurrentLocation { get; set; }

        /// <summary>
        /// Пользовательское размещение директории. Используется при необходимости переноса директории в отдельное место. 
        /// </summary>
        public string CustomLocation { get; set; }

        /// <summary>
        /// Описывает категорию директории
        /// </summary>
        public string CategoryName
        {
            get
            {
                // Only DatabasePath and OPTDataPath have a localized title; any other category
                // shows an empty string.
                switch (CategoryData)
                {
                    case TypeData.DatabasePath:
                        return Resources.TitleDatabasePath;
                    case TypeData.OPTDataPath:
                        return Resources.TitleOPTDataPath;
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Указывате используется ли путь по умолчанию
        /// </summary>
        public bool IsDefault
        {
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }

        /// <summary>
        /// Использовать путь к папке по умолчанию
        /// </summary>
        public ICommand ToDefault
        {
            // Each read builds a new command. Running it sets the backing field directly, then
            // raises the IsDefault notification, which the plain setter does not raise.
            get { return new BaseCommand(() => { _IsDefault = true; OnPropertyChanged(() => IsDefault); }, null); }
        }

        /// <summary>
        /// Использовать пользовательский путь к папке
        /// </summary>
        public ICommand ToCustom
        {
            get { return new BaseCommand(() => { _IsDefault = false; OnPropertyChanged(() => IsDefault); }, null); }
        }

        /// <summary>
        /// Указывает разрешено ли редактировать путь 
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            // Notifies on every assignment, even when the value is unchanged.
            set { _isEnable = value; OnPropertyChanged(() => IsEnable); }
        }
    }
}

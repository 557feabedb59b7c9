using System.Collections.Generic;
using System.Linq;
using SimplesNET;
using ProductPathInfo;

namespace UDBR.Settings
{
    /// <summary>
    /// Класс настроек "Папка"
    /// </summary>
    public class Settings_Folder : SettingsBase
    {
        #region - Fields -

        private string _pathFiles;

        #endregion

        #region - Properties -

        /// <summary>
        /// Путь к файлам
        /// </summary>
        public string PathFiles
        {
            get { return _pathFiles; }
            set
            {
                _pathFiles = value;
                OnPropertyChanged(() => PathFiles);
            }
        }

        #endregion

        #region - Constructs -

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="pathFiles">Путь к файлам</param>
        /// <param name="isCalcWeight">Вычислять вес элемента</param>
        public Settings_Folder(string name, string pathFiles, bool isCalcWeight = true)
            : base(TypeSettings.Folder, name, false)
        {
            // PathFiles must be set before the weight is computed, so the base constructor gets
            // false and the calculation starts here instead.
            PathFiles = pathFiles;
            if (isCalcWeight)
            {
                // Both weights are set to -1 before ThreadGetWeight is started.
                Weight = -1;
                WeightCompress = -1;
                this.ThreadGetWeight();
            }
        }

        /// <summary>
        /// Консрутор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="pathFiles">Путь к файлам</param>
        /// <param name="arhiveSettings">Данные архива</param>
        public Settings_Folder(string name, string pathFiles, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.Folder, name, arhiveSettings)
        {
            PathFiles = pathFiles;
        }

        #endregion

        #region - Functions -

        /// <summary>
        /// Сбор данных настроек
        /// </summary>
        /// <param name="userSettings">Выбранные пользователем директории</param>
        /// <param name="progressProcess">Индикатор процесса</param>
        /// <returns>Настройки</returns>
        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // Collects files under PathFiles, filtered by SettingsManager.MCFileExtensions.
            List<HelperFiles> fs = new List<HelperFiles>()
            {
                new HelperFiles(TypeFiles.Path, PathFiles,SettingsManager.MCFileExtensions)
            };
                
            var sc = SettingsManager.InfoCollect(null, fs, TypeSettings, null, null, progressProcess);

            // Returns null unless at least one File item was found; an empty folder tree counts as
            // nothing to archive.
            if (sc.GetAllList().Any(s => s.TypeData == TypeData.File))
            {
                return sc;
            }
            
            return null;
        }
        
        /// <summary>
        /// Восстановление настроек
        /// </summary>
        /// <param name="psiFrom">Версия из которой сохранялся архив</param>
        /// <param name="psiTo">Версия в которую происходит восстановление</param>
        /// <param name="userSettings">Выбранные пользователем директории</param>
        /// <param name="arhiveName">Имя архива</param>
        /// <param name="progressProcess">Индикатор процесса</param>
        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;

            if (CanBeRestored(psiFrom, psiTo, out error) != false)
            {
                // No SetChildsParent call here, since ParentInfo is not used in this loop.
                foreach (var fi in
                    ArhiveSettings.GetAllList().Where
                    (l => l.TypeData == TypeData.File))
                {
                    if (progressProcess != null && !progressProcess.IsDoProgress())
                    {
                        return;
                    }

                    bool isMsg = false;

                    // The destination is the item's Name as stored in the archive, not a path
                    // rebuilt from a current folder.
                    SettingsManager.RestoreFile(
                        fi.Value.ToString(), 
                        arhiveName, 
                        fi.Name,
                        userSettings, 
                        TypeSettings, 
                        progressProcess, 
                        out isMsg, 
                        false);
                }
            }
        }

        /// <summary>
        /// Проверка возможности восстановить настройки
        /// </summary>
        /// <param name="psiFrom">Версия из которой сохранялся архив</param>
        /// <param name="psiTo">Версия в которую происходит восстановление</param>
        /// <param name="error">Сообщение об ошибке</param>
        /// <returns></returns>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;
            return true;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace UDBR.Settings {
    /// <summary>
    /// Интерфейс пользовательских настроек, патерн используется для сбора и компрессии пользовательских настроек
    /// </summary>
    public interface ISettings : INotifyPropertyChanged, IDisposable {
        /// <summary>
        /// Имя пользовательских настроек
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Атрибут упорядочивающий по весу
        /// </summary>
        int Order { get; set; }

        /// <summary>
        /// Тип обрабатываемых настроек
        /// </summary>
        TypeSettings TypeSettings { get; set; }

        /// <summary>
        /// Общий вес пользовательских настроек. 
        /// Используется для того, чтобы рассчитать на вес пользовательской настройки.
        /// Пример: Вес пользовательских настроек DFS. Выставлено два фида Open IB и Zen-Fire.
        /// Вес у БД  = 50 MB, Dictionaries = 10 MB, параметры реестра = 5 MB.
        /// Вес пользовательской DFS установится равным = 65 MB
        /// </summary>
        double Weight { get; set; }
        /// <summary>
        /// Вес пользовательских настроек расчитывается в %. (Зависит от % компрессии вычисляемой пользовательской настройки)
        /// Используется для того, чтобы рассчитать на вес пользовательской настройки.
        /// Пример: Вес пользовательских настроек DFS. Выставлено два фида Open IB и Zen-Fire.
        /// Вес у БД  = 50 MB, Dictionaries = 10 MB, параметры реестра = 5 MB.
        /// Вес пользовательской DFS установится равным = 65 MB
        /// Компрессия (сжатие) пользовательской настройки для решения RDN: всего пользовательских настроек (счетчик)
        /// Пример: 508 is 6176are Instrument data and each of these events is not > 196 MB.
        /// информации будет гораздо меньше. Для этого заходим при вычисления веса в каждую пользовательскую настройку.
        /// И проходим по выбранным файлам пользователя. Получаем его размер. Далее считаем размер сжатого файла.
        /// И вычисляем что будет больше т.е. неси по сжатым файлом или по реальным файлам.
        /// </summary>
        double WeightCompress { get; set; }

        /// <summary>
        /// Метод вычисления веса пользовательских настроек.
        /// Используется для того, чтобы рассчитать на вес пользовательской настройки.
        /// </summary>
        /// <returns>Возвращает общий вес пользовательских настроек</returns>
        /// <remarks> обновлен от 
        ///           29.08.2012 </remarks>
        void GetWeight(out double weight, out double weightCompress, SettingsInfoCollect info = null, Dictionary<string, double> percentCompression = null);

        /// <summary>
        /// Время вычисления 
        /// </summary>
        bool IsWeightCalculate { get; set; }

        /// <summary>
        /// Информация необходимая для сохранения параметров пользовательских установок в архив бэкапа 
        /// </summary>
        SettingsInfoCollect ArhiveSettings { get; set; }

        /// <summary>
        /// Сбор информации о пользовательской настройке (файлы которых необходимо добавить в архив бэкапа)
        /// </summary>
        /// <param name="settings">Пользовательские настойки (коллецкия всех пользовательских настроек)</param>
        /// <returns>Файлы для архивации</returns>
        SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess ProgressProcess);

        /// <summary>
        /// Проверка указанного файла на критические ошибки, есть такие или нет
        /// </summary>
        /// <param name="fileName"></param>
        bool GetIsFileCriticalError(string fileName);

        /// <summary>
        /// Восстановление пользовательских настроек
        /// </summary>
        /// <param name="lPaths"></param>
        void Restore(ProductSettingsInfo psiForm, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess);

        /// <summary>
        /// Проверяет можно ли данную настройку восстановить для данного продукта и указанной платформы
        /// true - можно, false - нельзя
        /// </summary>
        /// <param name="psiTo"></param>
        /// <returns></returns>
        bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error);
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace UDBR.Settings {
    /// <summary>
    /// Интерфейс категории настроек, патерн - Composite.
    /// В данной категории хранятся все обрабатываемые настройки.
    /// </summary>
    public interface ISettingsCategory : INotifyPropertyChanged, IDisposable {

        /// <summary>
        /// Тип категории
        /// </summary>
        TypeCategory TypeCategory { get; set; }
        
        /// <summary>
        /// Имя категории
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// Описание категории
        /// </summary>
        string Description { get; set; }
        
        /// <summary>
        /// Общий вес категории = сумме весов обрабатываемых настроек. 
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Указывает что данная категория была попробована для удаления 
        /// </summary>
        bool IsDeleted { get; set; }

        /// <summary>
        /// Состояние категории (указывает выбрана категория или нет)
        /// </summary>
        bool? IsSelected { get; set; }

        /// <summary>
        /// Добвление родительского элемента
        /// </summary>
        /// <param name="sCategory">Категория</param>
        void SetParent(ISettingsCategory sCategory);

        /// <summary>
        /// Добавление дочернего элемента
        /// </summary>
        /// <param name="sCategory">Категория</param>
        void AddChild(ISettingsCategory sCategory);

        /// <summary>
        /// Добавление настроек (Какие настроки обрабатывает данная категория)
        /// </summary>
        /// <param name="settings">Пользовательские настройки</param>
        void AddSettings(ISettings settings);

        /// <summary>
        /// «Возвращает информацию, указывающую, может ли элемент выбираться в Windows Presentation Foundation (WPF).» - MSDN
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Возвращает родительский элемент
        /// </summary>
        ISettingsCategory Parent { get; set; }

        /// <summary>
        /// Возвращает коллекцию дочерних категорий
        /// </summary>
        List<ISettingsCategory> Children { get; set; }

        /// <summary>
        /// Возвращает пользовательские настройки данной категории. 
        /// </summary>
        List<ISettings> LSettings { get; set; }

        /// <summary>
        /// Информация о том, можно ли восстановить данную категорию
        /// </summary>
        bool? CanBeRestored { get; set; }

        /// <summary>
        /// Текст об ошибках не востановления данной категории
        /// </summary>
        string CanBeRestoredText { get; set; }

        /// <summary>
        /// Текст подсказки об ошибках не востановления данной категории
        /// </summary>
        string CanBeRestoredToolTip { get; set; }

        /// <summary>
        /// Атрибут упорядочивающий по весу
        /// </summary>
        int Order { get; set; }

        /// <summary>
        /// Возвращает пользовательские настройки, используя шаблоны (патерны).
        /// Пример: choosen_file1.dat, choosen_file2.dat, choosen_file3.dat: Имя категории.
        /// </summary>
        /// <returns>Имя настроки. </returns>
        string GetSettingsByFormat();
        /// <summary>
        /// Метод сравнения двух категории, сравнение осуществляется по имени
        /// </summary>
        /// <param name="category">Категория для сравнения</param>
        /// <returns>Возвращает результат сравнения. Если true - категории равны, если false - категории не равны.</returns>
        bool Compare(ISettingsCategory category);
    }
}

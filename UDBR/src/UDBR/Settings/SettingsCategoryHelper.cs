/*
 * Simple record of a settings category, holding its name, numeric type, nullable selection state,
 * deleted flag and path, that can be matched against an ISettingsCategory.
 */
namespace UDBR.Settings
{
    public class SettingsCategoryHelper
    {
        #region Регион конструкторов

        public SettingsCategoryHelper(string name, uint typeCategory, bool? isSelected, bool isDeleted, string path)
        {
            this.Name = name;
            this.TypeCategory = typeCategory;
            this.IsSelected = isSelected;
            this.IsDeleted = isDeleted;
            this.Path = path;
        }

        #endregion

        #region Регион обычных свойств

        public string Name { get; set; }

        public uint TypeCategory
        {
            get;
            set;
        }

        public bool? IsSelected { get; set; }

        public bool IsDeleted { get; set; }
        
        public string Path { get; set; }
        #endregion


        #region Регион методов

        /// <summary>
        /// Returns true only when both arguments are non-null, the category type converted to uint
        /// matches and the names are equal by case-sensitive ordinal comparison. IsSelected,
        /// IsDeleted and Path play no part in the match.
        /// </summary>
        public static bool Compare(SettingsCategoryHelper category1, ISettingsCategory category2)
        {
            if (category1 == null || category2 == null)
                return false;

            if (category1.TypeCategory == (uint)category2.TypeCategory && category1.Name == category2.Name)
                return true;

            return false;
        }

        public bool Compare(ISettingsCategory category)
        {
            return Compare(this, category);
        }
        #endregion
    }
}

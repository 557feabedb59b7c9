/*
 * Models one node of a category tree whose tri-state tick (true, false, or null for partial) and
 * restore ability pass between parents and children. Setting IsSelected pushes the value down to
 * restorable children. A tab parent listens to its children's PropertyChanged and recomputes its
 * own tick and the summed Weight of its ticked children. CalculateRestorationAbility walks the
 * tree children first, asks each attached setting whether it can be restored, and folds the
 * answers upward into CanBeRestored and its tooltip. A category's name, type, tick, deleted flag
 * and folder path round-trip through a semicolon-separated line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace UDBR.Settings
{
    /// <summary>
    /// Change notifications go through the Notify base's OnPropertyChanged with a property lambda,
    /// and the handlers below match events by the names GetPropertyName produces.
    /// </summary>
    public class SettingsCategory : SimplesNET.Notify, ISettingsCategory
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged(() => Name); }
        }

        private int _order;
        public int Order
        {
            get { return _order; }
            set { _order = value; OnPropertyChanged(() => Order); }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged(() => Description); }
        }
        public bool IsDescriptionVisible
        {
            // True only when the description has at least one non-whitespace character, so null,
            // empty or blank descriptions are hidden.
            get { return !String.IsNullOrWhiteSpace(Description); }
        }
        private TypeCategory _typeCategory;
        public TypeCategory TypeCategory
        {
            get { return _typeCategory; }
            set { _typeCategory = value; OnPropertyChanged(() => TypeCategory); }
        }
        private bool _isDeleted;
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; OnPropertyChanged(() => IsDeleted); }
        }

        /// <summary>
        /// Set only while the IsSelected setter cascades to the children, so Child_PropertyChanged
        /// does not recompute this node's tick from each child's intermediate state.
        /// </summary>
        private bool _isJobSelected { get; set; }
        private bool? _isSelected;
        /// <summary>
        /// Tri-state tick: true ticked, false unticked, null partial, meaning only some children
        /// are ticked or some cannot follow a tick.
        /// </summary>
        public bool? IsSelected
        {
            get { return _isSelected; }
            set
            {
                // A parent that is explicitly unticked forces this node to false. A partial (null)
                // or ticked parent leaves the incoming value as it is.
                if (Parent != null)
                {
                    if (Parent.IsSelected.HasValue)
                    {
                        if (!Parent.IsSelected.Value)
                        {
                            value = false;
                        }
                    }
                }
                _isSelected = value;

                // A null assignment does not cascade, which lets a tab parent mark itself partial
                // without overwriting its children's ticks.
                if (value != null)
                {
                    if (Children != null)
                    {
                        if ((Children.Any()))
                        {
                            _isJobSelected = true;
                            Children.ForEach(d =>
                                {
                                    // Children whose CanBeRestored is false keep their tick.
                                    // Ticking true over such a child leaves this node partial.
                                    // Example: with children A (restorable) and B (CanBeRestored
                                    // false), setting true ticks A, skips B, and this node ends as
                                    // null.
                                    if (d.CanBeRestored == null || d.CanBeRestored.Value)
                                    {
                                        d.IsSelected = value;
                                    }
                                    else
                                    {
                                        if (value.HasValue && value.Value)
                                        {
                                            _isSelected = null;
                                        }
                                    }
                                });
                            _isJobSelected = false;
                        }
                    }
                }

                OnPropertyChanged(() => IsSelected);
                // Each child reached by the cascade runs this setter and raises its own IsEnabled,
                // which depends on this node's tick.
                OnPropertyChanged(() => IsEnabled);
            }
        }
        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get
            {
                // An explicitly unticked parent disables this node whatever _isEnabled holds. A
                // partial or ticked parent defers to the stored flag.
                if (Parent != null)
                {
                    if (Parent.IsSelected.HasValue)
                    {
                        if (!Parent.IsSelected.Value)
                        {
                            return false;
                        }
                    }
                }

                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                OnPropertyChanged(() => IsEnabled);
            }
        }
        public ISettingsCategory Parent { get; set; }
        public List<ISettingsCategory> Children { get; set; }
        public bool IsTabParent { get; set; }
        /// <summary>
        /// Counts ancestors by following Parent while each one is a SettingsCategory, stopping at
        /// the first that is not. Example: root, tab, leaf gives the leaf 2 and the root 0.
        /// </summary>
        public int CountParent
        {
            get
            {
                int res = 0;

                var p = Parent as SettingsCategory;
                while (p != null)
                {
                    res++;
                    p = p.Parent as SettingsCategory;
                }

                return res;
            }
        }
        public int CountAllParent
        {
            // Computed the same way as CountParent, walking the same Parent chain.
            get
            {
                int res = 0;

                var p = Parent as SettingsCategory;
                while (p != null)
                {
                    res++;
                    p = p.Parent as SettingsCategory;
                }

                return res;
            }
        }

        #region Settings
        /// <summary>
        /// Null until AddSettings creates it. Each added setting also reports Weight changes back
        /// to this category.
        /// </summary>
        public List<ISettings> LSettings { get; set; }
        public double Weight
        {
            get
            {
                // With settings, any negative weight marks the total as unknown (-1). Otherwise
                // the weights are summed. Example: 2.5 and 4 give 6.5, while 2.5 and -1 give -1.
                if ((LSettings != null) && LSettings.Any())
                {
                    var rls = LSettings.ToList();
                    if (rls.Any(d => d.Weight < 0))
                    {
                        return -1;
                    }
                    return rls.Sum(s => s.Weight);
                }

                if (IsTabParent)
                {
                    // A tab parent without settings sums only children that are explicitly ticked
                    // and whose weight exceeds -1. Example: children 10/true, 7/null and 5/true
                    // with weight -1 give 10.
                    return Children.ToList().Where(c => (c.Weight > -1) && ((c.IsSelected == null) ? false : c.IsSelected.Value)).Sum(c => c.Weight);
                }

                return 0;
            }
        }

        /// <summary>
        /// IsWeightView is derived from Weight, so both names are raised together for bindings to
        /// re-read.
        /// </summary>
        protected void OnChangedWeight()
        {
            OnPropertyChanged(() => Weight);
            OnPropertyChanged(() => IsWeightView);
        }

        public bool IsWeightView
        {
            get
            {
                // Hides the weight exactly when Weight reports -1 or lower.
                return (Weight > -1);
            }
        }
        #endregion

        public bool? CanBeRestored { get; set; }
        public string CanBeRestoredText { get; set; }
        public string CanBeRestoredToolTip { get; set; }

        /// <summary>
        /// Order matters here: IsSelected is assigned while Children and Parent are still null, so
        /// that first tick neither cascades nor is forced by a parent.
        /// </summary>
        public SettingsCategory(string name, string description, TypeCategory typeCategory, bool? isSelected = true, bool isDeleted = false, IEnumerable<SettingsCategoryHelper> lCategories = null, ISettingsCategory parent = null)
        {
            Name = name;
            Description = description;
            TypeCategory = typeCategory;
            IsSelected = isSelected;
            IsDeleted = isDeleted;

            Children = new List<ISettingsCategory>();
            // Runs after Children exists so this node can receive children later. The parent
            // registers this node and subscribes to its changes.
            SetParent(parent);

            if (lCategories != null)
            {
                // If the saved list holds two entries with the same name and type, the first one
                // is used.
                var lc = lCategories.FirstOrDefault(s => s.Compare(this));
                if (lc != null)
                {
                    // The saved tick is applied only after the parent is known, so an unticked
                    // parent still forces this value to false.
                    IsSelected = lc.IsSelected;
                }
            }
        }

        /// <summary>
        /// A null parent is ignored. A non-null parent is linked without removing this node from
        /// any earlier parent's Children.
        /// </summary>
        public void SetParent(ISettingsCategory parent)
        {
            if (parent != null)
            {
                Parent = parent;
                parent.AddChild(this);
            }
        }

        /// <summary>
        /// The parent subscribes to the child's PropertyChanged so a tab parent can react to tick
        /// and weight changes, then refreshes its own Weight, since a tab parent's sum now has
        /// another term.
        /// </summary>
        public void AddChild(ISettingsCategory sCategory)
        {
            Children.Add(sCategory);
            sCategory.PropertyChanged += new PropertyChangedEventHandler(Child_PropertyChanged);
            OnChangedWeight();
        }

        /// <summary>
        /// Parses the line written by the instance GetSettingsByFormat. It needs at least five
        /// fields with numeric type, tick and deleted flag, otherwise it returns null. Fields after
        /// the fifth are ignored.
        /// </summary>
        public static SettingsCategoryHelper GetSettingsByFormat(string format)
        {
            string[] strsFormat = format.Split(';');

            // 0 - name
            // 1 - type
            // 2 - isSelected
            // 3 - isDeleted
            // 4 - path
            uint type = 0;
            int isSelect = 0;
            uint isDelete = 0;
            if ((strsFormat.Length > 4) &&
                uint.TryParse(strsFormat[1], out type) &&
                int.TryParse(strsFormat[2], out isSelect) &&
                uint.TryParse(strsFormat[3], out isDelete))
            {
                bool? isSel = null;
                // Any negative tick value maps to null, 1 to true, and any other non-negative
                // value to false. Example: "Docs;3;-1;0;" yields name Docs, type 3, a partial
                // tick, not deleted, and an empty path.
                if (isSelect > -1)
                {
                    isSel = isSelect == 1 ? true : false;
                }
                // Only a deleted value of exactly 1 counts as deleted.
                return new SettingsCategoryHelper(strsFormat[0], type, isSel, isDelete == 1 ? true : false, strsFormat[4]);
            }

            return null;
        }

        public string GetSettingsByFormat()
        {
            // The path field is filled only for Folder categories whose first setting is a
            // Settings_Folder. All other categories write an empty fifth field.
            Settings_Folder patch = ((TypeCategory == TypeCategory.Folder) && (LSettings != null)) ? LSettings.FirstOrDefault() as Settings_Folder : null;
            // Writes name;type;tick;deleted;path with the tick as 1, 0 or -1, matching the parser
            // above.
            return string.Format("{0};{1};{2};{3};{4}", Name, (uint)TypeCategory, IsSelected.HasValue ? (IsSelected.Value ? 1 : 0) : -1, IsDeleted ? 1 : 0, (patch != null) ? patch.PathFiles : "");
        }

        public void Dispose()
        {

            // Disposes and clears this category's own settings before detaching from the children.
            if (LSettings != null)
            {
                LSettings.ForEach(s => s.Dispose());
                LSettings.Clear();
            }

            Children.ForEach(s =>
            {
                // The handler is removed only from children whose Notify base reports
                // isPropertyChanged. Children is emptied afterwards either way.
                if ((s as SimplesNET.Notify).isPropertyChanged)
                {
                    s.PropertyChanged -= new PropertyChangedEventHandler(Child_PropertyChanged);
                }
            });
            Children.Clear();
        }

        /// <summary>
        /// Two categories match when both are non-null and share TypeCategory and Name, compared by
        /// ordinal string equality. Two nulls do not match.
        /// </summary>
        public static bool Compare(ISettingsCategory category1, ISettingsCategory category2)
        {
            if (category1 == null || category2 == null)
            {
                return false;
            }
            if (category1.TypeCategory == category2.TypeCategory && category1.Name == category2.Name)
            {
                return true;
            }

            return false;
        }

        public bool Compare(ISettingsCategory category)
        {
            return Compare(this, category);
        }

        /// <summary>
        /// Only tab parents aggregate their children. A child's tick change or weight change
        /// refreshes Weight and IsWeightView first.
        /// </summary>
        void Child_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.IsTabParent)
            {
                // Names are taken through GetPropertyName, so the check compares property names
                // and not the sender's type.
                if ((e.PropertyName == GetPropertyName(() => (sender as ISettingsCategory).IsSelected)) || (e.PropertyName == GetPropertyName(() => (sender as ISettings).Weight)))
                {
                    OnChangedWeight();

                    // During this node's own cascade (_isJobSelected) the tick is left alone,
                    // because the children are being set from it. Example: children true, null and
                    // false give null, and all true gives true.
                    if (e.PropertyName == GetPropertyName(() => (sender as SettingsCategory).IsSelected) &&
                        !_isJobSelected)
                    {
                        var childs = Children.ToList();
                        if (childs.Where(s => s.IsSelected == null || s.IsSelected.Value).Count() > 0)
                        {
                            // Some children ticked or partial, but not all ticked, gives partial (null). Returning
                            // here matters because null does not cascade back down.
                            if (childs.Count != childs.Where(s => s.IsSelected != null && s.IsSelected.Value).Count())
                            {
                                IsSelected = null;
                                return;
                            }
                        }

                        // All ticked gives true, none ticked or partial gives false; a false assignment here
                        // cascades false to every child. An empty child list yields true.
                        IsSelected = childs.Count == childs.Where(s => s.IsSelected != null && s.IsSelected.Value).Count();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the list on first use. Adding a setting does not raise a Weight change by
        /// itself; later Weight changes on the setting do.
        /// </summary>
        public void AddSettings(ISettings settings)
        {
            if (LSettings == null)
            {
                LSettings = new List<ISettings>();
            }

            settings.PropertyChanged += new PropertyChangedEventHandler(settings_PropertyChanged);
            LSettings.Add(settings);
        }

        void settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards only Weight changes from a setting as this category's Weight and
            // IsWeightView changes.
            if (e.PropertyName == GetPropertyName(() => (sender as ISettings).Weight))
            {
                OnChangedWeight();
            }
        }

        #region CanRestore

        /// <summary>
        /// The states map supplies the display text for each outcome under keys 0, 1 and 2. With
        /// fewer than three entries nothing is computed and the previous values stay.
        /// </summary>
        public void CalculateRestorationAbility(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, Dictionary<uint, string> states)
        {
            //2 - убрать из лона выбора, 1 - разрешен, 0 - запрещен

            if ((states == null) || (states.Count < 3))
                return;

            IEnumerable<bool?> CanBeRestoredDistinct;
            IEnumerable<string> CanBeRestoredToolTipDistinct;

            #region Смотрим на собственные настройки
            // A category without settings takes its answer from its children. Every child must be
            // a SettingsCategory because of the cast in the loop.
            if (LSettings == null)
            {
                if (Children != null)
                {
                    foreach (SettingsCategory children in Children)
                    {
                        // Children are evaluated before their parent, since the parent's answer is
                        // built from their CanBeRestored values.
                        children.CalculateRestorationAbility(psiFrom, psiTo, states);
                    }

                    CanBeRestoredDistinct = Children.Select(cat => cat.CanBeRestored).Distinct();
                    // Any true or null child plus any false or null child gives null, and all
                    // children true gives true. Example: children true and false give null, and a
                    // single null child also gives null.
                    if (CanBeRestoredDistinct.Any(catState => (catState == null || catState.Value == true)))
                    {
                        if (CanBeRestoredDistinct.Any(catState => (catState == null || catState.Value == false)))
                        {
                            CanBeRestored = null;
                        }
                        else
                        {
                            CanBeRestored = true;
                        }
                    }
                    else
                    {
                        // Reached only when every child is false or there are no children. The
                        // category is then unticked, which cascades false, and disabled.
                        CanBeRestored = false;
                        IsSelected = false;
                        IsEnabled = false;
                    }

                    // Collects the distinct child tooltips that add something beyond the child's
                    // own state text, one per line.
                    CanBeRestoredToolTipDistinct = Children.Where(cat => !String.IsNullOrWhiteSpace(cat.CanBeRestoredToolTip) && (cat.CanBeRestoredToolTip != cat.CanBeRestoredText)).Select(cat => cat.CanBeRestoredToolTip).Distinct();
                    if (CanBeRestoredToolTipDistinct.Any())
                    {
                        StringBuilder msg = new StringBuilder();
                        foreach (var s in CanBeRestoredToolTipDistinct)
                        {
                            msg.AppendLine(s);
                        }
                        CanBeRestoredToolTip = msg.ToString().Trim();
                    }
                }
                else
                {
                    // With neither settings nor children there is nothing to restore.
                    CanBeRestored = false;
                    IsSelected = false;
                    IsEnabled = false;
                }
            }
            else
            {
                StringBuilder msg = new StringBuilder();
                List<bool?> tmpResult = new List<bool?>();
                // Each setting gives its own answer and optional message. The non-blank messages
                // become the tooltip, one per line.
                foreach (var settings in LSettings)
                {
                    string tmpmsg = "";
                    var canBeRestored = settings.CanBeRestored(psiFrom, psiTo, out tmpmsg);
                    if (!string.IsNullOrWhiteSpace(tmpmsg))
                    {
                        msg.AppendLine(tmpmsg);
                    }
                    tmpResult.Add(canBeRestored);
                }
                CanBeRestoredToolTip = msg.ToString().Trim();

                if (tmpResult.Count() == 0)
                {
                    // An empty settings list is treated as not restorable.
                    CanBeRestored = false;
                    IsSelected = false;
                    IsEnabled = false;
                }
                else if (tmpResult.Distinct().Count() > 1)
                {
                    // Settings that disagree, including any null answer beside a non-null one,
                    // make the category partial.
                    CanBeRestored = null;
                }
                else
                {
                    // All settings agree, so that shared answer is used. A shared false also
                    // unticks and disables the category.
                    CanBeRestored = tmpResult.First();

                    if (CanBeRestored != null)
                    {
                        if (!CanBeRestored.Value)
                        {
                            IsSelected = false;
                            IsEnabled = false;
                        }
                    }
                }
            }
            #endregion

            #region Если разрешено восстановить, то нужно узнать, что ты не пустое, так если можно что-то востановить, но этого ничего нет, то мы думали это ошибка
            // A restorable answer is checked again for missing content, since restorable but empty
            // counts as an error.
            if (CanBeRestored != null)
            {
                if (CanBeRestored.Value)
                {
                    if ((LSettings == null) || (!LSettings.Any()))
                    {
                        // Folder categories and tab parents may be empty and stay restorable. Any
                        // other empty category becomes false.
                        if ((TypeCategory != TypeCategory.Folder) && (!IsTabParent))
                        {
                            CanBeRestored = false;
                            IsSelected = false;
                            IsEnabled = false;

                            // The message is set only when the error table holds that key.
                            // Otherwise the tooltip falls back to the state text below.
                            if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NothingRestore))
                            {
                                CanBeRestoredToolTip = string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NothingRestore]);
                            }
                        }
                    }
                    else
                    {
                        // Each category type needs a certain kind of setting. When that kind is
                        // missing, a true result is lowered to partial.
                        switch (TypeCategory)
                        {
                            case TypeCategory.Applicationsettings:
                                if (!LSettings.Any(s => s is Settings_Registry))
                                {
                                    if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsRegistry))
                                    {
                                        string tmpmsg = CanBeRestoredToolTip;
                                        CanBeRestoredToolTip = tmpmsg + 
                                            ((String.IsNullOrWhiteSpace(CanBeRestoredToolTip)) ? 
                                                string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsRegistry]) : 
                                                "\r");
                                    }

                                    CanBeRestored = null;
                                }
                                break;
                            case TypeCategory.InstrumentList:
                                // Instrument lists need both a database and a dictionary setting,
                                // and either one missing lowers the result to partial.
                                if (!LSettings.Any(s => s is Settings_InstrumentDataBase))
                                {
                                    if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsInstrumentDataBase))
                                    {
                                        string tmpmsg = CanBeRestoredToolTip;
                                        CanBeRestoredToolTip = tmpmsg +
                                            ((String.IsNullOrWhiteSpace(CanBeRestoredToolTip)) ?
                                                string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsInstrumentDataBase]) :
                                                "\r");
                                    }

                                    CanBeRestored = null;
                                }

                                if (!LSettings.Any(s => s is Settings_InstrumentDictionary))
                                {
                                    if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsDictionaty))
                                    {
                                        string tmpmsg = CanBeRestoredToolTip;
                                        CanBeRestoredToolTip = tmpmsg +
                                            ((String.IsNullOrWhiteSpace(CanBeRestoredToolTip)) ?
                                                string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsDictionaty]) :
                                                "\r");
                                    }

                                    CanBeRestored = null;
                                }
                                break;
                            case TypeCategory.InstrumentData:
                                if (!LSettings.Any(s => s is Settings_InstrumentDataBaseData))
                                {
                                    if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsDataDataBase))
                                    {
                                        string tmpmsg = CanBeRestoredToolTip;
                                        CanBeRestoredToolTip = tmpmsg +
                                            ((String.IsNullOrWhiteSpace(CanBeRestoredToolTip)) ?
                                                string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsDataDataBase]) :
                                                "\r");
                                    }

                                    CanBeRestored = null;
                                }
                                break;
                        }
                    }
                }
            }
            #endregion

            // The final state picks its display text: null uses key 2, true key 1 and false key 0.
            CanBeRestoredText = states[(uint)((CanBeRestored == null) ? 2 : ((CanBeRestored.Value) ? 1 : 0))];
            // When no message was gathered, the tooltip repeats the state text. The parent's
            // tooltip step above filters out such tooltips.
            if (string.IsNullOrWhiteSpace(CanBeRestoredToolTip))
            {
                CanBeRestoredToolTip = CanBeRestoredText;
            }
        }
        #endregion
    }
}

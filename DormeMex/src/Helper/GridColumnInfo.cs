/*
 * Builds WPF DataGrid columns from one column description: either a check-box column or a text
 * column with an optional in-place editor. The instance holds the bindings, the validation level,
 * the edit kind and the row collection. GetGridColumn turns these into a DataGridTemplateColumn.
 * Static handlers then drive editing: typing in an idle, editable cell starts an edit and keeps
 * the typed text in shared static state. When the editor loads, it takes focus and receives that
 * text, so the first keystroke lands in the editor. The check-box cells add a new row to the
 * collection when clicked on a row that holds no item.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using DormeMex.Controls;
using DormeMex.Properties;

using SimplesNET.SimplesWPF;

using VisualLibrary.Controls;
using VisualLibrary.Controls.DataGridWPF;
using VisualLibrary.Converters;

using Binding = System.Windows.Data.Binding;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using TextBox = System.Windows.Controls.TextBox;

namespace DormeMex.Helper {

    /// <summary>
    /// One instance describes one column; T is the row item type, which must have a parameterless
    /// constructor so a check-box click can append a new row.
    /// </summary>
    public class GridColumnInfo<T> where T: class, new() {

        /// <summary>
        /// The handlers are created once and shared by every column, so every style and template
        /// gets the same delegate instances.
        /// </summary>
        private static TextCompositionEventHandler _dataGridCell_TextInputEventHandler = new TextCompositionEventHandler(DataGridCell_TextInputEvent);
        private static RoutedEventHandler _editFactory_Loaded = new RoutedEventHandler(EditFactory_LoadedEvent);

        /// <summary>
        /// Source object for the header check box binding; row cells use their own DataContext
        /// instead.
        /// </summary>
        private object _contextBindingExt;
        private ObservableCollection<T> _collection;

        /// <summary>
        /// Text typed into a cell before its editor existed. It is set by
        /// DataGridCell_TextInputEvent, used once by EditFactory_LoadedEvent and cleared there.
        /// Because it is static, it is shared by all columns and all grids.
        /// </summary>
        private static string _cellTextHandledEdit = null;
        private static ThicknessSizeByDPIAwareConverter _thicknessDPIConverter = new ThicknessSizeByDPIAwareConverter();

        public int Index { get; private set; }
        public string Name { get; private set; }
        public string Binding { get; private set; }
        public string BindingExt { get; private set; }
        public ETypeView TypeView { get; private set; }
        public ETypeEdit TypeEdit { get; private set; }
        public ETypeValidationImportance ValidationImportance { get; private set; }

        /// <summary>
        /// Only stores the values; no WPF objects are built until GetGridColumn is called.
        /// </summary>
        public GridColumnInfo(int index, string name, string binding, string bindingExt, ETypeView typeView, ETypeValidationImportance validationImportance, ETypeEdit typeEdit, ObservableCollection<T> collection, object contextBindingExt = null) {
            Index = index;
            Name = name;
            Binding = binding;
            _contextBindingExt = contextBindingExt;
            BindingExt = bindingExt;
            TypeView = typeView;
            ValidationImportance = validationImportance;
            TypeEdit = typeEdit;
            _collection = collection;
        }

        /// <summary>
        /// Returns a new column on each call. It returns null for any TypeView other than CheckBox
        /// and TextBlock.
        /// </summary>
        public DataGridColumn GetGridColumn() {
            DataGridColumn column = null;
            switch (TypeView) {
                case ETypeView.CheckBox:
                    var headerCheckBox = new CheckBox() { IsThreeState = true, HorizontalAlignment = HorizontalAlignment.Center };
                    // The header box is three-state and bound two-way to BindingExt on the context
                    // object, so that object can show a mixed state and receive header toggles.
                    headerCheckBox.SetBinding(ToggleButton.IsCheckedProperty,
                        new Binding(BindingExt) { Source = _contextBindingExt, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.TwoWay });

                    var cellTemplateCheckBox = new FrameworkElementFactory(typeof(CheckBox));
                    cellTemplateCheckBox.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                    cellTemplateCheckBox.SetBinding(ToggleButton.IsCheckedProperty,
                        new Binding(Binding) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.TwoWay });
                    // The click handler runs after the two-way binding, so a click on a row whose
                    // DataContext is not a T is handled separately.
                    cellTemplateCheckBox.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(CheckBox_Click));

                    column = new DataGridTemplateColumn() {
                        Header = headerCheckBox,
                        CellTemplate = new DataTemplate(typeof(DependencyObject)) {
                            VisualTree = cellTemplateCheckBox
                        }
                    };

                    break;
                case ETypeView.TextBlock:
                    // The VisualLibrary theme dictionary is loaded on each call; it supplies the
                    // combo box and cell styles looked up by key below.
                    ResourceDictionary styles = new ResourceDictionary() { Source = new System.Uri("pack://application:,,,/VisualLibrary;component/Themes/Generic.xaml", UriKind.Absolute) };

                    object header = new TextBlock() { VerticalAlignment = VerticalAlignment.Center, Text = Name };

                    FrameworkElementFactory cellTextControlFactory = null;
                    // With CustomResolution, the display control gets BindingExt as its
                    // instrument, and no editor template is made, because TypeEdit has no case for
                    // it below. Editing then goes through its Edit method from the text input
                    // handler.
                    if (TypeEdit == ETypeEdit.CustomResolution) {
                        cellTextControlFactory = new FrameworkElementFactory(typeof(CustomResolutionGridCellEditControl));
                        cellTextControlFactory.SetBinding(CustomResolutionGridCellEditControl.InstrumentProperty,
                            new Binding(BindingExt) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.OneWay });
                    } else {
                        cellTextControlFactory = new FrameworkElementFactory(typeof(DataGridCellTextControl));
                    }

                    // The display binding is one-way and reports data errors and exceptions as
                    // validation errors; the editors below hold the two-way bindings.
                    var bindingText = new Binding(Binding) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                        Mode = BindingMode.OneWay, ValidatesOnDataErrors = true, NotifyOnValidationError = true, ValidatesOnExceptions = true };
                    bindingText.ValidationRules.Add(new DataErrorValidationRule());
                    cellTextControlFactory.SetBinding(DataGridCellTextControl.TextProperty, bindingText);

                    // None hides validation errors by painting them transparent, and Warning
                    // paints them orange. Any other level keeps the control's default error brush.
                    switch (ValidationImportance) {
                        case ETypeValidationImportance.None:
                            cellTextControlFactory.SetValue(DataGridCellTextControl.ValidationErrorBrushProperty, Brushes.Transparent);
                            break;
                        case ETypeValidationImportance.Warning:
                            cellTextControlFactory.SetValue(DataGridCellTextControl.ValidationErrorBrushProperty, Brushes.Orange);
                            break;
                    }

                    FrameworkElementFactory editFactory = null;
                    // Each editor is bound two-way to Binding with PropertyChanged, so the source
                    // updates on every change instead of when the edit ends. Edit kinds without a
                    // case here leave editFactory null.
                    switch (TypeEdit) {
                        case ETypeEdit.ComboBox:
                            var control = new ComboBoxExtControl();

                            editFactory = new FrameworkElementFactory(typeof(ComboBoxExtControl));
                            var style = styles["ComboBoxNoBorderStyle"] as Style;
                            editFactory.SetValue(FrameworkElement.StyleProperty, style);
                            editFactory.SetValue(ComboBox.IsEditableProperty, true);
                            // Typing into the editable combo box opens its drop-down; text search
                            // is off so typed text is not replaced by a matching item.
                            editFactory.AddHandler(UIElement.PreviewTextInputEvent, new TextCompositionEventHandler(ComboBox_TextInputEvent));
                            editFactory.SetValue(ComboBox.StaysOpenOnEditProperty, true);
                            editFactory.SetValue(ItemsControl.IsTextSearchEnabledProperty, false);
                            
                            editFactory.SetValue(ComboBoxExtControl.IsBlockSelelectingWithNavigationProperty, true);

                            editFactory.SetBinding(ComboBox.TextProperty,
                                new Binding(Binding) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.TwoWay });
                            editFactory.SetBinding(ItemsControl.ItemsSourceProperty,
                                new Binding(BindingExt) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.OneWay });
                            break;
                        case ETypeEdit.TextBox:
                            editFactory = new FrameworkElementFactory(typeof(TextBox));
                            editFactory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                            editFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                            editFactory.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                new Binding(Binding) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.TwoWay });
                            break;
                        case ETypeEdit.Double:
                            editFactory = new FrameworkElementFactory(typeof(Xceed.Wpf.Toolkit.DoubleUpDown));
                            editFactory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                            editFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                            editFactory.SetBinding(Xceed.Wpf.Toolkit.DoubleUpDown.ValueProperty,
                                new Binding(Binding) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.TwoWay });
                            break;
                        case ETypeEdit.Integer:
                            editFactory = new FrameworkElementFactory(typeof(Xceed.Wpf.Toolkit.IntegerUpDown));
                            editFactory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                            editFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                            editFactory.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty,
                                new Binding(Binding) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Mode = BindingMode.TwoWay });
                            break;
                    }

                    // Every editor gets the Loaded handler, which focuses it and applies any text
                    // typed before it existed.
                    if (editFactory != null) {
                        editFactory.AddHandler(FrameworkElement.LoadedEvent, _editFactory_Loaded);
                    }

                    Style cellStyle = styles["GridCellTable"] as Style;

                    // The theme's cell padding is forced to zero, either by resetting its setter
                    // or by adding one, so the templates fill the cell.
                    var setterPadding = cellStyle.Setters.OfType<Setter>().SingleOrDefault(s => s.Property.Name.Equals("Padding", StringComparison.InvariantCultureIgnoreCase));
                    if (setterPadding == null) {
                        setterPadding = new Setter(Control.PaddingProperty, default(Thickness));
                        cellStyle.Setters.Add(setterPadding);
                    } 
                    else {
                        setterPadding.Value = default(Thickness);
                    }

                    // This setter lets keystrokes on a cell that is not editing start an edit
                    // through DataGridCell_TextInputEvent.
                    cellStyle.Setters.Add(new EventSetter(UIElement.PreviewTextInputEvent, _dataGridCell_TextInputEventHandler));

                    column = new DataGridTemplateColumn() {
                        Header = header,
                        CellTemplate = new DataTemplate(typeof(DependencyObject)) {
                            VisualTree = cellTextControlFactory
                        },
                        CellEditingTemplate = editFactory == null ? null : new DataTemplate(typeof(DependencyObject)) {
                            VisualTree = editFactory
                        },
                        CellStyle = cellStyle,
                        IsReadOnly = editFactory == null
                    };
                    break;
            }
            return column;
        }

        /// <summary>
        /// On a row whose DataContext is not a T, the box is unchecked again and a new T is
        /// appended to the collection.
        /// </summary>
        void CheckBox_Click(object sender, RoutedEventArgs e) {
            var checkBox = sender as CheckBox;

            if (checkBox != null) {
                if (!(checkBox.DataContext is T)) {
                    checkBox.IsChecked = false;
                    _collection.Add(new T());
                }
            }
        }

        /// <summary>
        /// Opens the drop-down on the first typed character if it is closed.
        /// </summary>
        private static void ComboBox_TextInputEvent(object sender, TextCompositionEventArgs e) {
            var cb = sender as ComboBox;
            if (cb != null && !cb.IsDropDownOpen) {
                cb.IsDropDownOpen = true;
            }
        }

        /// <summary>
        /// Starts editing from a keystroke on an editable, idle cell. The key is then kept for the
        /// editor rather than typed into the cell. Otherwise, a cell showing a
        /// CustomResolutionGridCellEditControl opens that control's own editing.
        /// </summary>
        private static void DataGridCell_TextInputEvent(object sender, TextCompositionEventArgs e) {
            var dgc = sender as DataGridCell;
            if (dgc != null) {
                if (!dgc.IsReadOnly && !dgc.IsEditing) {
                    // BeginEdit on the owning grid is preferred; without a grid, the cell is
                    // switched to editing directly.
                    var dg = dgc.Ancestors<DataGrid>().FirstOrDefault();
                    if (dg != null) {
                        dg.BeginEdit();
                    }
                    else {
                        dgc.SetCurrentValue(DataGridCell.IsEditingProperty, true);
                    }

                    if (e.Text != null) {
                        // Backspace characters are removed. For example, typing "5" stores "5",
                        // and the editor later shows "5" with the caret after it.
                        _cellTextHandledEdit = e.Text.Replace("\b", "");
                    }
                    
                    
                    // Marking the event handled stops the keystroke from going anywhere else; the
                    // editor gets it through the stored text instead.
                    e.Handled = true;
                }
                else {
                    // This branch also runs for read-only cells, so a read-only CustomResolution
                    // column can still be edited through its control.
                    var control = dgc.GetCellControl();
                    if (control is CustomResolutionGridCellEditControl) {
                        (control as CustomResolutionGridCellEditControl).Edit();
                    }
                }
            }
        }

        /// <summary>
        /// Runs when an editor is loaded. It opens a combo box drop-down, then focuses the editor's
        /// text box, or the editor itself if it has no text box.
        /// </summary>
        private static void EditFactory_LoadedEvent(object sender, RoutedEventArgs e) {

            var editFocusable = sender as FrameworkElement;
            if (editFocusable != null) {
                var cb = editFocusable as ComboBox;
                if (cb != null && !cb.IsDropDownOpen) {
                    cb.IsDropDownOpen = true;
                }

                // The text box is the editor itself or the first TextBox found inside it, such as
                // the text part of an editable combo box or an up-down control.
                var tb = sender as TextBox ?? editFocusable.Descendants<TextBox>().FirstOrDefault();
                if (tb != null) {
                    tb.Focus();
                    // With pending typed text, the text box content is replaced by it and the
                    // caret goes to the end. Without it, the current value is selected so typing
                    // overwrites it.
                    if (_cellTextHandledEdit != null) {
                        tb.SetCurrentValue(TextBox.TextProperty, _cellTextHandledEdit);
                        tb.CaretIndex = tb.Text.Length;
                    }
                    else {
                        tb.SelectAll();
                    }
                }
                else {
                    editFocusable.Focus();
                }
            }

            // The pending text is cleared even when no editor was found, so it is applied at most
            // once.
            if (_cellTextHandledEdit != null) {
                _cellTextHandledEdit = null;
            }
        }
    }
}

/*
 * Chooses the display template for a settings item by its runtime type, looking it up as a keyed
 * resource through the container element. Grid settings and group settings each get their own
 * template, and everything else gets null.
 */
using System.Windows;
using System.Windows.Controls;
using DormeMex.ViewModel;
namespace DormeMex.TemplateSelectors
{
    internal class UISettingsTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            var element = container as FrameworkElement;

            // Both are needed because the lookup runs through the container and the choice depends
            // on the item, so a null item or a non-element container returns null.
            if (element != null && item != null)
            {
                if (item is BaseGridUISettings)
                {
                    // FindResource searches up the element tree and throws if the key is missing.
                    return element.FindResource("GridUISettingsTemplate") as DataTemplate;
                }
                if (item is GroupUISettings)
                {
                    return element.FindResource("GroupUISettingsTemplate") as DataTemplate;
                }
            }
            return null;
        }
    }
}

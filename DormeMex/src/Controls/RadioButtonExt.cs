using System;
using System.Reflection;
using System.Windows.Forms;

namespace  DormeMex.Controls
{
    /// <summary>
    /// расширенный RadioButton, генерирует событие OnEnter при SetChecked,
    /// как destop вер. генерит только при фактическом изменении SelectedValue
    /// </summary>
    public class RadioButtonExt : RadioButton
    {
        /// <summary>
        /// Raises Enter directly from the handler list stored under the base class's private
        /// EventEnter key, read through reflection.
        /// </summary>
        protected override void OnEnter(System.EventArgs e)
        {
            RaiseOnEnter(e);
        }

        private void RaiseOnEnter(System.EventArgs e)
        {
            // Depends on that private field name; if it is absent, GetField returns null and this
            // line throws.
            object e1 = typeof(Control).GetField("EventEnter", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            EventHandler enterHandler;
            if (Events != null)
            {
              enterHandler = (EventHandler)Events[e1];   
            }
            else
            {
              enterHandler = null;
            }
            if (enterHandler != null)
                enterHandler(this, e);
        }
    }    
}

/*
 * An Editor that asks for a new layout measurement each time its text changes, so its size can
 * follow its content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SleepInterventionSystem.Controls
{
    [Preserve(AllMembers = true)]
    public class BorderlessEditor : Editor
    {
        public BorderlessEditor()
        {
            TextChanged += ExtendableEditor_TextChanged;
        }

        private void ExtendableEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            InvalidateMeasure();
        }
    }
}

/*
 * An Entry subclass that adds one bindable boolean, IsInvalid, for markup or bindings to set. The
 * class itself never reads it, and Preserve keeps its members from being stripped by the linker.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SleepInterventionSystem.Controls
{
    [Preserve(AllMembers = true)]
    public class BorderlessEntry : Entry
    {
        public static readonly BindableProperty IsInvalidProperty = BindableProperty.Create(
            propertyName: nameof(IsInvalid),
            returnType:typeof(bool),
            declaringType:typeof(BorderlessEntry),
            defaultValue:null);

        public bool IsInvalid
        {
            get => (bool)GetValue(IsInvalidProperty);
            set => SetValue(IsInvalidProperty, value);
        }
    }
}

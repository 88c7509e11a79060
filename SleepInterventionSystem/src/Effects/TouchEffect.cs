/*
 * Defines touch event arguments and a RoutingEffect that resolves to the platform effect
 * registered as "XamarinDocs.TouchEffect". Platform code passes each touch to OnTouchAction, which
 * raises TouchAction with the touched element and the arguments.
 */
using System;
using Xamarin.Forms;

namespace SleepInterventionSystem.Effects
{
    public class TouchActionEventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            Id = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }

        public long Id { set; get; }

        /// <summary>
        /// Type can be set only inside this class, so after construction it stays fixed for
        /// callers.
        /// </summary>
        public TouchActionType Type { private set; get; }

        public Point Location { set; get; }

        public bool IsInContact { set; get; }
    }


    public class TouchEffect : RoutingEffect
    {   
        public event TouchActionEventHanlder TouchAction;
        public TouchEffect() : base("XamarinDocs.TouchEffect")
        {
        }

        public bool Capture { set; get; }

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            // With no subscribers the null-conditional call does nothing.
            TouchAction?.Invoke(element, args);
        }
    }
}

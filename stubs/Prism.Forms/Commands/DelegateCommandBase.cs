// Stand-in for Prism (Prism.Core; not the package itself): the ICommand base of DelegateCommand. A command
// can observe properties (of any INotifyPropertyChanged object named in the expression, also along a chain
// such as () => Model.Name): each change raises CanExecuteChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// Unlike Prism's DelegateCommandBase, this stub does not implement IActiveAware, so it has no
    /// IsActive or IsActiveChanged.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        readonly HashSet<string> _observedPropertiesExpressions = new HashSet<string>();
        readonly List<PropertyObserver> _observers = new List<PropertyObserver>();

        public event EventHandler CanExecuteChanged;

        void ICommand.Execute(object parameter) => Execute(parameter);

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter);

        protected abstract void Execute(object parameter);

        protected abstract bool CanExecute(object parameter);

        protected virtual void OnCanExecuteChanged()
        {
            // The handlers run on the calling thread. Prism instead posts the event to the
            // SynchronizationContext captured when the command was built, if another thread raises
            // it.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        protected internal void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
        {
            var key = propertyExpression.ToString();
            if (!_observedPropertiesExpressions.Add(key))
                throw new ArgumentException($"{key} is already being observed.", nameof(propertyExpression));
            _observers.Add(PropertyObserver.Observe(propertyExpression.Body, RaiseCanExecuteChanged));
        }
    }

    /// <summary>Follows a member chain root.A.B: listens to PropertyChanged of root for A and of root.A for B,
    /// re-hooking when A changes, and calls the action on any change along the chain.</summary>
    internal class PropertyObserver
    {
        readonly List<(string Name, MemberInfo Member)> _chain;
        readonly object _root;
        readonly Action _action;
        readonly List<(INotifyPropertyChanged Owner, PropertyChangedEventHandler Handler)> _hooks = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();

        PropertyObserver(object root, List<(string, MemberInfo)> chain, Action action)
        {
            _root = root;
            _chain = chain;
            _action = action;
            Hook();
        }

        public static PropertyObserver Observe(Expression body, Action action)
        {
            var chain = new List<(string, MemberInfo)>();
            var expression = body;
            while (expression is MemberExpression member)
            {
                chain.Insert(0, (member.Member.Name, member.Member));
                expression = member.Expression;
            }
            if (chain.Count == 0)
                throw new NotSupportedException("Only property (member) expressions can be observed: " + body);

            object root;
            if (expression is ConstantExpression constant)
            {
                root = constant.Value;
            }
            else if (expression == null)
            {
                // Prism throws NotSupportedException for a chain that is not rooted in a constant,
                // so it does not accept static members as this stub does.
                root = null; // a static member: nothing to listen to at the root
            }
            else
            {
                throw new NotSupportedException("Only member chains on an object can be observed: " + body);
            }

            // Closure fields (captured variables or this) are not properties to listen to: step over them.
            while (chain.Count > 1 && chain[0].Item2 is FieldInfo field && root != null && IsCompilerGenerated(root.GetType()))
            {
                root = field.GetValue(root);
                chain.RemoveAt(0);
            }
            return new PropertyObserver(root, chain, action);
        }

        static bool IsCompilerGenerated(Type type)
        {
            return type.GetCustomAttribute<System.Runtime.CompilerServices.CompilerGeneratedAttribute>() != null;
        }

        void Hook()
        {
            foreach (var hook in _hooks)
                hook.Owner.PropertyChanged -= hook.Handler;
            _hooks.Clear();

            var owner = _root;
            for (int i = 0; i < _chain.Count && owner != null; i++)
            {
                var name = _chain[i].Name;
                var isLast = i == _chain.Count - 1;
                // An owner that is not INotifyPropertyChanged is passed over silently here. Prism
                // throws InvalidOperationException when the object owning an observed property
                // does not implement it.
                if (owner is INotifyPropertyChanged notify)
                {
                    PropertyChangedEventHandler handler = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                        {
                            if (!isLast)
                                Hook();
                            _action();
                        }
                    };
                    notify.PropertyChanged += handler;
                    _hooks.Add((notify, handler));
                }
                if (!isLast)
                    owner = GetValue(_chain[i].Member, owner);
            }
        }

        static object GetValue(MemberInfo member, object owner)
        {
            switch (member)
            {
                case PropertyInfo property: return property.GetValue(owner);
                case FieldInfo field: return field.GetValue(owner);
                default: return null;
            }
        }
    }
}

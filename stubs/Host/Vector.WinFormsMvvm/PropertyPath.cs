// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): the owner and property of a path
// such as () => viewModel.Name, read and written through reflection.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Vector.WinFormsMvvm
{
    internal class PropertyPath
    {
        private readonly Expression mOwnerExpression;
        private readonly Expression mPathBody;

        public PropertyPath(LambdaExpression path)
        {
            MemberExpression member = NameOfHelper.GetMember(path.Body);
            Member = member.Member;
            mOwnerExpression = member.Expression;
            mPathBody = path.Body;
        }

        public MemberInfo Member { get; private set; }

        public Type ValueType
        {
            get { return Member is PropertyInfo ? ((PropertyInfo)Member).PropertyType : ((FieldInfo)Member).FieldType; }
        }

        public object Owner
        {
            get { return mOwnerExpression == null ? null : Evaluate(mOwnerExpression); }
        }

        public object GetValue()
        {
            object owner = Owner;
            if (owner == null && !IsStatic)
            {
                return null;
            }
            return Member is PropertyInfo ? ((PropertyInfo)Member).GetValue(owner, null) : ((FieldInfo)Member).GetValue(owner);
        }

        public void SetValue(object value)
        {
            object owner = Owner;
            if ((owner == null && !IsStatic) || (value == null && ValueType.IsValueType))
            {
                return;
            }
            if (Member is PropertyInfo)
            {
                // A path through an interface that declares only the getter sets the property of the object behind it.
                PropertyInfo property = (PropertyInfo)Member;
                if (!property.CanWrite && owner != null)
                {
                    property = owner.GetType().GetProperty(property.Name) ?? property;
                }
                property.SetValue(owner, value, null);
            }
            else
            {
                ((FieldInfo)Member).SetValue(owner, value);
            }
        }

        /// <summary>
        /// Calls the handler whenever an owner along the path reports a change of its property (through
        /// INotifyPropertyChanged or a Name + "Changed" event); a changed owner is followed.
        /// </summary>
        public bool Subscribe(Action handler)
        {
            var subscriptions = new System.Collections.Generic.List<Action>();
            Action resubscribe = null;
            resubscribe = () =>
            {
                foreach (Action unsubscribe in subscriptions)
                {
                    unsubscribe();
                }
                subscriptions.Clear();
                Expression level = mPathBody;
                while (level is MemberExpression || level is UnaryExpression)
                {
                    MemberExpression member = NameOfHelper.GetMember(level);
                    object owner = member.Expression == null ? null : Evaluate(member.Expression);
                    bool last = level == mPathBody;
                    Action changed = last ? handler : () => { resubscribe(); handler(); };
                    Action unsubscribe = SubscribeTo(owner, member.Member.Name, changed);
                    if (unsubscribe != null)
                    {
                        subscriptions.Add(unsubscribe);
                    }
                    level = member.Expression;
                }
            };
            resubscribe();
            return subscriptions.Count > 0;
        }

        private static Action SubscribeTo(object owner, string name, Action changed)
        {
            INotifyPropertyChanged notifier = owner as INotifyPropertyChanged;
            if (notifier != null)
            {
                PropertyChangedEventHandler onChanged = (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    {
                        changed();
                    }
                };
                notifier.PropertyChanged += onChanged;
                return () => notifier.PropertyChanged -= onChanged;
            }
            EventInfo changedEvent = owner == null ? null : owner.GetType().GetEvent(name + "Changed");
            if (changedEvent != null && changedEvent.EventHandlerType == typeof(EventHandler))
            {
                EventHandler onEvent = (sender, e) => changed();
                changedEvent.AddEventHandler(owner, onEvent);
                return () => changedEvent.RemoveEventHandler(owner, onEvent);
            }
            return null;
        }

        private bool IsStatic
        {
            get { return mOwnerExpression == null; }
        }

        /// <summary>
        /// The value of a path part; null where a part before it is null.
        /// </summary>
        private static object Evaluate(Expression expression)
        {
            try
            {
                return Expression.Lambda(expression).Compile().DynamicInvoke();
            }
            catch (TargetInvocationException e) when (e.InnerException is NullReferenceException)
            {
                return null;
            }
        }
    }
}

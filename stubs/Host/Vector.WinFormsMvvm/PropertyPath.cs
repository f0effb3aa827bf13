// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): the owner and property of a path
// such as () => viewModel.Name, read and written through reflection.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Vector.CommonUtilities;
using System.Reflection;

namespace Vector.WinFormsMvvm
{
    internal class PropertyPath
    {
        private readonly Expression mOwnerExpression;

        public PropertyPath(LambdaExpression path)
        {
            MemberExpression member = NameOfHelper.GetMember(path.Body);
            Member = member.Member;
            mOwnerExpression = member.Expression;
        }

        public MemberInfo Member { get; private set; }

        public Type ValueType
        {
            get { return Member is PropertyInfo ? ((PropertyInfo)Member).PropertyType : ((FieldInfo)Member).FieldType; }
        }

        public object Owner
        {
            get { return mOwnerExpression == null ? null : Expression.Lambda(mOwnerExpression).Compile().DynamicInvoke(); }
        }

        public object GetValue()
        {
            object owner = Owner;
            return Member is PropertyInfo ? ((PropertyInfo)Member).GetValue(owner, null) : ((FieldInfo)Member).GetValue(owner);
        }

        public void SetValue(object value)
        {
            object owner = Owner;
            if (Member is PropertyInfo)
            {
                ((PropertyInfo)Member).SetValue(owner, value, null);
            }
            else
            {
                ((FieldInfo)Member).SetValue(owner, value);
            }
        }

        /// <summary>
        /// Calls the handler whenever the owner reports a change of this property.
        /// </summary>
        public bool Subscribe(Action handler)
        {
            INotifyPropertyChanged owner = Owner as INotifyPropertyChanged;
            if (owner == null)
            {
                return false;
            }
            string name = Member.Name;
            owner.PropertyChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                {
                    handler();
                }
            };
            return true;
        }
    }
}

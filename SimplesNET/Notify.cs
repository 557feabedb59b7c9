using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace SimplesNET
{
    /// <summary>
    /// Base of view models and settings objects: raises PropertyChanged with the name taken from a
    /// property expression. While IsOnFireChange is false no change is raised.
    /// </summary>
    public class Notify : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsOnFireChange { get; set; } = true;

        /// <summary>
        /// True while some handler is subscribed to PropertyChanged.
        /// </summary>
        public bool isPropertyChanged { get { return PropertyChanged != null; } }

        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            Expression body = property.Body;
            // A value-type property read as object arrives wrapped in a conversion.
            if (body is UnaryExpression)
                body = ((UnaryExpression)body).Operand;
            MemberExpression member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression must read a property", "property");
            return member.Member.Name;
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(GetPropertyName(property));
        }

        /// <summary>
        /// An empty name tells the bindings that every property changed.
        /// </summary>
        protected internal void OnPropertyChangedEmpty()
        {
            RaisePropertyChanged(string.Empty);
        }

        private void RaisePropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (IsOnFireChange && handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

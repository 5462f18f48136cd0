/*
 * Base class that implements INotifyPropertyChanged; one overload takes a lambda such as () =>
 * this.Name, so property names are checked at compile time instead of being typed as strings.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace ViewModels
{
    public class Observable : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string property)
        {
            // Nothing happens when no handler is attached.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        protected void RaisePropertyChanged(Expression<Func<Object>> expression)
        {
            MemberExpression memberExpression;
            // Value-type properties are boxed to Object inside a Convert node, e.g. () =>
            // this.Percentage, an int, arrives as a UnaryExpression whose operand is the member
            // access.
            if (expression.Body is UnaryExpression)
            {
                var unaryExpression = expression.Body as UnaryExpression;
                memberExpression = unaryExpression.Operand as MemberExpression;
            }
            else
            {
                memberExpression = expression.Body as MemberExpression;
            }

            if (memberExpression != null)
            {
                PropertyInfo propInfo = memberExpression.Member as PropertyInfo;
                // Fields and other expression shapes raise no event.
                if (propInfo != null)
                    RaisePropertyChanged(propInfo.Name);
            }
        }
    }
}

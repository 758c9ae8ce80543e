/*
 * Returns the name of a member or property given as a lambda expression such as () => member.
 */
using System;
using System.Linq.Expressions;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface IMemberInfoGetting
    {
        string GetMemberName<T>(Expression<Func<T>> memberExpression);
        string GetPropertyName<T>(Expression<Func<T>> propertyExpression);
    }
}

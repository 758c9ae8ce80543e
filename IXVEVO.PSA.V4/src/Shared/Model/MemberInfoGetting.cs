/*
 * Returns the name of the member used in a lambda; for example, () => Foo gives "Foo".
 */
using System;
using System.Linq.Expressions;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class MemberInfoGetting : IMemberInfoGetting
    {
        public string GetMemberName<T>(Expression<Func<T>> memberExpression)
        {
            // This is a direct cast, so a lambda whose body is not a member access throws
            // InvalidCastException.
            var expressionBody = (MemberExpression)memberExpression.Body;
            return expressionBody.Member.Name;
        }
        public string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            // With "as", a body that is not a member access gives null, and the next member access
            // then throws NullReferenceException.
            return (propertyExpression.Body as MemberExpression).Member.Name;
        }
    }
}

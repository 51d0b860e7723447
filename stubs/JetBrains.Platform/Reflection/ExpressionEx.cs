// Stand-in for the platform's expression helpers: the member that a lambda reads.
using System;
using System.Linq.Expressions;
using JetBrains.Annotations;

namespace JetBrains.Reflection
{
  public static class ExpressionEx
  {
    /// <summary>The name of the instance member that the lambda's body reads, as in <c>t =&gt; t.Result</c>.</summary>
    [NotNull]
    public static string GetInstanceMemberName<T, TResult>([NotNull] this Expression<Func<T, TResult>> expression)
    {
      var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
      return ((body as MemberExpression)?.Member ?? throw new ArgumentException("Not a member access: " + expression, nameof(expression))).Name;
    }
  }
}

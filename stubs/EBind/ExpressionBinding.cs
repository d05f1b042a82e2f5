// Part of the stand-in for EBind (the package is not served here): one binding made from an
// expression. `left == right` keeps the member on the left equal to the value on the right (and
// copies left back to right where it can); any other expression, such as `Method(vm.Prop)`, is
// run again when a member it reads changes. A member is watched through PropertyChanged when its
// owner implements INotifyPropertyChanged, or else through the event that an
// EBinding.AddTriggerRule rule names for it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace EBind
{
    internal sealed class ExpressionBinding : IDisposable
    {
        // A binding changes views: it takes the main thread's turn (the Android stand-in's gate), so a
        // change raised on another thread waits for the main thread, and no two locks are taken in turn.
        private readonly object _gate = Xamarin.Essentials.MainThread.Gate;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly List<MemberExpression> _forwardWatches;
        private readonly List<MemberExpression> _backWatches;
        private readonly Func<object> _forwardValue;
        private readonly Action<object> _forward;
        private readonly Func<object> _backValue;
        private readonly Action<object> _back;
        private readonly bool _onlyIfChanged;
        private bool _hasLast;
        private object _last;
        private bool _busy;
        private bool _disposed;

        private ExpressionBinding(
            EqualityFlag flags,
            List<MemberExpression> forwardWatches, Func<object> forwardValue, Action<object> forward,
            List<MemberExpression> backWatches, Func<object> backValue, Action<object> back,
            bool initialBack)
        {
            _forwardWatches = forwardWatches;
            _forwardValue = forwardValue;
            _forward = forward;
            _backWatches = backWatches;
            _backValue = backValue;
            _back = back;
            _onlyIfChanged = (flags & EqualityFlag.OnlyIfChanged) != 0;

            // Watched before the first copy, so a change made meanwhile on another thread is not lost.
            lock (_gate)
            {
                Subscribe();
                if ((flags & EqualityFlag.NoInitialTrigger) == 0)
                    Apply(initialBack);
            }
        }

        /// <summary>A binding for `left == right`; left must be a property or field.</summary>
        public static ExpressionBinding Equality(BinaryExpression equal, EqualityFlag flags)
        {
            var left = StripConvert(equal.Left) as MemberExpression
                ?? throw new ArgumentException($"The left side of '{equal}' is not a property or field.");
            var rightMember = StripConvert(equal.Right) as MemberExpression;
            var toSource = (flags & EqualityFlag.OneWayToSource) != 0;
            var oneWay = (flags & (EqualityFlag.OneWay | EqualityFlag.Invalidate)) != 0;

            Func<object> backValue = null;
            if (!oneWay && rightMember != null && IsSettable(rightMember.Member, publicOnly: true))
                backValue = TryCompile(() => Expression.Convert(left, MemberType(rightMember.Member)));
            if (toSource && backValue == null)
                throw new ArgumentException($"OneWayToSource needs a settable property or field on the right of '{equal}'.");
            if (!toSource && !IsSettable(left.Member, publicOnly: false))
                throw new ArgumentException($"The left side of '{equal}' cannot be set.");

            Action<object> back = backValue == null ? null : value => SetMember(rightMember, value);
            if (toSource)
                return new ExpressionBinding(flags, new List<MemberExpression>(), null, null,
                    Members(left), backValue, back, initialBack: true);

            var forwardValue = TryCompile(() => Expression.Convert(equal.Right, MemberType(left.Member)))
                ?? throw new ArgumentException($"The right side of '{equal}' cannot be assigned to the left.");
            var forwardWatches = Members(equal.Right).Concat(Members(left.Expression)).ToList();
            var backWatches = backValue == null ? new List<MemberExpression>() : new List<MemberExpression> { left };
            return new ExpressionBinding(flags, forwardWatches, forwardValue, value => SetMember(left, value),
                backWatches, backValue, back, initialBack: false);
        }

        /// <summary>A binding that runs <paramref name="body"/> (a call, usually) again on each change.</summary>
        public static ExpressionBinding Trigger(Expression body, EqualityFlag flags)
        {
            var run = Expression.Lambda<Action>(body).Compile();
            // OnlyIfChanged compares the call's argument values with those of its last run.
            Func<object> arguments = () => null;
            if ((flags & EqualityFlag.OnlyIfChanged) != 0 && body is MethodCallExpression call && call.Arguments.Count > 0)
            {
                var array = Expression.NewArrayInit(typeof(object),
                    call.Arguments.Select(a => Expression.Convert(a, typeof(object))));
                arguments = Expression.Lambda<Func<object>>(array).Compile();
            }

            return new ExpressionBinding(flags, Members(body), arguments, _ => run(),
                new List<MemberExpression>(), null, null, initialBack: false);
        }

        public void Dispose()
        {
            lock (_gate)
            {
                _disposed = true;
                Unsubscribe();
            }
        }

        /// <summary>
        /// A watched member changed: watch the chains again (an owner in them may have been
        /// replaced), then copy or run. Changes caused by this binding's own update are ignored.
        /// </summary>
        private void OnChanged(bool back)
        {
            lock (_gate)
            {
                if (_disposed || _busy)
                    return;
                Unsubscribe();
                Subscribe();
                Apply(back);
            }
        }

        private void Apply(bool back)
        {
            _busy = true;
            try
            {
                if (back)
                {
                    _back(_backValue());
                    return;
                }

                var value = _forwardValue();
                if (_onlyIfChanged && _hasLast && ValuesEqual(_last, value))
                    return;
                _last = value;
                _hasLast = true;
                _forward(value);
            }
            finally
            {
                _busy = false;
            }
        }

        private void Subscribe()
        {
            var watched = new List<(object Owner, string Name, bool Back)>();
            Watch(_forwardWatches, false, watched);
            Watch(_backWatches, true, watched);
        }

        private void Watch(List<MemberExpression> members, bool back, List<(object Owner, string Name, bool Back)> watched)
        {
            foreach (var member in members)
            {
                var owner = Evaluate(member.Expression);
                var name = member.Member.Name;
                if (owner == null || watched.Any(w => ReferenceEquals(w.Owner, owner) && w.Name == name && w.Back == back))
                    continue;

                Action callback = () => OnChanged(back);
                if (owner is INotifyPropertyChanged notifying)
                    _subscriptions.Add(Subscription.ToPropertyChanged(notifying, name, callback));
                else if (EBinding.FindTriggerEvent(owner, name) is EventInfo trigger)
                    _subscriptions.Add(Subscription.ToEvent(owner, trigger, callback));
                else
                    continue;
                watched.Add((owner, name, back));
            }
        }

        private void Unsubscribe()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
        }

        /// <summary>The instance members read in <paramref name="expression"/>, outside nested lambdas.</summary>
        private static List<MemberExpression> Members(Expression expression)
        {
            var collector = new MemberCollector();
            if (expression != null)
                collector.Visit(expression);
            return collector.Members;
        }

        /// <summary>
        /// Reads an owner in a member chain; null when a link in the chain is null or cannot be
        /// read (such an owner is neither watched nor set).
        /// </summary>
        private static object Evaluate(Expression expression)
        {
            try
            {
                switch (expression)
                {
                    case null:
                        return null;
                    case ConstantExpression constant:
                        return constant.Value;
                    case MemberExpression member:
                        var owner = Evaluate(member.Expression);
                        if (owner == null && member.Expression != null)
                            return null;
                        return member.Member is PropertyInfo property
                            ? property.GetValue(owner)
                            : ((FieldInfo)member.Member).GetValue(owner);
                    case UnaryExpression { NodeType: ExpressionType.Convert } convert when !convert.Type.IsValueType:
                        return Evaluate(convert.Operand);
                    default:
                        return Expression.Lambda<Func<object>>(Expression.Convert(expression, typeof(object)))
                            .Compile(preferInterpretation: true)();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void SetMember(MemberExpression member, object value)
        {
            var owner = Evaluate(member.Expression);
            if (owner == null && member.Expression != null)
                return;
            if (member.Member is PropertyInfo property)
                property.SetValue(owner, value);
            else
                ((FieldInfo)member.Member).SetValue(owner, value);
        }

        private static bool ValuesEqual(object last, object value)
        {
            if (last is object[] lastValues && value is object[] values)
                return lastValues.SequenceEqual(values);
            return Equals(last, value);
        }

        private static Expression StripConvert(Expression expression)
        {
            while (expression.NodeType == ExpressionType.Convert || expression.NodeType == ExpressionType.ConvertChecked)
                expression = ((UnaryExpression)expression).Operand;
            return expression;
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
        }

        private static bool IsSettable(MemberInfo member, bool publicOnly)
        {
            return member is PropertyInfo property
                ? property.GetSetMethod(!publicOnly) != null
                : member is FieldInfo field && !field.IsInitOnly && !field.IsLiteral && (!publicOnly || field.IsPublic);
        }

        /// <summary>Compiles a getter of <paramref name="expression"/>; null when a conversion in it is not possible.</summary>
        private static Func<object> TryCompile(Func<Expression> expression)
        {
            try
            {
                return Expression.Lambda<Func<object>>(Expression.Convert(expression(), typeof(object))).Compile();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private sealed class MemberCollector : ExpressionVisitor
        {
            public readonly List<MemberExpression> Members = new List<MemberExpression>();

            protected override Expression VisitMember(MemberExpression node)
            {
                if (node.Expression != null)
                    Members.Add(node);
                return base.VisitMember(node);
            }

            protected override Expression VisitLambda<T>(Expression<T> node)
            {
                return node;
            }
        }
    }
}

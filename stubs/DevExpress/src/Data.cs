// Stand-in for DevExpress data filtering (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Holds only the six comparison types; DevExpress's BinaryOperatorType also has arithmetic and
    /// bitwise members.
    /// </summary>
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual
    }

    public enum GroupOperatorType
    {
        And,
        Or
    }

    /// <summary>A filter condition over the properties of a row; combined with &amp; and |.</summary>
    public abstract class CriteriaOperator
    {
        /// <summary>True when row meets the condition.</summary>
        public abstract bool Fit(object row);

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right)
        {
            return GroupOperator.Combine(GroupOperatorType.And, left, right);
        }

        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right)
        {
            return GroupOperator.Combine(GroupOperatorType.Or, left, right);
        }

        internal static object PropertyValue(object row, string propertyName)
        {
            object value = row;
            foreach (var part in propertyName.Split('.'))
            {
                if (value == null)
                    return null;
                value = value.GetType().GetProperty(part)?.GetValue(value, null);
            }
            return value;
        }

        /// <summary>Compares two values; values of other types are brought to the left one's type.</summary>
        internal static int Compare(object left, object right)
        {
            if (left == null || right == null)
                return left == null ? (right == null ? 0 : -1) : 1;
            if (left.GetType() != right.GetType())
            {
                if (left is IConvertible && right is IConvertible && !(left is Enum) && !(right is Enum))
                    right = Convert.ChangeType(right, left.GetType());
                else if (left is Enum && right is Enum)
                    return Convert.ToInt64(left).CompareTo(Convert.ToInt64(right));
                else if (TryConvertOperator(right, left.GetType(), out var converted))
                    right = converted;
            }
            if (left is IComparable comparable)
                return comparable.CompareTo(right);
            return Equals(left, right) ? 0 : 1;
        }

        internal static bool TryConvertOperator(object value, Type target, out object result)
        {
            var op = value.GetType().GetMethods().Concat(target.GetMethods())
                .FirstOrDefault(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == target
                                     && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == value.GetType());
            result = op?.Invoke(null, new[] { value });
            return op != null;
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal)
        {
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType operatorType)
        {
            PropertyName = propertyName;
            Value = value;
            OperatorType = operatorType;
        }

        public string PropertyName { get; }
        public object Value { get; }
        public BinaryOperatorType OperatorType { get; }

        /// <summary>
        /// DevExpress criteria have no Fit method, because rows are evaluated by its expression
        /// evaluator. The comparison rules here (nulls lowest, a missing property read as null,
        /// conversion to the left value's type) belong to this stub alone.
        /// </summary>
        public override bool Fit(object row)
        {
            int c = Compare(PropertyValue(row, PropertyName), Value);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return c == 0;
                case BinaryOperatorType.NotEqual: return c != 0;
                case BinaryOperatorType.Greater: return c > 0;
                case BinaryOperatorType.Less: return c < 0;
                case BinaryOperatorType.LessOrEqual: return c <= 0;
                default: return c >= 0;
            }
        }
    }

    /// <summary>The property lies between begin and end (both included).</summary>
    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(string propertyName, object beginValue, object endValue)
        {
            PropertyName = propertyName;
            BeginValue = beginValue;
            EndValue = endValue;
        }

        public string PropertyName { get; }
        public object BeginValue { get; }
        public object EndValue { get; }

        public override bool Fit(object row)
        {
            var value = PropertyValue(row, PropertyName);
            return Compare(value, BeginValue) >= 0 && Compare(value, EndValue) <= 0;
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType operatorType, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = operatorType;
            Operands = operands.ToList();
        }

        public GroupOperatorType OperatorType { get; }
        public IList<CriteriaOperator> Operands { get; }

        public override bool Fit(object row)
        {
            return OperatorType == GroupOperatorType.And ? Operands.All(o => o.Fit(row)) : Operands.Any(o => o.Fit(row));
        }

        /// <summary>left op right; a null side leaves the other one.</summary>
        internal static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right)
        {
            if (ReferenceEquals(left, null))
                return right;
            if (ReferenceEquals(right, null))
                return left;
            return new GroupOperator(type, new[] { left, right });
        }
    }
}

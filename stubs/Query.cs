// Stand-in for the VALRELIO platform (host), written from its callers in src/: query criteria
// (a filter tree and a sort list) that the stand-in's store turns into parameterised SQL.
using System;
using System.Collections.Generic;

namespace VALRELIO.Runtime.Biz.Query
{
    /// <summary>Exact: the value is the LIKE pattern itself; Start: the value starts the text.</summary>
    public enum MatchMode { Exact, Start }

    public enum OperatorType
    {
        Equal, Equals = Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual, Like
    }

    public class Filter
    {
        public string PropertyName { get; private set; }
        public OperatorType Operator { get; private set; }
        public object Value { get; private set; }
        /// <summary>"AND" or "OR" for a combined filter, else null.</summary>
        public string Junction { get; private set; }
        public Filter Left { get; private set; }
        public Filter Right { get; private set; }

        public static Filter New(string propertyName, OperatorType op, object value, string language)
        {
            return new Filter { PropertyName = propertyName, Operator = op, Value = value };
        }

        public static Filter Equal(string propertyName, object value) { return New(propertyName, OperatorType.Equal, value, null); }

        public static Filter Like(string propertyName, string value, string language, MatchMode mode)
        {
            return New(propertyName, OperatorType.Like, mode == MatchMode.Start ? value + "%" : value, language);
        }

        public static Filter operator &(Filter left, Filter right) { return Combine("AND", left, right); }

        public static Filter operator |(Filter left, Filter right) { return Combine("OR", left, right); }

        private static Filter Combine(string junction, Filter left, Filter right)
        {
            if (left == null) return right;
            if (right == null) return left;
            return new Filter { Junction = junction, Left = left, Right = right };
        }
    }

    public class Criteria
    {
        private readonly List<KeyValuePair<string, bool>> sorts = new List<KeyValuePair<string, bool>>();

        public Filter Filter { get; private set; }

        public IList<KeyValuePair<string, bool>> Sorts { get { return sorts; } }

        public void SetFilter(Filter filter) { Filter = filter; }

        public Criteria AddSort(string propertyName, bool ascending)
        {
            sorts.Add(new KeyValuePair<string, bool>(propertyName, ascending));
            return this;
        }
    }
}

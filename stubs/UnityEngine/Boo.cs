// Stand-in of the runtime of decompiled UnityScript code: Boo generators, RuntimeServices and UnityScript's Array.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang
{
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // A state machine: MoveNext switches on _state; Yield sets the next state and the value given.
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected int _state;
        protected T _current;
        public abstract bool MoveNext();
        protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
        protected bool YieldDefault(int state) { _state = state; _current = default(T); return true; }
        public T Current { get { return _current; } }
        object IEnumerator.Current { get { return _current; } }
        public void Reset() { throw new NotSupportedException(); }
        public void Dispose() { }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string a, string b) { return string.Concat(a, b); }
        public static string op_Addition(string a, object b) { return string.Concat(a, Str(b)); }
        public static string op_Addition(object a, string b) { return string.Concat(Str(a), b); }
        static string Str(object o) { return o is IFormattable ? ((IFormattable)o).ToString(null, CultureInfo.InvariantCulture) : o == null ? "" : o.ToString(); }

        // Value equality: numbers by value whatever their type, others by Equals.
        public static bool EqualityOperator(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null || IsNullObject(a) && IsNullObject(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return a.Equals(b);
        }
        static bool IsNullObject(object o) { return o == null || o is UnityEngine.Object && !(UnityEngine.Object)o; }
        static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte || o is decimal || o is uint || o is ulong; }

        public static bool ToBool(object o)
        {
            if (o == null) return false;
            if (o is bool) return (bool)o;
            if (IsNumber(o)) return Convert.ToDouble(o) != 0;
            if (o is string) return ((string)o).Length > 0;
            if (o is UnityEngine.Object) return (UnityEngine.Object)o;
            return true;
        }
    }
}

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        public int Push(object o) { List.Add(o); return Count; }
    }
}

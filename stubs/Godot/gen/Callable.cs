// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Callable
{
    public static Callable From(Action action) => throw new NotImplementedException();
    public static Callable From<T0>(Action<T0> action) => throw new NotImplementedException();
    public static Callable From<T0, T1>(Action<T0, T1> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2>(Action<T0, T1, T2> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3>(Action<T0, T1, T2, T3> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4>(Action<T0, T1, T2, T3, T4> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5>(Action<T0, T1, T2, T3, T4, T5> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, T6>(Action<T0, T1, T2, T3, T4, T5, T6> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, T6, T7>(Action<T0, T1, T2, T3, T4, T5, T6, T7> action) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, T6, T7, T8>(Action<T0, T1, T2, T3, T4, T5, T6, T7, T8> action) => throw new NotImplementedException();
    public static Callable From<TResult>(Func<TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, TResult>(Func<T0, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, TResult>(Func<T0, T1, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, TResult>(Func<T0, T1, T2, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, TResult>(Func<T0, T1, T2, T3, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, TResult>(Func<T0, T1, T2, T3, T4, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, TResult>(Func<T0, T1, T2, T3, T4, T5, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, T6, TResult>(Func<T0, T1, T2, T3, T4, T5, T6, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, T6, T7, TResult>(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> func) => throw new NotImplementedException();
    public static Callable From<T0, T1, T2, T3, T4, T5, T6, T7, T8, TResult>(Func<T0, T1, T2, T3, T4, T5, T6, T7, T8, TResult> func) => throw new NotImplementedException();
}
